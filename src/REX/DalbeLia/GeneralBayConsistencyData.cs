/*
 * Shows one side of one bay at a column, choosing the left or right members of that bay's
 * parameter sets by the side given at construction. The container's MakeBaysConsistent pairs the
 * right side of bay i-1 with the left side of bay i and calls ApplyTo, which writes this side's
 * foundation depth, wall bracing height, support, sections and per-span wall bracing into the
 * other side as clones. Apart from Height, every member reads the bay live, so values written
 * through one object show up in any other object on the same bay.
 */
namespace REX.DalbeLia
{
    /// <summary>
    /// The data of a column shared by two neighbouring bays, seen from one side of one bay.
    /// Height is taken at construction and not updated later; the others read the bay.
    /// </summary>
    internal class GeneralBayConsistencyData
    {
        /// <summary>
        /// Set from HCL or HCR only here; ApplyTo does not copy or write it.
        /// </summary>
        public double Height;
        private GeneralBay bay;
        private bool left;

        public GeneralBayConsistencyData(REX.DalbeLia.GeneralBay bay, REX.DalbeLia.GeneralBayContainer.BaySide.Side side)
        {
            var isLeft = side == REX.DalbeLia.GeneralBayContainer.BaySide.Side.left;

            var height =  isLeft ? bay.Geometry2D.HCL : bay.Geometry2D.HCR;
                Height = height;
            this.bay = bay;
            left = isLeft;
        }

        /// <summary>
        /// Private wrappers are kept so ApplyTo can assign Value on the other side; the public
        /// members return only the value for the current host.
        /// </summary>
        private ContextSpecificDataWrapper<ISupportTypeParams> PxData { get { return left ? bay.Geometry2D.PaSupp : bay.Geometry2D.PbSupp; } }
        private ContextSpecificDataWrapper<ISectionMaterialParams> ColumnData { get { return left ? bay.Geometry2D.LColumnSectMat : bay.Geometry2D.RColumnSectMat; } }
        private ContextSpecificDataWrapper<ISectionMaterialParams> AtticData { get { return left ? bay.Eaves.LAtticSectMat : bay.Eaves.RAtticSectMat; } }
        private ContextSpecificDataWrapper<ISectionMaterialParams> WallBracingData { get { return left ? bay.Bracings.LWallBracingSectMat : bay.Bracings.RWallBracingSectMat; } }

        public ISupportTypeParams Px { get { return PxData.Value; } }
        public ISectionMaterialParams XColumnSection { get { return ColumnData.Value; } }
        public ISectionMaterialParams XAtticSection { get { return AtticData.Value; } }
        public double HFX { get { return left ? bay.Geometry2D.HFL : bay.Geometry2D.HFR; } }

        /// <summary>
        /// Returns true when any span has a wall bracing on this side; an empty span dictionary
        /// gives false.
        /// </summary>
        public bool DocIsAnyWallBracing()
        {
            foreach (SpanBracingData spbr in bay.Bracings.Purlins.Values)
            {
                if ((left ? spbr.LeftWall : spbr.RightWall) != SpanBracingData.WallBracingType.none)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies this side's column data (foundation depth, support, column and attic sections,
        /// wall bracing with its height and section) to the other side, as copies.
        /// </summary>
        internal void ApplyTo(GeneralBayConsistencyData other)
        {
            // HFX is read from this side and written into the field that belongs to the other
            // object's side, so right-to-left and left-to-right both work.
            if (other.left) other.bay.Geometry2D.HFL = HFX; else other.bay.Geometry2D.HFR = HFX;
            if (other.left) other.bay.Bracings.HWL = left ? bay.Bracings.HWL : bay.Bracings.HWR; else other.bay.Bracings.HWR = left ? bay.Bracings.HWL : bay.Bracings.HWR;
            // Clones, so the two bays never share a support or section object.
            other.PxData.Value = (ISupportTypeParams)Px.Clone();
            other.ColumnData.Value = (ISectionMaterialParams)XColumnSection.Clone();
            other.AtticData.Value = (ISectionMaterialParams)XAtticSection.Clone();
            other.WallBracingData.Value = (ISectionMaterialParams)WallBracingData.Value.Clone();

            // Builds the union of both bays' span indices, so spans present only in the other bay
            // get reset to none. Example: here {0, 2}, other {1}: span 1 gets none, span 0 gets
            // this side's value, and span 2 is added when it is not none.
            System.Collections.Generic.HashSet<int> spans = new System.Collections.Generic.HashSet<int>(bay.Bracings.Purlins.Keys);
            spans.UnionWith(other.bay.Bracings.Purlins.Keys);
            foreach (int span in spans)
            {
                SpanBracingData.WallBracingType wall = SpanBracingData.WallBracingType.none;
                if (bay.Bracings.Purlins.TryGetValue(span, out SpanBracingData spbr))
                {
                    wall = left ? spbr.LeftWall : spbr.RightWall;
                }
                if (!other.bay.Bracings.Purlins.ContainsKey(span))
                {
                    // When the span is missing on the other side and there is no bracing here, no
                    // empty entry is created.
                    if (wall == SpanBracingData.WallBracingType.none) continue;
                    // A new entry gets only its span index; the wall on its opposite side keeps
                    // the default.
                    other.bay.Bracings.Purlins.Add(span, new SpanBracingData() { nSpanIndex = span });
                }
                if (other.left) other.bay.Bracings.Purlins[span].LeftWall = wall; else other.bay.Bracings.Purlins[span].RightWall = wall;
            }
        }
    }
}
