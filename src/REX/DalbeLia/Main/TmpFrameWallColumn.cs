/*
 * Describes one wall column line, with a node number for each NodeType role and a bar number for
 * each BarType role, all starting at -1. SetNode creates a structure node, or reuses one already
 * made for this column at the same height within 1e-6, so several roles at one height share a
 * node. Only the first assignment of a role counts. After each new node, the min/max upper and max
 * attic roles are recomputed from the left and right upper nodes. ZSortedNodes lists the column's
 * distinct nodes by ascending Z.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Point3D = System.Windows.Media.Media3D.Point3D;
using Vector3D = System.Windows.Media.Media3D.Vector3D;


namespace REX.DalbeLia.Main
{
    class TmpFrameWallColumn
    {
        private ISupportTypeParams support;
        
        /// <summary>
        /// Z tolerance used when deciding whether two points give the same node.
        /// </summary>
        private const double eps = 1e-6;

                
        internal enum BarType
        {
            belowUpperNodeFromRight, belowUpperNodeFromLeft,
            belowSlabLevelFromRight, belowSlabLevelFromLeft,
            belowEaveLevelFromRight, belowEaveLevelFromLeft
        }


        internal enum NodeType
        {
            lowerNode, 
            lowerBracingNode, midBracingNode, 
            
            minUpperNode, maxUpperNode, upperNodeFromLeft, upperNodeFromRight,
            
            upperAtticNodeFromLeft, upperAtticNodeFromRight, maxUpperAtticNode,
            trussLowerPartFromLeft, trussLowerPartFromRight, 
            slabLevelFromLeft, slabLevelFromRight,
            
            eaveLevelFromLeftBay, eaveLevelFromRightBay,
            
            craneLevelFromLeft, craneLevelFromRight,

            outerFrame1FromLeft, outerFrame1FromRight,
            outerFrame2FromLeft, outerFrame2FromRight
        }
        

        /// <summary>
        /// Pre-filled for every role by the constructor, so the indexer never misses a key.
        /// </summary>
        private Dictionary<NodeType, int> nodes = new Dictionary<NodeType, int>();
        private Dictionary<BarType, int> bars = new Dictionary<BarType, int>();


        /// <summary>
        /// Each distinct node made or reused through ProvideNode, in ascending Z, since the
        /// SortedList is keyed by Z.
        /// </summary>
        public IEnumerable<int> ZSortedNodes
        {
            get
            {
                return zOrderNodes.Values;
            }
        }
        
        SortedList<double, int> zOrderNodes = new SortedList<double, int>();




        /// <summary>
        /// Every enum value starts at -1, so GetNode and GetBar return -1 for roles never set.
        /// </summary>
        public TmpFrameWallColumn()
        {
            foreach (NodeType nodeType in Enum.GetValues(typeof(NodeType)))
            {
                nodes.Add(nodeType, -1);
            }

            foreach (BarType barType in Enum.GetValues(typeof(BarType)))
            {
                bars.Add(barType, -1);
            }
        }

        /// <summary>
        /// The first call for a role wins; later calls with another point return the existing node
        /// and leave it where it was. UpdateMinMax runs only when a role is newly filled.
        /// </summary>
        public int SetNode(Structure structure, NodeType type, System.Windows.Media.Media3D.Point3D p)
        {
            if (nodes[type] == -1)
            {
                nodes[type] = ProvideNode(structure, p);
                UpdateMinMax(structure);
            }

            return nodes[type];
        }

        /// <summary>
        /// Same first-call-wins rule as SetNode, without creating anything.
        /// </summary>
        public int SetBar(Structure structure, BarType type, int nBar)
        {
            if (bars[type] == -1)
            {
                bars[type] = nBar;
            }

            return bars[type];
        }

        /// <summary>
        /// Derives minUpperNode and maxUpperNode from the left and right upper nodes by Z. With
        /// left at z=4 and right at z=6, min is left and max is right. With equal Z, the else
        /// branch makes right the min and left the max. A single set side becomes both min and max.
        /// For the attic nodes only the higher one is kept, and the left one is kept on a tie.
        /// </summary>
        private void UpdateMinMax(Structure structure)
        {
            if (nodes[NodeType.upperNodeFromLeft] == -1 && nodes[NodeType.upperNodeFromRight] == -1)
            {
                nodes[NodeType.minUpperNode] = nodes[NodeType.maxUpperNode] = -1;
            }
            else if (nodes[NodeType.upperNodeFromLeft] != -1 && nodes[NodeType.upperNodeFromRight] != -1)
            {
                if (structure.Nodes[nodes[NodeType.upperNodeFromLeft]].Point.Z < structure.Nodes[nodes[NodeType.upperNodeFromRight]].Point.Z)
                {
                    nodes[NodeType.minUpperNode] = nodes[NodeType.upperNodeFromLeft];
                    nodes[NodeType.maxUpperNode] = nodes[NodeType.upperNodeFromRight];
                }
                else
                {
                    nodes[NodeType.minUpperNode] = nodes[NodeType.upperNodeFromRight];
                    nodes[NodeType.maxUpperNode] = nodes[NodeType.upperNodeFromLeft];
                }
            }
            else if (nodes[NodeType.upperNodeFromLeft] != -1)
            {
                nodes[NodeType.minUpperNode] = nodes[NodeType.upperNodeFromLeft];
                nodes[NodeType.maxUpperNode] = nodes[NodeType.upperNodeFromLeft];
            }
            else if (nodes[NodeType.upperNodeFromRight] != -1)
            {
                nodes[NodeType.minUpperNode] = nodes[NodeType.upperNodeFromRight];
                nodes[NodeType.maxUpperNode] = nodes[NodeType.upperNodeFromRight];
            }

            if (nodes[NodeType.upperAtticNodeFromLeft] == -1 && nodes[NodeType.upperAtticNodeFromRight] == -1)
            {
                nodes[NodeType.maxUpperAtticNode] = -1;
            }
            else if (nodes[NodeType.upperAtticNodeFromLeft] != -1 && nodes[NodeType.upperAtticNodeFromRight] != -1)
            {
                if (structure.Nodes[nodes[NodeType.upperAtticNodeFromLeft]].Point.Z <
                    structure.Nodes[nodes[NodeType.upperAtticNodeFromRight]].Point.Z)
                {
                    nodes[NodeType.maxUpperAtticNode] = nodes[NodeType.upperAtticNodeFromRight];
                }
                else
                {
                    nodes[NodeType.maxUpperAtticNode] = nodes[NodeType.upperAtticNodeFromLeft];
                }
            }
            else if (nodes[NodeType.upperAtticNodeFromLeft] != -1)
            {
                nodes[NodeType.maxUpperAtticNode] = nodes[NodeType.upperAtticNodeFromLeft];
            }
            else if (nodes[NodeType.upperAtticNodeFromRight] != -1)
            {
                nodes[NodeType.maxUpperAtticNode] = nodes[NodeType.upperAtticNodeFromRight];
            }
        }


        public int GetNode(NodeType type)
        {
            return nodes[type];
        }


        /// <summary>
        /// Matches on Z alone, ignoring X and Y, with a linear scan of the nodes already known for
        /// this column. A new node is stored under its exact Z, so the sorted order stays valid.
        /// </summary>
        private int ProvideNode(Structure structure, System.Windows.Media.Media3D.Point3D p)
        {
            foreach (var nzNode in zOrderNodes)
            {
                if (Math.Abs(nzNode.Key - p.Z) <= eps)
                    return nzNode.Value;
            }

            int node = structure.AddNode(p);

            zOrderNodes.Add(p.Z, node);

            return node; 
        }

        internal int GetBar(BarType barType)
        {
            return bars[barType];
        }

        /// <summary>
        /// Returns distinct bar numbers in key order. Because every BarType is pre-filled, the
        /// result includes -1 whenever at least one role is still unset.
        /// </summary>
        internal IEnumerable<int> GetBars()
        {            
            List<int> barsList = new List<int>();

            foreach (var barType in bars.Keys)
            {
                if (barsList.Contains(bars[barType]) == false)
                {
                    barsList.Add(bars[barType]);  
                }
            }

            return barsList;
        }
        
        /// <summary>
        /// Both the getter and the setter clone, so the stored object and the caller's object never
        /// share state. The getter needs a value to have been set first.
        /// </summary>
        public ISupportTypeParams Support
        {
            get
            {                
                return (ISupportTypeParams) support.Clone(); 
            }
            set
            {
                support = (ISupportTypeParams)   value.Clone();  
            }
        }
    }
}
