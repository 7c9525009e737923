using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Main
{
  /// <summary>
  /// A support at a node; the type is cloned, so later edits of the parameters do not reach it.
  /// </summary>
  class Support
  {
    public int Node { get; }
    public ISupportTypeParams Type { get; }

    public Support(int node, ISupportTypeParams type)
    {
      Node = node;
      Type = (ISupportTypeParams)type.Clone();
    }
  }

  /// <summary>
  /// A haunch at node nNode on bar nBarA (nBarB when nBarA is 0), b long and h high.
  /// </summary>
  class Bracket
  {
    public int nNode, nBarA, nBarB;
    public double b, h;

    public Bracket(int nNode_, int nBarA_, int nBarB_, double b_, double h_)
    {
      nNode = nNode_; nBarA = nBarA_; nBarB = nBarB_; b = b_; h = h_;
    }
  }

  /// <summary>
  /// A slab panel on its corner nodes, in perimeter order.
  /// </summary>
  class Slab
  {
    public List<int> Nodes { get; }
    public IThicknessMaterialParams ThicknessMaterial { get; }

    public Slab(IEnumerable<int> nodes, IThicknessMaterialParams thicknessMaterial)
    {
      Nodes = new List<int>(nodes);
      ThicknessMaterial = thicknessMaterial;
    }
  }

  /// <summary>
  /// A surface load on a contour of nodes, spread by a cladding in one direction.
  /// </summary>
  class LoadContour
  {
    public enum LoadNature { dead, live }
    public enum CladdingDirection { X, Y }

    public class Value
    {
      public double Pressure { get; }
      public LoadNature Nature { get; }

      public Value(double pressure, LoadNature nature)
      {
        Pressure = pressure;
        Nature = nature;
      }
    }

    public List<int> Nodes { get; }
    public List<Value> Values { get; }
    public CladdingDirection CladdingDir { get; }

    public LoadContour(IEnumerable<int> nodes, List<Value> values, CladdingDirection claddingDir)
    {
      Nodes = new List<int>(nodes);
      Values = values;
      CladdingDir = claddingDir;
    }
  }

  /// <summary>
  /// Crane forces on one crane node per frame on each side.
  /// </summary>
  class LoadCrane
  {
    public List<int> NodesLeft { get; }
    public List<int> NodesRight { get; }
    public Vector3D ForceMin { get; }
    public Vector3D ForceMax { get; }

    public LoadCrane(List<int> nodesLeft, List<int> nodesRight, Vector3D forceMin, Vector3D forceMax)
    {
      NodesLeft = nodesLeft;
      NodesRight = nodesRight;
      ForceMin = forceMin;
      ForceMax = forceMax;
    }
  }

  /// <summary>
  /// A bar (a purlin) lying on top of another bar (a roof beam).
  /// </summary>
  class BarOffset
  {
    public int BarBase { get; }
    public int BarOnTop { get; }

    public BarOffset(int barBase, int barOnTop)
    {
      BarBase = barBase;
      BarOnTop = barOnTop;
    }
  }

  /// <summary>
  /// A continuous member: the ordered bar numbers it joins.
  /// </summary>
  class SuperBar
  {
    public Bar.BarKind Kind { get; }
    public List<int> Bars { get; } = new List<int>();

    public SuperBar(Bar.BarKind kind)
    {
      Kind = kind;
    }
  }
}
