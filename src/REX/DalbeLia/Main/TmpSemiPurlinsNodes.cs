/*
 * Collects roof nodes by plane position (X, Z), ignoring Y, in a SortedList that also keeps them
 * in ascending X then Z order, plus an index by node number. ProvideNode and AddExistingNode look
 * for a stored node within a tolerance. If none is found they register the node, creating one in
 * the structure for ProvideNode, and then tag it with a usage. AddExistingNodes merges another
 * collection by node number. Enumeration and the indexer follow the sorted order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Main
{
    class TmpSemiPurlinsNodes : IEnumerable<TmpSemiPurlinsNode>
    {

        private const double eps = 1e-6;
        
        /// <summary>
        /// A linear scan that returns the first stored node whose summed X and Z distance is at
        /// most 1e-6.
        /// </summary>
        private TmpSemiPurlinsNode FindNode(double x, double z)
        {
            foreach ( KeyValuePair<Point2D, TmpSemiPurlinsNode> item in nodes)
            {
                if (item.Key.DistTo( new Point2D(x, z) ) <= eps)
                {
                    return item.Value;
                }
            }

            return null;
        }

        

        /// <summary>
        /// Keys compare exactly through Point2D.CompareTo; the tolerance applies only in FindNode.
        /// </summary>
        private SortedList< Point2D, TmpSemiPurlinsNode > nodes = new SortedList< Point2D, TmpSemiPurlinsNode >();
        /// <summary>
        /// Kept in step with nodes, since AddNode is the only method that adds to either.
        /// </summary>
        private Dictionary<int, TmpSemiPurlinsNode> nodesById = new Dictionary<int, TmpSemiPurlinsNode>();

        public TmpSemiPurlinsNode this[int index]
        {
            get
            {
                return nodes.Values[index];
            }
        }

        public int Count
        {
            get
            {
                return nodes.Count;
            }
        }

        /// <summary>
        /// With a stored node at (2.0, 5.0), the point (2.0000004, 5.0000005) is 9e-7 away, so the
        /// node is reused rather than added to the structure. The usage is then added unless that
        /// type and bay are already present.
        /// </summary>
        public int ProvideNode(Structure structure, Point3D point, TmpSemiPurlinsNode.BarType type, int nBay)
        {
            //pobranie lub dodanie wêz³a w zale¿noœci od jego istnienia w s³owniku
            TmpSemiPurlinsNode node = FindNode(point.X, point.Z);

            if (node == null)
            {
                node = new TmpSemiPurlinsNode(structure.AddNode(point));
                AddNode( new Point2D( point.X, point.Z ), node );
            }

            //zwiêkszenie liczby wystapien wêz³a w istniej¹cym belkowaniu
            node.AddUsage(new TmpSemiPurlinsNode.Usage(type, nBay));

            return node.nNode;          
        }

        /// <summary>
        /// Returns bar types only, dropping bay numbers, and returns an empty list when no node is
        /// within tolerance.
        /// </summary>
        internal List<TmpSemiPurlinsNode.BarType> GetNodeTypes(Point3D point)
        {
            List<TmpSemiPurlinsNode.BarType> list = new List<TmpSemiPurlinsNode.BarType>();
            
            TmpSemiPurlinsNode node = FindNode(point.X, point.Z);

            if (node != null)
            {
                list = node.usages.ConvertAll<TmpSemiPurlinsNode.BarType>((TmpSemiPurlinsNode.Usage usage) => usage.BarType);
            }


            return list;
        }

        /// <summary>
        /// If another node already lies within tolerance, nNode is not stored and the usage goes to
        /// that node.
        /// </summary>
        internal void AddExistingNode(Structure structure, int nNode, TmpSemiPurlinsNode.BarType type, int nBay)
        {
            Point3D point = structure.Nodes[nNode].Point;
            TmpSemiPurlinsNode node = FindNode(point.X, point.Z);

            if (node == null)
            {
                node = new TmpSemiPurlinsNode(nNode);
                AddNode( new Point2D(point.X, point.Z), node);
            }

            node.AddUsage(new TmpSemiPurlinsNode.Usage(type, nBay));
        }

        /// <summary>
        /// Merges by node number, not by position, and copies usages without repeating any.
        /// </summary>
        internal void AddExistingNodes(TmpSemiPurlinsNodes other)
        {
            foreach ( var item in other.nodes )
            {
                AddExistingNode(item.Key, item.Value);
            }
        }

        private void AddExistingNode(Point2D point, TmpSemiPurlinsNode node)
        {
            if ( nodesById.ContainsKey(node.nNode) == false)
            {
                // A copy is stored under the other collection's exact key, so nodes.Add throws if
                // a different node number already holds that exact key.
                AddNode(point, new TmpSemiPurlinsNode(node.nNode));
            }

            nodesById[node.nNode].AddUsages(node.usages);  
        }

        private void AddNode(Point2D point, TmpSemiPurlinsNode node)
        {
            nodes.Add(point, node); 
            nodesById.Add(node.nNode, node); 
        }

        /// <summary>
        /// The Y field carries the Z coordinate. Ordering is by X, then Y.
        /// </summary>
        public struct Point2D : IComparable<Point2D>
        {
            public double X;
            public double Y;

            public int CompareTo(Point2D other)
            {
                if (X < other.X)
                    return -1;

                if (X > other.X)
                    return 1;

                if (Y < other.Y)
                    return -1;

                if (Y > other.Y)
                    return 1;

                return 0;
            }

            public override bool Equals(object obj)
            {
                Point2D other = (Point2D)obj;
                return X == other.X && Y == other.Y;
            }

            public override int GetHashCode()
            {
                // Not used by the SortedList, which orders through CompareTo; for example (1.5, 2)
                // gives 30.
                return (int)(X*Y*10);
            }

            public Point2D(double X_, double Y_)
            {
                X = X_;
                Y = Y_;
            }

            /// <summary>
            /// Summed absolute differences, so the distance from (0, 0) to (3, 4) is 7.
            /// </summary>
            internal double DistTo(Point2D other)
            {
                return Math.Abs(X - other.X) + Math.Abs(Y - other.Y);
            }
        }

        /// <summary>
        /// Yields nodes in ascending X then Z order, the order that the Get methods of
        /// TmpFrameBayInterior rely on.
        /// </summary>
        public IEnumerator<TmpSemiPurlinsNode> GetEnumerator()
        {
            return nodes.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return nodes.Values.GetEnumerator();
        }
    }
}
