/*
 * Describes support conditions in three forms. The neutral Common form keeps a Fixed/Released flag
 * and a value for each of six directions, UX, UY, UZ, RX, RY and RZ. The Robot form is named by a
 * support type label, and the Revit form by an integer code. Both convert to and from Common. The
 * Robot form goes through Robot Profiles calls, which need DataFactory.Factory to be assigned. The
 * Revit form matches three flag patterns: fixed, pinned and roller. Common also supplies
 * tolerance-based equality, a hash code and a count of fixed directions.
 */
using System;
using System.Xml.Serialization;

using Autodesk.REX.Framework;

using RD = REX.DalbeLia;
using RO = RobotOM;
using sms = System.Runtime.Serialization;
using rong = REX.Geometry;

using RC = REX.Common;
using REX.DalbeLia.Main.Robot; // REXExtension
using System.Text.Json.Serialization;

namespace REX.DalbeLia {
  [Serializable]
  public class SupportTypeParamsCommon : DataBase, ISupportTypeParams
  {
    /// <summary>
    /// The numeric values matter: GetHashCode casts the flags to int, and a new object's fields
    /// default to 0, which is Fixed.
    /// </summary>
    public enum DirectionReleasing
    {
      Fixed = 0,
      Released = 1,
    }

    public DirectionReleasing relUX;
    public DirectionReleasing relUY;
    public DirectionReleasing relUZ;
    public double valUX;
    public double valUY;
    public double valUZ;
    public DirectionReleasing relRX;
    public DirectionReleasing relRY;
    public DirectionReleasing relRZ;
    public double valRX;
    public double valRY;
    public double valRZ;

    /// <summary>
    /// The default is all six directions Fixed with zero values, and UnitsSystem is ignored.
    /// </summary>
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric)
    {
      relUX = DirectionReleasing.Fixed;
      valUX = 0;
      relUY = DirectionReleasing.Fixed;
      valUY = 0;
      relUZ = DirectionReleasing.Fixed;
      valUZ = 0;
      relRX = DirectionReleasing.Fixed;
      valRX = 0;
      relRY = DirectionReleasing.Fixed;
      valRY = 0;
      relRZ = DirectionReleasing.Fixed;
      valRZ = 0;
    }

    public IContextSpecificData GetAsCommonRepresentation()
    {
      return (IContextSpecificData)this.Clone();
    }

    /// <summary>
    /// Copies all twelve fields. A direct cast is used, so the argument must be a
    /// SupportTypeParamsCommon.
    /// </summary>
    public void SetFromCommonRepresentation(IContextSpecificData d_)
    {
      SupportTypeParamsCommon d = (SupportTypeParamsCommon)d_;
      relUX = d.relUX;
      valUX = d.valUX;
      relUY = d.relUY;
      valUY = d.valUY;
      relUZ = d.relUZ;
      valUZ = d.valUZ;
      relRX = d.relRX;
      valRX = d.valRX;
      relRY = d.relRY;
      valRY = d.valRY;
      relRZ = d.relRZ;
      valRZ = d.valRZ;
    }

    /// <summary>
    /// Each flag and each value truncated to int is weighted by a power of two, from 1 to 2048, and
    /// the terms are added. For example, all Fixed with zero values gives 0. Only relRX Released
    /// gives 64. A valUX of 2.7 adds 2 * 2 = 4.
    /// </summary>
    public override int GetHashCode() {
      return (int)this.relUX + 2 * (int)this.valUX + 4 * (int)this.relUY + 8 * (int)this.valUY + 16 * (int)this.relUZ + 32 * (int)this.valUZ +
             64 * (int)this.relRX + 128 * (int)this.valRX + 256 * (int)this.relRY + 512 * (int)this.valRY + 1024* (int)this.relRZ + 2048* (int)this.valRZ;
    }

    /// <summary>
    /// A null argument returns false. The release flags must match exactly, while each value only
    /// needs to be within 0.000001 of the other.
    /// </summary>
    public override bool Equals(object obj) {
      SupportTypeParamsCommon d_ = (SupportTypeParamsCommon)obj;
      if (d_ == null)
      {
        return false;
      }
      return this.relUX == d_.relUX && Math.Abs(this.valUX - d_.valUX) < 0.000001 && this.relUY == d_.relUY && Math.Abs(this.valUY - d_.valUY) < 0.000001 && this.relUZ == d_.relUZ && Math.Abs(this.valUZ - d_.valUZ) < 0.000001 &&
        this.relRX == d_.relRX && Math.Abs(this.valRX - d_.valRX) < 0.000001 && this.relRY == d_.relRY && Math.Abs(this.valRY - d_.valRY) < 0.000001 && this.relRZ == d_.relRZ && Math.Abs(this.valRZ - d_.valRZ) < 0.000001;
    }

    /// <summary>
    /// Counts how many of the six flags are Fixed, from 0 to 6, and ignores the values. A pinned
    /// pattern, with translations fixed and rotations released, gives 3.
    /// </summary>
    internal int GetRigidityCount()
    {
      return (this.relUX == DirectionReleasing.Fixed ? 1 : 0) + (this.relUY == DirectionReleasing.Fixed ? 1 : 0) + (this.relUZ == DirectionReleasing.Fixed ? 1 : 0)
        + (this.relRX == DirectionReleasing.Fixed ? 1 : 0) + (this.relRY == DirectionReleasing.Fixed ? 1 : 0) + (this.relRZ == DirectionReleasing.Fixed ? 1 : 0);
    }
  }

  [Serializable]
  public class SupportTypeParamsRobot : DataBase, ISupportTypeParams
  {
    /// <summary>
    /// The Robot support type label, which is also shown as the tree view text.
    /// </summary>
    public string Type = "";

    /// <summary>
    /// The cached neutral form. It is null until first requested and is cleared by
    /// SetFromCommonRepresentation.
    /// </summary>
    public SupportTypeParamsCommon supportTypeParamsCommon;

    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric)
    {
      // The default label comes from the Robot Profiles, and UnitsSystem is ignored.
      Type = REX.DalbeLia.Main.Robot.Profiles.Instance.SupportTypesDefault;
    }

    //----------------------------------------//
    // For Tree View
    public override string ToString()
    {
      return Type;
    }

    public IContextSpecificData GetAsCommonRepresentation()
    {
      // The neutral form is read from Robot only once and then cached; later direct changes to Type
      // are not reflected.
      if (supportTypeParamsCommon == null)
      {
        // Requires DataFactory.Factory to be assigned, with an extension whose Robot application
        // is reachable.
        RO.RobotApplication RobotApp = (RO.RobotApplication)DataFactory.Factory.ThisExtension.Robot.RobotApplication;
        supportTypeParamsCommon = RD.Main.Robot.Profiles.Instance.GetSupportCommonRepresentation(RobotApp, Type);
      }
      return (IContextSpecificData)supportTypeParamsCommon;
    }

    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      SetDefault();
      // Clearing the cache makes the next GetAsCommonRepresentation read the new Type back from
      // Robot.
      supportTypeParamsCommon = null;
      SupportTypeParamsCommon common_data = (SupportTypeParamsCommon)d;
      RO.RobotApplication RobotApp = (RO.RobotApplication)DataFactory.Factory.ThisExtension.Robot.RobotApplication;
      // Type is written through the out parameter. SetDefault runs first, so Type holds the
      // default label until this call assigns it.
      RD.Main.Robot.Profiles.Instance.ProvideSupportTypeInRobot(RobotApp, out Type, common_data);
    }
  }

  [Serializable]
  public class SupportTypeParamsRevit : DataBase, ISupportTypeParams
  {
    /// <summary>
    /// An integer code compared against the Revit Profiles support constants.
    /// </summary>
    public int Type = 0;

    //------------ IUserStorage ------------//
    public void SetDefault(REXUnitsSystemType UnitsSystem = REXUnitsSystemType.Metric)
    {
      Type = REX.DalbeLia.Main.Revit.Profiles.Instance.DefaultSupportType;
    }

    public IContextSpecificData GetAsCommonRepresentation()
    {

      // A new object starts with every flag at 0, which is Fixed. A Type matching none of the
      // three codes therefore converts like a fixed support.
      SupportTypeParamsCommon scd = new SupportTypeParamsCommon();

      scd.valRX = 0.0;
        scd.valRY = 0.0;
        scd.valRZ = 0.0;

        scd.valUX = 0.0;
        scd.valUY = 0.0;
        scd.valUZ = 0.0;

      // All values stay 0. Only the flags depend on the code, and the checks run in the order
      // fixed, pinned, roller.
      if (Type == REX.DalbeLia.Main.Revit.Profiles.Instance.FixedSupportType)
      {
        scd.relUX = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relUY = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relUZ = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relRX = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relRY = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relRZ = SupportTypeParamsCommon.DirectionReleasing.Fixed;
      }
      else if (Type == REX.DalbeLia.Main.Revit.Profiles.Instance.PinnedSupportType)
      {
        scd.relUX = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relUY = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relUZ = SupportTypeParamsCommon.DirectionReleasing.Fixed;
        scd.relRX = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relRY = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relRZ = SupportTypeParamsCommon.DirectionReleasing.Released;
      }
      else if (Type == REX.DalbeLia.Main.Revit.Profiles.Instance.RollerSupportType)
      {
        scd.relUX = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relUY = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relUZ = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relRX = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relRY = SupportTypeParamsCommon.DirectionReleasing.Released;
        scd.relRZ = SupportTypeParamsCommon.DirectionReleasing.Released;
      }

      return (IContextSpecificData)scd;
    }

    public void SetFromCommonRepresentation(IContextSpecificData d)
    {
      // Resetting first means any unmatched pattern, and any null or non-Common argument, leaves
      // DefaultSupportType in Type.
      SetDefault();

      SupportTypeParamsCommon scd = d as SupportTypeParamsCommon;
      if (scd != null)
      {

        // The values are ignored. For example, translations all Fixed with RX Released and RY, RZ
        // Fixed matches neither inner pattern and keeps the default code.
        if (scd.relUX == SupportTypeParamsCommon.DirectionReleasing.Fixed &&
            scd.relUY == SupportTypeParamsCommon.DirectionReleasing.Fixed &&
            scd.relUZ == SupportTypeParamsCommon.DirectionReleasing.Fixed)
        {
          if (scd.relRX == SupportTypeParamsCommon.DirectionReleasing.Fixed &&
              scd.relRY == SupportTypeParamsCommon.DirectionReleasing.Fixed &&
              scd.relRZ == SupportTypeParamsCommon.DirectionReleasing.Fixed)
          {
            Type = REX.DalbeLia.Main.Revit.Profiles.Instance.FixedSupportType;
          }
          else if (scd.relRX == SupportTypeParamsCommon.DirectionReleasing.Released &&
                   scd.relRY == SupportTypeParamsCommon.DirectionReleasing.Released &&
                   scd.relRZ == SupportTypeParamsCommon.DirectionReleasing.Released)
          {
            Type = REX.DalbeLia.Main.Revit.Profiles.Instance.PinnedSupportType;
          }
        }
        else if (scd.relUX == SupportTypeParamsCommon.DirectionReleasing.Released &&
                  scd.relUY == SupportTypeParamsCommon.DirectionReleasing.Released &&
                  scd.relUZ == SupportTypeParamsCommon.DirectionReleasing.Released &&
                  scd.relRX == SupportTypeParamsCommon.DirectionReleasing.Released &&
                  scd.relRY == SupportTypeParamsCommon.DirectionReleasing.Released &&
                  scd.relRZ == SupportTypeParamsCommon.DirectionReleasing.Released)
        {
          Type = REX.DalbeLia.Main.Revit.Profiles.Instance.RollerSupportType;
        }
      }
    }
  }
}
