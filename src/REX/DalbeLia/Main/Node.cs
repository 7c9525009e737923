/*
 * Holds a model node's position and the bars that meet it. Offset and RotateZ move the node in
 * place, and the list of bar references only grows through AddSiblingBar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Main {
    class Node {
        private Point3D position;
        /// <summary>
        /// SiblingBars returns this live list, not a copy.
        /// </summary>
        private List<BarReference> attachments = new List<BarReference>();

        public Node(Point3D point_) {
            position = point_;
        }

        public Point3D Point { get {
            return position;
        } }

        internal List<BarReference> SiblingBars { get {
            return attachments;
        } }

        internal void AddSiblingBar(BarReference attachment) {
            attachments.Add(attachment);
        }

        internal void Offset(Vector3D offset) {
            position += offset;
        }

        internal void RotateZ(double angle) {
            Matrix3D rotation = new Matrix3D();
            // The angle is in radians and is turned into degrees for the Quaternion; it rotates
            // about the Z axis through the origin. Example: π/2 gives 90°, which moves (1, 0, 0)
            // to (0, 1, 0).
            rotation.Rotate(new Quaternion(new Vector3D(0, 0, 1), (angle/Math.PI)*180));

            position *= rotation;
        }
    }

    /// <summary>
    /// A bar meeting a node; normal when the node is the bar's N0, reversed when it is N1.
    /// </summary>
    class BarReference {
        public enum Orientation { normal, reversed }
        public Bar Bar { get; }

        public BarReference(Bar bar, Orientation direction) {
            Bar = bar;
        }
    }
}
