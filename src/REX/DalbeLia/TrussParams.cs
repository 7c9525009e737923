/*
 * Holds the truss settings: the truss type, chord and connection flags, several heights, the LpL
 * and LpR integers for each side, the start choice, and four section/material wrappers for the
 * chords, the columns and the diagonals. OnSetDefaults fills a default set. OnDeserialized creates
 * missing wrappers with Metric defaults and sets their hints again. ReverseParams mirrors the data
 * and treats single and double roofs differently.
 */
using System.Collections.Generic;
using Autodesk.REX.Framework;
using static REX.DalbeLia.Main.Bar;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    [System.Serializable]
    public class TrussParams : DataBase
    {
        /// <summary>
        /// ReverseParams toggles between the two values for a single roof. OnSetDefaults never
        /// assigns Begin, so a new instance holds lower, the enum's zero value.
        /// </summary>
        public enum BTStart
        {
            lower,
            upper
        }
        public enum TrussType
        {
            none,
            type1,
            type2,
            type3,
            type4,
            type5,
            type6
        }
        public TrussType Truss;
        public bool ContinousChord;
        public bool ReleasedConn;
        public double HT;
        public double HTD;
        public double HTL;
        public double HTR;
        /// <summary>
        /// Both default to 4; ReverseParams exchanges them only for a double roof.
        /// </summary>
        public int LpL;
        public int LpR;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LChordSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> UChordSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> ColumnSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> BeamTrussSectMat;
        public BTStart Begin;

        /// <summary>
        /// Missing wrappers are rebuilt with Metric defaults because no units system is passed in.
        /// All four then get their hints set again, beam for the chords and diagonals and column
        /// for the columns, whether they were loaded or new.
        /// </summary>
        public void OnDeserialized()
        {
            if (LChordSectMat == null)
            {
                LChordSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                LChordSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            if (UChordSectMat == null)
            {
                UChordSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                UChordSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            if (ColumnSectMat == null)
            {
                ColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                ColumnSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.column);
            }
            if (BeamTrussSectMat == null)
            {
                BeamTrussSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
                BeamTrussSectMat.Value.SetDefault(REXUnitsSystemType.Metric, SectionMaterialUsageHint.beam);
            }
            LChordSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            UChordSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
            ColumnSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
            BeamTrussSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
        }

        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            Truss = TrussType.none;
            ContinousChord = false;
            ReleasedConn = true;
            HT = 1;
            HTD = 0;//m
            HTL = 0.7;
            HTR = 0.7;
            LpL = 4;
            LpR = 4;
            LChordSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LChordSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            UChordSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            UChordSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            ColumnSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            ColumnSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            BeamTrussSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            BeamTrussSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
        }

        /// <summary>
        /// HTL and HTR are always exchanged. For a double roof LpL and LpR follow; for a single
        /// roof they stay put and Begin is toggled instead. Truss, the two flags, HT, HTD and all
        /// four wrappers are left as they are.
        /// </summary>
        internal void ReverseParams(bool bSingleRoof)
        {
            Swap(ref HTL, ref HTR);
            if (!bSingleRoof)
            {
                Swap(ref LpL, ref LpR);
            }
            if (bSingleRoof)
            {
                Begin = Begin == BTStart.lower ? BTStart.upper : BTStart.lower;
            }
        }

        /// <summary>
        /// Each wrapper takes its own key: upperChord, lowerChord, trussColumn and trussDiag. A
        /// missing key throws KeyNotFoundException after the wrappers earlier in this order have
        /// been set.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(UChordSectMat.Value, globalMaterials[ProjectOptions.ElemType.upperChord]);
            globalMaterialsTool.SetMaterial(LChordSectMat.Value, globalMaterials[ProjectOptions.ElemType.lowerChord]);
            globalMaterialsTool.SetMaterial(ColumnSectMat.Value, globalMaterials[ProjectOptions.ElemType.trussColumn]);
            globalMaterialsTool.SetMaterial(BeamTrussSectMat.Value, globalMaterials[ProjectOptions.ElemType.trussDiag]);
        }

        /// <summary>
        /// Each truss kind maps to exactly one wrapper, and any other BarKind changes nothing. The
        /// cast throws InvalidCastException if a wrapper's value is not a
        /// SectionMaterialParamsRobot.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(BarKind kind, string section)
        {
            switch (kind)
            {
                case BarKind.trussChordU:
                    ((SectionMaterialParamsRobot)UChordSectMat.Value).Section = section;
                    break;
                case BarKind.trussChordL:
                    ((SectionMaterialParamsRobot)LChordSectMat.Value).Section = section;
                    break;
                case BarKind.trussColumn:
                    ((SectionMaterialParamsRobot)ColumnSectMat.Value).Section = section;
                    break;
                case BarKind.trussDiagonal:
                    ((SectionMaterialParamsRobot)BeamTrussSectMat.Value).Section = section;
                    break;
                default: break;
            }
        }
    }
}
