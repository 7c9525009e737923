/*
 * Holds the eave and attic settings for the left and right sides of the frame: enable flags,
 * numeric sizes and one section/material wrapper per member. OnSetDefaults fills every field for a
 * chosen units system. OnDeserialized repairs an instance read from JSON by creating any missing
 * wrapper with Metric defaults, then sets the usage hint again on all four wrappers. ReverseParams
 * mirrors the frame by passing each left/right pair to Swap, and the last two methods push
 * material and section names into the wrappers.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using static REX.DalbeLia.Main.Bar;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    [System.Serializable]
    public class EavesAndAtticsParams : DataBase
    {
        public bool LEaveEnabled;
        public bool REaveEnabled;
        /// <summary>
        /// WhenWritingDefault leaves a null wrapper out of the written JSON; OnDeserialized
        /// recreates it on the next load.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LEaveSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> REaveSectMat;
        public double HEL;
        public double HER;
        public double BEL;
        public double BER;
        /// <summary>
        /// Angles are held in radians, so the 10 degree default is stored as about 0.1745.
        /// </summary>
        public double AlphaEL;
        public double AlphaER;
        public bool LAtticEnabled;
        public bool RAtticEnabled;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LAtticSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RAtticSectMat;
        public double HAL;
        public double HAR;

        /// <summary>
        /// The method takes no units system, so a wrapper missing from the JSON is rebuilt with
        /// Metric defaults whatever units the project uses.
        /// </summary>
        public void OnDeserialized()
        {
            if (LEaveSectMat == null)
            {
                LEaveSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LEaveSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            if (REaveSectMat == null)
            {
                REaveSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                REaveSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            if (LAtticSectMat == null)
            {
                LAtticSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LAtticSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            if (RAtticSectMat == null)
            {
                RAtticSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                RAtticSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            // Runs after the null checks so that loaded and newly created wrappers alike carry the
            // hint their member needs: beam for eaves, column for attics.
            LEaveSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            REaveSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            LAtticSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
            RAtticSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
        }

        /// <summary>
        /// Every wrapper is replaced by a new object rather than reset, so a reference taken
        /// earlier to an old wrapper is not updated.
        /// </summary>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            LEaveEnabled = false;
            REaveEnabled = false;
            LEaveSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LEaveSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            REaveSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            REaveSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);

            HEL = 5.3;
            HER = 5.3;
            BEL = 1.5;
            BER = 1.5;
            AlphaEL = 10 * Math.PI / 180;//10 deg
            AlphaER = 10 * Math.PI / 180;//10 deg

            LAtticEnabled = false;
            RAtticEnabled = false;

            LAtticSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LAtticSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            RAtticSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RAtticSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);

            HAL = 0.5;
            HAR = 0.5;
        }

        /// <summary>
        /// Every field of the class belongs to one of these left/right pairs, so each one takes
        /// part in the mirror.
        /// </summary>
        internal void ReverseParams()
        {
            Swap(ref LEaveEnabled, ref REaveEnabled);
            Swap(ref LEaveSectMat, ref REaveSectMat);
            Swap(ref HEL, ref HER);
            Swap(ref BEL, ref BER);
            Swap(ref AlphaEL, ref AlphaER);

            Swap(ref LAtticEnabled, ref RAtticEnabled);
            Swap(ref LAtticSectMat, ref RAtticSectMat);
            Swap(ref HAL, ref HAR);
        }

        /// <summary>
        /// Both eaves take the material under ElemType.eave and both attics the one under
        /// ElemType.attic; a missing key makes the indexer throw KeyNotFoundException, and if only
        /// attic is missing the eave wrappers have already been changed.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(LEaveSectMat.Value, globalMaterials[ProjectOptions.ElemType.eave]);
            globalMaterialsTool.SetMaterial(REaveSectMat.Value, globalMaterials[ProjectOptions.ElemType.eave]);
            globalMaterialsTool.SetMaterial(LAtticSectMat.Value, globalMaterials[ProjectOptions.ElemType.attic]);
            globalMaterialsTool.SetMaterial(RAtticSectMat.Value, globalMaterials[ProjectOptions.ElemType.attic]);
        }

        /// <summary>
        /// Each eave or attic kind writes the section into that side's single wrapper, and any
        /// other BarKind changes nothing. The cast expects the wrapped value to be a
        /// SectionMaterialParamsRobot and throws InvalidCastException for any other type.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(BarKind kind, string section)
        {
            switch (kind)
            {
                case BarKind.eaveL:
                    ((SectionMaterialParamsRobot)LEaveSectMat.Value).Section = section;
                    break;
                case BarKind.eaveR:
                    ((SectionMaterialParamsRobot)REaveSectMat.Value).Section = section;
                    break;
                case BarKind.atticL:
                    ((SectionMaterialParamsRobot)LAtticSectMat.Value).Section = section;
                    break;
                case BarKind.atticR:
                    ((SectionMaterialParamsRobot)RAtticSectMat.Value).Section = section;
                    break;
                default: break;
            }
        }
    }
}
