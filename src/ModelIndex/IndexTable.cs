/*
 * Answers lookups over an ElementIndex of plan-positioned model elements, each tagged with load
 * usages that pair a kind with an id. The element and index getters scan elements in X-then-Z
 * order and keep those whose usages contain the requested kind and id. They reverse the result for
 * the left-hand kinds lPurlin, lUpperTruss and lBracing. The span methods instead test bar index
 * lists against a node's X coordinate through the NodeModel, and GetMemberIndexes picks node ids
 * out of the purlin matches by stored position. With empty index lists, the span and member
 * lookups return empty results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using REX.DalbeLia.Main;
using Nodes;
using System.Windows.Media.Media3D;
using jVxVCFUQK7ew1QZ8TMg;
using Frames;
using NodeGrid;

namespace ModelIndex {
    class IndexTable {
        public int FirstMemberIndex = -1, SecondMemberIndex = -1, ThirdMemberIndex = -1, FourthMemberIndex = -1, FifthMemberIndex = -1,
          SixthMemberIndex = -1, SeventhMemberIndex = -1, EighthMemberIndex = -1, NinthMemberIndex = -1, TenthMemberIndex = -1, EleventhMemberIndex = -1, TwelfthMemberIndex = -1,
          ThirteenthMemberIndex = -1;
        /// <summary>
        /// Every lookup reads this; its enumeration order (ascending X, then Z) is the ascending
        /// order that the unreversed methods return.
        /// </summary>
        public ElementIndex elements = new ElementIndex();
        /// <summary>
        /// leftSpanIndexes and rightSpanIndexes hold bar positions into model.Bars(), read by
        /// GetSpanIndexes; memberIndexes holds positions into the purlin list from
        /// GetElementsContaining.
        /// </summary>
        public List<int> columnIndexes = new List<int>(), leftSpanIndexes = new List<int>(), rightSpanIndexes = new List<int>(),
                beamIndexes = new List<int>(), braceIndexes = new List<int>(), topIndexes = new List<int>(), bottomIndexes = new List<int>(),
                memberIndexes = new List<int>();

        /// <summary>
        /// Returns elements carrying a load of kind lPurlin with this index, in reverse X-then-Z order.
        /// </summary>
        internal List<REX.DalbeLia.Main.ModelElement> GetColumnElements(int index) {
            List<REX.DalbeLia.Main.ModelElement> result = new List<REX.DalbeLia.Main.ModelElement>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                // An element qualifies when its usages contain a newly built ElementLoad with this
                // kind and index; one element may qualify for several kinds.
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.lPurlin, index))) {
                    result.Add(element);
                }
            }
            result.Reverse();
            return result;
        }

        /// <summary>
        /// Same filter for kind rPurlin, but kept in ascending plan order.
        /// </summary>
        internal List<REX.DalbeLia.Main.ModelElement> GetBeamElements(int index) {
            List<REX.DalbeLia.Main.ModelElement> result = new List<REX.DalbeLia.Main.ModelElement>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.rPurlin, index))) {
                    result.Add(element);
                }
            }
            return result;
        }

        /// <summary>
        /// Elements with an lUpperTruss usage of this index, reversed like the other left-hand
        /// kinds so the largest X comes first.
        /// </summary>
        internal List<REX.DalbeLia.Main.ModelElement> GetBraceElements(int index) {
            List<REX.DalbeLia.Main.ModelElement> result = new List<REX.DalbeLia.Main.ModelElement>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.lUpperTruss, index))) {
                    result.Add(element);
                }
            }
            result.Reverse();
            return result;
        }

        /// <summary>
        /// Elements with an rUpperTruss usage of this index, left in ascending X-then-Z order.
        /// </summary>
        internal List<REX.DalbeLia.Main.ModelElement> GetStrutElements(int index) {
            List<REX.DalbeLia.Main.ModelElement> result = new List<REX.DalbeLia.Main.ModelElement>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.rUpperTruss, index))) {
                    result.Add(element);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns node ids (nNode) rather than elements for lBracing usages, reversed; for example
        /// elements at X 0, 3 and 6 with nodes 4, 9 and 2 give [2, 9, 4].
        /// </summary>
        internal List<int> GetPlateIndexes(int index) {
            List<int> result = new List<int>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.lBracing, index))) {
                    result.Add(element.nNode);
                }
            }
            result.Reverse();
            return result;
        }

        /// <summary>
        /// Node ids of elements with an rBracing usage of this index, in ascending plan order.
        /// </summary>
        internal List<int> GetNodeIndexes(int index) {
            List<int> result = new List<int>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.rBracing, index))) {
                    result.Add(element.nNode);
                }
            }
            return result;
        }

        /// <summary>
        /// Bars listed in leftSpanIndexes whose X range covers the node's X.
        /// </summary>
        internal List<int> GetLeftSpanIndexes(NodeModel model, int nodeIndex) {
            return GetSpanIndexes(model, leftSpanIndexes, nodeIndex);
        }

        /// <summary>
        /// Bars listed in rightSpanIndexes whose X range covers the node's X.
        /// </summary>
        internal List<int> GetRightSpanIndexes(NodeModel model, int nodeIndex) {
            return GetSpanIndexes(model, rightSpanIndexes, nodeIndex);
        }

        /// <summary>
        /// Keeps each bar whose start-to-end X range, widened by the tolerance on both sides,
        /// contains the node's X; Y and Z are ignored, so bars match by X only.
        /// </summary>
        private List<int> GetSpanIndexes(NodeModel model, List<int> spanIndexes, int nodeIndex) {
            const double tolerance = .000001;
            List<int> result = new List<int>();

          Frames.FrameMember member;
          double x, y, nodeX, swap;
            foreach (int memberIndex in spanIndexes) {
                member = model.Bars()[memberIndex];
                x = model.Nodes()[member.StartNode()].Position().X;
                y = model.Nodes()[member.EndNode()].Position().X;
                nodeX = model.Nodes()[nodeIndex].Position().X;

                // Orders the ends so bars drawn right to left still work: start X 6 and end X 2
                // become 2..6, then 1.999999..6.000001 after widening, so a node at X 6 matches.
                if (x > y) {
                    swap = x;
                    x = y;
                    y = swap;
                }

                x -= tolerance;
                y += tolerance;

                // Output order follows spanIndexes, and an index listed twice is returned twice.
                if (x <= nodeX && nodeX <= y)
                    result.Add(memberIndex);
            }

            return result;
        }

        /// <summary>
        /// memberIndexes holds positions into the list of lPurlin or rPurlin elements, so each entry
        /// must be less than that list's count or indexing throws.
        /// </summary>
        internal IEnumerable<int> GetMemberIndexes(int index) {
            // The stored positions refer to this ascending, unreversed list, so changing the order
            // of GetElementsContaining changes which nodes come back.
            List<REX.DalbeLia.Main.ModelElement> found = GetElementsContaining(index);
            List<int> result = new List<int>();

            // Result order follows memberIndexes; with an empty memberIndexes the result is empty
            // even when purlins match.
            foreach (int memberIndex in memberIndexes) {
                result.Add(found[memberIndex].nNode);
            }

            return result;
        }

        public List<REX.DalbeLia.Main.ModelElement> GetElementsContaining(int index) {
            List<REX.DalbeLia.Main.ModelElement> result = new List<REX.DalbeLia.Main.ModelElement>();
            foreach (REX.DalbeLia.Main.ModelElement element in elements) {
                // An element holding both an lPurlin and an rPurlin usage of this index is still
                // added once.
                if (element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.lPurlin, index)) ||
                  element.usages.Contains(new REX.DalbeLia.Main.ModelElement.ElementLoad(REX.DalbeLia.Main.ModelElement.LoadKind.rPurlin, index))) {
                    result.Add(element);
                }
            }
            return result;
        }
    }
}
