/*
 * Holds the main frame geometry together with the support and section/material wrappers for the
 * two columns and two roof beams. OnSetDefaults builds a full default set. OnSerializing and
 * OnDeserialized bracket JSON round trips: OnDeserialized either creates a missing wrapper with
 * Metric defaults or lets a loaded one finish its own setup. ReverseParams mirrors the frame from
 * left to right while keeping the ridge at the same height. The static angle helpers derive roof
 * slopes in radians, and the instance getters feed them from the current fields.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using static REX.DalbeLia.Main.Bar;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    /// <summary>
    /// Structure to store length parameters and also layout parameters(supporting type, section, material type)
    /// </summary>
    [System.Serializable]
    public class Geometry2DParams : REX.DalbeLia.DataBase
    {
        /// <summary>
        /// Roof shape; only singleRoof is treated as a single-slope roof by the angle
        /// getters, and every other value as a double roof.
        /// </summary>
        public RoofType Roof;
        public double HFL;
        public double HFR;
        public double HCL;
        public double HCR;
        /// <summary>
        /// HR is the rise from the left column top (HCL - HFL) to the ridge; the right angle
        /// rebuilds its own rise from it.
        /// </summary>
        public double HR;
        public double B;
        /// <summary>
        /// BT splits the span B: the left slope uses BT as its run and the right slope uses B - BT.
        /// </summary>
        public double BT;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISupportTypeParams> PaSupp;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISupportTypeParams> PbSupp;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LColumnSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RColumnSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LBeamSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RBeamSectMat;

        public void OnDeserialized()
        {
            if (PaSupp == null)
            {
                PaSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
                PaSupp.Value.SetDefault(REXUnitsSystemType.Metric);
            }
            else
            {
                // Only wrappers that came from the JSON get OnDeserializedData; newly created ones
                // are filled by SetDefault instead.
                PaSupp.OnDeserializedData();
            }
            if (PbSupp == null)
            {
                PbSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
                PbSupp.Value.SetDefault(REXUnitsSystemType.Metric);
            }
            else
            {
                PbSupp.OnDeserializedData();
            }
            if (LColumnSectMat == null)
            {
                LColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LColumnSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            else
            {
                LColumnSectMat.OnDeserializedData();
            }
            if (RColumnSectMat == null)
            {
                RColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                RColumnSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            else
            {
                RColumnSectMat.OnDeserializedData();
            }
            if (LBeamSectMat == null)
            {
                LBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LBeamSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);

            }
            else
            {
                LBeamSectMat.OnDeserializedData();
            }
            if (RBeamSectMat == null)
            {
                RBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                RBeamSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            else
            {
                RBeamSectMat.OnDeserializedData();
            }

            // The hints are set again so every wrapper, whether loaded or new, carries column or
            // beam to match its member.
            LColumnSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
            RColumnSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
            LBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            RBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
        }

        /// <summary>
        /// Only the two support wrappers are prepared for writing; the four section/material
        /// wrappers get no matching call. Both supports must be non-null here, which OnSetDefaults
        /// and OnDeserialized ensure.
        /// </summary>
        public void OnSerializing()
        {
            PaSupp.OnSerializingData();
            PbSupp.OnSerializingData();
        }

        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // With these defaults both column tops are at 5.0 and the ridge sits 2.55 above them
            // at BT = 5 of B = 10, so each slope is Atan2(2.55, 5), about 0.4716 rad.
            Roof = RoofType.doubleSymetricalRoof;
            HFL = 0.3;//m
            HFR = 0.3;//m
            HCL = 5.3;//m
            HCR = 5.3;//m
            HR = 2.55;
            B = 10;
            BT = 5;

            PaSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
            PaSupp.Value.SetDefault(UnitsSystem);
            PbSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
            PbSupp.Value.SetDefault(UnitsSystem);
            LColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LColumnSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            RColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RColumnSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            LBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            RBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
        }

        internal void ReverseParams()
        {
            // hTot is the ridge height, left column top plus HR. It is captured before the Swap
            // calls because afterwards HCL and HFL hold the other side's values.
            double hTot = HCL - HFL + HR;
            Swap(ref HFL, ref HFR);
            Swap(ref HCL, ref HCR);
            // Recomputes HR from the new left column top so the ridge stays at hTot. For example,
            // with hTot = 7.55 and HCL = 5.5, HFL = 0.3 after Swap, HR = 7.55 - 5.2 = 2.35.
            HR = hTot - (HCL - HFL);
            // Mirrors the ridge position within the span: B = 10 with BT = 3 becomes BT = 7.
            BT = B - BT;
            Swap(ref PaSupp, ref PbSupp);
            Swap(ref LColumnSectMat, ref RColumnSectMat);
            Swap(ref LBeamSectMat, ref RBeamSectMat);
        }

        /// <summary>
        /// double left cannot use HFL and HCL, it isn't calculated, when used separately - may present weird shapes
        /// doubleleft - von poslenieho bodu k bodu vrcholu strechy - pouzit BT
        /// single roof - HCL - HFL
        /// </summary>
        internal static double GetLeftRoofAngleFromOthers(bool bDoubleRoof, double HR, double BT, double topColR, double topColL, double B)
        {
            // Stays 0 when a double roof has both HR and BT equal to zero, so a degenerate ridge
            // never reaches Atan2.
            double alpha = 0;
            if (bDoubleRoof)
            {                
                if (HR != 0 || BT != 0)
                {
                    alpha = Math.Atan2(HR, BT);
                }
            }
            else
            {
                // A single slope rises from the left column top to the right one over the full
                // span B. Tops of 5.0 and 7.0 with B = 10 give Atan2(2, 10), about 0.197 rad, and
                // a right top lower than the left gives a negative angle.
                alpha = Math.Atan2(topColR - topColL, B);
            }
            return alpha;
        }

        internal static double GetRightRoofAngleFromOthers(bool bDoubleRoof, double HR, double BT, double topColR, double topColL, double B)
        {
            double alpha = 0;
            if (bDoubleRoof)
            {
                // Run and rise of the right slope, measured from the right column top: the ridge
                // lies at topColL + HR, so the rise from the right top is HR + topColL - topColR.
                double BTt = B - BT;
                double HRt = HR + topColL - topColR;
                if (HRt != 0 || BTt != 0)
                {
                    alpha = Math.Atan2(HRt, BTt);
                }
            }
            else
            {
                // For a single roof the right angle is always 0; the whole slope is reported by
                // the left angle.
                alpha = 0;
            }
            return alpha;
        }

        /// <summary>
        /// With the defaults, 5.3 - 0.3 gives 5.0.
        /// </summary>
        internal double TopColLeft
        {
            get { return HCL - HFL; }
        }
        internal double TopColRight
        {
            get { return HCR - HFR; }
        }
        internal double GetLeftRoofAngle()
        {
            return GetLeftRoofAngleFromOthers(Roof != RoofType.singleRoof, HR, BT, TopColRight, TopColLeft, B);
        }
        internal double GetRightRoofAngle()
        {
            return GetRightRoofAngleFromOthers(Roof != RoofType.singleRoof, HR, BT, TopColRight, TopColLeft, B);
        }

        /// <summary>
        /// Both columns take the material under ElemType.column and both beams the one under
        /// ElemType.bolt. A missing key makes the indexer throw KeyNotFoundException after the
        /// wrappers earlier in this order have been set.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(LColumnSectMat.Value, globalMaterials[ProjectOptions.ElemType.column]);
            globalMaterialsTool.SetMaterial(RColumnSectMat.Value, globalMaterials[ProjectOptions.ElemType.column]);
            globalMaterialsTool.SetMaterial(LBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.bolt]);
            globalMaterialsTool.SetMaterial(RBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.bolt]);
        }
        internal void SetRobotSectionToAllOfKind(BarKind kind, string section)
        {
            switch (kind)
            {
                case BarKind.columnL:
                    ((SectionMaterialParamsRobot)LColumnSectMat.Value).Section = section;
                    break;
                case BarKind.columnR:
                    ((SectionMaterialParamsRobot)RColumnSectMat.Value).Section = section;
                    break;
                // roofGirder writes the same section into both beam wrappers, while the column
                // kinds touch only their own side. The cast throws InvalidCastException if a
                // wrapper holds anything other than a SectionMaterialParamsRobot.
                case BarKind.roofGirder:
                    ((SectionMaterialParamsRobot)LBeamSectMat.Value).Section = section;
                    ((SectionMaterialParamsRobot)RBeamSectMat.Value).Section = section;
                    break;
                default: break;
            }
        }
    }
}
