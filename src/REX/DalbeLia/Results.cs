/*
 * Results ties extension results to the REX framework base class. Its constructor sets
 * VersionCurrent to 1 and creates a ResultsSerializable companion. OnSave and OnLoad return true
 * without reading or writing the binary stream in any mode, and OnSetDefaults changes no state.
 * ResultsSerializable only carries a reference back to a Results object, set through
 * SetResultsReference.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

using Autodesk.REX.Framework;

using RD = REX.DalbeLia;
using RO = RobotOM;
using sms = System.Runtime.Serialization;
using rong = REX.Geometry;

using RC = REX.Common;
using REX.DalbeLia.Main.Robot; // REXExtension


namespace REX.DalbeLia
{
  /// <summary>
  /// Holds nothing but the ResultsRef link. The link is filled only when SetResultsReference is
  /// called, and the Results constructor does not call it.
  /// </summary>
  [Serializable]
  public class ResultsSerializable
  {
    public Results ResultsRef;

    public ResultsSerializable() { }

    internal void SetResultsReference(Results results)
    {
      ResultsRef = results;
    }
  }
  public class Results : RC.REXResults
  {
    // This must be set up by extension
    // Member variables here are meant to be called exclusively from extension
    
    internal ResultsSerializable ResultsSerializableRef;

    //---- IMplementation of specific (to the extension) members ----------//
    public Results(RC.REXExtension Ext) : base(Ext)
    {
      VersionCurrent = 1;
      ResultsSerializableRef = new ResultsSerializable();
    }

    /// <summary>
    /// Casts the base extension to Extension. If the extension is of another type, the cast throws
    /// InvalidCastException.
    /// </summary>
    internal Extension ThisMainExtension
    {
      get { return (Extension)base.ThisExtension; }
    }

    protected override void OnSetDefaults(REXUnitsSystemType UnitsSystem)
    {
      if (UnitsSystem != REXUnitsSystemType.Metric) { }
    }


    /// <summary>
    /// The result is true whatever the Mode is, because the mode checks have empty bodies.
    /// </summary>
    protected override bool OnSave(ref BinaryWriter Data)
    {
      if (Mode == REXExtensionMode.REX_MODE_ROBOT) { }
      if (Mode == REXExtensionMode.REX_MODE_PALLADIO) { }

      if (Mode == REXExtensionMode.REX_MODE_ROBOT || Mode == REXExtensionMode.REX_MODE_PALLADIO) { }

      bool ret = true;

      return ret;
    }

    /// <summary>
    /// Like OnSave, this returns true without consuming any bytes from Data.
    /// </summary>
    protected override bool OnLoad(ref BinaryReader Data)
    {
      bool ret = true;

      if (Mode == REXExtensionMode.REX_MODE_ROBOT) { }
      if (Mode == REXExtensionMode.REX_MODE_PALLADIO) { }

      if (Mode == REXExtensionMode.REX_MODE_ROBOT || Mode == REXExtensionMode.REX_MODE_PALLADIO) { }




      return ret;
    }
  }
}
