/*
 * Holds a thickness-and-material pair in the same Common, Robot and Revit forms used for sections.
 * The Robot form copies its strings to Common unchanged. On the way back it asks Robot to provide
 * the thickness and the slab material, and keeps the default for any value Robot does not provide.
 * The Revit form gives a Common form with two empty strings and ignores incoming Common data, only
 * resetting to its defaults. So thickness and material do not pass into or out of the Revit form.
 * Robot conversion from Common needs DataFactory.Factory to be assigned.
 */
using System;
using Autodesk.REX.Framework;

using RD = REX.DalbeLia;
using RO = RobotOM;
using sms = System.Runtime.Serialization;
using rong = REX.Geometry;

using RC = REX.Common;
using REX.DalbeLia.Main.Robot; // REXExtension
using rex_framework_rev = Autodesk.Revit.DB;
using rex_framework_rev_str = Autodesk.Revit.DB.Structure;
using System.Windows;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
  [Serializable]
  public class ThicknessMaterialParamsCommon : DataBase, IThicknessMaterialParams
  {
    public string Thickness = "";
    public string Material = "";
    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric)
    {
      // UnitsSystem is ignored, and both strings are cleared.
      Thickness = "";
      Material = "";
    }

    public IContextSpecificData GetAsCommonRepresentation()
    {
      return (IContextSpecificData)this.Clone();
    }

    /// <summary>
    /// Casts d directly. A null or non-Common argument throws instead of resetting.
    /// </summary>
    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      Thickness = ((ThicknessMaterialParamsCommon)d).Thickness;
      Material = ((ThicknessMaterialParamsCommon)d).Material;
    }
  }

  [Serializable]
  public class ThicknessMaterialParamsRobot : DataBase, IThicknessMaterialParams
  {
    public string Thickness = "";
    public string Material = "";

    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric)
    {
      // Defaults come from the Robot Profiles panel settings.
      Thickness = REX.DalbeLia.Main.Robot.Profiles.Instance.PanelThicknessDefault;
      Material = REX.DalbeLia.Main.Robot.Profiles.Instance.PanelMaterialsDefault;
    }

    public IContextSpecificData GetAsCommonRepresentation()
    {
      return new ThicknessMaterialParamsCommon() { Material = this.Material, Thickness = this.Thickness };
    }

    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      // Resetting first means a value Robot cannot provide falls back to the default, not to the
      // previous one.
      SetDefault();
      ThicknessMaterialParamsCommon comm_data = (ThicknessMaterialParamsCommon)d;
      RD.Main.Robot.Profiles prof = RD.Main.Robot.Profiles.Instance;
      RO.RobotApplication RobotApp = (RO.RobotApplication)DataFactory.Factory.ThisExtension.Robot.RobotApplication;
      // Thickness and material are checked separately. For example, an accepted thickness with a
      // rejected material gives the incoming thickness and the default material.
      if (prof.ProvideThicknessInRobot(RobotApp, comm_data.Thickness))
      {
        Thickness = comm_data.Thickness;
      }
      if (prof.ProvideSlabMaterialInRobot(RobotApp, comm_data.Material))
      {
        Material = comm_data.Material;
      }
    }
  }

  [Serializable]
  public class ThicknessMaterialParamsRevit : DataBase, IThicknessMaterialParams
  {
    public string Thickness = "";
    public string Material = "";

    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric)
    {
      // The thickness default is empty, and only the material takes a Revit Profiles default.
      Thickness = "";
      Material = REX.DalbeLia.Main.Revit.Profiles.Instance.DefaultMaterialName;
    }

    public IContextSpecificData GetAsCommonRepresentation()
    {
      // Returns empty strings whatever the current fields hold.
      return new ThicknessMaterialParamsCommon() { Thickness = "", Material = "" };
    }

    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      // The argument is not read, so any input leaves the Revit defaults in place.
      SetDefault();
    }
  }
}
