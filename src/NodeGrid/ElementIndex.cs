/*
 * Keeps model elements keyed by their plan point (X and Z of a 3D position) in a SortedList,
 * alongside a dictionary from node id (nNode) to the same element. AddLoad and AddLoadAt find an
 * existing element within a small Manhattan tolerance or create one, then attach an ElementLoad
 * usage. MergeFrom copies another index's usages in. Both collections are written only through
 * AddElement, so they hold the same elements, and enumeration and the integer indexer follow
 * ascending X, then Z.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace NodeGrid {
    class ElementIndex : IEnumerable<REX.DalbeLia.Main.ModelElement> {
        /// <summary>
        /// Sort key for sortedElements: CompareTo orders by X, then Z, and returns 0 only on an
        /// exact match of both, which SortedList uses for lookups and duplicate checks.
        /// </summary>
        public struct PlanePoint : IComparable<PlanePoint> {
            public double X, Z;

            /// <summary>
            /// The second argument is stored as Z; callers pass a point's Z here.
            /// </summary>
            public PlanePoint(double X_, double Y_) {
                X = X_;
                Z = Y_;
            }

            public int CompareTo(PlanePoint other) {
                if (X < other.X)
                    return -1;
                if (X > other.X)
                    return 1;
                if (Z < other.Z)
                    return -1;
                if (Z > other.Z)
                    return 1;
                return 0;
            }

            public override bool Equals(object obj) {
                PlanePoint point = (PlanePoint)obj;
                return X == point.X && Z == point.Z;
            }

            public override int GetHashCode() {
                return (int)(X * Z * 10);
            }

            /// <summary>
            /// Sum of the X and Z differences; FindElement compares it with Tolerance, so offsets
            /// of 0.0000004 in each give 0.0000008, a match.
            /// </summary>
            internal double ManhattanDistance(PlanePoint other) {
                return Math.Abs(X - other.X) + Math.Abs(Z - other.Z);
            }
        }

        const double Tolerance = .000001;


        static Converter<REX.DalbeLia.Main.ModelElement.ElementLoad, REX.DalbeLia.Main.ModelElement.LoadKind>
          loadKindConverter = GetLoadKind;
        SortedList<PlanePoint, REX.DalbeLia.Main.ModelElement> sortedElements =
          new SortedList<PlanePoint, REX.DalbeLia.Main.ModelElement>();
        Dictionary<int, REX.DalbeLia.Main.ModelElement> elementsById =
          new Dictionary<int, REX.DalbeLia.Main.ModelElement>();

        /// <summary>
        /// Linear scan returning the first entry, in sorted order, within Tolerance of (x, z), or
        /// null; Y never takes part.
        /// </summary>
        REX.DalbeLia.Main.ModelElement FindElement(double x, double z) {
            foreach (KeyValuePair<PlanePoint, REX.DalbeLia.Main.ModelElement> entry in sortedElements)
                if (entry.Key.ManhattanDistance(new PlanePoint(x,z)) <= Tolerance)
                    return entry.Value;

            return null;
        }

        /// <summary>
        /// index is a position in sorted order, not a node id.
        /// </summary>
        public REX.DalbeLia.Main.ModelElement this[int index] { get { return sortedElements.Values[index]; } }
        public int Count { get { return sortedElements.Count; } }

        /// <summary>
        /// Returns the node id of the element that took the load: either an existing nearby
        /// element's node, whose position may differ slightly from point, or a node newly added to
        /// the model.
        /// </summary>
        public int AddLoad(REX.DalbeLia.Main.NodeModel model, Point3D point,
                             REX.DalbeLia.Main.ModelElement.LoadKind kind, int loadId) {
            REX.DalbeLia.Main.ModelElement element = FindElement(point.X, point.Z);

            if (element == null) {
                int nodeIndex = model.AddNode(point);
                element = new REX.DalbeLia.Main.ModelElement(nodeIndex);

                AddElement(new PlanePoint(point.X, point.Z), element);
            }

            element.AddUsage(new REX.DalbeLia.Main.ModelElement.ElementLoad(kind, loadId));
            return element.nNode;
        }


        /// <summary>
        /// Returns one kind per usage with duplicates kept, or an empty list when no element lies
        /// within Tolerance of the point.
        /// </summary>
        internal List<REX.DalbeLia.Main.ModelElement.LoadKind> GetLoadTypes(Point3D point) {
            List<REX.DalbeLia.Main.ModelElement.LoadKind> kinds = new List<REX.DalbeLia.Main.ModelElement.LoadKind>();
            REX.DalbeLia.Main.ModelElement element = FindElement(point.X, point.Z);
            if (element != null) {
                List<REX.DalbeLia.Main.ModelElement.ElementLoad> loads = element.usages;
                kinds = loads.ConvertAll(loadKindConverter);
            }

            return kinds;
        }

        /// <summary>
        /// Unlike AddLoad, adds no node: a new element reuses nodeIndex, so nodeIndex must not
        /// already be the id of an element at another position, or AddElement throws.
        /// </summary>
        internal void AddLoadAt(REX.DalbeLia.Main.NodeModel model, int nodeIndex,
                                REX.DalbeLia.Main.ModelElement.LoadKind kind, int loadId) {
            Point3D position = model.Nodes()[nodeIndex].Position();
            REX.DalbeLia.Main.ModelElement element = FindElement(position.X, position.Z);

            if (element == null) {
                element = new REX.DalbeLia.Main.ModelElement(nodeIndex);

                AddElement(new PlanePoint(position.X, position.Z), element);
            }

            element.AddUsage(new REX.DalbeLia.Main.ModelElement.ElementLoad(kind, loadId));
        }

        internal void MergeFrom(ElementIndex other) {
            foreach (KeyValuePair<PlanePoint, REX.DalbeLia.Main.ModelElement> entry in other.sortedElements)
                MergeElement(entry.Key, entry.Value);
        }

        void MergeElement(PlanePoint point, REX.DalbeLia.Main.ModelElement element) {
            // An element whose id is new is recreated at the other index's position; if that
            // position is already taken by a different id, the loads go to the element there.
            REX.DalbeLia.Main.ModelElement target;
            // The point lookup here is exact (CompareTo equality), unlike the tolerance search in
            // FindElement.
            if (!elementsById.TryGetValue(element.nNode, out target) && !sortedElements.TryGetValue(point, out target)) {
                target = new REX.DalbeLia.Main.ModelElement(element.nNode);
                AddElement(point, target);
            }

            target.AddUsages(element.usages);
        }

        /// <summary>
        /// Both Add calls throw on a duplicate key, so each point and each node id holds at most
        /// one element.
        /// </summary>
        void AddElement(PlanePoint point, REX.DalbeLia.Main.ModelElement element) {
            sortedElements.Add(point, element);
            elementsById.Add(element.nNode, element);
        }

        public IEnumerator<REX.DalbeLia.Main.ModelElement> GetEnumerator() {
            return sortedElements.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return sortedElements.Values.GetEnumerator();
        }

        /// <summary>
        /// Conversion used by GetLoadTypes through ConvertAll.
        /// </summary>
        static REX.DalbeLia.Main.ModelElement.LoadKind GetLoadKind(REX.DalbeLia.Main.ModelElement.ElementLoad load) {
            return load.BarType();
        }
    }
}
