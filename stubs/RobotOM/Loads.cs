// Stand-in for Robot's COM library RobotOM: load cases and records, code-combination parameters and the
// snow/wind engine. It holds what the plug-in sets; no loads are generated and nothing is computed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public partial class RobotCaseServer
    {
        readonly RobotStructure str;
        internal readonly List<RobotSimpleCase> cases = new List<RobotSimpleCase>();
        internal RobotCaseServer(RobotStructure str)
        {
            this.str = str;
            SnowWindEngine = new RobotSnowWindEngine(str.Project.App);
            CodeCmbEngine = new RobotCodeCmbEngine(this);
        }
        public int FreeNumber { get { return cases.Select(c => c.Number).DefaultIfEmpty(0).Max() + 1; } }
        public RobotSimpleCase CreateSimple(int number, string name, IRobotCaseNature nature, IRobotCaseAnalizeType analizeType)
        {
            cases.RemoveAll(c => c.Number == number);
            var sc = new RobotSimpleCase(number, name, nature, analizeType);
            cases.Add(sc);
            return sc;
        }
        public RobotSnowWindEngine SnowWindEngine { get; }
        public RobotCodeCmbEngine CodeCmbEngine { get; }
    }

    public partial class RobotSimpleCase
    {
        internal RobotSimpleCase(int number, string name, IRobotCaseNature nature, IRobotCaseAnalizeType analizeType)
        {
            Number = number; Name = name; Nature = nature; AnalizeType = analizeType;
        }
        public int Number { get; }
        public string Name { get; }
        public IRobotCaseNature Nature { get; }
        public IRobotCaseAnalizeType AnalizeType { get; }
        public RobotLoadRecordMngr Records { get; } = new RobotLoadRecordMngr();
    }

    /// <summary>The records of a case, 1-based.</summary>
    public partial class RobotLoadRecordMngr
    {
        internal readonly List<RobotLoadRecord> records = new List<RobotLoadRecord>();
        public int New(IRobotLoadRecordType type)
        {
            records.Add(new RobotLoadRecord(type));
            return records.Count;
        }
        public IRobotLoadRecord Get(int i) { return i >= 1 && i <= records.Count ? records[i - 1] : null; }
    }

    public partial interface IRobotLoadRecord
    {
        IRobotLoadRecordType Type { get; }
        void SetValue(int index, double value);
        RobotSelection Objects { get; }
    }

    /// <summary>Values by Robot's value slot, and the objects the record is applied to.</summary>
    public partial class RobotLoadRecord : IRobotLoadRecord
    {
        internal readonly SortedDictionary<int, double> values = new SortedDictionary<int, double>();
        internal RobotLoadRecord(IRobotLoadRecordType type)
        {
            Type = type;
            Objects = new RobotSelection(type == IRobotLoadRecordType.I_LRT_NODE_FORCE ? IRobotObjectType.I_OT_NODE : IRobotObjectType.I_OT_OBJECT);
        }
        public IRobotLoadRecordType Type { get; }
        public void SetValue(int index, double value) { values[index] = value; }
        public RobotSelection Objects { get; }
    }

    public partial class RobotCodeCmbEngine
    {
        internal RobotCodeCmbEngine(RobotCaseServer cases) { Params = new RobotCodeCmbGenerationParams(cases); }
        public RobotCodeCmbGenerationParams Params { get; }
    }

    public partial class RobotCodeCmbGenerationParams
    {
        internal RobotCodeCmbGenerationParams(RobotCaseServer cases) { activeCases = new RobotCodeCmbActiveCases(cases); }
        readonly RobotCodeCmbActiveCases activeCases;
        public bool AllBars { get; set; }
        public bool AllNodes { get; set; }
        public bool Simplified { get; set; }
        /// <summary>One entry per case of the structure, in case order.</summary>
        public RobotCodeCmbActiveCases ActiveCases { get { activeCases.Sync(); return activeCases; } }
        public RobotCodeCmbGroupServer Groups { get; } = new RobotCodeCmbGroupServer();
        public RobotCodeCmbGroupRelationServer Relations { get; } = new RobotCodeCmbGroupRelationServer();
    }

    public partial class RobotCodeCmbActiveCases
    {
        readonly RobotCaseServer cases;
        internal readonly List<RobotCodeCmbActiveCaseInfo> infos = new List<RobotCodeCmbActiveCaseInfo>();
        internal RobotCodeCmbActiveCases(RobotCaseServer cases) { this.cases = cases; }
        internal void Sync()
        {
            infos.RemoveAll(i => !cases.cases.Any(c => c.Number == i.Case));
            foreach (RobotSimpleCase c in cases.cases.OrderBy(c => c.Number))
                if (!infos.Any(i => i.Case == c.Number)) infos.Add(new RobotCodeCmbActiveCaseInfo(c.Number));
            infos.Sort((a, b) => a.Case.CompareTo(b.Case));
        }
        public int Count { get { return infos.Count; } }
        public object Get(int i) { return infos[i - 1]; }
    }

    public partial class RobotCodeCmbActiveCaseInfo
    {
        internal RobotCodeCmbActiveCaseInfo(int caseNumber) { Case = caseNumber; }
        internal int Case { get; }
        public bool IsSelected { get; set; }
    }

    /// <summary>Groups of cases per nature; New gives the group's number within its nature.</summary>
    public partial class RobotCodeCmbGroupServer
    {
        internal readonly List<Tuple<IRobotCaseNature, IRobotCodeCmbOperator, string>> groups = new List<Tuple<IRobotCaseNature, IRobotCodeCmbOperator, string>>();
        public int New(IRobotCaseNature nature, IRobotCodeCmbOperator op, string cases)
        {
            groups.Add(Tuple.Create(nature, op, cases));
            return GetCount(nature);
        }
        public int GetCount(IRobotCaseNature nature) { return groups.Count(g => g.Item1 == nature); }
    }

    public partial class RobotCodeCmbGroupRelationServer
    {
        internal readonly SortedDictionary<IRobotCaseNature, RobotCodeCmbGroupRelation> relations = new SortedDictionary<IRobotCaseNature, RobotCodeCmbGroupRelation>();
        public RobotCodeCmbGroupRelation Get(IRobotCaseNature nature)
        {
            return relations.TryGetValue(nature, out var r) ? r : new RobotCodeCmbGroupRelation(nature);
        }
        public void Set(RobotCodeCmbGroupRelation relation) { relations[relation.Nature] = relation; }
    }

    /// <summary>Rows (1-based) of groups joined by an operator.</summary>
    public partial class RobotCodeCmbGroupRelation
    {
        internal readonly List<Tuple<IRobotCodeCmbOperator, List<int>>> rows = new List<Tuple<IRobotCodeCmbOperator, List<int>>>();
        internal RobotCodeCmbGroupRelation(IRobotCaseNature nature) { Nature = nature; }
        internal IRobotCaseNature Nature { get; }
        public void Clear() { rows.Clear(); }
        public void NewRow(IRobotCodeCmbOperator op) { rows.Add(Tuple.Create(op, new List<int>())); }
        public void SetOperator(int row, IRobotCodeCmbOperator op) { rows[row - 1] = Tuple.Create(op, rows[row - 1].Item2); }
        public void AddGroup(int row, int group) { rows[row - 1].Item2.Add(group); }
    }

    public partial interface IRobotSnowWindEngine { void ShowParamsDlg(); }

    /// <summary>Holds the parameters and what was asked to be generated; generates no loads.</summary>
    public partial class RobotSnowWindEngine : IRobotSnowWindEngine
    {
        readonly RobotApplication app;
        internal readonly List<string> generated = new List<string>();
        internal RobotSnowWindEngine(RobotApplication app) { this.app = app; }
        public RobotSnowWindParams Params { get; } = new RobotSnowWindParams();
        public void Generate() { generated.Add("2D"); }
        public void Generate3D(RobotSWStruct3D structure) { generated.Add("3D " + structure.frames.Count + " frames"); }
        /// <summary>
        /// This stub only records the call in the application's call list. Robot opens its
        /// snow/wind parameters dialog here.
        /// </summary>
        public void ShowParamsDlg() { app.Calls.Add("SnowWind.ShowParamsDlg"); }
    }

    public partial class RobotSnowWindParams
    {
        public string Envelope { get; set; } = "";
        public double TotalDepth { get; set; }
        public double BaySpacing { get; set; }
    }

    /// <summary>Frames of a 3D snow/wind structure, 1-based, made when first asked for.</summary>
    public partial class RobotSWStruct3D
    {
        internal readonly List<RobotSWStruct3DFrame> frames = new List<RobotSWStruct3DFrame>();
        public RobotSWStruct3DFrame GetFrame(int i)
        {
            while (frames.Count < i) frames.Add(new RobotSWStruct3DFrame());
            return frames[i - 1];
        }
    }

    public partial class RobotSWStruct3DFrame
    {
        internal readonly List<RobotSWStruct3DElement> elems = new List<RobotSWStruct3DElement>();
        public int ElemCount { get { return elems.Count; } }
        /// <summary>Asking for ElemCount + 1 adds an element.</summary>
        public RobotSWStruct3DElement GetElem(int i)
        {
            while (elems.Count < i) elems.Add(new RobotSWStruct3DElement());
            return elems[i - 1];
        }
    }

    public partial class RobotSWStruct3DElement
    {
        public int Bar { get; set; }
        public bool IsFacadeLoaded { get; set; }
        public bool IsFacadeOnly { get; set; }
        public RobotNumbersArray Purlins { get; } = new RobotNumbersArray();
    }
}
