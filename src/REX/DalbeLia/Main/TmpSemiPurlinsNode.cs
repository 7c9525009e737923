/*
 * Represents one roof node that several members may share, keeping its structure node number and a
 * list of usages, each a bar type paired with a bay number. Usages compare by value, so AddUsage
 * ignores repeats. GetDominantYBeamUsage chooses one usage to represent the node and reports a
 * roof slope side through Gamma.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REX.DalbeLia.Main
{
    class TmpSemiPurlinsNode
    {             

        /// <summary>
        /// A value pair compared field by field. With ten BarType values (0 to 9), the hash
        /// (int)barType + 10 * nBay is distinct for each pair with a non-negative bay; for example,
        /// lPurlin in bay 2 gives 5 + 20 = 25.
        /// </summary>
        internal class Usage
        {      
            private BarType barType;
            private int nBay;

            public int BayNumber
            {
                get
                {
                    return nBay;
                }
            }

            public BarType BarType
            {
                get
                {
                    return barType;
                }
            }

            public override bool Equals(object obj)
            {
                // The direct cast throws InvalidCastException for a non-Usage argument, while null
                // gives false.
                Usage usage = (Usage)obj;
                return usage != null && barType == usage.barType && nBay == usage.nBay;
            }

            public override int GetHashCode()
            {
                return (int)barType + 10 * nBay;
            }

            public Usage(BarType type, int nBay_)
            {
                barType = type;
                nBay = nBay_;
            }
        }


        public enum BarType { crestBeam, lBeam, rBeam, lUpperTruss, rUpperTruss, lPurlin, rPurlin, lBracing, rBracing, none }

        public enum Gamma { zero, leftRoof, rightRoof }

        public List< Usage > usages = new List< Usage >();        
        
        public int nNode = -1; //this is just a cache item to speed things up during composition
        
        public TmpSemiPurlinsNode( int nNewNode_ )
        {
            nNode = nNewNode_;
        }
        
        /// <summary>
        /// The only Y-normal beam type is returned. Ystring is returned in gammaType parameter.
        /// </summary>
        internal Usage GetDominantYBeamUsage( out Gamma gammaType)
        {
            // Sorts a copy by enum order and takes the first crestBeam, lBeam, rBeam, lPurlin or
            // rPurlin, so a crest beam beats beams and beams beat purlins. Gamma is set only for a
            // purlin usage on a node with exactly one purlin usage. For example, {rPurlin bay 1,
            // lBeam bay 0} gives lBeam with zero, and {lPurlin bay 0, rPurlin bay 1} gives lPurlin
            // with zero. List.Sort does not promise an order among usages of the same type.
            gammaType = Gamma.zero;

            // An empty node returns null, while a node without any matching type gets the lBeam
            // default below.
            if (usages.Count == 0)
                return null;

            List<Usage> clonedList = new List<Usage>(usages);

            clonedList.Sort((Usage u0, Usage u1) => (int)u0.BarType - (int)u1.BarType);            

            Usage usage = clonedList.Find(
                (Usage u) => new List<BarType>() { BarType.crestBeam, BarType.lBeam, BarType.rBeam, BarType.lPurlin, BarType.rPurlin }.Contains(u.BarType));
            

            if ( usage != null  && usage.BarType == BarType.lPurlin)
            {
                if (ContainsManyPurlings())
                {                
                    gammaType = Gamma.zero;
                }
                else
                {
                    gammaType = Gamma.leftRoof;
                }
            }

            if (usage != null && usage.BarType == BarType.rPurlin)
            {
                if (ContainsManyPurlings())
                {
                    gammaType = Gamma.zero;
                }
                else
                {
                    gammaType = Gamma.rightRoof;
                }
            }

            if (usage == null)            
                usage = new Usage(BarType.lBeam, -1); //some default beam type - not so nice but correct for now...
            
            return usage;

            
        }

        /// <summary>
        /// Counts left and right purlin usages across all bays.
        /// </summary>
        private bool ContainsManyPurlings()
        {
            int acc = 0;
            foreach (var u in usages)
            {
                if ( u.BarType == BarType.lPurlin || u.BarType == BarType.rPurlin)
                {
                    acc++;
                }
            }

            return acc > 1;
        }

        /// <summary>
        /// Distinct bay numbers, in the order they first appear in usages.
        /// </summary>
        internal List<int> GetBays()
        {
            List<int> baysList = new List<int>();

            foreach (var u in usages)                                            
                if ( baysList.Contains(u.BayNumber) == false )
                    baysList.Add( u.BayNumber );
                
            return baysList;
        }

        internal void AddUsage(Usage usage_)
        {
            // Relies on Usage.Equals, so the same bar type in the same bay is stored once.
            if (usages.Contains(usage_) == false)
                usages.Add(usage_);
        }

        internal void AddUsages(List<Usage> list)
        {
            foreach (var u in list)            
                AddUsage(u);            
        }
    }
}
