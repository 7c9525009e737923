using System.Collections.Generic;
using System.Text.Json.Serialization;
using Autodesk.REX.Framework;
using REX.DalbeLia.Resources.Strings;

namespace REX.DalbeLia
{
    /// <summary>
    /// The bays of the hall, left to right. Each bay keeps its id (from 1 up) while bays are
    /// added, removed or moved; CurrentBayId is the bay the per-bay pages show.
    /// </summary>
    [System.Serializable]
    public class GeneralBayContainer
    {
        public class BaySide
        {
            public enum Side { left, right }
        }

        public List<GeneralBay> Bays = new List<GeneralBay>();
        public int CurrentBayId;
        public int NextBayId = 1;

        [JsonIgnore] public int Count { get { return Bays.Count; } }

        [JsonIgnore] public GeneralBay CurrentBay { get { return GetById(CurrentBayId); } }

        [JsonIgnore]
        public int CurrentBayOrder
        {
            get { return GetOrderById(CurrentBayId); }
            set { CurrentBayId = GetIdByOrder(value); }
        }

        public GeneralBay GetByOrder(int order) { return Bays[order]; }
        public int GetIdByOrder(int order) { return Bays[order].Id; }
        public int GetOrderById(int id) { return Bays.FindIndex(bay => bay.Id == id); }
        public GeneralBay GetById(int id) { return Bays.Find(bay => bay.Id == id); }
        public bool HasBayWithId(int id) { return GetOrderById(id) >= 0; }

        /// <summary>
        /// One bay with default parameters.
        /// </summary>
        internal void OnSetDefaults(REXUnitsSystemType UnitsSystem, BaysCollectionParams projectParams)
        {
            Bays.Clear();
            NextBayId = 1;
            CurrentBayId = Insert(0, NewBay(UnitsSystem, projectParams));
        }

        internal void OnDeserialized()
        {
            if (Bays == null)
            {
                Bays = new List<GeneralBay>();
            }
            foreach (GeneralBay bay in Bays)
            {
                bay.OnDeserialized();
            }
        }

        internal void OnSerializing()
        {
            foreach (GeneralBay bay in Bays)
            {
                bay.OnSerializing();
            }
        }

        /// <summary>
        /// Names every bay prefix + its 1-based order, in the current language.
        /// </summary>
        internal void UpdateTranslatedNames(string prefix)
        {
            for (int i = 0; i < Bays.Count; i++)
            {
                Bays[i].Name = prefix + " " + (i + 1);
            }
        }

        public void AddNewBayAfterCurrent(REXUnitsSystemType UnitsSystem, BaysCollectionParams projectParams, int afterId)
        {
            CurrentBayId = Insert(GetOrderById(afterId) + 1, NewBay(UnitsSystem, projectParams));
        }

        public void AddBayCopyAfterCurrent(int id)
        {
            CurrentBayId = Insert(GetOrderById(id) + 1, (GeneralBay)GetById(id).Clone());
        }

        /// <summary>
        /// The last bay is never removed. Bays that referenced the removed bay stop referencing.
        /// </summary>
        public void RemoveBay(int id)
        {
            int order = GetOrderById(id);
            if (Bays.Count < 2 || order < 0)
            {
                return;
            }
            Bays.RemoveAt(order);
            foreach (GeneralBay bay in Bays)
            {
                if (bay.Reference.nOtherBayId == id)
                {
                    bay.Reference.nOtherBayId = -1;
                }
            }
            if (CurrentBayId == id)
            {
                CurrentBayId = Bays[System.Math.Min(order, Bays.Count - 1)].Id;
            }
        }

        public void MoveBayLeft(int id) { MoveBay(id, -1); }
        public void MoveBayRight(int id) { MoveBay(id, 1); }

        private void MoveBay(int id, int step)
        {
            int order = GetOrderById(id);
            if (order >= 0 && order + step >= 0 && order + step < Bays.Count)
            {
                GeneralBay bay = Bays[order];
                Bays.RemoveAt(order);
                Bays.Insert(order + step, bay);
            }
        }

        /// <summary>
        /// Makes the bay reference a root bay (one referencing no other), following the chain and
        /// combining the mirroring. A chain back to the bay itself drops the reference. Bays that
        /// referenced this bay then reference its root.
        /// </summary>
        public void ChangeToRootReference(int id)
        {
            GeneralBay bay = GetById(id);
            int other = bay.Reference.nOtherBayId;
            bool bReversed = bay.Reference.bReversed;
            while (other != -1 && other != id && GetById(other).IsReferencing)
            {
                bReversed ^= GetById(other).Reference.bReversed;
                other = GetById(other).Reference.nOtherBayId;
            }
            if (other == id)
            {
                other = -1;
            }
            bay.Reference.nOtherBayId = other;
            bay.Reference.bReversed = bReversed;
            if (other == -1)
            {
                return;
            }
            foreach (GeneralBay referencing in Bays)
            {
                if (referencing.Reference.nOtherBayId == id)
                {
                    referencing.Reference.nOtherBayId = other;
                    referencing.Reference.bReversed ^= bReversed;
                }
            }
        }

        /// <summary>
        /// A referencing bay takes over the parameters of the bay it references (mirrored when
        /// bReversed).
        /// </summary>
        public void PropagateParametersFromReferencedBay(int id)
        {
            GeneralBay bay = GetById(id);
            if (bay.IsReferencing && HasBayWithId(bay.Reference.nOtherBayId))
            {
                bay.CopyParamsFrom(GetById(bay.Reference.nOtherBayId), bay.Reference.bReversed);
            }
        }

        public void PropagateParametersToReferencingBays(int id)
        {
            foreach (GeneralBay bay in Bays)
            {
                if (bay.Reference.nOtherBayId == id)
                {
                    PropagateParametersFromReferencedBay(bay.Id);
                }
            }
        }

        /// <summary>
        /// Keeps the current bay and the references valid, gives referencing bays the parameters
        /// of their bays, and makes each column shared by two bays the same on both sides: the
        /// left bay's right side is copied to the right bay's left side (as Structure reads it).
        /// </summary>
        public void MakeBaysConsistent()
        {
            if (!HasBayWithId(CurrentBayId))
            {
                CurrentBayId = Bays[0].Id;
            }
            foreach (GeneralBay bay in Bays)
            {
                if (!HasBayWithId(bay.Reference.nOtherBayId) || bay.Reference.nOtherBayId == bay.Id)
                {
                    bay.Reference.nOtherBayId = -1;
                }
                PropagateParametersFromReferencedBay(bay.Id);
            }
            for (int i = 1; i < Bays.Count; i++)
            {
                GetColumnData(i).ApplyTo(new GeneralBayConsistencyData(Bays[i], BaySide.Side.left));
            }
        }

        internal void SetGlobalMaterials(GlobalMaterials globalMaterialsTool, Dictionary<ProjectOptions.ElemType, string> globalMaterials)
        {
            foreach (GeneralBay bay in Bays)
            {
                bay.SetGlobalMaterials(globalMaterialsTool, globalMaterials);
            }
        }

        /// <summary>
        /// Data of column iColumn (0 to Count): the left side of bay 0 for the first column, else
        /// the right side of the bay on the column's left.
        /// </summary>
        internal GeneralBayConsistencyData GetColumnData(int iColumn)
        {
            return iColumn == 0 ? new GeneralBayConsistencyData(Bays[0], BaySide.Side.left) : new GeneralBayConsistencyData(Bays[iColumn - 1], BaySide.Side.right);
        }

        private GeneralBay NewBay(REXUnitsSystemType UnitsSystem, BaysCollectionParams projectParams)
        {
            GeneralBay bay = new GeneralBay();
            bay.OnSetDefaults(UnitsSystem, projectParams);
            bay.Description = "";
            return bay;
        }

        /// <summary>
        /// Gives the bay a new id and the name of a new last bay.
        /// </summary>
        private int Insert(int order, GeneralBay bay)
        {
            bay.Id = NextBayId++;
            bay.Name = Texts.Bay + " " + (Bays.Count + 1);
            Bays.Insert(order, bay);
            return bay.Id;
        }
    }
}
