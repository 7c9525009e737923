/*
 * Holds one bar of the generated model: its start and end node indices, its rotation gamma, its
 * kind, its own copy of the section and material, the bays it belongs to, a frame id, end releases
 * and a slab beam offset. Values are set in the constructor, and later changes go only through the
 * internal setters. Every release setter replaces the whole BarReleases object.
 * SetPinnFixReleasesXOrient reads the Structure's node positions to decide which end is released.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Main {
    class Bar {
        public enum BarKind {
            none,
            columnL,
            columnR,
            atticL,
            atticR,
            eaveL,
            eaveR,
            bracingWall,
            bracingRoof,
            slabGirderL,
            slabGirderR,
            slabGirder,
            slabColumnL,
            slabColumnR,
            outerFrameColumn,
            outerFrameBeam,
            outerFrameBracing,
            roofBeamL,
            roofBeamR,
            roofBeamTop,
            roofPurlin,
            roofGirder,
            trussColumn,
            trussChordU,
            trussChordL,
            trussDiagonal,
            crane,
        }

        /// <summary>
        /// Indices into the Structure's Nodes list, as SetPinnFixReleasesXOrient uses them.
        /// </summary>
        private int startNode;
        private int endNode;
        /// <summary>
        /// Rotation of the section about the bar axis; RotateZ adds to it.
        /// </summary>
        private double gamma;
        private BarKind kind;
        private List<int> bays;
        private int frameId;
        private ISectionMaterialParams sectionMaterial;
        private BarReleases releases;
        private double offset;

      public Bar(int n0_, int n1_, double gamma_,
                         BarKind kind_, ISectionMaterialParams sectionMaterial_,
                         List<int> bays_, int frame_) {
            startNode = n0_;
            endNode = n1_;
            gamma = gamma_;
            kind = kind_;
            // Cloned, so editing the source parameters afterwards does not change bars already
            // built.
            sectionMaterial = (ISectionMaterialParams)sectionMaterial_.Clone();
            // Bays are copied too, but Bays hands out the live internal list.
            bays = new List<int>(bays_);
            frameId = frame_;
            offset = 0;
            releases = new BarReleases();
        }

        /// <summary>
        /// Returns offset, which is 0 until SetSlabBeamDSB is called.
        /// </summary>
        public double SlabBeamDSB { get {
            return offset;
        } }

        public int N0 { get {
            return startNode;
        } }

        public int N1 { get {
            return endNode;
        } }

        public double Gamma { get {
            return gamma;
        } }

        public BarKind Kind { get {
            return kind;
        } }

        public IList<int> Bays { get {
            return bays;
        } }

        public int Frame { get {
            return frameId;
        } }

        public ISectionMaterialParams SectionMaterial { get {
            return sectionMaterial;
        } }

        public BarReleases Releases { get {
            return releases;
        } }

        internal void SetSlabBeamDSB(double value) {
            offset = value;
        }

        internal void SetPinnPinnReleases() {
            // Releases Ry and Rz at both ends and leaves Rx held; any earlier flags are dropped
            // because a new object replaces the old one.
            releases = new BarReleases() { beginRy = true, beginRz = true, endRy = true, endRz = true };
        }

        /// <summary>
        /// Only the chosen end gets Ry and Rz released; the other end stays fully fixed.
        /// </summary>
        internal void SetPinnFixReleases(bool atStart) {
            if (atStart) {
                releases = new BarReleases() { beginRy = true, beginRz = true };
            } else {
                releases = new BarReleases() { endRy = true, endRz = true };
            }
        }

        internal void RotateZ(double delta) {
            gamma += delta;
        }

        /// <summary>
        /// Treats atStart as "the end with the smaller X". Example: start X 5 and end X 0 with
        /// atStart true releases the end node (X 0); equal X takes the else branch.
        /// </summary>
        internal void SetPinnFixReleasesXOrient(Structure model, bool atStart) {
            Point3D start = model.Nodes[startNode].Point;
            if (start.X < model.Nodes[endNode].Point.X) {
                SetPinnFixReleases(atStart);
            } else {
                SetPinnFixReleases(!atStart);
            }
        }
    }

    /// <summary>
    /// End releases of a bar; all flags false means no release.
    /// </summary>
    class BarReleases {
        /// <summary>
        /// begin flags apply at N0 and end flags at N1.
        /// </summary>
        public bool beginRx, beginRy, beginRz, endRx, endRy, endRz;
    }
}
