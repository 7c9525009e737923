using System;
using System.Collections.Generic;
using System.Linq;
using Rn4wRnAi9MXhxaMoyMR;
using Nodes;
using System.Windows.Media.Media3D;
using QIqaNqAPNQDJv5w8dyN;
using jVxVCFUQK7ew1QZ8TMg;
using Frames;
using NodeGrid;

namespace ModelIndex {
    /// <summary>
    /// Holds grouped member index lists and the element index for one frame; the single member
    /// indexes start at -1.
    /// </summary>
    class IndexTable {
        public int FirstMemberIndex = -1, SecondMemberIndex = -1, ThirdMemberIndex = -1, FourthMemberIndex = -1, FifthMemberIndex = -1,
          SixthMemberIndex = -1, SeventhMemberIndex = -1, EighthMemberIndex = -1, NinthMemberIndex = -1, TenthMemberIndex = -1, EleventhMemberIndex = -1, TwelfthMemberIndex = -1,
          ThirteenthMemberIndex = -1;
        public ElementIndex elements = new ElementIndex();
        public List<int> columnIndexes = new List<int>(), leftSpanIndexes = new List<int>(), rightSpanIndexes = new List<int>(),
                beamIndexes = new List<int>(), braceIndexes = new List<int>(), topIndexes = new List<int>(), bottomIndexes = new List<int>(),
                memberIndexes = new List<int>();

        /// <summary>
        /// Returns elements carrying a load of kind hc with this index, in reverse X-then-Z order.
        /// </summary>
        internal List<QIqaNqAPNQDJv5w8dyN.ModelElement> GetColumnElements(int index) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement> result = new List<QIqaNqAPNQDJv5w8dyN.ModelElement>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.hc, index))) {
                    result.Add(element);
                }
            }
            result.Reverse();
            return result;
        }

        /// <summary>
        /// Same filter for kind b56Q1iG8n, but kept in ascending plan order.
        /// </summary>
        internal List<QIqaNqAPNQDJv5w8dyN.ModelElement> GetBeamElements(int index) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement> result = new List<QIqaNqAPNQDJv5w8dyN.ModelElement>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.b56Q1iG8n, index))) {
                    result.Add(element);
                }
            }
            return result;
        }

        /// <summary>
        /// Reversed like the column list, so results run from the largest plan position down.
        /// </summary>
        internal List<QIqaNqAPNQDJv5w8dyN.ModelElement> GetBraceElements(int index) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement> result = new List<QIqaNqAPNQDJv5w8dyN.ModelElement>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.ZDu3Gpkkd, index))) {
                    result.Add(element);
                }
            }
            result.Reverse();
            return result;
        }

        internal List<QIqaNqAPNQDJv5w8dyN.ModelElement> GetStrutElements(int index) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement> result = new List<QIqaNqAPNQDJv5w8dyN.ModelElement>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.E48tELFLo, index))) {
                    result.Add(element);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns element ids, not elements, in reversed plan order.
        /// </summary>
        internal List<int> GetPlateIndexes(int index) {
            List<int> result = new List<int>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.hd, index))) {
                    result.Add(element.UUgOmRAYH);
                }
            }
            result.Reverse();
            return result;
        }

        internal List<int> GetNodeIndexes(int index) {
            List<int> result = new List<int>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.UUgOmRAYH, index))) {
                    result.Add(element.UUgOmRAYH);
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the members from leftSpanIndexes whose X range covers the node's X.
        /// </summary>
        internal List<int> GetLeftSpanIndexes(NodeModel model, int nodeIndex) {
            return GetSpanIndexes(model, leftSpanIndexes, nodeIndex);
        }

        internal List<int> GetRightSpanIndexes(NodeModel model, int nodeIndex) {
            return GetSpanIndexes(model, rightSpanIndexes, nodeIndex);
        }

        /// <summary>
        /// Compares only X coordinates, so a span matches a node anywhere along it in Y or Z.
        /// </summary>
        private List<int> GetSpanIndexes(NodeModel model, List<int> spanIndexes, int nodeIndex) {
            const double tolerance = .000001;
            List<int> result = new List<int>();

          Frames.FrameMember member;
          double x, y, nodeX, swap;
            foreach (int memberIndex in spanIndexes) {
                member = model.JkJdPHJmv()[memberIndex];
                x = model.kYMbUpo5Y()[member.StartNode()].Position().X;
                y = model.kYMbUpo5Y()[member.EndNode()].Position().X;
                nodeX = model.kYMbUpo5Y()[nodeIndex].Position().X;

                // Members may run in either X direction; ordering the ends makes the range test
                // independent of direction.
                if (x > y) {
                    swap = x;
                    x = y;
                    y = swap;
                }

                // Widening both ends by the tolerance lets a node sitting exactly at a member end
                // count as inside.
                x -= tolerance;
                y += tolerance;

                if (x <= nodeX && nodeX <= y)
                    result.Add(memberIndex);
            }

            return result;
        }

        /// <summary>
        /// memberIndexes holds positions into the list of hc or b56Q1iG8n elements, so each entry
        /// must be less than that list's count or indexing throws.
        /// </summary>
        internal IEnumerable<int> GetMemberIndexes(int index) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement> found = GetElementsContaining(index);
            List<int> result = new List<int>();

            foreach (int memberIndex in memberIndexes) {
                result.Add(found[memberIndex].UUgOmRAYH);
            }

            return result;
        }

        public List<QIqaNqAPNQDJv5w8dyN.ModelElement> GetElementsContaining(int index) {
            List<QIqaNqAPNQDJv5w8dyN.ModelElement> result = new List<QIqaNqAPNQDJv5w8dyN.ModelElement>();
            foreach (QIqaNqAPNQDJv5w8dyN.ModelElement element in elements) {
                if (element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.hc, index)) ||
                  element.io.Contains(new QIqaNqAPNQDJv5w8dyN.ModelElement.ElementLoad(QIqaNqAPNQDJv5w8dyN.ModelElement.LoadKind.b56Q1iG8n, index))) {
                    result.Add(element);
                }
            }
            return result;
        }
    }
}
