/*
 * Describes one bar, or a chain of bars joined end to end into a superbar. It holds a bar kind, a
 * slabBeamDSB value and four lists of position values measured along the bar from its start point.
 * Merge is called repeatedly with the same pair of superbar end points. The first call copies a
 * bar, and each later call attaches a bar that shares an end point, shifting and mirroring
 * positions so they stay measured from the current superbar start. Equals and GetHashCode compare
 * descriptions by value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Main.Robot
{
    class RDimBarInfo
    {
        public double SlabBeamDSB { get { return slabBeamDSB; } set { slabBeamDSB = value; } }
        private List<double> bucklingsGlobalX = new List<double>();
        private List<double> bucklingsGlobalY = new List<double>();
        private List<double> latBucklingsLower = new List<double>();
        private List<double> latBucklingsUpper = new List<double>();
        Bar.BarKind barKind;
        double slabBeamDSB;
        internal Bar.BarKind BarKind { get => barKind; set => barKind = value; }
        public List<double> BucklingsGlobalX { get { return bucklingsGlobalX; } }
        public List<double> BucklingsGlobalY { get { return bucklingsGlobalY; } }
        public List<double> LatBucklingsLower { get { return latBucklingsLower; } }
        public List<double> LatBucklingsUpper { get { return latBucklingsUpper; } }
        /// <summary>
        /// Combines the kind, weighted list counts and slabBeamDSB times 100. Example: kind 1, X
        /// count 2, Y count 1, no lateral entries, DSB 0.5 gives 1 + 20 + 100 + 50 = 171. Equal
        /// objects have equal counts and DSB, so they hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)barKind + 10 * bucklingsGlobalX.Count + 100 * BucklingsGlobalY.Count + 10000 * latBucklingsLower.Count + 100000 * latBucklingsUpper.Count + (int)(slabBeamDSB * 100);
        }
        /// <summary>
        /// Equal only when the kind, slabBeamDSB and all four lists match element by element with
        /// exact double comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is RDimBarInfo)) return false;
            RDimBarInfo objRDimBarInfo = obj as RDimBarInfo;

            if (barKind != objRDimBarInfo.barKind) return false;
            if (slabBeamDSB != objRDimBarInfo.slabBeamDSB) return false;

            if (bucklingsGlobalX.Count != objRDimBarInfo.bucklingsGlobalX.Count) return false;
            for (int i = 0; i < bucklingsGlobalX.Count; i++)
                if (bucklingsGlobalX[i] != objRDimBarInfo.bucklingsGlobalX[i]) return false;

            if (bucklingsGlobalY.Count != objRDimBarInfo.bucklingsGlobalY.Count) return false;
            for (int i = 0; i < bucklingsGlobalY.Count; i++)
                if (bucklingsGlobalY[i] != objRDimBarInfo.bucklingsGlobalY[i]) return false;

            if (latBucklingsLower.Count != objRDimBarInfo.latBucklingsLower.Count) return false;
            if (latBucklingsUpper.Count != objRDimBarInfo.latBucklingsUpper.Count) return false;

            for (int i = 0; i < latBucklingsLower.Count; i++)
                if (latBucklingsLower[i] != objRDimBarInfo.latBucklingsLower[i]) return false;

            for (int i = 0; i < latBucklingsUpper.Count; i++)
                if (latBucklingsUpper[i] != objRDimBarInfo.latBucklingsUpper[i]) return false;

            return true;
        }
        /// <summary>
        /// Joins a bar into the superbar whose ends are superbarP0 and superbarP1 and updates those
        /// ends. Returns false, leaving the lists untouched, when P1 is missing or no end of the
        /// bar touches an end of the superbar.
        /// </summary>
        internal bool Merge(ref Point3D? superbarP0, ref Point3D? superbarP1, RDimBarInfo barInfo, Point3D barP0, Point3D barP1)
        {
            // A missing start point means nothing has been merged yet, so this object takes over
            // the bar's data and end points and ignores its own earlier state.
            if (!superbarP0.HasValue)
            {
                barKind = barInfo.barKind;
                slabBeamDSB = barInfo.slabBeamDSB;
                bucklingsGlobalX = new List<double>(barInfo.bucklingsGlobalX);
                bucklingsGlobalY = new List<double>(barInfo.bucklingsGlobalY);
                latBucklingsLower = new List<double>(barInfo.latBucklingsLower);
                latBucklingsUpper = new List<double>(barInfo.latBucklingsUpper);
                superbarP0 = barP0;
                superbarP1 = barP1;
                return true;
            }
            else if (superbarP0.HasValue && superbarP1.HasValue)
            {
                // End points closer than 1e-6 count as the same point.
                double precision = 0.000001;
                double barLength = (barP0 - barP1).Length;
                // The superbar length is the straight distance between its current ends.
                double superBarLength = (superbarP0.Value - superbarP1.Value).Length;

                // The bar's start touches the superbar start, so the bar is reversed in front.
                // Example: bar of length 2 with x = 0.5 gives 1.5, and existing [1,3] shift to
                // [3,5].
                if ((superbarP0.Value - barP0).Length <= precision)
                {
                    OffsetValues(barLength);
                    barInfo.bucklingsGlobalX.ForEach(x => { bucklingsGlobalX.Add(barLength - x); });
                    barInfo.bucklingsGlobalY.ForEach(x => { bucklingsGlobalY.Add(barLength - x); });
                    barInfo.latBucklingsLower.ForEach(x => { latBucklingsLower.Add(barLength - x); });
                    barInfo.latBucklingsUpper.ForEach(x => { latBucklingsUpper.Add(barLength - x); });
                    superbarP0 = barP1;
                }
                else if ((superbarP0.Value - barP1).Length <= precision)
                {
                    OffsetValues(barLength);
                    barInfo.bucklingsGlobalX.ForEach(x => { bucklingsGlobalX.Add(x); });
                    barInfo.bucklingsGlobalY.ForEach(x => { bucklingsGlobalY.Add(x); });
                    barInfo.latBucklingsLower.ForEach(x => { latBucklingsLower.Add(x); });
                    barInfo.latBucklingsUpper.ForEach(x => { latBucklingsUpper.Add(x); });
                    superbarP0 = barP0;
                }
                else if ((superbarP1.Value - barP0).Length <= precision)
                {
                    barInfo.bucklingsGlobalX.ForEach(x => { bucklingsGlobalX.Add(superBarLength + x); });
                    barInfo.bucklingsGlobalY.ForEach(x => { bucklingsGlobalY.Add(superBarLength + x); });
                    barInfo.latBucklingsLower.ForEach(x => { latBucklingsLower.Add(superBarLength + x); });
                    barInfo.latBucklingsUpper.ForEach(x => { latBucklingsUpper.Add(superBarLength + x); });
                    superbarP1 = barP1;
                }
                else if ((superbarP1.Value - barP1).Length <= precision)
                {
                    barInfo.bucklingsGlobalX.ForEach(x => { bucklingsGlobalX.Add(superBarLength + barLength - x); });
                    barInfo.bucklingsGlobalY.ForEach(x => { bucklingsGlobalY.Add(superBarLength + barLength - x); });
                    barInfo.latBucklingsLower.ForEach(x => { latBucklingsLower.Add(superBarLength + barLength - x); });
                    barInfo.latBucklingsUpper.ForEach(x => { latBucklingsUpper.Add(superBarLength + barLength - x); });
                    superbarP1 = barP0;
                }
                else
                    return false;

                // After a join, each list is sorted and then passed to
                // ExtensionRobot.RemoveDuplicates.
                bucklingsGlobalX.Sort();
                bucklingsGlobalY.Sort();
                latBucklingsLower.Sort();
                latBucklingsUpper.Sort();

                ExtensionRobot.RemoveDuplicates(bucklingsGlobalX);
                ExtensionRobot.RemoveDuplicates(bucklingsGlobalY);
                ExtensionRobot.RemoveDuplicates(latBucklingsLower);
                ExtensionRobot.RemoveDuplicates(latBucklingsUpper);

                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Shifts every stored position by the same amount. It is used when a bar is put before the
        /// superbar start.
        /// </summary>
        private void OffsetValues(double offset)
        {
            bucklingsGlobalX = bucklingsGlobalX.ConvertAll(x => x + offset);
            bucklingsGlobalY = bucklingsGlobalY.ConvertAll(x => x + offset);
            latBucklingsLower = latBucklingsLower.ConvertAll(x => x + offset);
            latBucklingsUpper = latBucklingsUpper.ConvertAll(x => x + offset);
        }
    }
}
