/*
 * Holds the settings of a slab platform inside the frame: which side it covers, its heights and
 * widths, beams, optional columns, supports, and a thickness/material wrapper for the slab itself.
 * OnSetDefaults builds everything for a given units system. OnDeserialized creates any wrapper
 * missing from the JSON with Metric defaults and sets the beam and column hints again, and
 * OnSerializing prepares the two supports. ReverseParams mirrors the platform, and the remaining
 * methods push material and section names into the wrappers.
 */
using System.Collections.Generic;
using Autodesk.REX.Framework;
using static REX.DalbeLia.Main.Bar;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    [System.Serializable]
    public class SlabParams : DataBase
    {
        /// <summary>
        /// ReverseParams maps left to right and right to left and leaves none, both and whole as
        /// they are; whole also skips every left/right swap.
        /// </summary>
        public enum SlabKind
        {
            none,
            left,
            right,
            both,
            whole
        }
        public SlabKind slabKind;
        public double HSL;
        public double HSR;
        public double BSL;
        public double BSR;
        public double DSB;
        /// <summary>
        /// TopSlabLeft and TopSlabRight subtract HSF from HSL and from HSR, so one value serves
        /// both sides.
        /// </summary>
        public double HSF;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LBeamSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RBeamSectMat;
        public bool LColumnEnabled;
        public bool RColumnEnabled;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LColumnSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RColumnSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISupportTypeParams> PaSupp;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISupportTypeParams> PbSupp;
        public bool Slab;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<IThicknessMaterialParams> SlabMaterialThickMat;

        public void OnDeserialized()
        {
            if (LBeamSectMat == null)
            {
                LBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LBeamSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            if (RBeamSectMat == null)
            {
                RBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                RBeamSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            if (LColumnSectMat == null)
            {
                LColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LColumnSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            if (RColumnSectMat == null)
            {
                RColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                RColumnSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            if (PaSupp == null)
            {
                PaSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
                PaSupp.Value.SetDefault(REXUnitsSystemType.Metric);
            }
            if (PbSupp == null)
            {
                PbSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
                PbSupp.Value.SetDefault(REXUnitsSystemType.Metric);
            }
            // The thickness wrapper's SetDefault takes only the units, with no usage hint, and
            // this wrapper is left out of the hint block below.
            if (SlabMaterialThickMat == null)
            {
                SlabMaterialThickMat = DataFactory.Factory.CreateThicknessMaterialDataWrapper();
                SlabMaterialThickMat.Value.SetDefault(REXUnitsSystemType.Metric);
            }
            // Only the four section/material wrappers get their hints set again; the supports and
            // the thickness wrapper keep what they loaded or were given.
            LBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            RBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            LColumnSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
            RColumnSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
        }

        /// <summary>
        /// Both supports must be non-null when this runs; OnSetDefaults and OnDeserialized each
        /// leave them set.
        /// </summary>
        public void OnSerializing()
        {
            PaSupp.OnSerializingData();
            PbSupp.OnSerializingData();
        }

        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            slabKind = SlabKind.none;
            HSL = 2.8;
            HSR = 2.8;
            BSL = 4;
            BSR = 4;
            DSB = 0.5;
            HSF = 0.3;
            LBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            RBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            // Columns start enabled on both sides, even though Slab starts false and slabKind
            // starts as none.
            LColumnEnabled = true;
            RColumnEnabled = true;
            LColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LColumnSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            RColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RColumnSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            PaSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
            PaSupp.Value.SetDefault(UnitsSystem);
            PbSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
            PbSupp.Value.SetDefault(UnitsSystem);
            Slab = false;
            SlabMaterialThickMat = DataFactory.Factory.CreateThicknessMaterialDataWrapper();
            SlabMaterialThickMat.Value.SetDefault(UnitsSystem);
        }

        /// <summary>
        /// With the defaults, 2.8 - 0.3 gives 2.5 for both sides.
        /// </summary>
        internal double TopSlabLeft
        {
            get { return HSL - HSF; }
        }
        internal double TopSlabRight
        {
            get { return HSR - HSF; }
        }

        /// <summary>
        /// slabKind is flipped first, and the swaps then run for none, left, right and both. DSB,
        /// HSF, Slab and SlabMaterialThickMat are never swapped.
        /// </summary>
        internal void ReverseParams()
        {
            if (slabKind == SlabKind.left)
            {
                slabKind = SlabKind.right;
            }
            else if (slabKind == SlabKind.right)
            {
                slabKind = SlabKind.left;
            }
            if (slabKind != SlabKind.whole)
            {
                Swap(ref HSL, ref HSR);
                Swap(ref BSL, ref BSR);
                Swap(ref LBeamSectMat, ref RBeamSectMat);
                Swap(ref LColumnEnabled, ref RColumnEnabled);
                Swap(ref LColumnSectMat, ref RColumnSectMat);
                Swap(ref PaSupp, ref PbSupp);
            }
        }

        /// <summary>
        /// Columns take the platformColumn material and beams the platformBeam one; the slab
        /// thickness wrapper gets no material here. A missing key makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(LColumnSectMat.Value, globalMaterials[ProjectOptions.ElemType.platformColumn]);
            globalMaterialsTool.SetMaterial(RColumnSectMat.Value, globalMaterials[ProjectOptions.ElemType.platformColumn]);
            globalMaterialsTool.SetMaterial(LBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.platformBeam]);
            globalMaterialsTool.SetMaterial(RBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.platformBeam]);
        }

        /// <summary>
        /// Kinds other than the slab column and girder kinds fall to default and change nothing.
        /// The cast throws InvalidCastException when a wrapper's value is not a
        /// SectionMaterialParamsRobot.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(BarKind kind, string section)
        {
            switch (kind)
            {
                case BarKind.slabColumnL:
                    ((SectionMaterialParamsRobot)LColumnSectMat.Value).Section = section;
                    break;
                case BarKind.slabColumnR:
                    ((SectionMaterialParamsRobot)RColumnSectMat.Value).Section = section;
                    break;
                // slabGirderL and slabGirder both write into LBeamSectMat only; the right beam is
                // reached only through slabGirderR.
                case BarKind.slabGirderL:
                case BarKind.slabGirder:
                    ((SectionMaterialParamsRobot)LBeamSectMat.Value).Section = section;
                    break;
                case BarKind.slabGirderR:
                    ((SectionMaterialParamsRobot)RBeamSectMat.Value).Section = section;
                    break;
                default: break;
            }
        }
    }
}
