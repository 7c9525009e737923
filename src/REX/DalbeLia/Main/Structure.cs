/*
 * Builds a complete 3D frame model from DataFrame3D parameters. FillFromParams clears the lists
 * and creates one planar frame per frame position along Y. It then adds slabs, roof beams and
 * purlins, bracings, outer frames on the two end frames, area and crane loads, and the outline of
 * the first frame, before an optional rotation and offset. Nodes and bars live in flat lists, and
 * every other part of the code refers to them by list index: AddNode and AddBar return these
 * indices, and TmpFrame helper objects store them for the later steps. Each later step reads
 * indices that an earlier step stored, so the call order in FillFromParams matters. The nested
 * BarPlaneGraph walks the first frame's members in the XZ plane to produce that outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using System.Drawing;

namespace REX.DalbeLia.Main
{
  /// <summary>
  /// Holds the analysis model that FillFromParams rebuilds. The integer node and bar numbers stored
  /// in bars, supports, slabs, loads, brackets, offsets and super bars are positions in the nodes
  /// and bars lists, so those two lists only ever grow during a build and are never reordered.
  /// </summary>
  class Structure
  {
    /// <summary>
    /// Returns the live backing list, not a copy. Any insertion or removal made through it shifts
    /// the indices that bars, supports, loads and the temporary frames hold.
    /// </summary>
    public IList<Node> Nodes
    {
      get { return nodes; }
    }

    /// <summary>
    /// Also the live list, and a bar's number is its position in it. Bars should be added through
    /// AddBar, which also records the new bar on both end nodes. A bar added directly to this list
    /// is missing from its nodes' SiblingBars, which the kind-filtered IsNodeOnBar reads.
    /// </summary>
    public IList<Bar> Bars
    {
      get { return bars; }
    }

    public IList<Bracket> Brackets
    {
      get { return brackets; }
    }

    public IList<Support> Supports
    {
      get { return supports; }
    }

    public IList<Slab> Slabs
    {
      get { return slabs; }
    }

    public IList<LoadContour> LoadsContour
    {
      get { return loadsContour; }
    }

    public IList<LoadCrane> LoadsCrane
    {
      get { return loadsCrane; }
    }

    /// <summary>
    /// Pairs of beam bar and purlin bar numbers. CreateBeamsAndPurlins adds one pair for every roof
    /// beam that carries a created purlin bar, taking the beams from both the previous frame and
    /// the current one.
    /// </summary>
    public IList<BarOffset> BarsOffsets
    {
      get { return barsOffsets; }
    }

    /// <summary>
    /// Node numbers along the clockwise outline of the first frame, as returned by
    /// GetEnvelopeOnFrame. Clear does not empty this list. FillFromParams replaces it only when at
    /// least one frame is built, so with zero frames it keeps its previous contents.
    /// </summary>
    public IList<int> Envelope
    {
      get
      {
        return envelope;
      }
    }

    /// <summary>
    /// Groups of bars that act as one member, such as a continuous purlin, a wall column split at a
    /// height change, or a girder over both roof slopes. Groups go through addSuperBar, which keeps
    /// only those with at least two bars.
    /// </summary>
    public IList<SuperBar> SuperBars
    {
      get
      {
        return superBars;
      }
    }

    /// <summary>
    /// Maps a roof beam bar number to the purlin bar numbers collected over it. A purlin number is
    /// stored at most once per beam (see AddPurlinsOnBeams). The number stored is whatever
    /// CreateBeamsAndPurlins produced for that step, which is -1 when no bar was created.
    /// </summary>
    public IDictionary<int, List<int>> PurlinsOnBeams
    {
      get
      {
        return purlinsOnBeams;
      }
    }

    /// <summary>
    /// The list index is the node number used everywhere else. AddNode appends and never merges
    /// coincident points.
    /// </summary>
    List<Node> nodes = new List<Node>();
    List<Bar> bars = new List<Bar>();
    List<Bracket> brackets = new List<Bracket>();
    List<Support> supports = new List<Support>();
    List<Slab> slabs = new List<Slab>();
    List<LoadContour> loadsContour = new List<LoadContour>();
    List<LoadCrane> loadsCrane = new List<LoadCrane>();
    List<BarOffset> barsOffsets = new List<BarOffset>();
    /// <summary>
    /// Replaced, not cleared, by FillFromParams (see the Envelope property).
    /// </summary>
    List<int> envelope = new List<int>();
    List<SuperBar> superBars = new List<SuperBar>();
    Dictionary<int, List<int>> purlinsOnBeams = new Dictionary<int, List<int>>();

    /// <summary>
    /// Passed to CreateBayInteriorPurlinsNodes. That method moves an end purlin point inward by
    /// this distance when the point already carries a beam or crest beam node, so a purlin does not
    /// land exactly on the beam.
    /// </summary>
    const double leftStartOffsetMin = 0.1;
    const double leftEndOffsetMin = 0.1;
    const double rightStartOffsetMin = 0.1;
    const double rightEndOffsetMin = 0.1;

    /// <summary>
    /// Undirected graph of node numbers projected onto the XZ plane, with Y dropped. Each node
    /// keeps its neighbours sorted by direction angle, so a walk can always take the next edge
    /// clockwise. Inside this class, Node means the nested type below, not the model node type that
    /// Structure.Nodes holds.
    /// </summary>
    private class BarPlaneGraph
    {
      /// <summary>
      /// Looks up both model points by node number, projects them to 2D and links the graph nodes
      /// in both directions.
      /// </summary>
      internal void AddEdge(Structure structure, int n0, int n1)
      {
        Point3D pNode0 = structure.Nodes[n0].Point;
        Point3D pNode1 = structure.Nodes[n1].Point;

        // Z becomes the PointF Y coordinate, so the angles used for sorting are measured in the
        // vertical frame plane. The float cast drops precision.
        Node node0 = GetNode(n0, new PointF((float)pNode0.X, (float)pNode0.Z));
        Node node1 = GetNode(n1, new PointF((float)pNode1.X, (float)pNode1.Z));

        AddEdge(node0, node1);
      }

      /// <summary>
      /// Skips an edge that already exists. SortedList.Add throws ArgumentException on an equal
      /// key, so adding the same neighbour twice would throw. Two different neighbours lying in
      /// exactly the same direction would also throw.
      /// </summary>
      private void AddEdge(Node node0, Node node1)
      {
        if (node0.HasSibling(node1))
        {
          return;
        }

        node0.AddSibling(node1);
        node1.AddSibling(node0);
      }

      /// <summary>
      /// Graph nodes keyed by model node number. One graph node per number keeps every edge for
      /// that number on a single sibling list.
      /// </summary>
      Dictionary<int, Node> nodesById = new Dictionary<int, Node>();

      /// <summary>
      /// Creates the graph node on first sight. Later calls with the same number ignore the point
      /// they pass, so the first projected position wins.
      /// </summary>
      private Node GetNode(int n, PointF p)
      {
        if (!nodesById.ContainsKey(n))
        {
          nodesById.Add(n, new Node(n, p));
        }

        return nodesById[n];
      }

      /// <summary>
      /// Walks the boundary from start toward end. At each node it takes the first neighbour
      /// clockwise after the node it came from, which is the sharpest left turn, so the structure
      /// stays on the walker's right. The walk stops at the end node, on returning to start, or
      /// when GetSiblingCWAfter yields null (a dead end or a missing back edge). It can therefore
      /// return a partial list.
      /// </summary>
      internal List<int> FindCWEnvelope(int start, int end)
      {
        List<int> ret = new List<int>();

        Node nodeStart = nodesById[start];
        Node nodeEnd = nodesById[end];
        Node nodePrev = null;

        Node nodeNext = nodeStart;

        while (nodeNext != null)
        {
          // The start node, and the end node when reached, are both included. A walk from the left
          // column base to the right column base therefore returns both base nodes.
          ret.Add(nodeNext.NNode);

          if (nodeNext == nodeEnd)
          {
            break;
          }

          Node nodeOld = nodeNext;
          // nodePrev must be the node just left, because GetSiblingCWAfter measures the turn from
          // the edge pointing back to it.
          nodeNext = nodeNext.GetSiblingCWAfter(nodePrev);

          nodePrev = nodeOld;

          // Coming back to the start means the walk closed a loop without meeting the end node.
          // The list then holds that loop once, without repeating the start.
          if (nodeNext == nodeStart)
          {
            break;
          }
        }

        return ret;
      }



      /// <summary>
      /// Graph vertex: the model node number, its projected point, and its neighbours keyed by
      /// angle.
      /// </summary>
      private class Node
      {
        private PointF point;
        private int nNode;

        public int NNode
        {
          get { return nNode; }
        }

        public PointF Point
        {
          get { return point; }
        }

        /// <summary>
        /// The key is the negated atan2 angle toward the neighbour, so ascending key order is a
        /// clockwise sweep. Two neighbours in exactly the same direction cannot both be stored.
        /// </summary>
        public SortedList<double, Node> siblings = new SortedList<double, Node>();

        public Node(int nNode_, PointF point_)
        {
          nNode = nNode_;
          point = point_;
        }

        /// <summary>
        /// Identity is the node number alone. This is what lets siblings.IndexOfValue find a
        /// neighbour by number.
        /// </summary>
        public override int GetHashCode()
        {
          return nNode;
        }

        public override bool Equals(object obj)
        {
          return nNode == ((Node)obj).nNode;
        }

        /// <summary>
        /// Returns the neighbour that follows nodePrev in key order, which is the next edge
        /// clockwise from the incoming edge. Example: a node has neighbours up (key -π/2), right
        /// (key 0) and down (key π/2). Arriving from below means nodePrev has index 2, so the index
        /// wraps to 0 and the walk continues upward rather than turning right.
        /// </summary>
        internal Node GetSiblingCWAfter(Node nodePrev)
        {
          if (siblings.Count == 0)
          {
            return null;
          }

          // On the first step there is no incoming edge, so the walk leaves along the smallest
          // key, which is the largest atan2 angle. From a base node whose only neighbour is above,
          // that is the upward member.
          if (nodePrev == null)
          {
            return siblings.Values[0];
          }

          // Returns -1 when nodePrev is not a neighbour of this node, and the walk then ends.
          int iPrev = siblings.IndexOfValue(nodePrev);

          if (iPrev == -1)
          {
            return null;
          }

          // The last key wraps round to the first, which closes the clockwise sweep.
          if (iPrev < siblings.Count - 1)
          {
            return siblings.Values[iPrev + 1];
          }
          else
          {
            return siblings.Values[0];
          }
        }

        internal bool HasSibling(Node node)
        {
          return siblings.IndexOfValue(node) >= 0;
        }

        internal void AddSibling(Node node)
        {
          // Example keys: a neighbour straight up gives -π/2, one to the right gives 0, one
          // straight down gives π/2, and one to the left gives -π, since atan2 of (0, negative) is
          // π.
          siblings.Add(-Math.Atan2(node.Point.Y - Point.Y, node.Point.X - Point.X), node);
        }
      }
    }

    /// <summary>
    /// Rebuilds the whole model from Data and hands back the intermediate frames for callers that
    /// need the per-frame node and bar indices.
    /// </summary>
    internal void FillFromParams(DataFrame3D Data, out IntermediateStructure frames)
    {
      // The old node and bar numbers are meaningless for the new build, so the lists start empty
      // and numbering restarts at 0.
      Clear();

      // Creates every per-frame node and bar: wall columns, roof girders or trusses, slab girders
      // and columns, eaves and crane stubs. It also stores their indices in the returned TmpFrame
      // objects, which every later step reads.
      frames = CreateFrames(Data);

      // Everything inside indexes frames[0] or the last frame, so it needs at least one frame.
      if(frames.Count > 0)
      {
        CreateSlabs(Data, frames);
        // CreatePurlins must run before CreateBracings. Bracing nodes are taken from the semi
        // purlin nodes that purlin creation registers on each bay interior, and the purlin
        // positions are what GetLeftPurlinsNodes and GetRightPurlinsNodes return there.
        CreatePurlins(Data, frames);
        CreateBracings(Data, frames);
        // Outer frames go only on the first and last frame. With a single frame both calls receive
        // frames[0], so that frame gets its outer frame members twice.
        CreateOuterFrames(Data, frames[0], 0);
        CreateOuterFrames(Data, frames[frames.Count - 1], frames.Count - 1);
        // Loads come last because they read eave, crane, slab and roof nodes that the earlier
        // steps stored.
        CreateLoads(Data, frames);

        // The outline is taken from coordinates before rotation and offset, so it depends only on
        // X and Z as built.
        envelope = GetEnvelopeOnFrame(frames[0]);
      }

      frames.UpdateBar2TmpLocation(this);

      // Rotation runs before the insertion offset, so it acts on the coordinates as built rather
      // than on the moved ones.
      if (Data.IsRotationEnabled())
      {
        RotateStructure(Data.ProjectOptions.Rotation);
      }

      if(Data.ProjectOptions.IsInsertionPointEnabled())
      {
        OffsetStructure(new System.Windows.Media.Media3D.Vector3D
          (Data.ProjectOptions.InsertionPointX,
          Data.ProjectOptions.InsertionPointY,
          Data.ProjectOptions.InsertionPointZ));
      }
      
    }

    /// <summary>
    /// Rotates every node with Node.RotateZ. Bar.RotateZ is called only for bars whose ends share X
    /// and Y; all other bars are not touched here.
    /// </summary>
    private void RotateStructure(double angle)
    {
      foreach (Node node in nodes)
      {
        node.RotateZ(angle);
      }

      foreach (Bar bar in bars)
      {
        if (IsBarVertical(bar))
        {
          bar.RotateZ(angle);
        }
      }
    }

    /// <summary>
    /// Compares the two end points after dropping Z. Example: (2, 3, 0) and (2, 3, 5) become equal,
    /// their distance is 0 &lt; 1e-6, and the bar counts as vertical.
    /// </summary>
    private bool IsBarVertical(Bar bar)
    {
      Point3D p0 = nodes[bar.N0].Point;
      Point3D p1 = nodes[bar.N1].Point;

      // Point3D is a struct, so these assignments change only the local copies, not the stored
      // nodes.
      p0.Z = 0;
      p1.Z = 0;

      return (p0 - p1).Length < 1e-6;

    }

    /// <summary>
    /// Moves every node by the same vector. Bars store node numbers, so they follow the nodes
    /// without any change of their own.
    /// </summary>
    private void OffsetStructure(Vector3D vector3D)
    {
      foreach(Node node in nodes)
      {
        node.Offset(vector3D);
      }
    }

    /// <summary>
    /// For each bay in order, adds crane, roof, eave and slab loads. Each load's corners are node
    /// numbers read from the frames, which span the building from frame 0 to the last frame.
    /// </summary>
    private void CreateLoads(DataFrame3D Data, IntermediateStructure frames)
    {
      for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);

        int nLast = frames.Count - 1;

        CreateCraneLoad(frames, iBay, bay);
        CreateRoofLoads(frames, iBay, bay, nLast);
        CreateEavesLoads(frames, iBay, bay, nLast);
        CreateSlabLoads(frames, iBay, bay, nLast);
      }
    }

    /// <summary>
    /// Builds slab area loads over the same patches that CreateSlabs creates. It reads only
    /// slabKind, not the Slab flag. Each patch runs from frame 1 to the second-to-last frame,
    /// because slab-level nodes exist only on inner frames (FillWallColumnsNodes skips them on the
    /// first and last frame).
    /// </summary>
    private void CreateSlabLoads(IntermediateStructure frames, int iBay, GeneralBay bay, int nLastFrame)
    {
      // As in CreateSlabs, three frames or fewer give no two distinct inner frames, so no patch.
      if (nLastFrame <= 2)
      {
        return;
      }

      List<IEnumerable<int>> lstSlab = new List<IEnumerable<int>>();

      // Corners are listed around the rectangle: near left, near right, far right, far left. This
      // is the same order CreateSlabs uses.
      if (bay.Slab.slabKind == SlabParams.SlabKind.whole)
      {
        lstSlab.Add(new[]
         {
          frames[1].wallColumnsElems[iBay    ].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),
          frames[1].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
          frames[nLastFrame - 1].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
          frames[nLastFrame - 1].wallColumnsElems[iBay    ].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),
         }
        );
      }
      else
      {
        // Left and right partial slabs end at the interior slab nodes that FillBayInterior places
        // BSL in from the left column and BSR in from the right column.
        if(bay.Slab.slabKind == SlabParams.SlabKind.left || bay.Slab.slabKind == SlabParams.SlabKind.both)
        {
          lstSlab.Add(new[]
           {
            frames[1].wallColumnsElems[iBay    ].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),
            frames[1].bayInteriorsElems[iBay   ].slabInteriorLeftNode,
            frames[nLastFrame - 1].bayInteriorsElems[iBay   ].slabInteriorLeftNode,
            frames[nLastFrame - 1].wallColumnsElems[iBay    ].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),
           }
          );
        }
        if (bay.Slab.slabKind == SlabParams.SlabKind.right || bay.Slab.slabKind == SlabParams.SlabKind.both)
        {
          lstSlab.Add(new[]
           {
            frames[1].bayInteriorsElems[iBay    ].slabInteriorRightNode,
            frames[1].wallColumnsElems[iBay + 1  ].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
            frames[nLastFrame - 1].wallColumnsElems[iBay + 1  ].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
            frames[nLastFrame - 1].bayInteriorsElems[iBay   ].slabInteriorRightNode,
           }
         );
        }
      }

      // Each patch gets a dead and/or a live value, according to the flags. A patch with neither
      // flag set adds no load.
      foreach(var slabPatch in lstSlab)
      {
        var values = new List<LoadContour.Value>();

        if (bay.Loads.SlabDeadx)
        {
          values.Add(new LoadContour.Value(bay.Loads.SlabDead, LoadContour.LoadNature.dead));
        }

        if(bay.Loads.SlabLivex)
        {
          values.Add(new LoadContour.Value(bay.Loads.SlabLive, LoadContour.LoadNature.live));
        }

        if(values.Count > 0)
        {
          loadsContour.Add(new LoadContour(slabPatch, values, LoadContour.CladdingDirection.Y));
        }
      }
    }

    /// <summary>
    /// One crane runway per bay, listed as node lists. Each list holds one crane node per frame in
    /// frame order, on the left and the right side, plus the minimum and maximum force vectors.
    /// </summary>
    private void CreateCraneLoad(IntermediateStructure frames, int iBay, GeneralBay bay)
    {
      if(bay.Loads.CraneEnabled)
      {
        List<int> lstCraneLeft = new List<int>();
        List<int> lstCraneRight = new List<int>();

        for(int iFrame = 0; iFrame < frames.Count; iFrame++)
        {
          lstCraneLeft.Add(frames[iFrame].bayInteriorsElems[iBay].craneLeftNode);
          lstCraneRight.Add(frames[iFrame].bayInteriorsElems[iBay].craneRightNode);
        }

        loadsCrane.Add(new LoadCrane(lstCraneLeft, lstCraneRight, new Vector3D(bay.Loads.MinX, bay.Loads.MinY, bay.Loads.MinZ), new Vector3D(bay.Loads.MaxX, bay.Loads.MaxY, bay.Loads.MaxZ)));
      }
    }

    /// <summary>
    /// Eave patches run the full building length, from frame 0 to nLastFrame. Each patch spans
    /// between the free eave tip and the eave node on the column.
    /// </summary>
    private void CreateEavesLoads(IntermediateStructure frames, int iBay, GeneralBay bay, int nLastFrame)
    {
      List<IEnumerable<int>> lstEaves = new List<IEnumerable<int>>();

      if (bay.Eaves.LEaveEnabled)
      {
        // The left eave lies outside the left column: tip, column node, far column node, far tip.
        lstEaves.Add(
          new List<int>()
          {
           frames[0].bayInteriorsElems[iBay].eaveLeftNode,
           frames[0].wallColumnsElems[iBay   ].GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromRightBay),
           frames[nLastFrame].wallColumnsElems[iBay ].GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromRightBay),
           frames[nLastFrame].bayInteriorsElems[iBay].eaveLeftNode,
          }
        );
      }

      if (bay.Eaves.REaveEnabled)
      {
        lstEaves.Add(
          new List<int>()
          {
           frames[0].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromLeftBay),
           frames[0].bayInteriorsElems[iBay  ].eaveRightNode,
           frames[nLastFrame].bayInteriorsElems[iBay  ].eaveRightNode,
           frames[nLastFrame].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromLeftBay),
          }
        );
      }

      foreach (var eave in lstEaves)
      {
        var values = new List<LoadContour.Value>();

        if (bay.Loads.EavesDeadx)
        {
          values.Add(new LoadContour.Value(bay.Loads.EavesDead, LoadContour.LoadNature.dead));
        }

        if (bay.Loads.EavesLivex)
        {
          values.Add(new LoadContour.Value(bay.Loads.EavesLive, LoadContour.LoadNature.live));
        }

        if (values.Count > 0)
        {
          loadsContour.Add(new LoadContour(eave, values, LoadContour.CladdingDirection.Y));
        }
      }
    }

    /// <summary>
    /// A single roof gives one quadrilateral from the left column top to the right column top. Any
    /// other roof gives two, one per slope, meeting at roofTopNode. Every patch spans frame 0 to
    /// the last frame.
    /// </summary>
    private void CreateRoofLoads(IntermediateStructure frames, int iBay, GeneralBay bay, int nLastFrame)
    {
      List<IEnumerable<int>> lstRoofs = new List<IEnumerable<int>>();

      if (bay.Geometry2D.Roof == RoofType.singleRoof)
      {
        lstRoofs.Add(new[]{
          frames[0].wallColumnsElems[iBay ].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight),
          frames[0].wallColumnsElems[iBay + 1 ].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft),
          frames[nLastFrame].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft),
          frames[nLastFrame].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight),
          }
        );
      }
      else
      {
        lstRoofs.Add(new[]{
          frames[0].wallColumnsElems[iBay ].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight),
          frames[0].bayInteriorsElems[iBay].roofTopNode,
          frames[nLastFrame].bayInteriorsElems[iBay].roofTopNode,
          frames[nLastFrame].wallColumnsElems[iBay ].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight),
          }
        );

        lstRoofs.Add(new[]{
          frames[0].bayInteriorsElems[iBay].roofTopNode,
          frames[0].wallColumnsElems[iBay + 1 ].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft),
          frames[nLastFrame].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft),
          frames[nLastFrame].bayInteriorsElems[iBay].roofTopNode,
          }
        );
      }

      foreach(var roof in lstRoofs)
      {
        LoadContour.CladdingDirection claddingDir;

        // Cladding spans along X (across the bay, onto the purlins) when purlins exist, and along
        // Y (between frames) otherwise.
        if (bay.Purlins.PurlinsEnabled)
        {
          claddingDir = LoadContour.CladdingDirection.X;
        }
        else
        {
          claddingDir = LoadContour.CladdingDirection.Y;
        }

        var values = new List<LoadContour.Value>();

        if(bay.Loads.RoofDeadx)
        {
          values.Add(new LoadContour.Value(bay.Loads.RoofDead, LoadContour.LoadNature.dead));
        }
        if (bay.Loads.RoofLivex)
        {
          values.Add(new LoadContour.Value(bay.Loads.RoofLive, LoadContour.LoadNature.live));
        }

        if(values.Count > 0)
        {
          loadsContour.Add(new LoadContour(roof, values, claddingDir));
        }
      }
    }

    /// <summary>
    /// Creates slab plates per bay between frame 1 and frame N - 2. CreateFrames builds exactly N
    /// frames, so these are the second and second-to-last frames. Example: with 5 frames the slab
    /// runs from frame 1 to frame 3.
    /// </summary>
    private void CreateSlabs(DataFrame3D Data, IntermediateStructure frames)
    {
      if(frames.Count <= 3)
      {
        return;
      }

      for(int iBay = 0; iBay < Data.Bays.Count; iBay ++ )
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);

        // Unlike CreateSlabLoads, plates are only made when the bay's Slab flag is set. Thickness
        // and material come from SlabMaterialThickMat.
        if(bay.Slab.Slab)
        {
          if (bay.Slab.slabKind ==  SlabParams.SlabKind.whole)
          {
            slabs.Add(new Slab(new[]
            {
              frames[1].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),
              frames[1].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
              frames[Data.BaysCollectionParams.N - 2].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
              frames[Data.BaysCollectionParams.N - 2].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),              
            }, bay.Slab.SlabMaterialThickMat.Value)
          );
          }
          else
          {
            if (bay.Slab.slabKind == SlabParams.SlabKind.left || bay.Slab.slabKind == SlabParams.SlabKind.both)
            {
              slabs.Add(new Slab(new[]
              {
              frames[1].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),
              frames[1].bayInteriorsElems[iBay].slabInteriorLeftNode,
              frames[Data.BaysCollectionParams.N - 2].bayInteriorsElems[iBay].slabInteriorLeftNode,
              frames[Data.BaysCollectionParams.N - 2].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight),              
            }, bay.Slab.SlabMaterialThickMat.Value)
            );
            }

            if (bay.Slab.slabKind == SlabParams.SlabKind.right || bay.Slab.slabKind == SlabParams.SlabKind.both)
            {
              slabs.Add(new Slab(new[]
              {
              frames[1].bayInteriorsElems[iBay].slabInteriorRightNode,
              frames[1].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
              frames[Data.BaysCollectionParams.N - 2].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft),
              frames[Data.BaysCollectionParams.N - 2].bayInteriorsElems[iBay].slabInteriorRightNode,              
            }, bay.Slab.SlabMaterialThickMat.Value)
            );
            }

          }
        }
      }
    }

    /// <summary>
    /// Applies CreateOuterFrame to every bay of one end frame. The columns at iBay and iBay + 1 are
    /// the bay's left and right wall columns.
    /// </summary>
    private void CreateOuterFrames(DataFrame3D Data, TmpFrame tmpFrame, int iFrame)
    {
      for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);

        CreateOuterFrame(tmpFrame.bayInteriorsElems[iBay], tmpFrame.wallColumnsElems[iBay], tmpFrame.wallColumnsElems[iBay + 1], bay, iBay, iFrame);
      }
    }

    /// <summary>
    /// Adds the infill members of an end wall for one bay. Posts rise from foundation level -HOF to
    /// the roof line and get supports at their bases. The beams that are recorded on the bay
    /// interior are used by later steps.
    /// </summary>
    private void CreateOuterFrame(TmpFrameBayInterior bayInterior, TmpFrameWallColumn wallColumnLeft, TmpFrameWallColumn wallColumnRight, GeneralBay bayParams, int iBay, int iFrame)
    {
      List<int> lstBays = new List<int>() { iBay };

      // pRoof is the roof point above mid-bay. For a single roof it is the midpoint of the two
      // column tops, so for tops (0, y, 5) and (10, y, 7) it is (5, y, 6). For other roofs it is
      // the apex node.
      bool bSingleRoof = bayParams.Geometry2D.Roof == RoofType.singleRoof;
      int nRoofTopNode = -1;

      Point3D pRoof;

      if (bSingleRoof)
      {
        pRoof = nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point + 0.5 * (nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point - nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point);
      }
      else
      {
        nRoofTopNode = bayInterior.roofTopNode;
        pRoof = nodes[nRoofTopNode].Point;
      }

      // The none and noneTruss types add nothing. Type1 and type2 add two beam levels with
      // posts. Type3 adds evenly spaced posts. Type3Truss adds a post under every lower truss
      // node.
      if (bayParams.OuterFrame.FrameType != OuterFrames.OuterFrameType.none && bayParams.OuterFrame.FrameType != OuterFrames.OuterFrameType.noneTruss)
      {
        if (bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type1 || bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type2)
        {
          // Copies of the column base points. Only their X and Y are kept; the levels come from
          // the outer frame parameters.
          Point3D pLowerLeft = nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point;

          Point3D pLowerRight = nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point;

          pLowerLeft.Z = bayParams.OuterFrame.HOB;
          pLowerRight.Z = bayParams.OuterFrame.HOB;

          // First beam level at height HOB on both columns.
          wallColumnLeft.SetNode(this, TmpFrameWallColumn.NodeType.outerFrame1FromRight, pLowerLeft);
          wallColumnRight.SetNode(this, TmpFrameWallColumn.NodeType.outerFrame1FromLeft, pLowerRight);

          Point3D pBeam1Left = pLowerLeft;
          // BOCL and BOCR pull the inner beam ends in from the left and right column by those
          // distances.
          pBeam1Left.X += bayParams.OuterFrame.BOCL;

          int nBeam1LeftInterior = AddNode(pBeam1Left);

          Point3D pBeam1Right = pLowerRight;
          pBeam1Right.X -= bayParams.OuterFrame.BOCR;

          int nBeam1RightInterior = AddNode(pBeam1Right);

          bayInterior.outerFrameLeftMidNode = nBeam1LeftInterior;
          bayInterior.outerFrameRightMidNode = nBeam1RightInterior;

          // The second beam level lies HOT above the first, so its height is HOB + HOT.
          pLowerLeft.Z += bayParams.OuterFrame.HOT;
          pLowerRight.Z += bayParams.OuterFrame.HOT;

          wallColumnLeft.SetNode(this, TmpFrameWallColumn.NodeType.outerFrame2FromRight, pLowerLeft);
          wallColumnRight.SetNode(this, TmpFrameWallColumn.NodeType.outerFrame2FromLeft, pLowerRight);

          Point3D pBeam2Left = pLowerLeft;
          pBeam2Left.X += bayParams.OuterFrame.BOCL;

          int nBeam2LeftInterior = AddNode(pBeam2Left);

          Point3D pBeam2Right = pLowerRight;
          pBeam2Right.X -= bayParams.OuterFrame.BOCR;

          int nBeam2RightInterior = AddNode(pBeam2Right);

          bayInterior.outerFrameLeftUpperNode = nBeam2LeftInterior;
          bayInterior.outerFrameRightUpperNode = nBeam2RightInterior;

          // Post bases sit at -HOF below the inner ends of the upper beam.
          Point3D pColLeftBottom = pBeam2Left;
          pColLeftBottom.Z = -bayParams.OuterFrame.HOF;

          int nColLeftBottom = AddNode(pColLeftBottom);

          Point3D pColRightBottom = pBeam2Right;
          pColRightBottom.Z = -bayParams.OuterFrame.HOF;

          int nColRightBottom = AddNode(pColRightBottom);

          // The post tops are found on the line from the column top to pRoof, at the post's X, so
          // the posts end on the roof girder line.
          Point3D pColLeftTop = MiddlePointAtX(nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point, pRoof, pColLeftBottom.X);

          int nColLeftTop = AddNode(pColLeftTop);

          Point3D pColRightTop = MiddlePointAtX(nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point, pRoof, pColRightBottom.X);

          int nColRightTop = AddNode(pColRightTop);

          // The upper beam always spans column to column.
          bayInterior.outerFrameBeams.Add(AddBar(new Bar(wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.outerFrame2FromRight), wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.outerFrame2FromLeft), 0, Bar.BarKind.outerFrameBeam, bayParams.OuterFrame.BeamSectionSectMat.Value, lstBays, iFrame)));

          // Type1 leaves the lower level open in the middle, with two stub beams from the columns
          // to the inner nodes. Type2 closes it with one full beam.
          if (bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type1)
          {
            bayInterior.outerFrameBeams.Add(AddBar(new Bar(wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.outerFrame1FromRight), nBeam1LeftInterior, 0, Bar.BarKind.outerFrameBeam, bayParams.OuterFrame.BeamSectionSectMat.Value, lstBays, iFrame)));
            bayInterior.outerFrameBeams.Add(AddBar(new Bar(nBeam1RightInterior, wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.outerFrame1FromLeft), 0, Bar.BarKind.outerFrameBeam, bayParams.OuterFrame.BeamSectionSectMat.Value, lstBays, iFrame)));
          }
          else
          {
            bayInterior.outerFrameBeams.Add(AddBar(new Bar(wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.outerFrame1FromRight), wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.outerFrame1FromLeft), 0, Bar.BarKind.outerFrameBeam, bayParams.OuterFrame.BeamSectionSectMat.Value, lstBays, iFrame)));
          }

          //Left bottom column
          bayInterior.outerFrameColumns.Add(AddBar(new Bar(nColLeftBottom, nColLeftTop, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
          AddSupport(new Support(nColLeftBottom, bayParams.OuterFrame.PaSupp.Value));

          //Right bottom column
          bayInterior.outerFrameColumns.Add(AddBar(new Bar(nColRightBottom, nColRightTop, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
          AddSupport(new Support(nColRightBottom, bayParams.OuterFrame.PaSupp.Value));

          // Type2 adds a centre post under pRoof and, in each end panel, two crossing diagonals
          // between the two beam levels.
          if (bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type2)
          {
            Point3D pConRoofBottom = pRoof;
            pConRoofBottom.Z = -bayParams.OuterFrame.HOF;

            // A single roof has no apex node, so one is created at the mid-bay roof point for the
            // post to reach.
            if(nRoofTopNode == -1)
            {
              nRoofTopNode = AddNode(pRoof);
            }

            int nRoofBottom = AddNode(pConRoofBottom);

            bayInterior.outerFrameColumns.Add(AddBar(new Bar(nRoofBottom, nRoofTopNode, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
            AddSupport(new Support(nRoofBottom, bayParams.OuterFrame.PaSupp.Value));

            AddBar(new Bar(wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.outerFrame1FromRight), nBeam2LeftInterior, 0, Bar.BarKind.outerFrameBracing, bayParams.OuterFrame.BracingSectionSectMat.Value, lstBays, iFrame));

            AddBar(new Bar(wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.outerFrame2FromRight), nBeam1LeftInterior, 0, Bar.BarKind.outerFrameBracing, bayParams.OuterFrame.BracingSectionSectMat.Value, lstBays, iFrame));

            AddBar(new Bar(wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.outerFrame1FromLeft), nBeam2RightInterior, 0, Bar.BarKind.outerFrameBracing, bayParams.OuterFrame.BracingSectionSectMat.Value, lstBays, iFrame));

            AddBar(new Bar(wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.outerFrame2FromLeft), nBeam1RightInterior, 0, Bar.BarKind.outerFrameBracing, bayParams.OuterFrame.BracingSectionSectMat.Value, lstBays, iFrame));
          }
        }
        else if (bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type3 && bSingleRoof)
        {
          Point3D pLowerLeft = nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point;
          pLowerLeft.Z = -bayParams.OuterFrame.HOF;

          Point3D pLowerRight = nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point;
          pLowerRight.Z = -bayParams.OuterFrame.HOF;

          for (int iCol = 1; iCol <= bayParams.OuterFrame.NOCL; iCol++)
          {
            double nCurX = pLowerLeft.X +
              (pLowerRight.X - pLowerLeft.X) * iCol / (bayParams.OuterFrame.NOCL + 1);

            int nLower = AddNode(MiddlePointAtX(pLowerLeft, pLowerRight, nCurX));
            int nUpper = AddNode(MiddlePointAtX(nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point,
              nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point, nCurX));
            bayInterior.outerFrameColumns.Add(AddBar(new Bar(nLower, nUpper, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
            AddSupport(new Support(nLower, bayParams.OuterFrame.PaSupp.Value));
          }
        }
        else if (bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type3 && bSingleRoof == false)
        {
          // Pitched roof with type3: a centre post under the apex, then NOCL posts evenly between
          // the left column and the apex, and NOCR posts between the right column and the apex.
          // Example: left column at X = 0, apex at X = 10 and NOCL = 1 give one post at X = 5,
          // with its top on the left slope.
          Point3D pConRoofBottom = pRoof;
          pConRoofBottom.Z = -bayParams.OuterFrame.HOF;

          if (nRoofTopNode == -1)
          {
            nRoofTopNode = AddNode(pRoof);
          }

          int nRoofBottom = AddNode(pConRoofBottom);

          bayInterior.outerFrameColumns.Add(AddBar(new Bar(nRoofBottom, nRoofTopNode, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
          AddSupport(new Support(nRoofBottom, bayParams.OuterFrame.PaSupp.Value));

          Point3D pLowerLeft = pConRoofBottom;
          pLowerLeft.X = nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point.X;
          pLowerLeft.Z = pConRoofBottom.Z;

          Point3D pLowerRight = pConRoofBottom;
          pLowerRight.X = nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point.X;
          pLowerRight.Z = pConRoofBottom.Z;

          for (int iCol = 1; iCol <= bayParams.OuterFrame.NOCL; iCol++)
          {
            double curX = pLowerLeft.X +
              (pConRoofBottom.X - pLowerLeft.X) * iCol / (bayParams.OuterFrame.NOCL + 1);

            int nLowerLeft = AddNode(MiddlePointAtX(pLowerLeft, pConRoofBottom, curX));
            int nLowerLeftUp = AddNode(MiddlePointAtX(nodes[wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point, pRoof, curX));
            bayInterior.outerFrameColumns.Add(AddBar(new Bar(nLowerLeft, nLowerLeftUp, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
            AddSupport(new Support(nLowerLeft, bayParams.OuterFrame.PaSupp.Value));
          }

          for (int iCol = 1; iCol <= bayParams.OuterFrame.NOCR; iCol++)
          {
            double curX = pLowerRight.X +
              (pConRoofBottom.X - pLowerRight.X) * iCol / (bayParams.OuterFrame.NOCR + 1);

            int nLowerRight = AddNode(MiddlePointAtX(pLowerRight, pConRoofBottom, curX));
            int nLowerRightUp = AddNode(MiddlePointAtX(nodes[wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point, pRoof, curX));
            bayInterior.outerFrameColumns.Add(AddBar(new Bar(nLowerRight, nLowerRightUp, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
            AddSupport(new Support(nLowerRight, bayParams.OuterFrame.PaSupp.Value));
          }
        }
        else if (bayParams.OuterFrame.FrameType == OuterFrames.OuterFrameType.type3Truss)
        {
          // Type3Truss puts a post under each node in lowerTrussInteriorNodes. CreateTruss fills
          // that list only when truss bars are built, and it includes each truss's first lower
          // node as well as the interior division points.
          foreach (int nTrussLower in bayInterior.lowerTrussInteriorNodes)
          {
            Point3D pLowerTruss = nodes[nTrussLower].Point;
            pLowerTruss.Z = -bayParams.OuterFrame.HOF;

            int nLower = AddNode(pLowerTruss);
            bayInterior.outerFrameColumns.Add(AddBar(new Bar(nLower, nTrussLower, Math.PI / 2, Bar.BarKind.outerFrameColumn, bayParams.OuterFrame.ColumnSectionSectMat.Value, lstBays, iFrame)));
            AddSupport(new Support(nLower, bayParams.OuterFrame.PaSupp.Value));
          }
        }
      }
    }

    private void AddSupport(Support support)
    {
      supports.Add(support);
    }

   /// <summary>
   /// Moves along the line p0 to p1 to the point whose X equals x, extrapolating beyond the ends if
   /// needed. It requires p0.X != p1.X. Example: p0 = (0, 0, 4), p1 = (10, 0, 6) and x = 5 give (5,
   /// 0, 5).
   /// </summary>
   private static Point3D MiddlePointAtX(Point3D p0, Point3D p1, double x)
    {
      return p0 + (x - p0.X) / (p1.X - p0.X) * (p1 - p0);
    }
    
    /// <summary>
    /// First tags the nodes usable by roof bracing on every frame. Then, per bay, it builds wall
    /// and roof bracings in each span whose start frame is a key of Bracings.Purlins.
    /// </summary>
    private void CreateBracings(DataFrame3D Data, IntermediateStructure frames)
    {
      CreateBayInteriorBracingNodes(Data, frames);

      for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);

        // Left wall bracing sits on the column shared with the previous bay, so it is listed under
        // both bays.
        List<int> roofBays = new List<int>() { iBay };
        if (iBay > 0)
        {
          roofBays.Add(iBay - 1);
        }

        List<int> purlinsNumbersWithBracings = new List<int>();

        // A key is the frame at the start of a span, and the span needs frame key + 1. Keys at or
        // beyond N - 1 are therefore dropped. Example: with N = 4 frames only keys 0, 1 and 2 are
        // kept.
        foreach (int iKey in bay.Bracings.Purlins.Keys)
        {
          if (iKey < Data.BaysCollectionParams.N - 1)
          {
            purlinsNumbersWithBracings.Add(iKey);
          }
        }

        foreach (int iPurlin in purlinsNumbersWithBracings)
        {
          CreateWallBracing(frames[iPurlin].wallColumnsElems[iBay], frames[iPurlin + 1].wallColumnsElems[iBay], bay.Bracings.Purlins[iPurlin].LeftWall, bay.Bracings.LWallBracingSectMat.Value, roofBays, iPurlin);
        }

        // Right wall bracing is only built for the last bay. Every other right column is the next
        // bay's left column, and it gets bracing from that bay's LeftWall setting.
        if (iBay == Data.Bays.Count - 1)
        {
          foreach (int iPurlin in purlinsNumbersWithBracings)
          {
            CreateWallBracing(frames[iPurlin].wallColumnsElems[iBay + 1], frames[iPurlin + 1].wallColumnsElems[iBay + 1], bay.Bracings.Purlins[iPurlin].RightWall, bay.Bracings.RWallBracingSectMat.Value, new List<int>() { iBay }, iPurlin);
          }
        }

        foreach (int iPurlin in purlinsNumbersWithBracings)
        {
          CreateRoofBracing(frames[iPurlin].bayInteriorsElems[iBay].GetLeftBracingNodes(iBay), frames[iPurlin + 1].bayInteriorsElems[iBay].GetLeftBracingNodes(iBay), bay.Bracings.Purlins[iPurlin].Roof, bay.Bracings.RoofBracingSectMat.Value,
          bay.Bracings.Bracing == BracingsParams.BracingDef.number ? bay.Bracings.NBR : -bay.Bracings.NJP, iBay, iPurlin);

          CreateRoofBracing(frames[iPurlin].bayInteriorsElems[iBay].GetRightBracingNodes(iBay), frames[iPurlin + 1].bayInteriorsElems[iBay].GetRightBracingNodes(iBay), bay.Bracings.Purlins[iPurlin].Roof, bay.Bracings.RoofBracingSectMat.Value,
            bay.Bracings.Bracing == BracingsParams.BracingDef.number ? bay.Bracings.NBR : -bay.Bracings.NJP, iBay, iPurlin);
        }
      }
    }

    /// <summary>
    /// Tags roof nodes as bracing anchors for each bay and frame. With purlins enabled the anchors
    /// are the purlin nodes; with a truss they are the upper truss nodes; otherwise
    /// FillTopBeamNodesForBracings creates points dividing the top beam into NBR parts.
    /// </summary>
    private void CreateBayInteriorBracingNodes(DataFrame3D Data, IntermediateStructure frames)
    {
      for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);

        for (int iFrame = 0; iFrame < frames.Count; iFrame++)
        {
          TmpFrameBayInterior bayInterior = frames[iFrame].bayInteriorsElems[iBay];

          if (bay.Purlins.PurlinsEnabled)
          {
            bayInterior.GetLeftPurlinsNodes(iBay).ForEach(node => node.AddUsage(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.lBracing, iBay)));
            bayInterior.GetRightPurlinsNodes(iBay).ForEach(node => node.AddUsage(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.rBracing, iBay)));
          }
          else if (bay.Truss.Truss != TrussParams.TrussType.none)
          {
            bayInterior.GetLeftTrussNodes(iBay).ForEach(node => node.AddUsage(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.lBracing, iBay)));
            bayInterior.GetRightTrussNodes(iBay).ForEach(node => node.AddUsage(new TmpSemiPurlinsNode.Usage(TmpSemiPurlinsNode.BarType.rBracing, iBay)));
          }
          else
          {
            FillTopBeamNodesForBracings(Data, frames, iBay);
          }
        }
      }
    }

    /// <summary>
    /// For every frame, divides the left girder (column top to right column top on a single roof,
    /// or column top to apex otherwise) into NBR parts. On a pitched roof it also divides the right
    /// girder from the right column top to the apex.
    /// </summary>
    private void FillTopBeamNodesForBracings(DataFrame3D Data, IntermediateStructure frames, int iBay)
    {
      GeneralBay bay = Data.Bays.GetByOrder(iBay);

      for (int iFrame = 0; iFrame < frames.Count; iFrame++)
      {
        TmpFrame frame = frames[iFrame];
        TmpFrameBayInterior bayInterior = frame.bayInteriorsElems[iBay];
        TmpFrameWallColumn columnLeft = frame.wallColumnsElems[iBay];
        TmpFrameWallColumn columnRight = frame.wallColumnsElems[iBay + 1];

        int nUpperLeftEaveRef = bay.Geometry2D.Roof == RoofType.singleRoof ? columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft) : bayInterior.roofTopNode;

        FillTopBeamNodesForBracings(columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), nUpperLeftEaveRef, bay.Bracings.NBR, ref bayInterior.semiPurlinsNodes, TmpSemiPurlinsNode.BarType.lBracing, iBay);

        if (bay.Geometry2D.Roof != RoofType.singleRoof)
        {
          FillTopBeamNodesForBracings(columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), bayInterior.roofTopNode, bay.Bracings.NBR, ref bayInterior.semiPurlinsNodes, TmpSemiPurlinsNode.BarType.rBracing, iBay);
        }
      }
    }

    /// <summary>
    /// Registers both end nodes, then asks the semi purlin node set to provide nodes at the N - 1
    /// interior fractions. Example: N = 4 gives points at 1/4, 2/4 and 3/4 along node0 to nodeN.
    /// With N of 1 or less only the two ends are registered.
    /// </summary>
    private void FillTopBeamNodesForBracings(int node0, int nodeN, int N, ref TmpSemiPurlinsNodes nodesOut, TmpSemiPurlinsNode.BarType nodeType, int nBay)
    {
      Point3D pNodeLeft = nodes[node0].Point;
      Point3D pNodeMid = nodes[nodeN].Point;

      nodesOut.AddExistingNode(this, node0, nodeType, nBay);
      nodesOut.AddExistingNode(this, nodeN, nodeType, nBay);

      for (int i = 1; i < N; i++)
      {
        Point3D pCur = pNodeLeft + (double)i / N * (pNodeMid - pNodeLeft);

        nodesOut.ProvideNode(this, pCur, nodeType, nBay);
      }
    }

    /// <summary>
    /// Appends N - 1 new model nodes evenly between p0 and pN, without the ends and without reusing
    /// existing nodes.
    /// </summary>
    private void FillTopBeamNodesForBracings(Point3D p0, Point3D pN, int N, ref List<int> nodes)
    {
      for (int i = 1; i < N; i++)
      {
        Point3D pCur = p0 + (double)i / N * (pN - p0);

        nodes.Add(AddNode(pCur));
      }
    }

    /// <summary>
    /// Picks Nodes + 1 evenly spread indices into nodesNear and joins matching near and far nodes
    /// with diagonals per field. Both lists must be index-aligned, and nodesFar must be at least as
    /// long. It needs at least two nodes and N != -1; otherwise integer division by zero is
    /// reached.
    /// </summary>
    private void CreateRoofBracing(List<int> nodesNear, List<int> nodesFar, SpanBracingData.RoofBracingType nType, ISectionMaterialParams sectionMaterial, int N, int iBay, int iFrame)
    {
      List<int> selectedNodes = new List<int>();

      int NodesCount = nodesNear.Count;

      // For negative N the field count is (count - 1) / (-N - 1). Example: 7 nodes and N = -3 give
      // 6 / 2 = 3 fields, and N = -2 gives 6 fields.
      int Nodes = N > 0 ? N : (NodesCount - 1) / (-N - 1);

      // Clamped to between 1 and count - 1, so there are never more fields than gaps between
      // nodes.
      Nodes = Math.Min(Math.Max(Nodes, 1), NodesCount - 1);

      for (int i = 0; i <= Nodes; i++)
      {
        // Integer spacing. Example: 7 nodes and 3 fields give indices 0, 2, 4 and 6. With 8 nodes
        // and 3 fields they are 0, 2, 4 and 7, so the fields can differ in size.
        selectedNodes.Add(i * (NodesCount - 1) / Nodes);
      }

      List<int> lstBracingBays = new List<int>() { iBay };

      for (int i = 1; i < selectedNodes.Count; i++)
      {
        switch (nType)
        {
          case SpanBracingData.RoofBracingType.none:
            break;
          // Type1 zigzags: odd fields run far to near and even fields run near to far, so
          // neighbouring diagonals meet at shared nodes.
          case SpanBracingData.RoofBracingType.type1:
            {
              if (i % 2 == 0)
              {
                AddBar(new Bar(nodesNear[selectedNodes[i - 1]], nodesFar[selectedNodes[i]], RoofBracingGamma(nodesNear[selectedNodes[i - 1]], nodesFar[selectedNodes[i]]), Bar.BarKind.bracingRoof, sectionMaterial, lstBracingBays, iFrame));
              }
              else
              {
                AddBar(new Bar(nodesFar[selectedNodes[i - 1]], nodesNear[selectedNodes[i]], RoofBracingGamma(nodesFar[selectedNodes[i - 1]], nodesNear[selectedNodes[i]]), Bar.BarKind.bracingRoof, sectionMaterial, lstBracingBays, iFrame));
              }
            }
            break;
          // Type2 places both diagonals in every field, forming an X.
          case SpanBracingData.RoofBracingType.type2:

            AddBar(new Bar(nodesNear[selectedNodes[i - 1]], nodesFar[selectedNodes[i]], RoofBracingGamma(nodesNear[selectedNodes[i - 1]], nodesFar[selectedNodes[i]]), Bar.BarKind.bracingRoof, sectionMaterial, lstBracingBays, iFrame));
            AddBar(new Bar(nodesFar[selectedNodes[i - 1]], nodesNear[selectedNodes[i]], RoofBracingGamma(nodesFar[selectedNodes[i - 1]], nodesNear[selectedNodes[i]]), Bar.BarKind.bracingRoof, sectionMaterial, lstBracingBays, iFrame));

            break;
        }
      }
    }

    /// <summary>
    /// Returns the roll angle (gamma) for a roof bracing bar. It compares a horizontal vector
    /// perpendicular to the bar with the roof normal found from the bar's XZ slope. Example: a bar
    /// in a flat roof, direction (a, b, 0) with a &gt; 0, gives a normal of (0, 0, 1) and axx = (b,
    /// -a, 0). They are 90° apart, so gamma is 0.
    /// </summary>
    private double RoofBracingGamma(int node0, int node1)
    {
      Point3D p0 = nodes[node0].Point;
      Point3D p1 = nodes[node1].Point;

      Vector3D refVec = p1 - p0;
      refVec.Y = 0;

      Vector3D axz = Vector3D.CrossProduct(refVec, new Vector3D(0, 1, 0));

      // The normal is flipped to point upward, so the sign of gamma does not depend on which end
      // the bar starts from.
      if (axz.Z < 0)
      {
        axz *= -1;
      }

      axz.Normalize();

      Vector3D axx = Vector3D.CrossProduct(p1 - p0, new Vector3D(0, 0, 1));
      axx.Normalize();

      // Vector3D.AngleBetween returns degrees, so the value is converted to radians before
      // subtracting π/2.
      return -(Vector3D.AngleBetween(axx, axz) / 180 * Math.PI - Math.PI / 2);
    }

    /// <summary>
    /// Builds wall bracing between the same column in two consecutive frames. l is the lower
    /// bracing node at Z = 0, m is the mid bracing node at HWX and u is the lower column top.
    /// AddBracingNodesToTmpColumn creates l only for types 1, 2, 3, 4, 6 and 7, and m only for
    /// types 2, 4, 5, 7 and 8, matching the nodes each type below uses.
    /// </summary>
    private void CreateWallBracing(TmpFrameWallColumn tmpColumnNear, TmpFrameWallColumn tmpColumnFar, SpanBracingData.WallBracingType nType, ISectionMaterialParams sectionMaterial, List<int> bays, int iFrame)
    {
      int ln = tmpColumnNear.GetNode(TmpFrameWallColumn.NodeType.lowerBracingNode);
      int lf = tmpColumnFar.GetNode(TmpFrameWallColumn.NodeType.lowerBracingNode);
      int mn = tmpColumnNear.GetNode(TmpFrameWallColumn.NodeType.midBracingNode);
      int mf = tmpColumnFar.GetNode(TmpFrameWallColumn.NodeType.midBracingNode);
      int un = tmpColumnNear.GetNode(TmpFrameWallColumn.NodeType.minUpperNode);
      int uf = tmpColumnFar.GetNode(TmpFrameWallColumn.NodeType.minUpperNode);

      switch (nType)
      {
        case SpanBracingData.WallBracingType.none:
          break;
        case SpanBracingData.WallBracingType.type1:
          AddBar(new Bar(ln, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(lf, un, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));

          break;
        // Type2 adds two new nodes at 40% and 60% of the way between the mid nodes. It then runs
        // bars from each lower node to the closer one, from there to that side's top, and a
        // horizontal strut between the mid nodes.
        case SpanBracingData.WallBracingType.type2:
          {
            Point3D pNearMid = nodes[mn].Point;
            Point3D pFarMid = nodes[mf].Point;

            Point3D pNewUpperMidNear = pNearMid + (pFarMid - pNearMid) * 0.4;
            Point3D pNewUpperMidFar = pNearMid + (pFarMid - pNearMid) * 0.6;

            int NewUpperMidNear = AddNode(pNewUpperMidNear);
            int NewUpperMidFar = AddNode(pNewUpperMidFar);

            AddBar(new Bar(ln, NewUpperMidNear, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
            AddBar(new Bar(lf, NewUpperMidFar, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
            AddBar(new Bar(NewUpperMidNear, un, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
            AddBar(new Bar(NewUpperMidFar, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
            AddBar(new Bar(mn, mf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          }
          break;
        // Type3 forms a V: both lower nodes run to a new node halfway between the two column tops.
        case SpanBracingData.WallBracingType.type3:
          {
            Point3D pNear = nodes[un].Point;
            Point3D pFar = nodes[uf].Point;

            Point3D Common = pNear + (pFar - pNear) * 0.5;

            int NewPatch = AddNode(Common);

            AddBar(new Bar(ln, NewPatch, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
            AddBar(new Bar(lf, NewPatch, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          }
          break;
        case SpanBracingData.WallBracingType.type4:
          AddBar(new Bar(ln, mf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mf, mn, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mn, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          break;
        case SpanBracingData.WallBracingType.type5:
          AddBar(new Bar(mf, mn, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mn, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          break;
        case SpanBracingData.WallBracingType.type6:
          AddBar(new Bar(ln, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          break;
        case SpanBracingData.WallBracingType.type7:
          AddBar(new Bar(ln, mf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(lf, mn, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mf, mn, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mn, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mf, un, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          break;
        case SpanBracingData.WallBracingType.type8:
          AddBar(new Bar(mf, mn, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mn, uf, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          AddBar(new Bar(mf, un, 0, Bar.BarKind.bracingWall, sectionMaterial, bays, iFrame));
          break;
      }
    }

    /// <summary>
    /// Places purlin points on each bay that has purlins. With a truss, the points are the upper
    /// truss nodes of each frame. Without one, spacings are computed once along the frame 0 girders
    /// and copied to every frame. The beam nodes tagged by CreateBayInteriorBeamsNodes must already
    /// exist, because the end offset check reads them.
    /// </summary>
    private void CreateBayInteriorPurlinsNodes(DataFrame3D Data, IntermediateStructure frames)
    {
      for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);
        
        if (bay.Purlins.PurlinsEnabled)
        {
          //Left node
          double nStartOffset = bay.Purlins.DPCL;

          //Right node
          double nEndOffset = bay.Geometry2D.Roof == RoofType.singleRoof ? bay.Purlins.DPCR : bay.Purlins.DPRL;

          // The right slope uses DPCR as its start offset (from the right column) and DPRR toward
          // the apex.
          double nStartOffsetUp = bay.Purlins.DPCR;
          double nEndOffsetUp = bay.Purlins.DPRR;

          if (bay.Truss.Truss != TrussParams.TrussType.none)
          {
            for (int iFrame = 0; iFrame < frames.Count; iFrame++)
            {
              TmpFrameBayInterior bayInterior = frames[iFrame].bayInteriorsElems[iBay];

              List<Point3D> topBeamLeft = bayInterior.GetLeftTrussNodes(iBay).ConvertAll(node => nodes[node.nNode].Point);
              List<Point3D> topBeamRight = bayInterior.GetRightTrussNodes(iBay).ConvertAll(node => nodes[node.nNode].Point);

              CreateBayInteriorPurlinsNodes(bayInterior, topBeamLeft, leftStartOffsetMin, rightStartOffsetMin, TmpSemiPurlinsNode.BarType.lPurlin, iBay);
              CreateBayInteriorPurlinsNodes(bayInterior, topBeamRight, leftEndOffsetMin, rightEndOffsetMin, TmpSemiPurlinsNode.BarType.rPurlin, iBay);

              bayInterior.purlinsNumbersWithZastrzal = new List<int>(bay.Purlins.PurlinsBraces);
            }
          }
          else
          {
            List<Point3D> topBeamLeft = new List<Point3D>();
            List<Point3D> topBeamRight = new List<Point3D>();

            Point3D pLeftNodeX = nodes[frames[0].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point;
            Point3D pRightNodeX = nodes[frames[0].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point;
            Point3D pUpNodeX;

            if (bay.Geometry2D.Roof == RoofType.singleRoof)
            {
              pUpNodeX = pRightNodeX;
            }
            else
            {
              pUpNodeX = nodes[frames[0].bayInteriorsElems[iBay].roofTopNode].Point;
            }

            // A zero vector marks a slope of zero length. On a single roof pUpNodeX is the right
            // column top, so axis2 is zero and the left slope alone covers the whole roof.
            Vector3D axis1 = (pUpNodeX - pLeftNodeX).Length > 0 ? (pUpNodeX - pLeftNodeX) / (pUpNodeX - pLeftNodeX).Length : new Vector3D(0, 0, 0);
            Vector3D axis2 = (pUpNodeX - pRightNodeX).Length > 0 ? (pUpNodeX - pRightNodeX) / (pUpNodeX - pRightNodeX).Length : new Vector3D(0, 0, 0);

            if (axis1.Length > 0)
            {
              double step = 0;
              int N = 0;

              // Number mode spreads NPL purlins so the first lies nStartOffset from the column and
              // the last lies nEndOffset from the far end. Example: slope 10, both offsets 0.5 and
              // NPL = 5 give step 2.25 and points at 0.5, 2.75, 5, 7.25 and 9.5. NPL = 1 leaves
              // step at 0, giving a single purlin at the start offset.
              if (bay.Purlins.PurlinsP == PurlinsParams.PurlinsPlace.number && bay.Purlins.NPL > 0)
              {
                if (bay.Purlins.NPL > 1)
                {
                  step = ((pLeftNodeX - pUpNodeX).Length - nStartOffset - nEndOffset) / (bay.Purlins.NPL - 1);
                }

                N = bay.Purlins.NPL;
              }
              else if (bay.Purlins.PurlinsP == PurlinsParams.PurlinsPlace.spacing)
              {
                step = bay.Purlins.DPL;
                N = (int)Math.Floor((((pLeftNodeX - pUpNodeX).Length - nStartOffset) / step)) + 1;
              }

              Point3D pCur = pLeftNodeX + axis1 * nStartOffset;

              while (N-- > 0)
              {
                topBeamLeft.Add(pCur);
                pCur += axis1 * step;
              }
            }

            if (axis2.Length > 0)
            {
              double step = 0;
              int N = 0;

              if (bay.Purlins.PurlinsP == PurlinsParams.PurlinsPlace.number && bay.Purlins.NPR > 0)
              {
                if (bay.Purlins.NPR > 1)
                {
                  step = ((pRightNodeX - pUpNodeX).Length - nStartOffsetUp - nEndOffsetUp) / (bay.Purlins.NPR - 1);
                }

                N = bay.Purlins.NPR;
              }
              else if (bay.Purlins.PurlinsP == PurlinsParams.PurlinsPlace.spacing)
              {
                step = bay.Purlins.DPR;
                N = (int)Math.Floor((((pRightNodeX - pUpNodeX).Length - nStartOffsetUp) / step)) + 1;
              }

              Point3D pCur = pRightNodeX + axis2 * nStartOffsetUp;

              while (N-- > 0)
              {
                topBeamRight.Add(pCur);
                pCur += axis2 * step;
              }
            }

            for (int iFrame = 0; iFrame < frames.Count; iFrame++)
            {
              TmpFrameBayInterior bayInterior = frames[iFrame].bayInteriorsElems[iBay];

              // Points were measured on frame 0, so each frame's copy is shifted by
              // GetFrameY(iFrame). ConvertAll builds a fresh list, which keeps the frame 0 points
              // unchanged by the next call.
              Vector3D yOffset = new Vector3D(0, Data.BaysCollectionParams.GetFrameY(iFrame), 0);

              CreateBayInteriorPurlinsNodes(bayInterior, topBeamLeft.ConvertAll(p => p + yOffset), leftStartOffsetMin, rightStartOffsetMin, TmpSemiPurlinsNode.BarType.lPurlin, iBay);
              CreateBayInteriorPurlinsNodes(bayInterior, topBeamRight.ConvertAll(p => p + yOffset), leftEndOffsetMin, rightEndOffsetMin, TmpSemiPurlinsNode.BarType.rPurlin, iBay);

              bayInterior.purlinsNumbersWithZastrzal = new List<int>(bay.Purlins.PurlinsBraces);
            }
          }
        }
      }
    }

    /// <summary>
    /// Registers purlin points on one bay interior. It needs at least two points, because the end
    /// adjustment uses the direction to the neighbouring point. The points list is modified in
    /// place, so callers pass a copy.
    /// </summary>
    private void CreateBayInteriorPurlinsNodes(TmpFrameBayInterior bayInterior, List<Point3D> points, double startOffset, double endOffset, TmpSemiPurlinsNode.BarType barType, int iBay)
    {
      if(points.Count < 2)
      {
        return;
      }

      List<TmpSemiPurlinsNode.BarType> typesMajor = new List<TmpSemiPurlinsNode.BarType>()
      {
        TmpSemiPurlinsNode.BarType.lBeam,
        TmpSemiPurlinsNode.BarType.rBeam,
        TmpSemiPurlinsNode.BarType.crestBeam
      };

      // When the first point already carries a left beam, right beam or crest beam node, it is
      // moved toward the second point. Example: with offset 0.1 and a second point 2 away, the
      // purlin moves 0.1 off the beam.
      if (bayInterior.semiPurlinsNodes.GetNodeTypes(points[0]).Exists(type => typesMajor.Contains(type)))
      {
        Vector3D axisStart = points[1] - points[0];
        axisStart.Normalize();

        points[0] = points[0] + axisStart * startOffset;
      }

      if (bayInterior.semiPurlinsNodes.GetNodeTypes(points[points.Count - 1]).Exists(type => typesMajor.Contains(type)))
      {
        Vector3D axisEnd = points[points.Count - 2 ] - points[points.Count - 1];
        axisEnd.Normalize();

       points[points.Count - 1] = points[points.Count - 1] + axisEnd * startOffset;
      }

      foreach (Point3D point in points)
      {
        bayInterior.semiPurlinsNodes.ProvideNode(this, point, barType, iBay);
      }
    }

    /// <summary>
    /// Tags existing nodes as beam anchors for every frame: the apex for a crest beam (pitched
    /// roofs only), the left column top for the left beam, and the right column top for the right
    /// beam. The beams themselves are created later in CreateBeamsAndPurlins.
    /// </summary>
    private void CreateBayInteriorBeamsNodes(DataFrame3D Data, IntermediateStructure frames)
    {
      for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
      {
        GeneralBay bay = Data.Bays.GetByOrder(iBay);

        if (bay.Purlins.CrestBeamEnabled && bay.Geometry2D.Roof != RoofType.singleRoof)
        {
          for (int iFrame = 0; iFrame < frames.Count; iFrame++)
          {
            frames[iFrame].bayInteriorsElems[iBay].semiPurlinsNodes.AddExistingNode(this, frames[iFrame].bayInteriorsElems[iBay].roofTopNode, TmpSemiPurlinsNode.BarType.crestBeam, iBay);
          }
        }

        if (bay.Purlins.LBeamEnabled)
        {
          for (int iFrame = 0; iFrame < frames.Count; iFrame++)
          {
            frames[iFrame].bayInteriorsElems[iBay].semiPurlinsNodes.AddExistingNode(this, frames[iFrame].wallColumnsElems[iBay].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), TmpSemiPurlinsNode.BarType.lBeam, iBay);
          }
        }

        if (bay.Purlins.RBeamEnabled)
        {
          for (int iFrame = 0; iFrame < frames.Count; iFrame++)
          {
            frames[iFrame].bayInteriorsElems[iBay].semiPurlinsNodes.AddExistingNode(this, frames[iFrame].wallColumnsElems[iBay + 1].GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), TmpSemiPurlinsNode.BarType.rBeam, iBay);
          }
        }
      }
    }

    /// <summary>
    /// Tags beam nodes, then purlin nodes, then merges each frame's bay sets into one collection
    /// per frame. CreateBeamsAndPurlins pairs entry i of one frame with entry i of the next, so
    /// every frame must end up with the same nodes in the same order.
    /// </summary>
    private void CreatePurlins(DataFrame3D Data, IntermediateStructure frames)
    {
      CreateBayInteriorBeamsNodes(Data, frames);
      CreateBayInteriorPurlinsNodes(Data, frames);

      List<TmpSemiPurlinsNodes> nodesOnFrames = new List<TmpSemiPurlinsNodes>();

      for (int iFrame = 0; iFrame < frames.Count; iFrame++)
      {
        TmpSemiPurlinsNodes nodes = new TmpSemiPurlinsNodes();

        for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
        {
          nodes.AddExistingNodes(frames[iFrame].bayInteriorsElems[iBay].semiPurlinsNodes);
        }

        nodesOnFrames.Add(nodes);
      }

      CreateBeamsAndPurlins(Data, frames, nodesOnFrames);
    }

    /// <summary>
    /// For each node position i on frame 0, decides one bar type from the node's dominant usage. It
    /// then links that position frame by frame with beams or purlins, records offsets and purlins
    /// on beams, and finally sets end releases and continuous-member groups. The count is taken
    /// from frame 0 and applied to all frames.
    /// </summary>
    private void CreateBeamsAndPurlins(DataFrame3D Data, IntermediateStructure frames, List<TmpSemiPurlinsNodes> nodesOnFrames)
    {
      if (nodesOnFrames.Count == 0)
      {
        return;
      }

      int nNodesOnFrameCount = nodesOnFrames[0].Count;

      for (int i = 0; i < nNodesOnFrameCount; i++)
      {
        TmpSemiPurlinsNode startNode = nodesOnFrames[0][i];

        List<int> bays = startNode.GetBays();

        TmpSemiPurlinsNode.Gamma gamma;
        TmpSemiPurlinsNode.Usage BarType = startNode.GetDominantYBeamUsage(out gamma);

        // Positions without a usage or without a bay get no bars.
        if (BarType != null && BarType.BayNumber != -1)
        {
          int iBay = BarType.BayNumber;
          GeneralBay bay = Data.Bays.GetByOrder(iBay);

          double Gamma = 0;

          // The roll angle comes from the slope of frame 0. Example: a left slope rising 1 over a
          // run of 5 gives atan2(1, 5) ≈ 0.197, so gamma is about -0.197. The matching right slope
          // gives π - atan2(1, -5) ≈ 0.197.
          switch (gamma)
          {
            case TmpSemiPurlinsNode.Gamma.zero:
              break;
            case TmpSemiPurlinsNode.Gamma.leftRoof:
              Gamma = -GetLeftRoofFi(frames[0].wallColumnsElems[iBay], frames[0].bayInteriorsElems[iBay], frames[0].wallColumnsElems[iBay + 1]);
              break;
            case TmpSemiPurlinsNode.Gamma.rightRoof:
              Gamma = Math.PI - GetRightRoofFi(frames[0].wallColumnsElems[iBay], frames[0].bayInteriorsElems[iBay], frames[0].wallColumnsElems[iBay + 1]);
              break;
          }

          List<int> nCreatedBarsNumbers = new List<int>();

          for (int iFrame = 1; iFrame < nodesOnFrames.Count; iFrame++)
          {
            if (BarType.BarType != TmpSemiPurlinsNode.BarType.none)
            {
              // A node can belong to two bays. Purlins are made if either of its bays has purlins
              // enabled; otherwise this span is skipped.
              if (BarType.BarType == TmpSemiPurlinsNode.BarType.lPurlin || BarType.BarType == TmpSemiPurlinsNode.BarType.rPurlin)
              {
                bool bPurlins = false;

                foreach(int bayNumber in bays)
                {
                  if (Data.Bays.GetByOrder(bayNumber).Purlins.PurlinsEnabled)
                  {
                    bPurlins = true;
                  }
                }

                if(!bPurlins)
                {
                  continue;
                }
              }

              TmpSemiPurlinsNode current_node = nodesOnFrames[iFrame][i];
              TmpSemiPurlinsNode prev_node = nodesOnFrames[iFrame - 1][i];

              List<int> currentBeam;
              List<int> prevBeam;

              // Roof beams at this node's position are looked up in its first bay, in the current
              // and the previous frame, using the left or right roof beams according to the usage
              // side.
              if (BarType.BarType == TmpSemiPurlinsNode.BarType.lPurlin || BarType.BarType == TmpSemiPurlinsNode.BarType.lBeam || BarType.BarType == TmpSemiPurlinsNode.BarType.lBracing)
              {
                currentBeam = frames[iFrame].bayInteriorsElems[current_node.GetBays()[0]].GetLeftRoofBeamWithNodeX(this, current_node.nNode);
                prevBeam = frames[iFrame - 1].bayInteriorsElems[current_node.GetBays()[0]].GetLeftRoofBeamWithNodeX(this, prev_node.nNode);
              }
              else
              {
                currentBeam = frames[iFrame].bayInteriorsElems[current_node.GetBays()[0]].GetRightRoofBeamWithNodeX(this, current_node.nNode);
                prevBeam = frames[iFrame - 1].bayInteriorsElems[current_node.GetBays()[0]].GetRightRoofBeamWithNodeX(this, prev_node.nNode);
              }

              int barNumberCreated = -1;

              switch (BarType.BarType)
              {
                case TmpSemiPurlinsNode.BarType.crestBeam:
                  // Each bar runs from the previous frame's node to this frame's node, and its
                  // frame index is the span start, iFrame - 1.
                  barNumberCreated = AddBar(new Bar(nodesOnFrames[iFrame - 1][i].nNode, current_node.nNode, Gamma, Bar.BarKind.roofBeamTop, bay.Purlins.CrestBeamSectMat.Value, bays, iFrame - 1));
                  break;
                case TmpSemiPurlinsNode.BarType.lBeam:
                  barNumberCreated = AddBar(new Bar(nodesOnFrames[iFrame - 1][i].nNode, current_node.nNode, Gamma, Bar.BarKind.roofBeamL, bay.Purlins.LBeamSectMat.Value, bays, iFrame - 1));
                  break;
                case TmpSemiPurlinsNode.BarType.rBeam:
                  barNumberCreated = AddBar(new Bar(nodesOnFrames[iFrame - 1][i].nNode, current_node.nNode, Gamma, Bar.BarKind.roofBeamR, bay.Purlins.RBeamSectMat.Value, bays, iFrame - 1));
                  break;
                case TmpSemiPurlinsNode.BarType.lPurlin:
                case TmpSemiPurlinsNode.BarType.rPurlin:
                  barNumberCreated = AddBar(new Bar(nodesOnFrames[iFrame - 1][i].nNode, current_node.nNode, Gamma, Bar.BarKind.roofPurlin, bay.Purlins.PurlinsSectMat.Value, bays, iFrame - 1));
                  break;
                // Bracing usages create no bar in this pass; barNumberCreated stays -1 for them.
                case TmpSemiPurlinsNode.BarType.lBracing:
                  break;
                case TmpSemiPurlinsNode.BarType.rBracing:
                  break;
                case TmpSemiPurlinsNode.BarType.none:
                  break;
              }

              //Offsety na miekkie połączenia
              if (barNumberCreated != -1 && BarType.BarType == TmpSemiPurlinsNode.BarType.lPurlin || BarType.BarType == TmpSemiPurlinsNode.BarType.rPurlin)
              {
                foreach (int iBeam in currentBeam)
                {
                  barsOffsets.Add(new BarOffset(iBeam, barNumberCreated));
                }

                foreach (int iBeam in prevBeam)
                {
                  barsOffsets.Add(new BarOffset(iBeam, barNumberCreated));
                }
              }

              nCreatedBarsNumbers.Add(barNumberCreated);

              //Collecting Purlins on beams
              foreach (int nBeam in prevBeam)
              {
                AddPurlinsOnBeams(nBeam, barNumberCreated);
              }
            }
          }

          // In continuous mode, all segments at this position form one super bar. Only the outer
          // ends are pinned: a single segment is pinned at both ends, while longer runs get a pin
          // at the first bar's start and at the last bar's end. Otherwise every segment is pinned
          // at both ends.
          if (nCreatedBarsNumbers.Count > 0)
          {
            if (bay.Purlins.PurlinsT == PurlinsParams.PurlinsType.continous)
            {
              Bar.BarKind kind = Bar.BarKind.roofPurlin;

              if(nCreatedBarsNumbers.Count > 0)
              {
                kind = bars[nCreatedBarsNumbers[0]].Kind;
              }

              SuperBar newSuperBar = new SuperBar(kind);

              foreach (int iBar in nCreatedBarsNumbers)
              {
                newSuperBar.Bars.Add(iBar);
              }

              addSuperBar(newSuperBar);

              if (nCreatedBarsNumbers.Count == 1)
              {
                bars[nCreatedBarsNumbers[0]].SetPinnPinnReleases();
              }
              else
              {
                bars[nCreatedBarsNumbers[0]].SetPinnFixReleases(true);
                bars[nCreatedBarsNumbers[nCreatedBarsNumbers.Count - 1]].SetPinnFixReleases(false);
              }
            }
            else
            {
              foreach (int iBar in nCreatedBarsNumbers)
              {
                bars[iBar].SetPinnPinnReleases();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Groups with a single bar are dropped, which is why callers can create one for every member.
    /// The return value reports whether the group was kept.
    /// </summary>
    private bool addSuperBar(SuperBar superBar)
    {
      if(superBar.Bars.Count > 1)
      {
        superBars.Add(superBar);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Creates the beam entry on first use and ignores a purlin number already listed for that
    /// beam.
    /// </summary>
    private void AddPurlinsOnBeams(int nBeam, int nPurlin)
    {
      if (!purlinsOnBeams.ContainsKey(nBeam))
      {
        purlinsOnBeams.Add(nBeam, new List<int>());
      }

      if (!purlinsOnBeams[nBeam].Contains(nPurlin))
      {
        purlinsOnBeams[nBeam].Add(nPurlin);
      }
    }

    /// <summary>
    /// Angle from the right column top to the apex, measured from +X. For a normal ridge this is
    /// between π/2 and π. It returns 0 when the bay has no apex node, meaning roofTopNode is
    /// negative.
    /// </summary>
    private double GetRightRoofFi(TmpFrameWallColumn leftColumn, TmpFrameBayInterior bayInterior, TmpFrameWallColumn rightColumn)
    {
      if(bayInterior.roofTopNode >= 0)
      { 
        Point3D pTopInt = nodes[bayInterior.roofTopNode].Point;
        Point3D pRightMain = nodes[rightColumn.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point;

        return Math.Atan2(pTopInt.Z - pRightMain.Z, (pTopInt.X - pRightMain.X));
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Angle from the left column top to the apex, or to the right column top when there is no
    /// apex. A left slope rising 1 over 5 gives about 0.197.
    /// </summary>
    private double GetLeftRoofFi(TmpFrameWallColumn leftColumn, TmpFrameBayInterior bayInterior, TmpFrameWallColumn rightColumn)
    {
      Point3D pLeftMain = nodes[leftColumn.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight)].Point;
      Point3D pTopGirder;

      if (bayInterior.roofTopNode >= 0)
      {
        pTopGirder = nodes[bayInterior.roofTopNode].Point;
      }
      else
      {
        pTopGirder = nodes[rightColumn.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)].Point;
      }

      return Math.Atan2(pTopGirder.Z - pLeftMain.Z, (pTopGirder.X - pLeftMain.X));
    }

    /// <summary>
    /// Creates one TmpFrame for each of the N frame positions, placed at Y = GetFrameY(i). Only the
    /// first and last frames are flagged as end frames, which suppresses slab nodes on them. With N
    /// = 0 it returns an empty collection.
    /// </summary>
    private IntermediateStructure CreateFrames(DataFrame3D Data)
    {
      IntermediateStructure frames = new IntermediateStructure();

      List<double> lstFrameX = new List<double>();

      for (int iFrame = 0; iFrame < Data.BaysCollectionParams.N; iFrame++)
      {
        lstFrameX.Add(Data.BaysCollectionParams.GetFrameY(iFrame));
      }

      if (lstFrameX.Count == 0)
      {
        return frames;
      }

      for (int iFrame = 0; iFrame < Data.BaysCollectionParams.N; iFrame++)
      {
        frames.Add(Create2dFrame(Data, lstFrameX[iFrame], iFrame, iFrame == 0 || iFrame == Data.BaysCollectionParams.N - 1));
      }

      return frames;
    }

    /// <summary>
    /// Builds one planar frame. Nodes are placed for all bays first, then column bars, then bay
    /// interiors. Column bars need the nodes that both neighbouring bays put on a shared column,
    /// and bay interiors need the column bars for their brackets.
    /// </summary>
    private TmpFrame Create2dFrame(DataFrame3D Data, double yCoord, int iFrame, bool bFirstOrLastSpan)
    {
      TmpFrame frame = new TmpFrame();

      if (Data.Bays.Count > 0)
      {
        // Cumulative X positions of the columns. Example: bay widths 12 and 8 give columns at 0,
        // 12 and 20.
        List<double> FrameX = new List<double>();
        FrameX.Add(0);

        for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
        {
          FrameX.Add(FrameX[iBay] + Data.Bays.GetByOrder(iBay).Geometry2D.B);
        }

        frame.wallColumnsElems.Add(new TmpFrameWallColumn());

        // There is one more column than bays. Bay iBay fills the right side of column iBay and the
        // left side of column iBay + 1, so inner columns receive nodes from two bays.
        for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
        {
          frame.wallColumnsElems.Add(new TmpFrameWallColumn());
          FillWallColumnsNodes(Data.Bays.GetByOrder(iBay), FrameX[iBay], yCoord, iFrame, frame.wallColumnsElems[iBay], frame.wallColumnsElems[iBay + 1], bFirstOrLastSpan);
        }

        for (int iColumn = 0; iColumn <= Data.Bays.Count; iColumn++)
        {
          // Bays sharing the column: the first column belongs to bay 0, the last to the last bay,
          // and an inner column i to bays i - 1 and i.
          List<int> lstBays = new List<int>();

          if (iColumn - 1 >= 0)
          {
            lstBays.Add(iColumn - 1);
          }

          if (iColumn < Data.Bays.Count)
          {
            lstBays.Add(iColumn);
          }

          GeneralBayConsistencyData Column;

          // Support and section data for a column come from the right side of the bay to its left;
          // only the first column uses bay 0's left side.
          if (iColumn - 1 >= 0)
          {
            Column = new GeneralBayConsistencyData(Data.Bays.GetByOrder(iColumn - 1), GeneralBayContainer.BaySide.Side.right);
          }
          else
          {
            Column = new GeneralBayConsistencyData(Data.Bays.GetByOrder(iColumn), GeneralBayContainer.BaySide.Side.left);
          }

          FillWallColumnsBars(FrameX[iColumn], yCoord, lstBays, iFrame, Column, frame.wallColumnsElems[iColumn]);
        }

        for (int iBay = 0; iBay < Data.Bays.Count; iBay++)
        {
          frame.bayInteriorsElems.Add(new TmpFrameBayInterior());
          FillBayInterior(Data.Bays.GetByOrder(iBay), iBay, iFrame, FrameX[iBay], yCoord, frame.bayInteriorsElems[iBay], frame.wallColumnsElems[iBay], frame.wallColumnsElems[iBay + 1], bFirstOrLastSpan);
        }
      }

      return frame;
    }

    /// <summary>
    /// Adds the column's base support, the lower column bar up to the lower of its two tops, an
    /// upper bar when the two adjacent bays end at different heights, and an attic bar. It also
    /// records which bar lies below each side's nodes, which brackets use later.
    /// </summary>
    private void FillWallColumnsBars(double xCoord, double yCoord, List<int> bays, int iFrame, GeneralBayConsistencyData columnData, TmpFrameWallColumn columnNodes)
    {
      AddSupport(new Support(columnNodes.GetNode(TmpFrameWallColumn.NodeType.lowerNode), columnData.Px));

      Bar.BarKind upperKindMin = Bar.BarKind.columnL;
      Bar.BarKind upperKindMax = Bar.BarKind.columnL;
      Bar.BarKind atticKind = Bar.BarKind.atticL;

      // The bars below the lower top belong to all bays at the column. The segment above it and
      // the attic belong only to the taller side's bay, chosen below: bay i - 1 when the left
      // bay's top is higher, otherwise bay i.
      List<int> minUpperBays = new List<int>(bays);

      if (bays.Count > 1)
      {
        minUpperBays = new List<int>() { Math.Max(bays[0], bays[1]) };
      }

      List<int> maxUpperBays = new List<int>(bays);


      // No node from the right means this is the last column, which only has a bay on its left, so
      // every kind switches to the R variants.
      if (columnNodes.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight) == -1)
      {
        upperKindMin = Bar.BarKind.columnR;
        upperKindMax = Bar.BarKind.columnR;
        atticKind = Bar.BarKind.atticR;
      }
      else if (columnNodes.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft) != -1 && columnNodes.GetNode(TmpFrameWallColumn.NodeType.minUpperNode) != columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperNode))
      {
        if (columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperNode) == columnNodes.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft))
        {
          upperKindMax = Bar.BarKind.columnR;

          if (bays.Count > 1)
          {
            minUpperBays = new List<int>() { Math.Min(bays[0], bays[1]) };
          }

          if (bays.Count > 1)
          {
            maxUpperBays = new List<int>() { Math.Min(bays[0], bays[1]) };
          }
        }
        else
        {
          if (bays.Count > 1)
          {
            maxUpperBays = new List<int>() { Math.Max(bays[0], bays[1]) };
          }
        }
      }

      SuperBar newSuperBar = new SuperBar(Bar.BarKind.columnL);

      // bars.Count before AddBar equals the index AddBar returns.
      int nColumnLower = bars.Count;
      AddBar(new Bar(columnNodes.GetNode(TmpFrameWallColumn.NodeType.lowerNode), columnNodes.GetNode(TmpFrameWallColumn.NodeType.minUpperNode), 0, upperKindMin, columnData.XColumnSection, new List<int>(bays), iFrame));
      newSuperBar.Bars.Add(nColumnLower);

      // Slab and eave nodes both refer to the lower bar, so brackets at those levels attach to the
      // lower part of the column.
      columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowEaveLevelFromLeft, nColumnLower);
      columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowEaveLevelFromRight, nColumnLower);
      columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowSlabLevelFromLeft, nColumnLower);
      columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowSlabLevelFromRight, nColumnLower);

      if (columnNodes.GetNode(TmpFrameWallColumn.NodeType.minUpperNode) != columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperNode))
      {
        int nColumnLeftUpper = bars.Count;

        AddBar(new Bar(columnNodes.GetNode(TmpFrameWallColumn.NodeType.minUpperNode), columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperNode), 0, upperKindMax, columnData.XColumnSection, new List<int>(minUpperBays), iFrame));
        newSuperBar.Bars.Add(nColumnLeftUpper);

        // The side whose top is the higher one gets the upper segment as the bar below its top
        // node; the other side gets the lower bar.
        if (columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperNode) == columnNodes.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft))
        {
          columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowUpperNodeFromLeft, nColumnLeftUpper);
          columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowUpperNodeFromRight, nColumnLower);
        }
        else
        {
          columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowUpperNodeFromLeft, nColumnLower);
          columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowUpperNodeFromRight, nColumnLeftUpper);
        }

      }
      else
      {
        columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowUpperNodeFromLeft, nColumnLower);
        columnNodes.SetBar(this, TmpFrameWallColumn.BarType.belowUpperNodeFromRight, nColumnLower);
      }

      if(columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperAtticNode) != -1)
      {
        AddBar(new Bar(columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperNode), columnNodes.GetNode(TmpFrameWallColumn.NodeType.maxUpperAtticNode), 0, atticKind, columnData.XAtticSection, new List<int>(maxUpperBays), iFrame));
      }

      // Kept only when the column was split into two bars.
      addSuperBar(newSuperBar);
    }

    /// <summary>
    /// Places the nodes that one bay puts on its two wall columns. Bases sit at -HFL and -HFR, tops
    /// at TopColLeft and TopColRight, and eave, attic, truss, slab, bracing and crane nodes are
    /// added according to the bay's parameters.
    /// </summary>
    private void FillWallColumnsNodes(GeneralBay bay, double xCoordLeft, double yCoord, int iFrame, TmpFrameWallColumn columnLeft, TmpFrameWallColumn columnRight, bool bFirstOrLastSpan)
    {
      double xCoordRight = xCoordLeft + bay.Geometry2D.B;

      columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.lowerNode, new Point3D(xCoordLeft, yCoord, -bay.Geometry2D.HFL));
      columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.upperNodeFromRight, new Point3D(xCoordLeft, yCoord, bay.Geometry2D.TopColLeft));
      columnLeft.Support = bay.Geometry2D.PaSupp.Value;

      columnRight.SetNode(this, TmpFrameWallColumn.NodeType.lowerNode, new Point3D(xCoordRight, yCoord, -bay.Geometry2D.HFR));
      columnRight.SetNode(this, TmpFrameWallColumn.NodeType.upperNodeFromLeft, new Point3D(xCoordRight, yCoord, bay.Geometry2D.TopColRight));
      columnRight.Support = bay.Geometry2D.PbSupp.Value;

      if (bay.Truss.Truss != TrussParams.TrussType.none)
      {
        // Truss types after type4 start their lower chord at the column top (offset 0). Lower
        // types start it HTL or HTR below the top.
        double nTrussOffset = bay.Truss.Truss > TrussParams.TrussType.type4 ? 0 : 1;

        columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.trussLowerPartFromRight, new Point3D(xCoordLeft, yCoord, bay.Geometry2D.TopColLeft - bay.Truss.HTL * nTrussOffset));
        columnRight.SetNode(this, TmpFrameWallColumn.NodeType.trussLowerPartFromLeft, new Point3D(xCoordRight, yCoord, bay.Geometry2D.TopColRight - bay.Truss.HTR * nTrussOffset));
      }

      // Slab nodes exist only on inner frames, which is why slabs and slab loads run from frame 1
      // to the second-to-last frame.
      if (!bFirstOrLastSpan)
      {
        if (bay.Slab.slabKind == SlabParams.SlabKind.left || bay.Slab.slabKind == SlabParams.SlabKind.both)
        {
          columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.slabLevelFromRight, new Point3D(xCoordLeft, yCoord, bay.Slab.TopSlabLeft));
        }

        if (bay.Slab.slabKind == SlabParams.SlabKind.right || bay.Slab.slabKind == SlabParams.SlabKind.both)
        {
          columnRight.SetNode(this, TmpFrameWallColumn.NodeType.slabLevelFromLeft, new Point3D(xCoordRight, yCoord, bay.Slab.TopSlabRight));
        }

        // A whole slab is level, so both sides use TopSlabLeft.
        if (bay.Slab.slabKind == SlabParams.SlabKind.whole)
        {
          columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.slabLevelFromRight, new Point3D(xCoordLeft, yCoord, bay.Slab.TopSlabLeft));
          columnRight.SetNode(this, TmpFrameWallColumn.NodeType.slabLevelFromLeft, new Point3D(xCoordRight, yCoord, bay.Slab.TopSlabLeft));
        }
      }

      if (bay.Eaves.LEaveEnabled)
      {
        columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.eaveLevelFromRightBay, new Point3D(xCoordLeft, yCoord, bay.Eaves.HEL - bay.Geometry2D.HFL));
      }

      if (bay.Eaves.LAtticEnabled)
      {
        columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.upperAtticNodeFromRight, new Point3D(xCoordLeft, yCoord, bay.Eaves.HAL + bay.Geometry2D.TopColLeft));
      }

      if (bay.Eaves.REaveEnabled)
      {
        columnRight.SetNode(this, TmpFrameWallColumn.NodeType.eaveLevelFromLeftBay, new Point3D(xCoordRight, yCoord, bay.Eaves.HER - bay.Geometry2D.HFR));
      }

      if (bay.Eaves.RAtticEnabled)
      {
        columnRight.SetNode(this, TmpFrameWallColumn.NodeType.upperAtticNodeFromLeft, new Point3D(xCoordRight, yCoord, bay.Eaves.HAR + bay.Geometry2D.TopColRight));
      }

      // Frame iFrame starts span iFrame and ends span iFrame - 1, so bracing of either span needs
      // nodes on this frame's columns.
      if (bay.Bracings.Purlins.ContainsKey(iFrame))
      {
        AddBracingNodesToTmpColumn(bay.Bracings.HWL - bay.Geometry2D.HFL, bay.Bracings.Purlins[iFrame].LeftWall, iFrame, columnLeft);
        AddBracingNodesToTmpColumn(bay.Bracings.HWR - bay.Geometry2D.HFR, bay.Bracings.Purlins[iFrame].RightWall, iFrame, columnRight);
      }
      
      if(bay.Bracings.Purlins.ContainsKey(iFrame - 1))
      {
        AddBracingNodesToTmpColumn(bay.Bracings.HWL - bay.Geometry2D.HFL, bay.Bracings.Purlins[iFrame - 1].LeftWall, iFrame, columnLeft);
        AddBracingNodesToTmpColumn(bay.Bracings.HWR - bay.Geometry2D.HFR, bay.Bracings.Purlins[iFrame - 1].RightWall, iFrame, columnRight);
      }

      if (bay.Loads.CraneEnabled)
      {
        columnLeft.SetNode(this, TmpFrameWallColumn.NodeType.craneLevelFromRight, new Point3D(xCoordLeft, yCoord, bay.Loads.hc - bay.Geometry2D.HFL));
        columnRight.SetNode(this, TmpFrameWallColumn.NodeType.craneLevelFromLeft, new Point3D(xCoordRight, yCoord, bay.Loads.hc - bay.Geometry2D.HFL));
      }
    }

    /// <summary>
    /// Creates the wall bracing nodes that bracingType needs, at most once per column, so two spans
    /// sharing a column reuse them. The mid node sits at HWX above the base's X and Y, and the
    /// lower bracing node at Z = 0. Example: HWL = 3 and HFL = 0.5 put the left mid node at Z =
    /// 2.5.
    /// </summary>
    private void AddBracingNodesToTmpColumn(double HWX, SpanBracingData.WallBracingType bracingType, int iFrame, TmpFrameWallColumn column)
    {
      switch (bracingType)
      {
        case SpanBracingData.WallBracingType.type2:
        case SpanBracingData.WallBracingType.type4:
        case SpanBracingData.WallBracingType.type5:
        case SpanBracingData.WallBracingType.type7:
        case SpanBracingData.WallBracingType.type8:
          if (column.GetNode(TmpFrameWallColumn.NodeType.midBracingNode) == -1)
          {
            Point3D p = nodes[column.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point;

            p.Z = HWX;

            column.SetNode(this, TmpFrameWallColumn.NodeType.midBracingNode, p);
          }
          break;
      }

      switch (bracingType)
      {
        case SpanBracingData.WallBracingType.type1:
        case SpanBracingData.WallBracingType.type2:
        case SpanBracingData.WallBracingType.type3:
        case SpanBracingData.WallBracingType.type4:
        case SpanBracingData.WallBracingType.type6:
        case SpanBracingData.WallBracingType.type7:
          if (column.GetNode(TmpFrameWallColumn.NodeType.lowerBracingNode) == -1)
          {
            Point3D p = nodes[column.GetNode(TmpFrameWallColumn.NodeType.lowerNode)].Point;

            p.Z = 0;

            column.SetNode(this, TmpFrameWallColumn.NodeType.lowerBracingNode, p);
          }
          break;
      }

    }

    /// <summary>
    /// Builds one bay of one frame: roof girders or trusses, slab nodes, columns and girders,
    /// eaves, crane stubs and brackets. It records the created node and bar numbers on bayInterior,
    /// and the later per-building steps use them.
    /// </summary>
    private void FillBayInterior(GeneralBay bay, int nBayOrder, int iFrame, double xCoordLeft, double yCoord, TmpFrameBayInterior bayInterior, TmpFrameWallColumn columnLeft, TmpFrameWallColumn columnRight, bool bFirstOrLastSpan)
    {
      double xCoordRight = xCoordLeft + bay.Geometry2D.B;

      List<int> bay2List = new List<int>() { nBayOrder };

      // Both column tops are registered with usage none, so the semi purlin node set always
      // contains the girder ends.
      bayInterior.semiPurlinsNodes.AddExistingNode(this, columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), TmpSemiPurlinsNode.BarType.none, nBayOrder);
      bayInterior.semiPurlinsNodes.AddExistingNode(this, columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), TmpSemiPurlinsNode.BarType.none, nBayOrder);

      if (bay.Truss.Truss == TrussParams.TrussType.none)
      {
        if (bay.Geometry2D.Roof == RoofType.singleRoof)
        {
          int leftBeam = AddBar(new Bar(columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), 0, Bar.BarKind.roofGirder, bay.Geometry2D.LBeamSectMat.Value, new List<int>(bay2List), iFrame));

          SuperBar newSuperBar = new SuperBar(Bar.BarKind.roofGirder);

          newSuperBar.Bars.Add(leftBeam);

          addSuperBar(newSuperBar);

          bayInterior.leftRoofBeams.Add(leftBeam);

          if (bay.Brackets.BracketBeam)
          {
            brackets.Add(new Bracket(columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), leftBeam, columnLeft.GetBar(TmpFrameWallColumn.BarType.belowUpperNodeFromRight), bay.Brackets.BBC, bay.Brackets.HBC));
            brackets.Add(new Bracket(columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), leftBeam, columnRight.GetBar(TmpFrameWallColumn.BarType.belowUpperNodeFromLeft), bay.Brackets.BBC, bay.Brackets.HBC));
          }
        }
        else
        {
          // The apex lies BT from the left column and HR above the left column top. ProvideNode
          // returns its node number.
          double nDeltaZ = bay.Geometry2D.BT;
          bayInterior.roofTopNode = bayInterior.semiPurlinsNodes.ProvideNode(this, new Point3D(xCoordLeft + nDeltaZ, yCoord, bay.Geometry2D.TopColLeft + bay.Geometry2D.HR), TmpSemiPurlinsNode.BarType.none, nBayOrder);

          int leftBeam = AddBar(new Bar(columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), bayInterior.roofTopNode, 0, Bar.BarKind.roofGirder, bay.Geometry2D.LBeamSectMat.Value, new List<int>(bay2List), iFrame));
          int rightBeam = AddBar(new Bar(columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), bayInterior.roofTopNode, 0, Bar.BarKind.roofGirder, bay.Geometry2D.RBeamSectMat.Value, new List<int>(bay2List), iFrame));

          bayInterior.leftRoofBeams.Add(leftBeam);
          bayInterior.rightRoofBeams.Add(rightBeam);

          SuperBar newSuperBar = new SuperBar(Bar.BarKind.roofGirder);

          newSuperBar.Bars.Add(leftBeam);
          newSuperBar.Bars.Add(rightBeam);

          addSuperBar(newSuperBar);

          if (bay.Brackets.BracketBeam)
          {
            brackets.Add(new Bracket(columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), leftBeam, columnLeft.GetBar(TmpFrameWallColumn.BarType.belowUpperNodeFromRight), bay.Brackets.BBC, bay.Brackets.HBC));
            brackets.Add(new Bracket(columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), rightBeam, columnRight.GetBar(TmpFrameWallColumn.BarType.belowUpperNodeFromLeft), bay.Brackets.BBC, bay.Brackets.HBC));
          }

          // BracketCrane adds two brackets at the apex, one on each girder, each with half of BBR.
          if (bay.Brackets.BracketCrane)
          {
            brackets.Add(new Bracket(bayInterior.roofTopNode, leftBeam, rightBeam, bay.Brackets.BBR / 2, bay.Brackets.HBR));
            brackets.Add(new Bracket(bayInterior.roofTopNode, rightBeam, leftBeam, bay.Brackets.BBR / 2, bay.Brackets.HBR));
          }
        }
      }


      if (bay.Truss.Truss != TrussParams.TrussType.none)
      {
        // Truss bars are built on inner frames, and on end frames only when the outer frame type
        // includes a truss. Otherwise CreateTruss makes just the upper chord as a roof girder.
        bool bBravzanke = !bFirstOrLastSpan || OuterFrames.HasTruss(bay.OuterFrame.FrameType);

        if (bay.Geometry2D.Roof == RoofType.singleRoof)
        {
          CreateTruss(columnLeft.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromRight), columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), columnRight.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromLeft),
            columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), bay, bay.Truss.LpL, nBayOrder, iFrame, ref bayInterior.semiPurlinsNodes, ref bayInterior.lowerTrussInteriorNodes, ref bayInterior.leftRoofBeams, ref bayInterior.leftLowerChordBeams, bBravzanke,
            true);
          if (bay.Truss.ContinousChord)
          {
            SuperBar newSuperBar = new SuperBar(Bar.BarKind.roofGirder);

            bayInterior.leftRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

            addSuperBar(newSuperBar);

            newSuperBar = new SuperBar(Bar.BarKind.trussChordL);

            bayInterior.leftLowerChordBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

            addSuperBar(newSuperBar);
          }
          else
          {
            if(!bBravzanke)
            {
              SuperBar newSuperBar = new SuperBar(Bar.BarKind.roofGirder);

              bayInterior.leftRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));
              bayInterior.rightRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

              addSuperBar(newSuperBar);
            }
          }

          if (bBravzanke)
          {
            SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, bayInterior.leftRoofBeams, false, true);
            SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, bayInterior.leftLowerChordBeams, true, true);
          }
        }
        else
        {
          int nMiddleNodeUpper = -1;

          double nDeltaZ = bay.Geometry2D.BT;

          // pTemp is the point on the line between the two lower truss nodes at BT across the bay.
          // Example: B = 20, BT = 10 and both lower nodes at Z = 5 give pTemp at mid-span, Z = 5.
          // With HT = 3 the apex is at Z = 8.
          Point3D pTemp = nodes[columnLeft.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromRight)].Point + (nDeltaZ / bay.Geometry2D.B) *
            (nodes[columnRight.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromLeft)].Point - nodes[columnLeft.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromRight)].Point);

          Point3D pUpperInterior = pTemp + new Vector3D(0, 0, bay.Truss.HT);

          bayInterior.roofTopNode = AddNode(pUpperInterior);

          // When HT equals HTD the lower middle node is the apex itself. nMiddleNodeUpper stays -1
          // only when no truss bars are built, and CreateTruss reads its first argument only in
          // that case.
          if (Math.Abs(bay.Truss.HT - bay.Truss.HTD) < 1e-6)
          {
            nMiddleNodeUpper = bayInterior.roofTopNode;
          }
          else if(bBravzanke)
          {
            Point3D pMiddleNodeUpper = pTemp + new Vector3D(0, 0, bay.Truss.HTD);

            nMiddleNodeUpper = AddNode(pMiddleNodeUpper);

            AddBar(new Bar(nMiddleNodeUpper, bayInterior.roofTopNode, 0, Bar.BarKind.trussColumn, bay.Truss.ColumnSectMat.Value, new List<int>() { nBayOrder }, iFrame));
          }

          // Each half truss runs from the middle of the bay out to its column; the right half is
          // built with bLeft false.
          CreateTruss(nMiddleNodeUpper, bayInterior.roofTopNode, columnLeft.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromRight), columnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight),
            bay, bay.Truss.LpL, nBayOrder, iFrame, ref bayInterior.semiPurlinsNodes, ref bayInterior.lowerTrussInteriorNodes, ref bayInterior.leftRoofBeams, ref bayInterior.leftLowerChordBeams, bBravzanke,
            true);
          CreateTruss(nMiddleNodeUpper, bayInterior.roofTopNode, columnRight.GetNode(TmpFrameWallColumn.NodeType.trussLowerPartFromLeft), columnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft),
            bay, bay.Truss.LpR, nBayOrder, iFrame, ref bayInterior.semiPurlinsNodes, ref bayInterior.lowerTrussInteriorNodes, ref bayInterior.rightRoofBeams, ref bayInterior.rightLowerChordBeams, bBravzanke,
            false);

          if (bay.Truss.ContinousChord)
          {
            SuperBar newSuperBar = new SuperBar(Bar.BarKind.roofGirder);

            bayInterior.leftRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));
            bayInterior.rightRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

            addSuperBar(newSuperBar);

            // HTD == 0 makes the lower chord one straight line across the bay, so both halves form
            // one super bar. Otherwise each half is its own group.
            if (bay.Truss.HTD == 0)
            {
              newSuperBar = new SuperBar(Bar.BarKind.trussChordL);

              bayInterior.leftLowerChordBeams.ForEach(bar => newSuperBar.Bars.Add(bar));
              bayInterior.rightLowerChordBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

              addSuperBar(newSuperBar);
            }
            else
            {
              newSuperBar = new SuperBar(Bar.BarKind.trussChordL);

              bayInterior.leftLowerChordBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

              addSuperBar(newSuperBar);

              newSuperBar = new SuperBar(Bar.BarKind.trussChordL);

              bayInterior.rightLowerChordBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

              addSuperBar(newSuperBar);
            }
            
          }
          else
          {
            if (!bBravzanke)
            {
              SuperBar newSuperBar = new SuperBar(Bar.BarKind.roofGirder);

              bayInterior.leftRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));
              bayInterior.rightRoofBeams.ForEach(bar => newSuperBar.Bars.Add(bar));

              addSuperBar(newSuperBar);
            }
          }

          if(bBravzanke)
          {
            SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, bayInterior.leftRoofBeams, false, true);
            SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, bayInterior.rightRoofBeams, false, false);

            // With a straight lower chord, both halves are released as one chord.
            if (bay.Truss.HTD == 0)
            {
              List<int> lowerBars = new List<int>();

              for (int i = bayInterior.leftLowerChordBeams.Count - 1; i >= 0; i--)
              {
                lowerBars.Add(bayInterior.leftLowerChordBeams[i]);
              }

              for (int i = 0; i < bayInterior.rightLowerChordBeams.Count; i++)
              {
                lowerBars.Add(bayInterior.rightLowerChordBeams[i]);
              }

              SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, lowerBars, true, true);
            }
            else
            {
              SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, bayInterior.leftLowerChordBeams, true, false);
              SetTrussChordReleases(bay.Truss.ContinousChord, bay.Truss.ReleasedConn, bayInterior.rightLowerChordBeams, true, true);
            }
          }
        }
      }

      if (!bFirstOrLastSpan)
      {
        // A partial slab always gets its interior node. A whole slab gets one only where an
        // interior slab column is enabled.
        if (bay.Slab.slabKind == SlabParams.SlabKind.left || bay.Slab.slabKind == SlabParams.SlabKind.both || bay.Slab.slabKind == SlabParams.SlabKind.whole)
        {
          if (bay.Slab.slabKind != SlabParams.SlabKind.whole || bay.Slab.LColumnEnabled)
          {
            bayInterior.slabInteriorLeftNode = AddNode(new Point3D(xCoordLeft + bay.Slab.BSL, yCoord, bay.Slab.TopSlabLeft));
          }

          if (bay.Slab.LColumnEnabled)
          {
            bayInterior.slabInteriorLeftColumnLowerNode = AddNode(new Point3D(xCoordLeft + bay.Slab.BSL, yCoord, -bay.Slab.HSF));
            AddBar(new Bar(bayInterior.slabInteriorLeftColumnLowerNode, bayInterior.slabInteriorLeftNode, 0, Bar.BarKind.slabColumnL, bay.Slab.LColumnSectMat.Value, new List<int>(bay2List), iFrame));
            AddSupport(new Support(bayInterior.slabInteriorLeftColumnLowerNode, bay.Slab.PaSupp.Value));
          }
        }

        if (bay.Slab.slabKind == SlabParams.SlabKind.right || bay.Slab.slabKind == SlabParams.SlabKind.both || bay.Slab.slabKind == SlabParams.SlabKind.whole)
        {
          if (bay.Slab.slabKind != SlabParams.SlabKind.whole || bay.Slab.RColumnEnabled)
          {
            bayInterior.slabInteriorRightNode = AddNode(new Point3D(xCoordRight - bay.Slab.BSR, yCoord, bay.Slab.slabKind == SlabParams.SlabKind.whole ? bay.Slab.TopSlabLeft : bay.Slab.TopSlabRight));
          }

          if (bay.Slab.RColumnEnabled)
          {
            bayInterior.slabInteriorRightColumnLowerNode = AddNode(new Point3D(xCoordRight - bay.Slab.BSR, yCoord, -bay.Slab.HSF));
            AddBar(new Bar(bayInterior.slabInteriorRightColumnLowerNode, bayInterior.slabInteriorRightNode, 0, Bar.BarKind.slabColumnR, bay.Slab.RColumnSectMat.Value, new List<int>(bay2List), iFrame));
            AddSupport(new Support(bayInterior.slabInteriorRightColumnLowerNode, bay.Slab.PbSupp.Value));
          }
        }

        int nSlabGirder = -1;
        int nSlabGirderRight = -1;

        // A whole slab uses one girder from column to column, and both brackets refer to it.
        if (bay.Slab.slabKind == SlabParams.SlabKind.whole)
        {
          Bar slabBeam = new Bar(columnLeft.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight), columnRight.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft), 0, Bar.BarKind.slabGirder, bay.Slab.LBeamSectMat.Value, new List<int>(bay2List), iFrame);
          slabBeam.SetSlabBeamDSB(bay.Slab.DSB);

          nSlabGirder = nSlabGirderRight = AddBar(slabBeam);
        }
        else
        {
          if (bay.Slab.slabKind == SlabParams.SlabKind.left || bay.Slab.slabKind == SlabParams.SlabKind.both)
          {
            Bar slabBeam = new Bar(columnLeft.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight), bayInterior.slabInteriorLeftNode, 0, Bar.BarKind.slabGirderL, bay.Slab.LBeamSectMat.Value, new List<int>(bay2List), iFrame);
            slabBeam.SetSlabBeamDSB(bay.Slab.DSB);

            nSlabGirder = AddBar(slabBeam);
          }

          if (bay.Slab.slabKind == SlabParams.SlabKind.right || bay.Slab.slabKind == SlabParams.SlabKind.both)
          {
            Bar slabBeam = new Bar(columnRight.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft), bayInterior.slabInteriorRightNode, 0, Bar.BarKind.slabGirderR, bay.Slab.RBeamSectMat.Value, new List<int>(bay2List), iFrame);
            slabBeam.SetSlabBeamDSB(bay.Slab.DSB);

            nSlabGirderRight = AddBar(slabBeam);
          }
        }

        if (bay.Brackets.BracketSlab)
        {
          if (bay.Slab.slabKind == SlabParams.SlabKind.left || bay.Slab.slabKind == SlabParams.SlabKind.both || bay.Slab.slabKind == SlabParams.SlabKind.whole)
          {
            // Both brackets of a whole slab refer to the single girder. In the other cases each
            // bracket refers to the girder on its side.
            brackets.Add(new Bracket(columnLeft.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight), nSlabGirder, columnLeft.GetBar(TmpFrameWallColumn.BarType.belowSlabLevelFromRight), bay.Brackets.BBS, bay.Brackets.HBS));
          }
          if (bay.Slab.slabKind == SlabParams.SlabKind.right || bay.Slab.slabKind == SlabParams.SlabKind.both || bay.Slab.slabKind == SlabParams.SlabKind.whole)
          {
            brackets.Add(new Bracket(columnRight.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft), nSlabGirderRight, columnRight.GetBar(TmpFrameWallColumn.BarType.belowSlabLevelFromLeft), bay.Brackets.BBS, bay.Brackets.HBS));
          }
        }

      }

      if (bay.Eaves.LEaveEnabled)
      {
        // The eave tip lies BEL outside the column and drops by BEL·tan(AlphaEL) below the eave
        // node. Example: BEL = 1.5 and AlphaEL = 0.1 rad give a drop of about 0.15.
        bayInterior.eaveLeftNode = AddNode(new Point3D(xCoordLeft - bay.Eaves.BEL, yCoord, bay.Eaves.HEL - bay.Geometry2D.HFL - bay.Eaves.BEL * Math.Tan(bay.Eaves.AlphaEL)));
        int nEaveLeftBar = AddBar(new Bar(bayInterior.eaveLeftNode, columnLeft.GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromRightBay), 0, Bar.BarKind.eaveL, bay.Eaves.LEaveSectMat.Value, new List<int>(bay2List), iFrame));

        if (bay.Brackets.BracketEaves)
        {
          brackets.Add(new Bracket(columnLeft.GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromRightBay), nEaveLeftBar, columnLeft.GetBar(TmpFrameWallColumn.BarType.belowEaveLevelFromRight),bay.Brackets.BBE, bay.Brackets.HBE));
        }
      }

      if (bay.Eaves.REaveEnabled)
      {
        bayInterior.eaveRightNode = AddNode(new Point3D(xCoordRight + bay.Eaves.BER, yCoord, bay.Eaves.HER - bay.Geometry2D.HFR - bay.Eaves.BER * Math.Tan(bay.Eaves.AlphaER)));
        int nEaveRightBar = AddBar(new Bar(bayInterior.eaveRightNode,columnRight.GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromLeftBay) , 0, Bar.BarKind.eaveR, bay.Eaves.REaveSectMat.Value, new List<int>(bay2List), iFrame));

        if (bay.Brackets.BracketEaves)
        {
          brackets.Add(new Bracket(columnRight.GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromLeftBay), nEaveRightBar, columnRight.GetBar(TmpFrameWallColumn.BarType.belowEaveLevelFromLeft), bay.Brackets.BBE, bay.Brackets.HBE));
        }
      }

      if (bay.Loads.CraneEnabled)
      {
        // Crane nodes lie lc in from each column at hc - HFL on both sides, joined to the column
        // crane nodes by short bars.
        bayInterior.craneLeftNode = AddNode(new Point3D(xCoordLeft + bay.Loads.lc, yCoord, bay.Loads.hc - bay.Geometry2D.HFL));
        bayInterior.craneRightNode = AddNode(new Point3D(xCoordRight - bay.Loads.lc, yCoord, bay.Loads.hc - bay.Geometry2D.HFL));

        AddBar(new Bar(columnLeft.GetNode(TmpFrameWallColumn.NodeType.craneLevelFromRight), bayInterior.craneLeftNode, 0, Bar.BarKind.crane, bay.Loads.CraneSectMat.Value, bay2List, iFrame));
        AddBar(new Bar(columnRight.GetNode(TmpFrameWallColumn.NodeType.craneLevelFromLeft), bayInterior.craneRightNode, 0, Bar.BarKind.crane, bay.Loads.CraneSectMat.Value, bay2List, iFrame));
      }
    }

    /// <summary>
    /// Sets pinned or fixed ends on one chord when released connections are requested. Bars are
    /// sorted by midpoint X, so the argument order does not matter. A continuous chord gets
    /// releases only at its outer ends. Otherwise every segment is pinned on the chosen side, and
    /// with bPinnOnBothSides the bar at the far end is pinned at both ends.
    /// </summary>
    private void SetTrussChordReleases(bool bContinuousChord, bool bReleases, List<int> barsNumbers_, bool bPinnOnLeft, bool bPinnOnBothSides)
    {
      if (!bReleases || barsNumbers_.Count == 0)
      {
        return;
      }

      List<int> barsNumbers = new List<int>(barsNumbers_);

      // The sum of both end X values orders the bars the same way as their midpoints, without
      // dividing by 2.
      barsNumbers.Sort((bar1, bar2) =>
      {
        double result = (nodes[bars[bar1].N0].Point.X + nodes[bars[bar1].N1].Point.X) -
                (nodes[bars[bar2].N0].Point.X + nodes[bars[bar2].N1].Point.X);

        if (result < 0)
        {
          return -1;
        }
        else if (result > 0)
        {
          return 1;
        }
        else
        {
          return 0;
        }
      });

      int nLeft = barsNumbers[0];
      int nRight = barsNumbers[barsNumbers.Count - 1];

      if (bContinuousChord)
      {
        if (bPinnOnBothSides)
        {
          if (nLeft == nRight)
          {
            //All pinn
            bars[nLeft].SetPinnPinnReleases();
          }
          else
          {
            bars[nLeft].SetPinnFixReleasesXOrient(this, true);
            bars[nRight].SetPinnFixReleasesXOrient(this, false);
          }
        }
        else
        {
          if (bPinnOnLeft)
          {
            bars[nLeft].SetPinnFixReleasesXOrient(this, true);
          }
          else
          {
            bars[nRight].SetPinnFixReleasesXOrient(this, false);
          }

        }
      }
      else
      {
        for (int i = 0; i < barsNumbers.Count; i++)
        {
          bars[barsNumbers[i]].SetPinnFixReleasesXOrient(this, bPinnOnLeft);
        }

        if (bPinnOnBothSides)
        {
          if (bPinnOnLeft)
          {
            bars[nRight].SetPinnPinnReleases();
          }
          else
          {
            bars[nLeft].SetPinnPinnReleases();
          }
        }
      }
    }

    /// <summary>
    /// Divides the lower and upper lines into nFields equal parts, adds diagonals and verticals
    /// between them, and then builds chord bars between the nodes those members touch. When
    /// bTrussBars is false, only the upper chord is built, as roof girders. Every upper node is
    /// registered with the side's truss usage either way.
    /// </summary>
    private void CreateTruss(int beginLower, int beginUpper, int endLower, int endUpper, GeneralBay bay, int nFields, int nBayOrder, int iFrame, ref TmpSemiPurlinsNodes semiPurlinsNodes, ref List<int> lowerTrussInteriorNodes, ref List<int> upperChordBars, ref List<int> lowerChordBars, bool bTrussBars, bool bLeft)
    {
      TmpSemiPurlinsNode.BarType CatchType = bLeft ? TmpSemiPurlinsNode.BarType.lUpperTruss : TmpSemiPurlinsNode.BarType.rUpperTruss;

      TrussParams trussData = bay.Truss;

      bool bBegin = trussData.Begin == TrussParams.BTStart.lower;

      List<int> lowerNodes = new List<int>();
      List<int> upperNodes = new List<int>();

      if (bTrussBars)
      {
        Point3D pBegin = nodes[beginLower].Point;
        Vector3D axis = nodes[endLower].Point - pBegin;

        lowerNodes.Add(beginLower);

        if (!lowerTrussInteriorNodes.Contains(beginLower))
        {
          lowerTrussInteriorNodes.Add(beginLower);
        }

        // Example: nFields = 4 adds points at 1/4, 2/4 and 3/4 along the lower line.
        for (int i = 1; i < nFields; i++)
        {
          int iCur = AddNode(pBegin + axis * i / nFields);
          lowerNodes.Add(iCur);
          lowerTrussInteriorNodes.Add(iCur);
        }

        lowerNodes.Add(endLower);
      }

      {
        Point3D pBegin = nodes[beginUpper].Point;
        Vector3D axis = nodes[endUpper].Point - pBegin;

        upperNodes.Add(beginUpper);

        // Every upper node is registered as an upper truss node for its side, which lets roof
        // bracings and purlins attach to it.
        semiPurlinsNodes.AddExistingNode(this, beginUpper, CatchType, nBayOrder);

        for (int i = 1; i < nFields; i++)
        {
          int iCur = AddNode(pBegin + axis * i / nFields);
          upperNodes.Add(iCur);

          semiPurlinsNodes.AddExistingNode(this, iCur, CatchType, nBayOrder);
        }

        semiPurlinsNodes.AddExistingNode(this, endUpper, CatchType, nBayOrder);

        upperNodes.Add(endUpper);
      }

      if (bTrussBars)
      {
        Set<int> upperChordLeft = new Set<int>();
        Set<int> lowerChordLeft = new Set<int>();

        bool useLower = bBegin;

        lowerChordLeft.Insert(lowerNodes[0]);
        upperChordLeft.Insert(upperNodes[0]);

        for (int i = 1; i < lowerNodes.Count; i++)
        {
          // A diagonal is skipped when the lower and upper node coincide at either end of the
          // field, as at an apex where the chords meet. Its direction follows useLower.
          if (lowerNodes[i - 1] != upperNodes[i - 1] && lowerNodes[i] != upperNodes[i])
          {
            if (useLower)
            {
              Bar leftBar = new Bar(lowerNodes[i - 1], upperNodes[i], 0, Bar.BarKind.trussDiagonal, bay.Truss.BeamTrussSectMat.Value, new List<int>() { nBayOrder }, iFrame);

              lowerChordLeft.Insert(lowerNodes[i - 1]);
              upperChordLeft.Insert(upperNodes[i]);

              if(bay.Truss.ReleasedConn)
              {
                leftBar.SetPinnPinnReleases();
              }

              AddBar(leftBar);
            }
            else
            {
              Bar leftBar = new Bar(upperNodes[i - 1], lowerNodes[i], 0, Bar.BarKind.trussDiagonal, bay.Truss.BeamTrussSectMat.Value, new List<int>() { nBayOrder }, iFrame);

              lowerChordLeft.Insert(lowerNodes[i]);
              upperChordLeft.Insert(upperNodes[i - 1]);

              if (bay.Truss.ReleasedConn)
              {
                leftBar.SetPinnPinnReleases();
              }

              AddBar(leftBar);
            }
          }

          if (lowerNodes[i - 1] != upperNodes[i - 1] || lowerNodes[i] != upperNodes[i])
          {
            // Verticals stand only at interior points. Type3 has none, and type4 places them only
            // where the next diagonal starts at the upper node.
            if (i < lowerNodes.Count - 1 && bay.Truss.Truss != TrussParams.TrussType.type3)
            {
              if (bay.Truss.Truss != TrussParams.TrussType.type4 || !useLower)
              {
                Bar leftBar = new Bar(lowerNodes[i], upperNodes[i], 0, Bar.BarKind.trussColumn, bay.Truss.ColumnSectMat.Value, new List<int>() { nBayOrder }, iFrame);

                lowerChordLeft.Insert(lowerNodes[i]);
                upperChordLeft.Insert(upperNodes[i]);

                if (bay.Truss.ReleasedConn)
                {
                  leftBar.SetPinnPinnReleases();
                }

                AddBar(leftBar);
              }
            }
          }

          // Types 1 and 6 keep every diagonal in the same direction; the other types alternate.
          if (bay.Truss.Truss != TrussParams.TrussType.type1 && bay.Truss.Truss != TrussParams.TrussType.type6)
          {
            useLower = !useLower;
          }
        }

        lowerChordLeft.Insert(lowerNodes[lowerNodes.Count - 1]);
        upperChordLeft.Insert(upperNodes[upperNodes.Count - 1]);

        // Chord bars join consecutive entries of each set, so a chord segment ends wherever a
        // diagonal or vertical meets it.
        for (int i = 1; i < upperChordLeft.Count; i++)
        {
          Bar chordU = new Bar(upperChordLeft[i - 1], upperChordLeft[i], 0, Bar.BarKind.trussChordU, bay.Truss.UChordSectMat.Value, new List<int>() { nBayOrder }, iFrame);
          upperChordBars.Add(AddBar(chordU));
        }

        for (int i = 1; i < lowerChordLeft.Count; i++)
        {
          // Lower chord bars are built with gamma π.
          Bar chordL = new Bar(lowerChordLeft[i - 1], lowerChordLeft[i], Math.PI, Bar.BarKind.trussChordL, bay.Truss.LChordSectMat.Value, new List<int>() { nBayOrder }, iFrame);
          lowerChordBars.Add(AddBar(chordL));
        }
      }
      else
      {
        // With no truss members, the upper nodes that diagonals would have used are still chosen
        // with the same alternation, so the girder splits at the same points.
        Set<int> leftChord = new Set<int>();

        bool useLower = bBegin;

        leftChord.Insert(upperNodes[0]);

        for (int i = 1; i < upperNodes.Count; i++)
        {
          if (useLower || !(bay.Truss.Truss == TrussParams.TrussType.type3 || (bay.Truss.Truss == TrussParams.TrussType.type4 && useLower)))
          {
            leftChord.Insert(upperNodes[i]);
          }
          else
          {
            leftChord.Insert(upperNodes[i - 1]);
          }

          if (bay.Truss.Truss != TrussParams.TrussType.type1 && bay.Truss.Truss != TrussParams.TrussType.type6)
          {
            useLower = !useLower;
          }
        }

        leftChord.Insert(upperNodes[upperNodes.Count - 1]);

        for (int i = 1; i < leftChord.Count; i++)
        {
          Bar chordU = new Bar(leftChord[i - 1], leftChord[i], 0, Bar.BarKind.roofGirder, bLeft ? bay.Geometry2D.LBeamSectMat.Value : bay.Geometry2D.RBeamSectMat.Value,new List<int>() { nBayOrder }, iFrame);
          upperChordBars.Add(AddBar(chordU));
        }
      }
    }

    /// <summary>
    /// Builds the outline graph of one frame from column segments between consecutive ZSortedNodes,
    /// from consecutive semi purlin nodes of each bay, and from the eave stubs. It then walks
    /// clockwise from the first column's base to the last column's base, that is up the left wall,
    /// over the roof and down the right wall.
    /// </summary>
    private List<int> GetEnvelopeOnFrame(TmpFrame frame)
    {
      BarPlaneGraph graph = new BarPlaneGraph();

      for (int iColumn = 0; iColumn < frame.wallColumnsElems.Count; iColumn++)
      {
        int nPrev = -1;

        foreach (int nNode in frame.wallColumnsElems[iColumn].ZSortedNodes)
        {
          if (nPrev != -1)
          {
            graph.AddEdge(this, nPrev, nNode);
          }

          nPrev = nNode;
        }
      }

      for (int iBay = 0; iBay < frame.bayInteriorsElems.Count; iBay++)
      {
        TmpFrameBayInterior bayInterior = frame.bayInteriorsElems[iBay];
        TmpFrameWallColumn lColumn = frame.wallColumnsElems[iBay];
        TmpFrameWallColumn rColumn = frame.wallColumnsElems[iBay + 1];

        TmpSemiPurlinsNode nPrev = null;

        foreach (TmpSemiPurlinsNode node in bayInterior.semiPurlinsNodes)
        {
          if (nPrev != null)
          {
            graph.AddEdge(this, nPrev.nNode, node.nNode);
          }

          nPrev = node;
        }

        if (bayInterior.eaveLeftNode != -1)
        {
          graph.AddEdge(this, bayInterior.eaveLeftNode, lColumn.GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromRightBay));
        }

        if (bayInterior.eaveRightNode != -1)
        {
          graph.AddEdge(this, bayInterior.eaveRightNode, rColumn.GetNode(TmpFrameWallColumn.NodeType.eaveLevelFromLeftBay));
        }
      }

      return graph.FindCWEnvelope(frame.wallColumnsElems[0].GetNode(TmpFrameWallColumn.NodeType.lowerNode), frame.wallColumnsElems[frame.wallColumnsElems.Count - 1].GetNode(TmpFrameWallColumn.NodeType.lowerNode));
    }

    /// <summary>
    /// Empties every list except envelope, which FillFromParams replaces.
    /// </summary>
    private void Clear()
    {
      nodes.Clear();
      bars.Clear();
      brackets.Clear();
      supports.Clear();
      slabs.Clear();
      loadsContour.Clear();
      loadsCrane.Clear();
      barsOffsets.Clear();
      superBars.Clear();
      purlinsOnBeams.Clear();
    }

    /// <summary>
    /// Appends without checking for an existing node at the same point, and returns the new node's
    /// index.
    /// </summary>
    internal int AddNode(Point3D point3D)
    {
      nodes.Add(new Node(point3D));

      return nodes.Count - 1;
    }

    /// <summary>
    /// Besides storing the bar, registers it on both end nodes, as normal at N0 and reversed at N1,
    /// so the nodes know which bars meet them.
    /// </summary>
    private int AddBar(Bar bar)
    {
      int nResult = bars.Count;

      bars.Add(bar);

      nodes[bar.N0].AddSiblingBar(new BarReference(bar, BarReference.Orientation.normal));
      nodes[bar.N1].AddSiblingBar(new BarReference(bar, BarReference.Orientation.reversed));

      return nResult;
    }

    /// <summary>
    /// Node number -1 marks an absent node; it gives false with position 0.
    /// </summary>
    internal bool IsNodeOnBar(int node, Bar bar, out double position)
    {
      position = 0;

      if(node == -1)
      {
        return false;
      }

      return IsNodeOnBar(nodes[node].Point, bar, out position);
    }

    /// <summary>
    /// True only when the node lies on the bar and already ends a bar of one of the given kinds, as
    /// recorded by AddBar.
    /// </summary>
    internal bool IsNodeOnBar(int node, Bar bar, Bar.BarKind[] barKinds_, out double position)
    {
      if(IsNodeOnBar(node, bar, out position ) == false)
      {
        return false;
      }

      List<Bar.BarKind> kinds = new List<Bar.BarKind>(barKinds_);

      return nodes[node].SiblingBars.Exists(barReference => kinds.Contains(barReference.Bar.Kind));
    }

    /// <summary>
    /// Tests whether the point lies on the segment. The distance from the line is |cross| / length.
    /// The two end distances must add up to no more than the length plus 1e-6. position is the
    /// projection onto the bar's axis measured from N0. Example: bar (0, 0, 0) to (10, 0, 0) gives
    /// true and position 4 for the point (4, 0, 0), and false but position 12 for (12, 0, 0).
    /// </summary>
    internal bool IsNodeOnBar(Point3D nodeP, Bar bar, out double position)
    {
      Point3D p0 = nodes[bar.N0].Point;
      Point3D p1 = nodes[bar.N1].Point;

      double barLength = (p0 - p1).Length;

      double minDistance = Vector3D.CrossProduct(p1 - p0, nodeP - p0).Length / barLength;

      double length = (nodeP - p0).Length + (nodeP - p1).Length;

      Vector3D axis = p1 - p0;
      axis.Normalize();

      position = Vector3D.DotProduct(axis, nodeP - p0);

      return minDistance < 1e-6 ? (length < (p0 - p1).Length + 1e-6) : false;
    }

    /// <summary>
    /// Linear search over all super bars for the bar number.
    /// </summary>
    internal bool IsBarPartOfSuperbar(int i)
    {
      foreach(SuperBar superBar in SuperBars)
      {
        if(superBar.Bars.Contains(i))
        {
          return true;
        }
      }

      return false;
    }
  }
}
