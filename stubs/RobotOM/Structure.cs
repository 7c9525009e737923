// Stand-in for Robot's COM library RobotOM: the structure (nodes, bars, objects, selections, the build cache
// and its apply info), results state, extended parameters and the number/value/point arrays. 1-based like Robot.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public partial class RobotStructure
    {
        internal RobotStructure(RobotProject project)
        {
            Project = project;
            Labels = new RobotLabelServer(this);
            Nodes = new RobotNodeServer(this);
            Bars = new RobotBarServer(this);
            Objects = new RobotObjObjectServer(this);
            Cases = new RobotCaseServer(this);
        }
        internal RobotProject Project { get; }
        public RobotLabelServer Labels { get; }
        public RobotNodeServer Nodes { get; }
        public RobotBarServer Bars { get; }
        public RobotObjObjectServer Objects { get; }
        public RobotSelectionFactory Selections { get; } = new RobotSelectionFactory();
        public RobotCaseServer Cases { get; }
        public RobotResultServer Results { get; } = new RobotResultServer();
        /// <summary>
        /// This flag is only stored: ApplyCache and ReplaceAllProfiles set Results.Available to 0
        /// whatever its value, whereas Robot keeps frozen results when the model changes.
        /// </summary>
        public bool ResultsFreeze { get; set; }
        public IRobotParamServer ExtParams { get; } = new RobotParamServer();
        public RobotStructureCache CreateCache() { return new RobotStructureCache(); }

        /// <summary>
        /// Adds the cached nodes and bars after the existing ones. Bars keep their cache number when it is free.
        /// Section and material labels named by the bars are loaded from the host's databases when missing.
        /// </summary>
        public RobotStructureApplyInfo ApplyCache(RobotStructureCache cache)
        {
            var info = new RobotStructureApplyInfo();
            int next = Nodes.items.Count == 0 ? 1 : Nodes.items.Keys.Max() + 1;
            foreach (double[] p in cache.nodes)
            {
                Nodes.items[next] = new RobotNode(this, next, p[0], p[1], p[2]);
                info.Nodes.numbers.Add(next++);
            }
            foreach (RobotStructureCache.CacheBar c in cache.bars)
            {
                int no = Bars.items.ContainsKey(c.Number) || Objects.items.ContainsKey(c.Number) ? Bars.FreeNumber : c.Number;
                var bar = new RobotBar(this, no, info.Nodes.Get(c.Start), info.Nodes.Get(c.End), c.Gamma);
                Bars.items[no] = bar;
                info.Bars.numbers.Add(no);
                bar.SetLabelName(IRobotLabelType.I_LT_BAR_SECTION, c.Section);
                bar.SetLabelName(IRobotLabelType.I_LT_MATERIAL, c.Material);
                foreach (var l in new[] { Tuple.Create(IRobotLabelType.I_LT_BAR_SECTION, c.Section), Tuple.Create(IRobotLabelType.I_LT_MATERIAL, c.Material) })
                    if (Labels.Exist(l.Item1, l.Item2) == 0)
                    {
                        IRobotLabel label = Labels.Create(l.Item1, l.Item2);
                        if (!(label.Data is RobotBarSectionData sd) || sd.ShapeType != IRobotBarSectionShapeType.I_BSST_NONE)
                            if (!(label.Data is RobotMaterialData md) || md.Type != IRobotMaterialType.I_MT_OTHER)
                                Labels.Store(label);
                    }
            }
            Results.Available = 0;
            return info;
        }
    }

    public partial class RobotResultServer
    {
        public int Available { get; internal set; }
    }

    /// <summary>A node, bar or object of the model with the labels attached to it.</summary>
    public partial class RobotDataObject
    {
        internal readonly RobotStructure str;
        internal readonly SortedDictionary<IRobotLabelType, string> labels = new SortedDictionary<IRobotLabelType, string>();
        internal RobotDataObject(RobotStructure str, int number) { this.str = str; Number = number; }
        public int Number { get; }
        public int HasLabel(IRobotLabelType type) { return labels.ContainsKey(type) ? 1 : 0; }
        public string GetLabelName(IRobotLabelType type) { return labels.TryGetValue(type, out string n) ? n : ""; }
        public IRobotLabel GetLabel(IRobotLabelType type)
        {
            if (!labels.TryGetValue(type, out string n)) return null;
            return str.Labels.Get(type, n) ?? new RobotLabel(type, n, null);
        }
        internal void SetLabelName(IRobotLabelType type, string name) { labels[type] = name; }
        internal string LabelsText() { return string.Concat(labels.Select(l => " " + l.Key + "=" + l.Value)); }
    }

    public partial class RobotNode : RobotDataObject
    {
        internal RobotNode(RobotStructure str, int number, double x, double y, double z) : base(str, number) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public partial class RobotBar : RobotDataObject
    {
        internal RobotBar(RobotStructure str, int number, int startNode, int endNode, double gamma) : base(str, number)
        {
            StartNode = startNode; EndNode = endNode; Gamma = gamma;
        }
        public int StartNode { get; }
        public int EndNode { get; }
        public double Gamma { get; }
        public bool ReversedSection { get; set; }
        public bool AnalyzeTTMethod { get; set; } = true;
        public bool TrussBar { get; set; }
        public RobotBarEnd Start { get; } = new RobotBarEnd();
        public RobotBarEnd End { get; } = new RobotBarEnd();
    }

    /// <summary>One end of a bar; holds the bracket label set on it.</summary>
    public partial class RobotBarEnd
    {
        internal string label;
        /// <summary>
        /// The type argument is ignored, so the end holds one label name of any type, whereas Robot
        /// attaches the label under the given type.
        /// </summary>
        public void SetLabel(IRobotLabelType type, string name) { label = name; }
    }

    public partial class RobotObjObject : RobotDataObject
    {
        internal RobotObjObject(RobotStructure str, int number, List<double[]> points) : base(str, number) { Points = points; }
        internal List<double[]> Points { get; }
    }

    /// <summary>Common part of the node, bar and object servers.</summary>
    public partial class RobotDataServer<T> where T : RobotDataObject
    {
        internal readonly RobotStructure str;
        internal readonly SortedDictionary<int, T> items = new SortedDictionary<int, T>();
        internal RobotDataServer(RobotStructure str) { this.str = str; }
        /// <summary>Labels each selected member that exists; a design member made of bars keeps its design label as its definition.</summary>
        public void SetLabel(RobotSelection selection, IRobotLabelType type, string name)
        {
            foreach (int n in selection.numbers)
                if (items.ContainsKey(n)) items[n].SetLabelName(type, name);
                else if (type == IRobotLabelType.I_LT_BAR_DIMENSIONING && str.Project.RDim.MembersService.saved.TryGetValue(n, out RDimMember m)) m.DefDataName = name;
        }
        public T Get(int number) { return items.TryGetValue(number, out T o) ? o : null; }
        /// <summary>Bars and objects share one numbering.</summary>
        public int FreeNumber { get { return str.Bars.items.Keys.Concat(str.Objects.items.Keys).DefaultIfEmpty(0).Max() + 1; } }
    }

    public partial class RobotNodeServer : RobotDataServer<RobotNode> { internal RobotNodeServer(RobotStructure str) : base(str) { } }
    public partial class RobotBarServer : RobotDataServer<RobotBar> { internal RobotBarServer(RobotStructure str) : base(str) { } }

    public partial class RobotObjObjectServer : RobotDataServer<RobotObjObject>
    {
        internal RobotObjObjectServer(RobotStructure str) : base(str) { }
        public void CreateContour(int number, RobotPointsArray points)
        {
            items[number] = new RobotObjObject(str, number, ((RobotPointsArrayClass)points).points.ToList());
        }
    }

    public partial class RobotSelectionFactory
    {
        public RobotSelection Create(IRobotObjectType type) { return new RobotSelection(type); }
    }

    /// <summary>A list of object numbers; Get is 1-based and gives 0 out of range.</summary>
    public partial class RobotSelection
    {
        internal readonly List<int> numbers = new List<int>();
        internal RobotSelection(IRobotObjectType type) { Type = type; }
        public IRobotObjectType Type { get; }
        public int Count { get { return numbers.Count; } }
        public int Get(int i) { return i >= 1 && i <= numbers.Count ? numbers[i - 1] : 0; }
        public void AddOne(int number) { if (!numbers.Contains(number)) numbers.Add(number); }
        public void Clear() { numbers.Clear(); }
        /// <summary>Numbers separated by spaces; "a to b" or "atob" adds a range.</summary>
        public void AddText(string text)
        {
            // Only whole numbers and "to" ranges are read, and commas also separate numbers here.
            // Other syntax Robot accepts fails both parses and is dropped without error:
            // "1to10By2" adds nothing, and "EXCEPT" is skipped, so the numbers after it are added
            // instead of removed.
            string[] t = text.Replace(" to ", "to").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in t)
            {
                string[] r = s.Split(new[] { "to" }, StringSplitOptions.None);
                if (r.Length == 2 && int.TryParse(r[0], out int a) && int.TryParse(r[1], out int b))
                    for (int n = a; n <= b; n++) AddOne(n);
                else if (int.TryParse(s, out int one))
                    AddOne(one);
            }
        }
    }

    /// <summary>Nodes (merged when coincident) and bars to be added to the structure at once.</summary>
    public partial class RobotStructureCache
    {
        internal class CacheBar { public int Number, Start, End; public string Section, Material; public double Gamma; }
        internal readonly List<double[]> nodes = new List<double[]>();
        internal readonly List<CacheBar> bars = new List<CacheBar>();
        const double tolerance = 1e-6;
        /// <summary>The cache number of the node at this point, an existing one when the point is already there.</summary>
        public int EnsureNodeExist(double x, double y, double z)
        {
            int i = nodes.FindIndex(p => Math.Abs(p[0] - x) < tolerance && Math.Abs(p[1] - y) < tolerance && Math.Abs(p[2] - z) < tolerance);
            if (i >= 0) return i + 1;
            nodes.Add(new[] { x, y, z });
            return nodes.Count;
        }
        public void AddBar(int number, int startNode, int endNode, string section, string material, double gammaDeg)
        {
            bars.Add(new CacheBar { Number = number, Start = startNode, End = endNode, Section = section, Material = material, Gamma = gammaDeg });
        }
    }

    /// <summary>Maps cache numbers (1..Count, in the order added) to model numbers.</summary>
    public partial class RobotStructureApplyInfo
    {
        public RobotNumbersMap Nodes { get; } = new RobotNumbersMap();
        public RobotNumbersMap Bars { get; } = new RobotNumbersMap();
    }

    public partial class RobotNumbersMap
    {
        internal readonly List<int> numbers = new List<int>();
        public int Count { get { return numbers.Count; } }
        public int Get(int i) { return numbers[i - 1]; }
    }

    public partial class RobotNumbersArray
    {
        internal int[] values = new int[0];
        public void SetSize(int size) { values = new int[size]; }
        public void Set(int i, int value) { values[i - 1] = value; }
    }

    public partial class RobotValuesArray
    {
        internal double[] values = new double[0];
        public int Count { get { return values.Length; } }
        public void SetSize(int size) { values = new double[size]; }
        public void Set(int i, double value) { values[i - 1] = value; }
        public double Get(int i) { return values[i - 1]; }
    }

    public partial class RobotNamesArray
    {
        internal readonly List<string> names;
        internal RobotNamesArray(IEnumerable<string> names) { this.names = names.ToList(); }
        public int Count { get { return names.Count; } }
        public string Get(int i) { return names[i - 1]; }
    }

    public partial interface RobotPointsArray
    {
        void SetSize(int size);
        void Set(int i, double x, double y, double z);
    }

    public partial class RobotPointsArrayClass : RobotPointsArray
    {
        internal double[][] points = new double[0][];
        public void SetSize(int size) { points = new double[size][]; }
        public void Set(int i, double x, double y, double z) { points[i - 1] = new[] { x, y, z }; }
    }

    public partial interface IRobotParamServer { RobotParamSchemaServer Schemas { get; } }

    /// <summary>Named schemas of the plug-in's own values kept in the model.</summary>
    public partial class RobotParamServer : IRobotParamServer
    {
        public RobotParamSchemaServer Schemas { get; } = new RobotParamSchemaServer();
    }

    public partial class RobotParamSchemaServer
    {
        readonly Dictionary<string, RobotParamSchema> schemas = new Dictionary<string, RobotParamSchema>();
        public bool Exist(string name) { return schemas.ContainsKey(name); }
        /// <summary>The schema of that name, made when missing.</summary>
        public RobotParamSchema Create(string name)
        {
            if (!schemas.ContainsKey(name)) schemas[name] = new RobotParamSchema();
            return schemas[name];
        }
    }

    public partial class RobotParamSchema
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public RobotParamSchemaDef Def { get; } = new RobotParamSchemaDef();
        public void SetParam(int index, string name, string value) { values[index + "/" + name] = value; }
        /// <summary>An empty string for a value never set.</summary>
        public void GetParam(int index, string name, out string value) { value = values.TryGetValue(index + "/" + name, out string v) ? v : ""; }
    }

    public partial class RobotParamSchemaDef
    {
        internal readonly List<RobotParamDef> defs = new List<RobotParamDef>();
        public void AddParam(RobotParamDef def) { defs.Add(def); }
    }

    public partial class RobotParamDef
    {
        public string Name { get; set; }
        public IRobotParamValueType ValueType { get; set; }
    }
}
