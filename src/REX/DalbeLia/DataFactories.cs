/*
 * Selects which concrete parameter objects, Robot or Revit, the rest of the code creates for
 * section/material, thickness/material, support type and global materials. IDataFactory declares
 * the four abstract creators. It also has wrapper helpers that pass a newly created object into
 * ContextSpecificDataWrapper, and a Create method that dispatches on a Type. DataFactory keeps one
 * static IDataFactory, which callers assign and read through Factory. The parameter classes read
 * DataFactory.Factory.ThisExtension to reach the Robot application, so Factory must be assigned
 * before those conversions run. DataFactoryRobot and DataFactoryRevit differ only in the concrete
 * classes they return, and each keeps the extension given to its constructor.
 */
using System;

namespace REX.DalbeLia
{
  abstract class IDataFactory
  {
    /// <summary>
    /// Each wrapper helper calls the matching abstract creator, so every call wraps a new data
    /// object rather than a shared one.
    /// </summary>
    public ContextSpecificDataWrapper<ISectionMaterialParams> CreateSectionMaterialDataWrapper ()
    {
      return new ContextSpecificDataWrapper<ISectionMaterialParams>(CreateSectionMaterialData());
    }

    public ContextSpecificDataWrapper<IThicknessMaterialParams> CreateThicknessMaterialDataWrapper()
    {
      return new ContextSpecificDataWrapper<IThicknessMaterialParams>(CreateThicknessMaterialData());
    }

    public ContextSpecificDataWrapper<ISupportTypeParams> CreateSupportTypeDataWrapper()
    {
      return new ContextSpecificDataWrapper<ISupportTypeParams>(CreateSupportTypeData());
    }

    public ContextSpecificDataWrapper<GlobalMaterials> CreateGlobalMaterialsGeneralWrapper()
    {
      return new ContextSpecificDataWrapper<GlobalMaterials>(CreateGlobalMaterialsGeneral());
    }

    public abstract ISectionMaterialParams CreateSectionMaterialData();
    public abstract IThicknessMaterialParams CreateThicknessMaterialData();
    public abstract ISupportTypeParams CreateSupportTypeData();
    public abstract GlobalMaterials CreateGlobalMaterialsGeneral();

    /// <summary>
    /// The checks run in order, and the first of the three interfaces that the type can be assigned
    /// to decides the result. A type implementing none of them gives null, and GlobalMaterials
    /// cannot be produced here. The object comes from the active factory, not from the requested
    /// class. For example, typeof(SectionMaterialParamsRevit) passed to a DataFactoryRobot matches
    /// ISectionMaterialParams and yields a SectionMaterialParamsRobot.
    /// </summary>
    public object Create(Type type) {
      if (typeof(ISectionMaterialParams).IsAssignableFrom(type))
      {
        return CreateSectionMaterialData();
      }
      else if (typeof(IThicknessMaterialParams).IsAssignableFrom(type))
      {
        return CreateThicknessMaterialData();
      }
      else if (typeof(ISupportTypeParams).IsAssignableFrom(type))
      {
        return CreateSupportTypeData();
      }
      else {
        return null;
      }
    }

    abstract public REX.Common.REXExtension ThisExtension { get; } // For the extension object, for uniform API
  }

  class DataFactory
  {
    /// <summary>
    /// Stays null until assigned through Factory. Being static, it is shared by every caller in the
    /// program.
    /// </summary>
    static IDataFactory instance = null;

    public DataFactory ()
    {

    }

    /// <summary>
    /// Plain get/set with no checks, so a later assignment replaces the factory for all subsequent
    /// reads.
    /// </summary>
    public static IDataFactory Factory {
      get  { return instance; }
      set  { instance = value; }
    }
  }


  /// <summary>
  /// Produces the Robot forms, whose conversions query the Robot application reached through
  /// ThisExtension.
  /// </summary>
  class DataFactoryRobot : IDataFactory
  {
    REX.Common.REXExtension extension = null;

    public DataFactoryRobot (REX.Common.REXExtension extension_) 
    {
      extension = extension_;
    }

    public override ISectionMaterialParams CreateSectionMaterialData()
    {
      return new SectionMaterialParamsRobot();
    }

    public override IThicknessMaterialParams CreateThicknessMaterialData()
    {
      return new ThicknessMaterialParamsRobot();
    }

    public override ISupportTypeParams CreateSupportTypeData()
    {
      return new SupportTypeParamsRobot();
    }

    public override GlobalMaterials CreateGlobalMaterialsGeneral()
    {
      return new GlobalMaterialsRobot();
    }

    override public REX.Common.REXExtension ThisExtension
    {
      get { return extension; }
    }
  }
  /// <summary>
  /// Produces the Revit forms, whose conversions use the Revit Profiles lookups.
  /// </summary>
  class DataFactoryRevit : IDataFactory
  {
    REX.Common.REXExtension extension = null;

    public DataFactoryRevit(REX.Common.REXExtension extension_)
    {
      extension = extension_;
    }

    public override ISectionMaterialParams CreateSectionMaterialData()
    {
      return new SectionMaterialParamsRevit();
    }

    public override IThicknessMaterialParams CreateThicknessMaterialData()
    {
      return new ThicknessMaterialParamsRevit();
    }

    public override ISupportTypeParams CreateSupportTypeData()
    {
      return new SupportTypeParamsRevit();
    }

    public override GlobalMaterials CreateGlobalMaterialsGeneral()
    {
      return new GlobalMaterialsRevit();
    }

    override public REX.Common.REXExtension ThisExtension
    {
      get { return extension; }
    }
  }
}
