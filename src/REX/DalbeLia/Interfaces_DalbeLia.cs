/*
 * Declares parameter contracts for section materials, thicknesses and support types. Each contract
 * is cloneable, can reset itself to defaults for a units system, and converts to and from a common
 * representation through IContextSpecificData.
 */
using Autodesk.REX.Framework;

namespace REX.DalbeLia
{
    public interface ISectionMaterialParams : System.ICloneable, IContextSpecificData
    {
        void SetDefault(REXUnitsSystemType UnitsSystem, SectionMaterialUsageHint usageHint);
        void SetSectionMaterialUsageHint(SectionMaterialUsageHint sectionMaterialUsageHint);
    }
    public enum SectionMaterialUsageHint { column, beam }

    public interface IThicknessMaterialParams : System.ICloneable, IContextSpecificData
    {
        void SetDefault(REXUnitsSystemType UnitsSystem);
    }

    public interface ISupportTypeParams : System.ICloneable, IContextSpecificData
    {
        void SetDefault(REXUnitsSystemType UnitsSystem);
    }

    public interface IContextSpecificData
    {
        IContextSpecificData GetAsCommonRepresentation();
        void SetFromCommonRepresentation(IContextSpecificData d);
    }

    /// <summary>
    /// Values count up from the explicit 0, so doubleRoof is 1 and doubleSymetricalRoof is 2.
    /// </summary>
    public enum RoofType { singleRoof = 0, doubleRoof, doubleSymetricalRoof }
}
