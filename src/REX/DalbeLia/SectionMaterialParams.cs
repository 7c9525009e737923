/*
 * Holds a section-and-material pair in three forms: a neutral Common form made of two strings, a
 * Robot form, and a Revit form that adds a family usage hint. Each form converts to Common through
 * GetAsCommonRepresentation and back through SetFromCommonRepresentation, so data moves Robot to
 * Common to Revit and the reverse way. The Robot form asks Robot to provide each name and keeps
 * its default for any name Robot cannot provide. The Revit form maps names through the Revit
 * Profiles lookups. Robot conversion from Common needs DataFactory.Factory to be assigned.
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
  public class SectionMaterialParamsCommon : DataBase, ISectionMaterialParams
  {
    public string Section = "";
    public string Material = "";

    /// <summary>
    /// Both arguments are ignored, and the two strings are cleared.
    /// </summary>
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric, SectionMaterialUsageHint usageHint = SectionMaterialUsageHint.beam)
    {
      Section = "";
      Material = "";
    }

    public void SetSectionMaterialUsageHint(SectionMaterialUsageHint sectionMaterialUsageHint) {}

    public IContextSpecificData GetAsCommonRepresentation()
    {
      return (IContextSpecificData)this.Clone();
    }

    /// <summary>
    /// Casts d directly. Another type throws InvalidCastException, and a null d throws
    /// NullReferenceException when Section is read.
    /// </summary>
    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      Section = ((SectionMaterialParamsCommon)d).Section;
      Material = ((SectionMaterialParamsCommon)d).Material;
    }

  }

  [Serializable]
  public class SectionMaterialParamsRobot : DataBase, ISectionMaterialParams
  {
    public string Section = "";
    public string Material = "";
    

    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric, SectionMaterialUsageHint usageHint = SectionMaterialUsageHint.beam)
    {
      // Defaults come from the Robot Profiles singleton, and both arguments are ignored.
      Section = REX.DalbeLia.Main.Robot.Profiles.Instance.BarProfilesDefault;
      Material = REX.DalbeLia.Main.Robot.Profiles.Instance.BarMaterialsDefault;
    }

    public void SetSectionMaterialUsageHint (SectionMaterialUsageHint sectionMaterialUsageHint) {}

    public IContextSpecificData GetAsCommonRepresentation()
    {
      // Robot names are already used as the neutral names, so they are copied without mapping.
      return new SectionMaterialParamsCommon() { Material = this.Material, Section = this.Section};
    }

    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      // Resetting first means a name Robot cannot provide falls back to the default, not to the
      // previous value.
      SetDefault();
      SectionMaterialParamsCommon comm_data = (SectionMaterialParamsCommon)d;
      RD.Main.Robot.Profiles prof = RD.Main.Robot.Profiles.Instance;
      RO.RobotApplication RobotApp = (RO.RobotApplication)DataFactory.Factory.ThisExtension.Robot.RobotApplication;
      // Section and material are checked independently. If Robot provides the profile but not the
      // material, Section takes the incoming name and Material keeps its default.
      if (prof.ProvideBarProfileInRobot (RobotApp, comm_data.Section))
      {
        Section = comm_data.Section;
      }
      if (prof.ProvideBarMaterialInRobot (RobotApp, comm_data.Material))
      {
        Material = comm_data.Material;
      }
    }
  }


  [Serializable]
  public class SectionMaterialParamsRevit : DataBase, ISectionMaterialParams
  {
    public string Family = "";
    public string Material = "";
    /// <summary>
    /// Selects between the beam and column default family in SetDefault.
    /// </summary>
    public SectionMaterialUsageHint FamilyType = SectionMaterialUsageHint.beam;

    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric, SectionMaterialUsageHint usageHint = SectionMaterialUsageHint.beam)
    {
      Material = REX.DalbeLia.Main.Revit.Profiles.Instance.DefaultMaterialName;
      // Any hint other than beam selects DefaultColumnName.
      FamilyType = usageHint;
      if (FamilyType == SectionMaterialUsageHint.beam) 
      {
        Family = REX.DalbeLia.Main.Revit.Profiles.Instance.DefaultBeamName;
      }
      else
      {
        Family = REX.DalbeLia.Main.Revit.Profiles.Instance.DefaultColumnName;
      }
    }


    public void SetSectionMaterialUsageHint(SectionMaterialUsageHint sectionMaterialUsageHint)
    {
      FamilyType = sectionMaterialUsageHint;
    }

    /// <summary>
    /// Family and Material are mapped to neutral names through the Revit Profiles. FamilyType is
    /// not stored in the Common form.
    /// </summary>
    public IContextSpecificData GetAsCommonRepresentation()
    {
      string s_material = RD.Main.Revit.Profiles.Instance.GetMaterialAsCommon (Material);
      string s_family = RD.Main.Revit.Profiles.Instance.GetSectionAsCommon(Family);
      var scd = new SectionMaterialParamsCommon() { Material = s_material, Section = s_family};

      return scd;
    }

    public void SetFromCommonRepresentation(IContextSpecificData d)
    {

      // Because 'as' is used, a null or wrongly typed argument falls back to defaults instead of
      // throwing. That SetDefault call also resets FamilyType to beam.
      SectionMaterialParamsCommon scd = d as SectionMaterialParamsCommon;

      if (scd == null)
      {
        SetDefault();
        return;
      }

      Material = REX.DalbeLia.Main.Revit.Profiles.Instance.GetMaterialFromCommon(scd.Material);

      // FamilyType is set through the out parameter of the section lookup, so the usage hint comes
      // from the incoming section, not from the previous state.
      Family = REX.DalbeLia.Main.Revit.Profiles.Instance.GetSectionFromCommon(scd.Section, out FamilyType);
    }
  }

}
