/*
 * Keeps a temporary model of the building as a list of frames, each holding its wall columns and
 * bay interiors. It also maps every bar number found in those parts to the frame and bay it came
 * from. UpdateBar2TmpLocation fills that map once the frames are built, after which
 * bar2TmpLocation can be looked up by bar number.
 */
using System.Collections.Generic;


namespace REX.DalbeLia.Main
{
    class IntermediateStructure : List<TmpFrame>
    {

        /// <summary>
        /// Walks every frame and, inside it, first the wall columns and then the bay interiors. It
        /// uses Dictionary.Add, so a bar number listed twice, or a second call without clearing the
        /// map, throws ArgumentException.
        /// </summary>
        internal void UpdateBar2TmpLocation(Structure structure)
        {
            for (int iFrame = 0; iFrame < this.Count; iFrame++)
            {
                var frame = this[iFrame];

                // For wall columns the recorded Bay is the column's index in wallColumnsElems, not
                // an index into bayInteriorsElems.
                for (int iBay = 0; iBay < frame.wallColumnsElems.Count; iBay++)
                {
                    foreach (int nBar in frame.wallColumnsElems[iBay].GetBars())
                    {
                        bar2TmpLocation.Add(nBar, new TmpLocation() { Bay = iBay, Frame = iFrame });
                    }
                }

                for (int iBay = 0; iBay < frame.bayInteriorsElems.Count; iBay++)
                {
                    var bay = frame.bayInteriorsElems[iBay];

                    foreach (int nBar in bay.outerFrameColumns)
                    {
                        bar2TmpLocation.Add(nBar, new TmpLocation() { Bay = iBay, Frame = iFrame });
                    }

                    foreach (int nBar in bay.leftRoofBeams)
                    {
                        bar2TmpLocation.Add(nBar, new TmpLocation() { Bay = iBay, Frame = iFrame });
                    }

                    foreach (int nBar in bay.rightRoofBeams)
                    {
                        bar2TmpLocation.Add(nBar, new TmpLocation() { Bay = iBay, Frame = iFrame });
                    }

                    foreach (int nBar in bay.outerFrameBeams)
                    {
                        bar2TmpLocation.Add(nBar, new TmpLocation() { Bay = iBay, Frame = iFrame });
                    }
                }
            }    
            
        }

        /// <summary>
        /// Reads only the first frame, passing iBay both as the list index and as the bay number,
        /// and returns 0 when there are no frames.
        /// </summary>
        internal int GetPurlinsCount(int iBay)
        {
            if ( this.Count > 0)
                return this[0].bayInteriorsElems[iBay].GetPurlinsNodes(iBay).Count;
            return 0;            
        }

        public class TmpLocation
        { 
            public int Frame, Bay; 
        }    
        
        /// <summary>
        /// Filled only by UpdateBar2TmpLocation.
        /// </summary>
        public Dictionary<int, TmpLocation> bar2TmpLocation = new Dictionary<int, TmpLocation>();
    }

    class TmpFrame
    {
        public List<TmpFrameWallColumn> wallColumnsElems = new List<TmpFrameWallColumn>();

        public List<TmpFrameBayInterior> bayInteriorsElems = new List<TmpFrameBayInterior>();
    }
}
