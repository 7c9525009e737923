using System.Collections.Generic;
using REX.DalbeLia;
using Rn4wRnAi9MXhxaMoyMR;
using System.Windows.Media.Media3D;
using jVxVCFUQK7ew1QZ8TMg;

namespace Frames {
    /// <summary>
    /// A bar between two node indexes with its angle, kind, bays, frame, section and end releases.
    /// </summary>
    class FrameMember {
        public enum MemberKind {
            Beam,
            Column,
            Brace,
            Truss,
            Girder,
            Rafter,
            Purlin,
            Joist,
            Stringer,
            Spandrel,
            Lintel,
            Tie,
            Strut,
            Boom,
            Chord,
            Stay,
            Cable,
            Rib,
            Arch,
            Pier,
            Post,
            Pile,
            Plank,
            Slab,
            Wall,
            Panel,
            Link,
        }

        private int startNode;
        private int endNode;
        private double gamma;
        private MemberKind kind;
        private List<int> bays;
        private int frameId;
        private ISectionMaterialParams sectionMaterial;
        private ReleaseFlags releases;
        private double offset;

      public FrameMember(int n0_, int n1_, double gamma_,
                         MemberKind kind_, ISectionMaterialParams sectionMaterial_,
                         List<int> bays_, int frame_) {
            startNode = n0_;
            endNode = n1_;
            gamma = gamma_;
            kind = kind_;
            // Clones the section so later changes through the caller's object do not reach this
            // member; a null section throws here.
            sectionMaterial = (ISectionMaterialParams)sectionMaterial_.Clone();
            // Bays are copied too, but Bays() hands out the live internal list.
            bays = new List<int>(bays_);
            frameId = frame_;
            offset = 0;
            releases = new ReleaseFlags();
        }

        public double Offset() {
            return offset;
        }

        public int StartNode() {
            return startNode;
        }

        public int EndNode() {
            return endNode;
        }

        public double Gamma() {
            return gamma;
        }

        public MemberKind Kind() {
            return kind;
        }

        public IList<int> Bays() {
            return bays;
        }

        public int FrameId() {
            return frameId;
        }

        public ISectionMaterialParams SectionMaterial() {
            return sectionMaterial;
        }

        public ReleaseFlags Releases() {
            return releases;
        }

        internal void SetOffset(double value) {
            offset = value;
        }

        internal void SetFullRelease() {
            // Sets all four flags; each call replaces the whole flag set.
            releases = new ReleaseFlags() { ehZAXTkKr = true, Lau8l7P4Z = true, E48tELFLo = true, gc = true };
        }

        /// <summary>
        /// Replaces any earlier release rather than adding to it, so a release at one end drops
        /// flags set for the other.
        /// </summary>
        internal void ApplyEndRelease(bool atStart) {
            if (atStart) {
                releases = new ReleaseFlags() { ehZAXTkKr = true, Lau8l7P4Z = true };
            } else {
                releases = new ReleaseFlags() { E48tELFLo = true, gc = true };
            }
        }

        internal void AddGamma(double delta) {
            gamma += delta;
        }

        /// <summary>
        /// Maps a start or end choice onto the end with the lower X, so the result does not depend
        /// on which way the member was drawn.
        /// </summary>
        internal void ApplyReleaseByDirection(NodeModel model, bool atStart) {
            Point3D start = model.kYMbUpo5Y()[startNode].Position();
            // When both ends share the same X, the else branch runs and the release goes to the
            // other end.
            if (start.X < model.kYMbUpo5Y()[endNode].Position().X) {
                ApplyEndRelease(atStart);
            } else {
                ApplyEndRelease(!atStart);
            }
        }
    }
}
