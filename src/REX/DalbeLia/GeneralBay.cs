/*
 * Keeps one bay's identity, its reference to another bay and its nine frame parameter sets, and
 * sends each bay-wide operation (defaults, load repair, save hooks, mirroring, material and
 * section changes, wrapper collection) to the nine sets in one fixed order. The sets are null
 * until OnSetDefaults or OnDeserialized fills them. CopyParamsFrom clones another bay's sets and
 * mirrors the clones through ReverseParams when asked. GetContextSpecificDatas gathers the
 * host-specific wrappers that OnDeserialized prepares first. DocColumnsCount derives a post count
 * from the outer frame type and the roof type.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Autodesk.REX.Framework;
using REX.DalbeLia.Main;

namespace REX.DalbeLia
{
    /// <summary>
    /// The bay another bay copies its parameters from; -1 means none, and bReversed copies it
    /// mirrored.
    /// </summary>
    [System.Serializable]
    public class BayReference
    {
        /// <summary>
        /// -1 is the "no reference" value that IsReferencing tests; the container's RemoveBay and
        /// MakeBaysConsistent set it back to -1 when the referenced bay is gone.
        /// </summary>
        public int nOtherBayId = -1;
        /// <summary>
        /// Mirroring combines by XOR along a chain of references, so two reversed links give an
        /// unmirrored copy.
        /// </summary>
        public bool bReversed;
    }

    /// <summary>
    /// One bay of the hall: its name and reference, and the nine parameter sets of its frame.
    /// </summary>
    [System.Serializable]
    public class GeneralBay : DataBase
    {
        /// <summary>
        /// Stable id within the container, from 1 up; the order of bays may change, the id not.
        /// </summary>
        public int Id;
        public string Name;
        public string Description;
        public BayReference Reference = new BayReference();

        /// <summary>
        /// These nine sets stay null until OnSetDefaults or OnDeserialized assigns them; most
        /// methods here dereference them without a check.
        /// </summary>
        public Geometry2DParams Geometry2D;
        public TrussParams Truss;
        public SlabParams Slab;
        public EavesAndAtticsParams Eaves;
        public BracingsParams Bracings;
        public PurlinsParams Purlins;
        public LoadsParams Loads;
        public BracketsParams Brackets;
        public OuterFrameParams OuterFrame;

        /// <summary>
        /// Derived from Reference on each read, so it is left out of the saved data.
        /// </summary>
        [JsonIgnore]
        public bool IsReferencing { get { return Reference.nOtherBayId != -1; } }

        /// <summary>
        /// Replaces all nine sets with fresh default objects, so any earlier values are discarded;
        /// projectParams is used only by the bracing defaults.
        /// </summary>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem, BaysCollectionParams projectParams)
        {
            Geometry2D = new Geometry2DParams();
            Truss = new TrussParams();
            Slab = new SlabParams();
            Eaves = new EavesAndAtticsParams();
            Bracings = new BracingsParams();
            Purlins = new PurlinsParams();
            Loads = new LoadsParams();
            Brackets = new BracketsParams();
            OuterFrame = new OuterFrameParams();

            Geometry2D.OnSetDefaults(UnitsSystem);
            Truss.OnSetDefaults(UnitsSystem);
            Slab.OnSetDefaults(UnitsSystem);
            Eaves.OnSetDefaults(UnitsSystem);
            Bracings.OnSetDefaults(UnitsSystem, projectParams);
            Purlins.OnSetDefaults(UnitsSystem);
            Loads.OnSetDefaults(UnitsSystem);
            Brackets.OnSetDefaults(UnitsSystem);
            OuterFrame.OnSetDefaults(UnitsSystem);
        }

        /// <summary>
        /// A parameter set missing from the file gets metric defaults. Every wrapper first gets a
        /// value for the current host, so data saved under the other host loads too.
        /// </summary>
        internal void OnDeserialized()
        {
            // Runs before the null repair below, so a set that is still null here adds no wrappers
            // (GetContextSpecificDatas skips it with ?.).
            List<object> datas = new List<object>();
            GetContextSpecificDatas(datas);
            foreach (object data in datas)
            {
                (data as ContextSpecificDataWrapper<ISectionMaterialParams>)?.OnDeserializedData();
                (data as ContextSpecificDataWrapper<IThicknessMaterialParams>)?.OnDeserializedData();
                (data as ContextSpecificDataWrapper<ISupportTypeParams>)?.OnDeserializedData();
            }

            if (Reference == null) Reference = new BayReference();
            // A set found in the file gets its own load hook instead of defaults; sets rebuilt
            // here always use metric defaults, whatever unit system the project uses.
            if (Geometry2D == null) { Geometry2D = new Geometry2DParams(); Geometry2D.OnSetDefaults(REXUnitsSystemType.Metric); } else Geometry2D.OnDeserialized();
            if (Truss == null) { Truss = new TrussParams(); Truss.OnSetDefaults(REXUnitsSystemType.Metric); } else Truss.OnDeserialized();
            if (Slab == null) { Slab = new SlabParams(); Slab.OnSetDefaults(REXUnitsSystemType.Metric); } else Slab.OnDeserialized();
            if (Eaves == null) { Eaves = new EavesAndAtticsParams(); Eaves.OnSetDefaults(REXUnitsSystemType.Metric); } else Eaves.OnDeserialized();
            // Bracings is the one set whose defaults also take project parameters; none are
            // available while loading, so null is passed.
            if (Bracings == null) { Bracings = new BracingsParams(); Bracings.OnSetDefaults(REXUnitsSystemType.Metric, null); } else Bracings.OnDeserialized();
            if (Purlins == null) { Purlins = new PurlinsParams(); Purlins.OnSetDefaults(REXUnitsSystemType.Metric); } else Purlins.OnDeserialized();
            if (Loads == null) { Loads = new LoadsParams(); Loads.OnSetDefaults(REXUnitsSystemType.Metric); } else Loads.OnDeserialized();
            if (Brackets == null) { Brackets = new BracketsParams(); Brackets.OnSetDefaults(REXUnitsSystemType.Metric); } else Brackets.OnDeserialized();
            if (OuterFrame == null) { OuterFrame = new OuterFrameParams(); OuterFrame.OnSetDefaults(REXUnitsSystemType.Metric); } else OuterFrame.OnDeserialized();
        }

        /// <summary>
        /// Only Geometry2D and Slab have a save hook; the other seven sets are written as they are.
        /// </summary>
        internal void OnSerializing()
        {
            Geometry2D.OnSerializing();
            Slab.OnSerializing();
        }

        /// <summary>
        /// Takes over the nine parameter sets of another bay (copies), mirrored when asked.
        /// Name, description and reference stay.
        /// </summary>
        internal void CopyParamsFrom(GeneralBay other, bool bReversed)
        {
            // Clones, so the two bays share no parameter objects and a later edit to one does not
            // reach the other.
            Geometry2D = (Geometry2DParams)other.Geometry2D.Clone();
            Truss = (TrussParams)other.Truss.Clone();
            Slab = (SlabParams)other.Slab.Clone();
            Eaves = (EavesAndAtticsParams)other.Eaves.Clone();
            Bracings = (BracingsParams)other.Bracings.Clone();
            Purlins = (PurlinsParams)other.Purlins.Clone();
            Loads = (LoadsParams)other.Loads.Clone();
            Brackets = (BracketsParams)other.Brackets.Clone();
            OuterFrame = (OuterFrameParams)other.OuterFrame.Clone();
            // The mirroring works on the fresh clones, so the source bay stays unchanged.
            if (bReversed)
            {
                ReverseParams();
            }
        }

        internal void ReverseParams()
        {
            // The roof type is read once before any set is mirrored, and it is passed to the two
            // sets that need it to mirror.
            bool bSingleRoof = Geometry2D.Roof == RoofType.singleRoof;
            Geometry2D.ReverseParams();
            Truss.ReverseParams(bSingleRoof);
            Slab.ReverseParams();
            Eaves.ReverseParams();
            Bracings.ReverseParams();
            Purlins.ReverseParams();
            Loads.ReverseParams();
            Brackets.ReverseParams();
            OuterFrame.ReverseParams(bSingleRoof);
        }

        /// <summary>
        /// The container calls this for every bay; each set decides which of its own sections take
        /// a material.
        /// </summary>
        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            Geometry2D.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Truss.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Slab.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Eaves.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Bracings.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Purlins.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Loads.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            Brackets.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            OuterFrame.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
        }

        /// <summary>
        /// Each set gets the same kind and section string and picks out its own bars of that kind.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(Bar.BarKind kind, string section)
        {
            Geometry2D.SetRobotSectionToAllOfKind(kind, section);
            Truss.SetRobotSectionToAllOfKind(kind, section);
            Slab.SetRobotSectionToAllOfKind(kind, section);
            Eaves.SetRobotSectionToAllOfKind(kind, section);
            Bracings.SetRobotSectionToAllOfKind(kind, section);
            Purlins.SetRobotSectionToAllOfKind(kind, section);
            Loads.SetRobotSectionToAllOfKind(kind, section);
            Brackets.SetRobotSectionToAllOfKind(kind, section);
            OuterFrame.SetRobotSectionToAllOfKind(kind, section);
        }

        /// <summary>
        /// Appends the host-specific wrappers of all nine parameter sets.
        /// </summary>
        internal new void GetContextSpecificDatas(List<object> datas)
        {
            // A new array of the nine sets is built on each call; null entries are skipped, which
            // lets OnDeserialized call this before the sets are repaired.
            foreach (DataBase par in new DataBase[] { Geometry2D, Truss, Slab, Eaves, Bracings, Purlins, Loads, Brackets, OuterFrame })
            {
                par?.GetContextSpecificDatas(datas);
            }
        }

        /// <summary>
        /// The number of posts the outer frame puts between the wall columns (as Structure builds
        /// them): two for type1/type2, NOCL (single roof) or NOCL + NOCR + 1 for type3, one per
        /// lower truss node for type3Truss.
        /// </summary>
        internal int DocColumnsCount()
        {
            // Worked example: type3 with NOCL 2 and NOCR 3 gives 2 on a single roof and 2 + 3 + 1
            // = 6 otherwise; type3Truss with LpL 4 and LpR 4 gives 4 or 8.
            bool bSingleRoof = Geometry2D.Roof == RoofType.singleRoof;
            switch (OuterFrame.FrameType)
            {
                case OuterFrames.OuterFrameType.type1:
                case OuterFrames.OuterFrameType.type2:
                    return 2;
                case OuterFrames.OuterFrameType.type3:
                    return bSingleRoof ? OuterFrame.NOCL : OuterFrame.NOCL + OuterFrame.NOCR + 1;
                case OuterFrames.OuterFrameType.type3Truss:
                    return bSingleRoof ? Truss.LpL : Truss.LpL + Truss.LpR;
            }
            // Any frame type not listed above counts no posts.
            return 0;
        }
    }
}
