using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using o;

namespace Nodes {
    class SpatialNode {
        private Point3D position;
        private List<Attachment> attachments = new List<Attachment>();

        public SpatialNode(Point3D point_) {
            position = point_;
        }

        public Point3D Position() {
            return position;
        }

        internal List<Attachment> Attached() {
            return attachments;
        }

        internal void Attach(Attachment attachment) {
            attachments.Add(attachment);
        }

        /// <summary>
        /// Moves the node in place; the Point3D value is replaced, so copies taken earlier keep the
        /// old position.
        /// </summary>
        internal void Translate(Vector3D offset) {
            position += offset;
        }

        /// <summary>
        /// Angle is in radians and is turned into degrees for the quaternion, for example pi/2
        /// becomes 90.
        /// </summary>
        internal void RotateAboutZ(double angle) {
            Matrix3D rotation = new Matrix3D();
            rotation.Rotate(new Quaternion(new Vector3D(0, 0, 1), (angle/Math.PI)*180));

            position *= rotation;
        }
    }
}
