using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace NodeGrid {
    /// <summary>
    /// Keeps model elements keyed by their plan position (X, Z); the Y coordinate is ignored, so
    /// points stacked vertically share one element.
    /// </summary>
    class ElementIndex : IEnumerable<QIqaNqAPNQDJv5w8dyN.ModelElement> {
        /// <summary>
        /// Orders by X first, then Z, which sets the enumeration order of the sorted list.
        /// </summary>
        public struct PlanePoint : IComparable<PlanePoint> {
            public double X, Z;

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

            /// <summary>
            /// Casts without a type check, so comparing with a non-PlanePoint object throws.
            /// </summary>
            public override bool Equals(object obj) {
                PlanePoint point = (PlanePoint)obj;
                return X == point.X && Z == point.Z;
            }

            public override int GetHashCode() {
                // Points whose X or Z is zero all hash to 0; for example (0, 5) and (3, 0) share a
                // bucket.
                return (int)(X * Z * 10);
            }

            internal double ManhattanDistance(PlanePoint other) {
                return Math.Abs(X - other.X) + Math.Abs(Z - other.Z);
            }
        }

        const double Tolerance = .000001;


        static Converter<QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad, QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind>
          loadKindConverter = GetLoadKind;
        SortedList<PlanePoint, QIqaNqAPNQDJv5w8dyN.ModelElement> sortedElements =
          new SortedList<PlanePoint, QIqaNqAPNQDJv5w8dyN.ModelElement>();
        Dictionary<int, QIqaNqAPNQDJv5w8dyN.ModelElement> elementsById =
          new Dictionary<int, QIqaNqAPNQDJv5w8dyN.ModelElement>();

        /// <summary>
        /// Linear scan that returns the first element within Tolerance in summed |dx|+|dz|; for
        /// example (1, 2) matches (1.0000004, 2.0000004) because 0.0000008 &lt;= 0.000001.
        /// </summary>
        QIqaNqAPNQDJv5w8dyN.ModelElement FindElement(double x, double z) {
            foreach (KeyValuePair<PlanePoint, QIqaNqAPNQDJv5w8dyN.ModelElement> entry in sortedElements)
                if (entry.Key.ManhattanDistance(new PlanePoint(x,z)) <= Tolerance)
                    return entry.Value;

            return null;
        }

        public QIqaNqAPNQDJv5w8dyN.ModelElement this[int index] { get { return sortedElements.Values[index]; } }
        public int Count { get { return sortedElements.Count; } }

        /// <summary>
        /// Finds or creates the element at the point's plan position, attaches the load, and
        /// returns the element's id.
        /// </summary>
        public int AddLoad(Rn4wRnAi9MXhxaMoyMR.NodeModel model, Point3D point,
                             QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind kind, int loadId) {
            QIqaNqAPNQDJv5w8dyN.ModelElement element = FindElement(point.X, point.Z);

            if (element == null) {
                // A new element gets its id from the node model for this point.
                int nodeIndex = model.mv(point);
                element = new QIqaNqAPNQDJv5w8dyN.ModelElement(nodeIndex);

                AddElement(new PlanePoint(point.X, point.Z), element);
            }

            element.kcHUE8xCn(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(kind, loadId));
            return element.UUgOmRAYH;
        }


        /// <summary>
        /// Returns an empty list when no element lies near the point.
        /// </summary>
        internal List<QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind> GetLoadTypes(Point3D point) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind> kinds = new List<QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind>();
            QIqaNqAPNQDJv5w8dyN.ModelElement element = FindElement(point.X, point.Z);
            if (element != null) {
                List<QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad> loads = element.io;
                kinds = loads.ConvertAll(loadKindConverter);
            }

            return kinds;
        }

        /// <summary>
        /// Like AddLoad, but the node index is already known and becomes the id of a new element.
        /// </summary>
        internal void AddLoadAt(Rn4wRnAi9MXhxaMoyMR.NodeModel model, int nodeIndex,
                                QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind kind, int loadId) {
            Point3D position = model.kYMbUpo5Y()[nodeIndex].Position();
            QIqaNqAPNQDJv5w8dyN.ModelElement element = FindElement(position.X, position.Z);

            if (element == null) {
                element = new QIqaNqAPNQDJv5w8dyN.ModelElement(nodeIndex);

                AddElement(new PlanePoint(position.X, position.Z), element);
            }

            element.kcHUE8xCn(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(kind, loadId));
        }

        /// <summary>
        /// Elements from the other index are copied by id, not by position, and their loads are
        /// merged into the matching element here.
        /// </summary>
        internal void MergeFrom(ElementIndex other) {
            foreach (KeyValuePair<PlanePoint, QIqaNqAPNQDJv5w8dyN.ModelElement> entry in other.sortedElements)
                MergeElement(entry.Key, entry.Value);
        }

        void MergeElement(PlanePoint point, QIqaNqAPNQDJv5w8dyN.ModelElement element) {
            // An element whose id is new is recreated at the other index's position; if that
            // position is already taken by a different id, the loads go to the element there.
            QIqaNqAPNQDJv5w8dyN.ModelElement target;
            if (!elementsById.TryGetValue(element.UUgOmRAYH, out target) && !sortedElements.TryGetValue(point, out target)) {
                target = new QIqaNqAPNQDJv5w8dyN.ModelElement(element.UUgOmRAYH);
                AddElement(point, target);
            }

            target.E48tELFLo(element.io);
        }

        /// <summary>
        /// Both maps must stay in step: a duplicate position or duplicate id throws, and because
        /// the position add happens first, a duplicate id leaves the position entry behind.
        /// </summary>
        void AddElement(PlanePoint point, QIqaNqAPNQDJv5w8dyN.ModelElement element) {
            sortedElements.Add(point, element);
            elementsById.Add(element.UUgOmRAYH, element);
        }

        public IEnumerator<QIqaNqAPNQDJv5w8dyN.ModelElement> GetEnumerator() {
            return sortedElements.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return sortedElements.Values.GetEnumerator();
        }

        static QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind GetLoadKind(QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad load) {
            return load.Lau8l7P4Z();
        }
    }
}
