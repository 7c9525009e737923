/*
 * Holds the node and bar numbers of one bay inside a frame. Named node fields start at -1, meaning
 * not yet assigned, and bar lists collect bar numbers by role. Roof nodes are shared through
 * semiPurlinsNodes, where each node carries usages tagged with a bar type and bay number. The Get
 * methods filter that collection by one usage and bay. Because the collection yields nodes in
 * ascending X then Z, the left-side results are reversed so they run from high X down.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REX.DalbeLia.Main
{
    class TmpFrameBayInterior
    {
        /// <summary>
        /// Each -1 marks a node that has not been created for this bay yet.
        /// </summary>
        public int roofTopNode = -1;
        public int slabInteriorLeftNode = -1, slabInteriorRightNode = -1;
        public int slabInteriorLeftColumnLowerNode = -1, slabInteriorRightColumnLowerNode = -1; //these are lowest nodes related to the slab levels
        public int outerFrameLeftMidNode = -1;
        public int outerFrameRightMidNode = -1;
        public int outerFrameLeftUpperNode = -1;
        public int outerFrameRightUpperNode = -1;
        public int eaveLeftNode = -1;
        public int eaveRightNode = -1;
        public int craneLeftNode = -1;
        public int craneRightNode = -1;

        public TmpSemiPurlinsNodes semiPurlinsNodes = new TmpSemiPurlinsNodes();        
        public List<int> lowerTrussInteriorNodes = new List<int>(); //this does not include any wall column nodes (upper nodes) - other lowerchorord nodes only

        public List<int> leftRoofBeams = new List<int>();
        public List<int> rightRoofBeams = new List<int>();

        public List<int> leftLowerChordBeams = new List<int>();
        public List<int> rightLowerChordBeams = new List<int>();

        /// <summary>
        /// Returns nodes tagged as left purlins of nBay, ordered by descending X, then descending
        /// Z, because of the reversal below.
        /// </summary>
        internal List<TmpSemiPurlinsNode> GetLeftPurlinsNodes(int nBay)
        {
            List<TmpSemiPurlinsNode> list = new List<TmpSemiPurlinsNode>();
            
            foreach ( TmpSemiPurlinsNode n in semiPurlinsNodes)
            {   
                if ( n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.lPurlin, nBay)) )
                {
                    list.Add(n);
                }
            }

            list.Reverse();
            return list;
        }

        /// <summary>
        /// Right purlin nodes keep the collection's ascending X then Z order.
        /// </summary>
        internal List<TmpSemiPurlinsNode> GetRightPurlinsNodes(int nBay)
        {
            List<TmpSemiPurlinsNode> list = new List<TmpSemiPurlinsNode>();

            foreach (TmpSemiPurlinsNode n in semiPurlinsNodes)
            {
                if (n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.rPurlin, nBay)))
                {
                    list.Add(n);
                }
            }

            return list;
        }

        /// <summary>
        /// Same filtering as GetLeftPurlinsNodes, but for the left upper truss usage.
        /// </summary>
        internal List<TmpSemiPurlinsNode> GetLeftTrussNodes(int nBay)
        {
            List<TmpSemiPurlinsNode> list = new List<TmpSemiPurlinsNode>();

            foreach (TmpSemiPurlinsNode n in semiPurlinsNodes)
            {
                if (n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.lUpperTruss, nBay)))
                {
                    list.Add(n);
                }
            }

            list.Reverse();

            return list;
        }

        internal List<TmpSemiPurlinsNode> GetRightTrussNodes(int nBay)
        {
            List<TmpSemiPurlinsNode> list = new List<TmpSemiPurlinsNode>();

            foreach (TmpSemiPurlinsNode n in semiPurlinsNodes)
            {
                if (n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.rUpperTruss, nBay)))
                {
                    list.Add(n);
                }
            }

            return list;
        }

        /// <summary>
        /// Unlike the purlin and truss getters, this returns node numbers rather than node objects,
        /// again reversed to descending X.
        /// </summary>
        internal List<int> GetLeftBracingNodes(int nBay)
        {
            List<int> list = new List<int>();

            foreach (TmpSemiPurlinsNode n in semiPurlinsNodes)
            {
                if (n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.lBracing, nBay)))
                {
                    list.Add(n.nNode);
                }
            }

            list.Reverse();

            return list;
        }

        internal List<int> GetRightBracingNodes(int nBay)
        {
            List<int> list = new List<int>();

            foreach (TmpSemiPurlinsNode n in semiPurlinsNodes)
            {
                if (n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.rBracing, nBay)))
                {
                    list.Add(n.nNode);
                }
            }

            return list;
        }

        internal List<int> GetLeftRoofBeamWithNodeX(Structure structure, int node)
        {
            return GetBarWithNodeX(structure, leftRoofBeams, node);
        }

        internal List<int> GetRightRoofBeamWithNodeX(Structure structure, int node)
        {
            return GetBarWithNodeX(structure, rightRoofBeams, node);
        }

        /// <summary>
        /// Only X coordinates are compared: the bar's X span is put in ascending order and widened
        /// by 1e-6 on each side, then tested for the node's X. For example, a bar from x=5 to x=2
        /// with the node at x=2.0000005 gives the range [1.999999, 5.000001], so the bar is kept.
        /// The result may hold several bars or none.
        /// </summary>
        private List<int> GetBarWithNodeX(Structure structure, List<int> bars, int node)
        {
            //moze byc ich wiecej niz jeden po przejsciu przez parametryzacje belkowania murowego w pryzmat z jedynka..

            double eps = 1.0e-6;
            List<int> lst = new List<int>();
            foreach (var nBar in bars)
            {
                Bar b = structure.Bars[nBar];
                double x0 = structure.Nodes[b.N0].Point.X;
                double x1 = structure.Nodes[b.N1].Point.X;
                double xn = structure.Nodes[node].Point.X;

                if (x0 > x1) { double tmp = x0; x0 = x1; x1 = tmp; }
                x0 -= eps; x1 += eps;

                if (x0 <= xn && xn <= x1)
                {
                    lst.Add(nBar);
                }
            }

            return lst;
        }

        /// <summary>
        /// Each entry of purlinsNumbersWithZastrzal is a position in the ascending list from
        /// GetPurlinsNodes(nBay), so a position past its end throws ArgumentOutOfRangeException.
        /// </summary>
        internal IEnumerable<int> GetPurlinsWithZastrzalNodes(int nBay)
        {
            List < TmpSemiPurlinsNode > purlinNodes = GetPurlinsNodes(nBay);
            List<int> res = new List<int>();

            foreach (var i in purlinsNumbersWithZastrzal)
            {
                res.Add(purlinNodes[i].nNode);
            }

            return res;
        }

        /// <summary>
        /// A node tagged as both left and right purlin of nBay appears once, in ascending X then Z
        /// order.
        /// </summary>
        public List<TmpSemiPurlinsNode> GetPurlinsNodes(int nBay)
        {
            List<TmpSemiPurlinsNode> list = new List<TmpSemiPurlinsNode>();

            foreach (TmpSemiPurlinsNode n in semiPurlinsNodes)
            {
                if (n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.lPurlin, nBay)) ||
                    n.usages.Contains(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.rPurlin, nBay)))
                {
                    list.Add(n);
                }
            }
            
            return list;
        }

        public List<int> outerFrameColumns = new List<int>();
        public List<int> outerFrameBeams = new List<int>();

        /// <summary>
        /// Holds list positions, not node numbers; GetPurlinsWithZastrzalNodes turns them into node
        /// numbers.
        /// </summary>
        public List<int> purlinsNumbersWithZastrzal = new List<int>();


        
       
    }
}
