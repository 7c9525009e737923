/*
 * Holds the persisted primary parameter groups of a frame model as public fields on
 * DataBase-derived classes: brackets, purlins and roof beams, bracings with per-span bracing data,
 * outer frames, loads, climatic loads, analysis limits and documentation. Several groups share one
 * set of hooks. OnSetDefaults fills the fields for a units system, and OnDeserialized repairs what
 * JSON left null and re-applies usage hints. ReverseParams mirrors left and right values, and
 * SetGlobalMaterials pushes material names from a dictionary keyed by element type.
 * SetRobotSectionToAllOfKind writes a section name into the wrapper matching a bar kind and
 * ignores other kinds. The section/material and support wrappers come from DataFactory.Factory, so
 * OnSetDefaults or OnDeserialized must have run before the material and section methods
 * dereference them.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using REX.DalbeLia.Main;
using static REX.DalbeLia.Main.Bar;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    /// <summary>
    /// Brackets - donst has own UnitsSystem and materials (primary parameters)
    /// </summary>
    [Serializable]
    public class BracketsParams : DataBase
    {
        #region Data - public fields (persisted, part of PrimaryParamsData JSON)

        // true each selected bracket type supposes to have some own parameters
        public bool BracketBeam;
        public bool BracketCrane;
        public bool BracketSlab;
        public bool BracketEaves;

        // Thickness of bracket plate - column
        public double HBC;
        /// <summary>
        /// The x-suffixed bool beside each dimension, such as HBCx beside HBC, is persisted with it
        /// and cleared by OnSetDefaults; nothing in this class reads it.
        /// </summary>
        public bool HBCx;
        // Height of bracket - column
        public double BBC;
        public bool BBCx;
        // Thickness of bracket plate - roof beams
        public double HBR;
        public bool HBRx;
        // Height of bracket - roof beams
        public double BBR;
        public bool BBRx;
        // Thickness of bracket plate - slab beam
        public double HBS;
        public bool HBSx;
        // Height of bracket - slab beam
        public double BBS;
        public bool BBSx;
        // Thickness of bracket plate - eaves beam
        public double HBE;
        public bool HBEx;
        // Height of bracket - eaves beam
        public double BBE;
        public bool BBEx;

        #endregion

        #region Actions

        /// <summary>
        /// Brackets actions after reading from JSON file.
        /// </summary>
        public void OnDeserialized()
        {
        }


        /// <summary>
        /// Brackets actions when setting default values.
        /// </summary>
        /// <param name="UnitsSystem"></param>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // Defaults turn every bracket type off and give all four plate thicknesses 0.3 and all
            // four heights 0.6. These values are the same for any UnitsSystem, which this method
            // does not read.
            BracketBeam = false;
            BracketCrane = false;
            BracketSlab = false;
            BracketEaves = false;

            HBC = 0.3;
            HBR = 0.3;
            HBS = 0.3;
            HBE = 0.3;
            BBC = 0.6;
            BBR = 0.6;
            BBS = 0.6;
            BBE = 0.6;

            HBCx = false;
            HBRx = false;
            HBSx = false;
            HBEx = false;
            BBCx = false;
            BBRx = false;
            BBSx = false;
            BBEx = false;
        }

        /// <summary>
        /// Brackets actions when reversing.
        /// </summary>
        internal void ReverseParams()
        {
        }

        /// <summary>
        /// BracketsParams don't use global materials (they don't have SectionMaterialParams)
        /// </summary>
        /// <param name="globalMaterialsTool"></param>
        /// <param name="globalMaterials"></param>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
        }

        /// <summary>
        /// BracketsParams don't have sections.
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="section"></param>
        internal void SetRobotSectionToAllOfKind(Bar.BarKind kind, string section)
        {
        }

        #endregion
    }


    /// <summary>
    /// Purlins and roof beams parameters - primary parameters.
    /// </summary>
    [Serializable]
    public class PurlinsParams : DataBase
    {
        #region Data - public fields (persisted, part of PrimaryParamsData JSON)

        /// <summary>
        /// PurlinsP picks one of these; per the field comments, number goes with the counts NPL/NPR
        /// and spacing with the distances DPL/DPR. Nothing in this class branches on it.
        /// </summary>
        public enum PurlinsPlace { number, spacing }
        public enum PurlinsType { single, continous }

        // True if any purlins defined
        public bool PurlinsEnabled;

        // Number / distance
        public PurlinsPlace PurlinsP;
        // Number of purlins
        public int NPL, NPR;
        // Display distance of purlins
        public double DPL, DPR;

        /// <summary>
        /// Distance between distance measured to roof ends - end of rafter (in level height axis direction)
        /// </summary>
        public double DPRL;
        /// <summary>
        /// Distance between distance measured to roof ends - end of rafter (in level height axis direction)
        /// </summary>
        public double DPRR;
        /// <summary>
        /// Distance between distance measured to roof ends - end of rafter (in level length axis direction)
        /// </summary>
        public double DPCL;
        /// <summary>
        /// Distance between distance measured to roof ends - end of rafter (in level length axis direction)
        /// </summary>
        public double DPCR;

        /// <summary>
        /// Single/Continuous purlins
        /// </summary>
        public PurlinsType PurlinsT;

        /// <summary>
        /// Bracing supports
        /// </summary>
        public List<int> PurlinsBraces = [];

        /// <summary>
        /// Purlins section + material
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> PurlinsSectMat;

        /// <summary>
        /// Is Crest beam enabled - RoofBeamEnabled
        /// </summary>
        public bool CrestBeamEnabled;
        /// <summary>
        /// Crest beam section + material
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> CrestBeamSectMat;

        /// <summary>
        /// Is Left beam enabled - RoofBeamEnabled
        /// </summary>
        public bool LBeamEnabled;
        /// <summary>
        /// Left beam section + material
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LBeamSectMat;

        /// <summary>
        /// Is Right beam enabled - RoofBeamEnabled
        /// </summary>
        public bool RBeamEnabled;
        /// <summary>
        /// Right beam section + material
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RBeamSectMat;

        #endregion

        #region Actions

        /// <summary>
        /// PurlinsParams actions after reading from JSON file.
        /// </summary>
        public void OnDeserialized()
        {
			// Before VALLEZA Frame 3D release 25.00.32 there were no problem with saving PurlinsBraces :(
			if (PurlinsBraces == null)
            {
                // A JSON null for the list would leave later code iterating a null reference. A
                // property absent from the JSON keeps the field's [] initializer and never reaches
                // this branch.
                PurlinsBraces = new List<int>();
            }

			// Wrappers are marked WhenWritingDefault, so a null wrapper is not written and reads
			// back as null. Each is rebuilt here with Imperial defaults, because no units system
			// is passed into this method.
			if (PurlinsSectMat == null)
			{
				PurlinsSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				PurlinsSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			if (CrestBeamSectMat == null)
			{
				CrestBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				CrestBeamSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			if (LBeamSectMat == null)
			{
				LBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				LBeamSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			if (RBeamSectMat == null)
			{
				RBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				RBeamSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			// The beam hint is reapplied to all four wrappers, including those read intact from
			// JSON, so every wrapper leaves this method tagged beam.
			PurlinsSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
			CrestBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
			LBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
			RBeamSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
		}


        /// <summary>
        /// PurlinsParams actions after setting default values.
        /// </summary>
        /// <param name="UnitsSystem"></param>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // Defaults enable purlins, the crest beam and both side beams, and place four purlins
            // per side by count. Spacing is 1.2 on each side and all end distances are 0.2.
            PurlinsEnabled = true;

            PurlinsP = PurlinsPlace.number;
            NPL = 4; NPR = 4;
            DPL = 1.2; DPR = 1.2;
            DPRL = 0.2; DPRR = 0.2;
            DPCL = 0.2; DPCR = 0.2;
            PurlinsT = PurlinsType.single;

            PurlinsBraces = [];

            // Each OnSetDefaults call replaces every wrapper with a fresh factory instance,
            // discarding any earlier section and material choice.
            PurlinsSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            PurlinsSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);

            CrestBeamEnabled = true;

            CrestBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            CrestBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);

            LBeamEnabled = true;
            LBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);

            RBeamEnabled = true;
            RBeamSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RBeamSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
        }

        /// <summary>
        /// PurlinsParams actions when reversing.
        /// </summary>
        internal void ReverseParams()
        {
            // Reversal mirrors the roof by passing each left/right pair to Swap. Because the L/R
            // beam wrappers and their enabled flags are swapped together, a left beam moves to the
            // right with its own section. The crest beam, purlin wrapper, PurlinsP, PurlinsT and
            // PurlinsBraces are not touched.
            Swap(ref NPL, ref NPR);
            Swap(ref DPL, ref DPR);
            Swap(ref DPRL, ref DPRR);
            Swap(ref DPCL, ref DPCR);
            Swap(ref LBeamSectMat, ref RBeamSectMat);
            Swap(ref LBeamEnabled, ref RBeamEnabled);
        }

        /// <summary>
        /// Each wrapper takes the material named under its element type, and both side beams share
        /// the cornerBeam entry. The dictionary indexer throws KeyNotFoundException for a missing
        /// key, so purlin, crestBeam and cornerBeam must all be present.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(PurlinsSectMat.Value, globalMaterials[ProjectOptions.ElemType.purlin]);
            globalMaterialsTool.SetMaterial(CrestBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.crestBeam]);
            globalMaterialsTool.SetMaterial(LBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.cornerBeam]);
            globalMaterialsTool.SetMaterial(RBeamSectMat.Value, globalMaterials[ProjectOptions.ElemType.cornerBeam]);
        }

        /// <summary>
        /// Any bar kind may be passed: only the four roof kinds map to a wrapper, and the rest fall
        /// to the default case with nothing changed. The cast requires the wrapped value to be a
        /// SectionMaterialParamsRobot; any other type raises InvalidCastException.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(Bar.BarKind kind, string section)
        {
            switch (kind)
            {
                case Bar.BarKind.roofPurlin:
                    ((SectionMaterialParamsRobot)PurlinsSectMat.Value).Section = section;
                    break;
                case Bar.BarKind.roofBeamTop:
                    ((SectionMaterialParamsRobot)CrestBeamSectMat.Value).Section = section;
                    break;
                case Bar.BarKind.roofBeamL:
                    ((SectionMaterialParamsRobot)LBeamSectMat.Value).Section = section;
                    break;
                case Bar.BarKind.roofBeamR:
                    ((SectionMaterialParamsRobot)RBeamSectMat.Value).Section = section;
                    break;
                default:
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// Bracings parameters - primary parameters.
    /// </summary>
    [Serializable]
    public class BracingsParams : DataBase
    {
        #region Data - public fields (persisted, part of PrimaryParamsData JSON)

        /// <summary>
        /// Bracing selects how bracings are defined. Only OnSetDefaults assigns it (to number), and
        /// nothing in this class branches on it.
        /// </summary>
        public enum BracingDef { number, noconnected }

        public BracingDef Bracing;

        // Number of bracings
        public int NBR;
        // Number of joints paired with purlins
        public int NJP;

        // Distance of bracings from roof construction - higher distance where is wall
        public double HWL, HWR;

        // Wall bracings all sections
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> LWallBracingSectMat;
        // Wall bracings all sections
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> RWallBracingSectMat;
		// Roof bracings all sections
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
		public ContextSpecificDataWrapper<ISectionMaterialParams> RoofBracingSectMat;

		/// <summary>
		/// Top roof bracings
		/// </summary>
		public Dictionary<int, SpanBracingData> Purlins = [];

        #endregion

        #region Actions

        /// <summary>
        /// BracingsParams actions after reading from JSON file.
        /// </summary>
        public void OnDeserialized()
        {
            // Before VALLEZA Frame 3D release 25.00.32 there were no problem with saving Purlins :(
            if (Purlins == null)
            {
                // A JSON null for the span map is replaced with an empty one, so the Doc* queries
                // and ReverseParams can iterate it without a null check.
                Purlins = [];
            }

			// As for purlins, missing wrappers are rebuilt with Imperial defaults because no units
			// system is available here.
			if (LWallBracingSectMat == null)
			{
				LWallBracingSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				LWallBracingSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			if (RWallBracingSectMat == null)
			{	
				RWallBracingSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				RWallBracingSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			if (RoofBracingSectMat == null)
			{
				RoofBracingSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				RoofBracingSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			// The beam hint is reapplied to all three wrappers whether or not they were just
			// rebuilt.
			LWallBracingSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
			RWallBracingSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
			RoofBracingSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
		}


        /// <summary>
        /// BracingsParams actions after setting default values.
        /// </summary>
        /// <param name="UnitsSystem"></param>
        /// <param name="projectParams"></param>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem, BaysCollectionParams? projectParams)
        {
            // Defaults start from an empty span map. Without projectParams no span gets bracing,
            // and every Doc* query then returns false.
            Bracing = BracingDef.number;
            NBR = 3;
            NJP = 2;
            Purlins = [];
            HWL = 3.1;
            HWR = 3.1;
            LWallBracingSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            LWallBracingSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            RWallBracingSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RWallBracingSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            RoofBracingSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            RoofBracingSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);

            if (projectParams != null)
            {
                // Default bracing goes on span 0 and span N-2. For example, N = 5 gives spans 0
                // and 3. If both keys are equal (N = 2), that span gets a single entry, and N below 2
                // gives a negative key.
                int sp1 = 0;
			    int sp2 = projectParams.N - 2;

				// Add is used for sp1 because the map was emptied just above. sp2 goes through the
				// indexer, so when it equals sp1 (N = 2) the entry is replaced instead of Add
				// throwing on a duplicate key.
				Purlins.Add(sp1, new SpanBracingData());
                Purlins[sp2] = new SpanBracingData();

                // Both default spans get cross bracing on the roof and on both walls; when sp1 and
                // sp2 coincide, these pairs of lines set the same object twice. nSpanIndex is not
                // set here.
                Purlins[sp1].Roof = RoofBracings.CrossBracingId;
                Purlins[sp2].Roof = RoofBracings.CrossBracingId;
                Purlins[sp1].LeftWall = WallBracings.CrossBracingId;
                Purlins[sp2].LeftWall = WallBracings.CrossBracingId;
                Purlins[sp1].RightWall = WallBracings.CrossBracingId;
                Purlins[sp2].RightWall = WallBracings.CrossBracingId;
            }

		}

        /// <summary>
        /// BracingsParams actions when reversing.
        /// </summary>
        internal void ReverseParams()
        {
            // Mirroring swaps the wall heights and the wall wrappers, then each span's left and
            // right wall types. Roof bracing, the roof wrapper, NBR and NJP stay as they are.
            Swap(ref HWL, ref HWR);
            Swap(ref LWallBracingSectMat, ref RWallBracingSectMat);

            // Iterating Keys while swapping is allowed because only fields of the stored
            // SpanBracingData objects change, never the dictionary's own entries. Since
            // SpanBracingData is a class, the indexer yields the stored instance, and ref reaches
            // its fields directly.
            foreach (int sp in Purlins.Keys)
            {
                Swap(ref Purlins[sp].LeftWall, ref Purlins[sp].RightWall);
            }
        }

        /// <summary>
        /// Document has any bracings.
        /// </summary>
        /// <returns></returns>
        internal bool DocHasAnyBracings()
        {
            // Returns true at the first span whose left wall, right wall or roof is anything but
            // none. An empty map yields false.
            foreach (SpanBracingData spbr in Purlins.Values)
            {
                if (spbr.LeftWall != SpanBracingData.WallBracingType.none ||
                    spbr.RightWall != SpanBracingData.WallBracingType.none ||
                    spbr.Roof != SpanBracingData.RoofBracingType.none)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Document is any roof bracing.
        /// </summary>
        /// <returns></returns>
        internal bool DocIsAnyRoofBracing()
        {
            // Only Roof is checked, so a document with wall bracing alone returns false.
            foreach (SpanBracingData spbr in Purlins.Values)
            {
                if (spbr.Roof != SpanBracingData.RoofBracingType.none)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Document is any wall bracing.
        /// </summary>
        /// <returns></returns>
        internal bool DocIsAnyWallBracing()
        {
            // Left and right walls are tested separately and either one is enough. Roof bracing is
            // ignored, so roof-only bracing returns false.
            foreach (SpanBracingData spbr in Purlins.Values)
            {
                if (spbr.LeftWall != SpanBracingData.WallBracingType.none)
                {
                    return true;
                }
                if (spbr.RightWall != SpanBracingData.WallBracingType.none)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Both wall wrappers get the bracingWall material and the roof wrapper gets bracingRoof,
        /// so those two keys must be in the dictionary.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(LWallBracingSectMat.Value, globalMaterials[ProjectOptions.ElemType.bracingWall]);
            globalMaterialsTool.SetMaterial(RWallBracingSectMat.Value, globalMaterials[ProjectOptions.ElemType.bracingWall]);
            globalMaterialsTool.SetMaterial(RoofBracingSectMat.Value, globalMaterials[ProjectOptions.ElemType.bracingRoof]);
        }

		/// <summary>
		/// bracingWall writes the same section to both wall wrappers, so one call keeps left and
		/// right identical. bracingRoof touches only the roof wrapper, and other kinds are ignored.
		/// The casts need SectionMaterialParamsRobot values.
		/// </summary>
		internal void SetRobotSectionToAllOfKind(Bar.BarKind kind, string section)
		{
			switch (kind)
			{
				case Bar.BarKind.bracingWall:
                    ((SectionMaterialParamsRobot)LWallBracingSectMat.Value).Section = section;
                    ((SectionMaterialParamsRobot)RWallBracingSectMat.Value).Section = section;
					break;
                case Bar.BarKind.bracingRoof:
                    ((SectionMaterialParamsRobot)RoofBracingSectMat.Value).Section = section;
                    break;
                default:
					break;
			}
		}
	}

	/// <summary>
	/// Holds one span's bracing choice and is stored as a value in BracingsParams.Purlins, keyed by
	/// span index. A span with none on every side counts as unbraced in the Doc* queries.
	/// </summary>
	[Serializable]
	public class SpanBracingData : DataBase
    {
        /// <summary>
        /// none is the first member and so the enum's default value; a newly constructed span holds
        /// it on every side until assigned.
        /// </summary>
        public enum WallBracingType
        {
            none,
            type1,
            type2,
            type3,
            type4,
            type5,
            type6,
            type7,
            type8
        };

        public enum RoofBracingType
        {
            none,
            type1,
            type2
        };

		/// <summary>
		/// Span index (from 0)
		/// </summary>
		public int nSpanIndex;

        public WallBracingType LeftWall;

        public RoofBracingType Roof;

        public WallBracingType RightWall;
    }

    /// <summary>
    /// Parameters for one outer frame. The beam, column and bracing section wrappers and the
    /// support wrapper PaSupp follow the same default and repair pattern as the other groups.
    /// </summary>
    [Serializable]
    public class OuterFrameParams : DataBase
    {
        public OuterFrames.OuterFrameType FrameType; // left or right frame
        public double HOF;
        public double HOB;
        public double HOT;
        public double BOCL;
        public double BOCR;
        public int NOCL;
        public int NOCR;

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> BeamSectionSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> ColumnSectionSectMat;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISupportTypeParams> PaSupp;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> BracingSectionSectMat;

        #region Actions
        public void OnDeserialized()
        {
			// Missing wrappers are rebuilt with Imperial defaults. The column wrapper uses the
			// column hint, while beam and bracing use beam.
			if (BeamSectionSectMat == null)
			{
				BeamSectionSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				BeamSectionSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			if (ColumnSectionSectMat == null)
			{
				ColumnSectionSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				ColumnSectionSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.column);
			}

			// PaSupp comes from a separate factory method, and its SetDefault takes only the units
			// system; it gets no usage hint below.
			if (PaSupp == null)
			{
				PaSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
				PaSupp.Value.SetDefault(REXUnitsSystemType.Imperial);
			}

			if (BracingSectionSectMat == null)
			{
				BracingSectionSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				BracingSectionSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			// Hints are reapplied only to the three section wrappers; PaSupp has none.
			BeamSectionSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
			ColumnSectionSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.column);
			BracingSectionSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
		}

        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // Defaults set FrameType to none, NOCL = NOCR = 1 and BOCL = BOCR = 4.0, so both sides
            // start symmetric.
            FrameType = OuterFrames.OuterFrameType.none;
            HOF = 0.3;
            HOB = 2.55;
            HOT = 2.25;
            BOCL = 4.0;
            BOCR = 4.0;
            NOCL = 1;
            NOCR = 1;
            BeamSectionSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            BeamSectionSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
            ColumnSectionSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            ColumnSectionSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.column);
            PaSupp = DataFactory.Factory.CreateSupportTypeDataWrapper();
            PaSupp.Value.SetDefault(UnitsSystem);
            BracingSectionSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            BracingSectionSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
        }

        /// <summary>
        /// Reverses parameters between sides.
        /// </summary>
        /// <param name="bSingleRoof">Params is single roof.</param>
        internal void ReverseParams(bool bSingleRoof)
        {
            // BOCL/BOCR are swapped in every case, but NOCL/NOCR only when bSingleRoof is false.
            // For example, NOCL = 1 and NOCR = 3 become 3 and 1 on a two-sided roof, but stay 1
            // and 3 on a single roof.
            Swap(ref BOCL, ref BOCR);
            if (!bSingleRoof)
            {
                Swap(ref NOCL, ref NOCR);
            }
        }

        /// <summary>
        /// The dictionary must hold outerFrameBeam, outerFrameColumn and outerFrameBracing. PaSupp
        /// carries no material and is skipped.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            globalMaterialsTool.SetMaterial(BeamSectionSectMat.Value, globalMaterials[ProjectOptions.ElemType.outerFrameBeam]);
            globalMaterialsTool.SetMaterial(ColumnSectionSectMat.Value, globalMaterials[ProjectOptions.ElemType.outerFrameColumn]);
            globalMaterialsTool.SetMaterial(BracingSectionSectMat.Value, globalMaterials[ProjectOptions.ElemType.outerFrameBracing]);
        }

        /// <summary>
        /// Each of the three outer-frame bar kinds maps to exactly one wrapper. PaSupp is never
        /// touched, and other kinds change nothing.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(Bar.BarKind kind, string section)
		{
			switch (kind)
			{
				case Bar.BarKind.outerFrameBeam:
					((SectionMaterialParamsRobot)BeamSectionSectMat.Value).Section = section;
					break;
				case Bar.BarKind.outerFrameColumn:
					((SectionMaterialParamsRobot)ColumnSectionSectMat.Value).Section = section;
					break;
                case Bar.BarKind.outerFrameBracing:
                    ((SectionMaterialParamsRobot)BracingSectionSectMat.Value).Section = section;
                    break;
                default:
					break;
			}
		}
        #endregion
    }

    [Serializable]
    public class LoadsParams : DataBase
    {
        #region Data - public fields (persisted, part of PrimaryParamsData JSON)

        /// <summary>
        /// Each load value is paired with an x-suffixed flag. The DocIsAny* queries read only the
        /// flags, so a nonzero value whose flag is false counts as no load.
        /// </summary>
        public bool RoofDeadx;
        public double RoofDead;
        public bool RoofLivex;
        public double RoofLive;

        public bool EavesDeadx;
        public double EavesDead;
        public bool EavesLivex;
        public double EavesLive;

        public bool SlabDeadx;
        public double SlabDead;
        public bool SlabLivex;
        public double SlabLive;

        /// <summary>
        /// CraneEnabled acts as the flag for the crane values and wrapper below and is counted by
        /// DocIsAnyLoad.
        /// </summary>
        public bool CraneEnabled;
        public double hc;
        public double lc;
        public double MinX;
        public double MaxX;

        public double MinY;
        public double MaxY;

        public double MinZ;
        public double MaxZ;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ContextSpecificDataWrapper<ISectionMaterialParams> CraneSectMat;

        #endregion

        #region Actions

        /// <summary>
        /// LoadsParams actions after reading from JSON file.
        /// </summary>
        public void OnDeserialized()
        {
			// A missing crane wrapper is rebuilt with Imperial defaults, and the beam hint is then
			// reapplied.
			if (CraneSectMat == null)
			{
				CraneSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
				CraneSectMat.Value.SetDefault(REXUnitsSystemType.Imperial, SectionMaterialUsageHint.beam);
			}

			CraneSectMat.Value.SetSectionMaterialUsageHint(SectionMaterialUsageHint.beam);
		}


        /// <summary>
        /// LoadsParams actions after setting default values.
        /// </summary>
        /// <param name="UnitsSystem"></param>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // Defaults switch every load and the crane off but still fill their values, so
            // enabling a flag later finds a preset value: 1000.0 for roof and eaves, 20000.0 for
            // slab.
            RoofDeadx = false;
            RoofLivex = false;
            EavesDeadx = false;
            EavesLivex = false;
            SlabDeadx = false;
            SlabLivex = false;
            CraneEnabled = false;
            RoofDead = 1000.0;
            RoofLive = 1000.0;
            EavesDead = 1000.0;
            EavesLive = 1000.0;
            SlabDead = 20000.0;
            SlabLive = 20000.0;
            hc = 3.0;
            lc = 0.5;
            MinX = 1000.0;
            MaxX = 5000.0;
            MinY = 1000.0;
            MaxY = 5000.0;
            MinZ = 10000.0;
            MaxZ = 50000.0;

            CraneSectMat = DataFactory.Factory.CreateSectionMaterialDataWrapper();
            CraneSectMat.Value.SetDefault(UnitsSystem, SectionMaterialUsageHint.beam);
        }

        /// <summary>
        /// LoadsParams actions when reversing.
        /// </summary>
        internal void ReverseParams()
        {
        }

        /// <summary>
        /// Document is any load.
        /// </summary>
        /// <returns></returns>
        internal bool DocIsAnyLoad()
        {
            // Returns true when any of the six load flags or the crane flag is set. The load
            // values themselves are never read.
            return RoofDeadx || RoofLivex || EavesDeadx || EavesLivex || SlabDeadx || SlabLivex || CraneEnabled;
        }

        /// <summary>
        /// Document is any roof load.
        /// </summary>
        /// <returns></returns>
        internal bool DocIsAnyRoofLoad()
        {
            return RoofDeadx || RoofLivex;
        }

        /// <summary>
        /// Document is any eave load.
        /// </summary>
        /// <returns></returns>
        internal bool DocIsAnyEaveLoad()
        {
            return EavesDeadx || EavesLivex;
        }

        /// <summary>
        /// Document is any slab load.
        /// </summary>
        /// <returns></returns>
        internal bool DocIsAnySlabLoad()
        {
            return SlabDeadx || SlabLivex;
        }

        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            // The crane wrapper takes the material stored under the cantilever element type, so
            // that key must be present.
            globalMaterialsTool.SetMaterial(CraneSectMat.Value, globalMaterials[ProjectOptions.ElemType.cantilever]);
        }

        internal void SetRobotSectionToAllOfKind(Bar.BarKind kind, string section)
        {
            // Only the crane kind writes a section; every other kind leaves the crane wrapper as
            // it is. The cast needs a SectionMaterialParamsRobot value.
            if (kind == Bar.BarKind.crane)
            {
                ((SectionMaterialParamsRobot)CraneSectMat.Value).Section = section;
            }
        }

        #endregion
    }

    /// <summary>
    /// Climatic load inputs with automatic and manual modes. OnSetDefaults assigns nothing here, so
    /// it leaves every field as construction left it.
    /// </summary>
    [Serializable]
    public class ClimaticLoadsParamsNV65 : DataBase
    {
        #region Data - public fields (persisted, part of PrimaryParamsData JSON)

        public enum LoadType { automatic, manual }
        public enum CodeWindType { normal, extremal }
        public enum CodeWindSite { obscured, normal, exposed }
        public enum CodeSnowType { normal, accidental, both }

        public LoadType Load;
        public string CodeDepartment, CodeCanton, CodeAltitude;
        public double CodeWindRegion;
        public bool CodeWindx;
        public CodeWindType CodeWind;
        public CodeWindSite CodeSite;
        public bool CodeSnowx;
        public CodeSnowType CodeSnow;
        public double ManWindPressure;
        public bool ManWindSeax;
        public string ManWindPressureType;
        public bool ManWindMinCeCix;
        public bool ManWindDeltax;
        public double ManWindDelta;
        public double ManSnowPressureNormal;
        public double ManSnowPressureExtremal;
        public bool ManSnowRedistx;
        public double ManSnowRedist;

        public double FrontPerm;
        public bool FrontPermDoorx;
        public double FrontPermDoor;
        public double BackPerm;
        public bool BackPermDoorx;
        public double BackPermDoor;
        public double LeftPerm;
        public bool LeftPermDoorx;
        public double LeftPermDoor;
        public double RightPerm;
        public bool RightPermDoorx;
        public double RightPermDoor;

        #endregion

        #region Actions

        /// <summary>
        /// ClimaticLoadsParamsNV65 actions when setting default values.
        /// </summary>
        /// <param name="UnitsSystem"></param>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
        }

        #endregion
    }

    [Serializable]
    public class AnalysisParams : DataBase
    {
        #region Data - public fields (persisted, part of PrimaryParamsData JSON)

        public double BeamDeflection;
        public double ColumnDisplacement;
        public double SlabBeamDeflection;
        public double EavesDisplacement;
        public double OuterFrameColumnsDisplacement;
        public double PurlinsDeflection;

        /// <summary>
        /// Flags marked WhenWritingDefault are written to JSON only when true; an omitted flag
        /// reads back false, and OnDeserialized leaves it that way. Grouping lacks the attribute,
        /// so it is not omitted on that ground.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool Calculations;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool DimensionalVerification;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool Optimalisation;
        public bool Grouping;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool ClimaticLoadsEnabled;
        #endregion

        #region Actions

        /// <summary>
        /// AnalysisParams actions after reading from JSON file.
        /// </summary>
        public void OnDeserialized()
        {
        }


        /// <summary>
        /// AnalysisParams actions when setting default values.
        /// </summary>
        /// <param name="UnitsSystem"></param>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // Deflection defaults are 250.0 for beam, slab beam and purlins. Displacement defaults
            // are 150.0 for columns, eaves and outer-frame columns. Calculations, verification,
            // optimisation and grouping start on and climatic loads off.
            BeamDeflection = 250.0;
            ColumnDisplacement = 150.0;
            SlabBeamDeflection = 250.0;
            EavesDisplacement = 150.0;
            OuterFrameColumnsDisplacement = 150.0;
            PurlinsDeflection = 250.0;
            Calculations = true;
            DimensionalVerification = true;
            Optimalisation = true;
            Grouping = true;
            ClimaticLoadsEnabled = false;
        }

        /// <summary>
        /// AnalysisParams actions when reversing.
        /// </summary>
        internal void ReverseParams()
        {
        }
        #endregion
    }

    /// <summary>
    /// One row holding a bay, an element and a deflection value. It has no hooks, and nothing in
    /// this file creates it.
    /// </summary>
    [Serializable]
    public class AnalysisDeflectionGrid : DataBase
    {
        public string Bay;
        public string Element;
        public double Deflection;
    }

    [Serializable]
    public class DocumentationParams : DataBase
    {
        public enum NoteType { simplified, user }
        public enum NoteDestination { preview, word, oo, html, print, save }

        public bool NoteEnabled;
        public NoteType Note;
		public List<string> Components = [];
		public bool ComponentsSelectionEnabled;
		public bool ExportToASDEnabled;
        public NoteDestination NoteDest;
		public string NotePath = string.Empty;

        #region Actions
        /// <summary>
        /// JSON nulls for Components or NotePath are replaced with empty values. Properties absent
        /// from the JSON keep the field initializers and need no repair.
        /// </summary>
        public void OnDeserialized()
        {
            // Before VALLEZA Frame 3D release 25.00.32 there were no problem with saving Components :(
			if (Components == null)
			{
				Components = [];
			}

			if (NotePath == null)
			{
				NotePath = "";
			}
		}


		/// <summary>
		/// DocumentationParams actions after setting default values.
		/// </summary>
		/// <param name="UnitsSystem"></param>
		internal void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {
            // Defaults turn notes off with the simplified type and the preview destination, and
            // clear the component list and the note path.
            NoteEnabled = false;
            Note = NoteType.simplified;
			Components = [];
            ComponentsSelectionEnabled = false;
            ExportToASDEnabled = false;
			NoteDest = NoteDestination.preview;
			NotePath = "";
        }

		#endregion
	}
}
