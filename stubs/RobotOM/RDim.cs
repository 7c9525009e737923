// Stand-in for Robot's steel design server (RDim, part of RobotOM): members, groups, dimensioning label data
// and the design calculation engine, which records what it is asked and computes nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public partial interface IRDimServer
    {
        IRDimServerMode Mode { get; set; }
        RDimConnection Connection { get; }
        IRDimCalcEngine CalculEngine { get; }
        IRDimGroups GroupsService { get; }
    }

    public partial class RDimServer : IRDimServer
    {
        internal readonly RDimGroups groups = new RDimGroups();
        internal RDimServer(RobotApplication app) { CalculEngine = new RDimCalcEngine(app); }
        public IRDimServerMode Mode { get; set; }
        public RDimConnection Connection { get; } = new RDimConnection();
        public IRDimCalcEngine CalculEngine { get; }
        public IRDimGroups GroupsService { get { return groups; } }
        public RDimMembers MembersService { get; } = new RDimMembers();
    }

    public partial class RDimConnection
    {
        public RDimStream GetStream() { return new RDimStream(); }
        public RDimGrpProfs GetGrpProfs() { return new RDimGrpProfs(); }
    }

    /// <summary>Text passed to the design server.</summary>
    public partial class RDimStream
    {
        internal string Text = "";
        public void WriteText(string text) { Text += text; }
        public void Clear() { Text = ""; }
    }

    /// <summary>Section families (per database alias) of a group.</summary>
    public partial class RDimGrpProfs
    {
        internal readonly SortedDictionary<string, string> families = new SortedDictionary<string, string>();
        internal readonly SortedDictionary<string, string> substitutes = new SortedDictionary<string, string>();
        public void Clear() { families.Clear(); substitutes.Clear(); }
        public void SetFamilies(string alias, RDimStream stream) { families[alias] = stream.Text; }
        public void SetSubsteFamilies(string alias, RDimStream stream) { substitutes[alias] = stream.Text; }
    }

    public partial interface IRDimGroups
    {
        RDimGroup New(int type, int number);
        RDimGroup Get(int number);
        void Save(RDimGroup group);
    }

    /// <summary>Design groups by number; a new group is kept once saved.</summary>
    public partial class RDimGroups : IRDimGroups
    {
        internal readonly SortedDictionary<int, RDimGroup> saved = new SortedDictionary<int, RDimGroup>();
        readonly Dictionary<int, RDimGroup> made = new Dictionary<int, RDimGroup>();
        public RDimGroup New(int type, int number) { return made[number] = new RDimGroup(number); }
        public RDimGroup Get(int number) { return saved.TryGetValue(number, out var g) ? g : made.TryGetValue(number, out g) ? g : null; }
        public void Save(RDimGroup group) { saved[group.Number] = group; }
    }

    public partial class RDimGroup
    {
        internal RDimGroup(int number) { Number = number; }
        public int Number { get; }
        public string Name { get; set; } = "";
        public string Material { get; set; } = "";
        internal string MembList = "";
        internal SortedDictionary<string, string> Families = new SortedDictionary<string, string>();
        public void SetMembList(RDimStream stream) { MembList = stream.Text; }
        public void SetProfs(RDimGrpProfs profs) { Families = new SortedDictionary<string, string>(profs.families); }
    }

    public partial class RDimMembers
    {
        internal readonly SortedDictionary<int, RDimMember> saved = new SortedDictionary<int, RDimMember>();
        public RDimMember New(int type, int number) { return new RDimMember(number); }
        public void Save(RDimMember member) { saved[member.Number] = member; }
    }

    /// <summary>A design member made of several bars.</summary>
    public partial class RDimMember
    {
        internal RDimMember(int number) { Number = number; }
        public int Number { get; }
        public string Name { get; set; } = "";
        public string DefDataName { get; set; } = "";
        internal string ComplexList = "";
        public void SetComplexList(RDimStream stream) { ComplexList = stream.Text; }
    }

    public partial interface IRDimCalcEngine
    {
        IRDimCalcParam GetCalcParam();
        void SetCalcParam(IRDimCalcParam param);
        void Solve(object progress);
        RDimCalcResults Results();
    }

    /// <summary>Records the design calls in the application's Calls; computes nothing.</summary>
    public partial class RDimCalcEngine : IRDimCalcEngine
    {
        readonly RobotApplication app;
        IRDimCalcParam param = new RDimCalcParam();
        internal RDimCalcEngine(RobotApplication app) { this.app = app; }
        public IRDimCalcParam GetCalcParam() { return param; }
        public void SetCalcParam(IRDimCalcParam param) { this.param = param; }
        /// <summary>
        /// No design is run and the progress argument is ignored. Only the verification type,
        /// object list, load list and optimization flag reach the recorded call, so limit states
        /// set on the parameters change nothing here, whereas Robot's Solve checks the listed
        /// objects under them.
        /// </summary>
        public void Solve(object progress)
        {
            var p = (RDimCalcParam)param;
            app.Calls.Add("RDim.Solve " + p.VerifType + " '" + p.Objects + "' loads '" + p.Loads + "' optimization " + p.Optim.Optimization);
        }
        public RDimCalcResults Results() { return new RDimCalcResults(app); }
    }

    public partial class RDimCalcResults
    {
        readonly RobotApplication app;
        internal RDimCalcResults(RobotApplication app) { this.app = app; }
        /// <summary>
        /// No forces are computed, so every section passes: each group's bars (a design member's bars included) get
        /// the lightest section (least area) of the group's families in the databases; a changed section voids the results.
        /// </summary>
        public void ReplaceAllProfiles()
        {
            app.Calls.Add("RDim.ReplaceAllProfiles");
            RobotStructure str = app.Project.Structure;
            foreach (RDimGroup g in app.Project.RDim.groups.saved.Values)
            {
                string lightest = g.Families.Where(f => RobotSectionCatalog.Databases.ContainsKey(f.Key))
                    .SelectMany(f => RobotSectionCatalog.Databases[f.Key].Where(s => s.Key.StartsWith(f.Value.Trim() + " ")))
                    .OrderBy(s => 2 * s.Value[1] * s.Value[3] + (s.Value[0] - 2 * s.Value[3]) * s.Value[2]).Select(s => s.Key).FirstOrDefault();
                if (lightest == null) continue;
                if (str.Labels.Exist(IRobotLabelType.I_LT_BAR_SECTION, lightest) == 0)
                    str.Labels.Store(str.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, lightest));
                foreach (int n in Numbers(g.MembList))
                    foreach (int b in app.Project.RDim.MembersService.saved.TryGetValue(n, out RDimMember m) ? Numbers(m.ComplexList) : new[] { n })
                    {
                        RobotBar bar = str.Bars.Get(b);
                        if (bar == null || bar.GetLabelName(IRobotLabelType.I_LT_BAR_SECTION) == lightest) continue;
                        bar.SetLabelName(IRobotLabelType.I_LT_BAR_SECTION, lightest);
                        str.Results.Available = 0;
                    }
            }
        }
        static IEnumerable<int> Numbers(string list) { return list.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse); }
        /// <summary>Writes the design note, rd_res.rtf in the project directory: the objects and each group's families and material.</summary>
        public void MakeNote(RDimStream stream, string a, string b)
        {
            string note = "design of '" + stream.Text + "'" + string.Concat(app.Project.RDim.groups.saved.Values.Select(g =>
                @"\par " + g.Name + ": " + string.Join(", ", g.Families.Values.Select(f => f.Trim())) + " " + g.Material));
            // Arguments a and b are ignored, and the note carries no design results, unlike
            // Robot's calculation note, which reports them.
            System.IO.File.WriteAllText(app.Preferences.GetDirectory(IRobotDirectory.I_DT_PROJECT) + "rd_res.rtf", @"{\rtf1\ansi " + note + "}");
        }
    }

    public partial interface IRDimCalcParam
    {
        void SetObjsList(IRDimCalcParamVerifType type, RDimStream stream);
        void SetLimitState(IRDimCalcParamLimitStateType type, int on);
        void SetLoadsList(RDimStream stream);
        IRDimOptimParam GetOptimParam();
        void SetOptimParam(IRDimOptimParam optim);
    }

    public partial class RDimCalcParam : IRDimCalcParam
    {
        internal IRDimCalcParamVerifType VerifType;
        internal string Objects = "", Loads = "";
        internal readonly Dictionary<IRDimCalcParamLimitStateType, int> LimitStates = new Dictionary<IRDimCalcParamLimitStateType, int>();
        internal IRDimOptimParam Optim = new RDimOptimParam();
        public void SetObjsList(IRDimCalcParamVerifType type, RDimStream stream) { VerifType = type; Objects = stream.Text; }
        public void SetLimitState(IRDimCalcParamLimitStateType type, int on) { LimitStates[type] = on; }
        public void SetLoadsList(RDimStream stream) { Loads = stream.Text; }
        public IRDimOptimParam GetOptimParam() { return Optim; }
        public void SetOptimParam(IRDimOptimParam optim) { Optim = optim; }
    }

    public partial interface IRDimOptimParam { int Optimization { get; set; } }
    public partial class RDimOptimParam : IRDimOptimParam { public int Optimization { get; set; } }

    public partial interface IRDimMembDefData
    {
        IRDimMembDefType Type { get; set; }
        object CodeParams { get; set; }
        int CantileverMode { get; set; }
        void SetIntPsCoordValueType(IRDimMembDefIntPsDataType type, int valueType);
        void SetIntPtValues(IRDimMembDefIntPsDataType type, int index, double coordinate, double value);
        void SetDeflYZRelLimit(IRDimMembDefDeflDataType type, double limit);
        void SetDeflectionYZ(IRDimMembDefDeflDataType type, int on);
        void SetDisplXYRelLimit(IRDimMembDefDispDataType type, double limit);
        void SetDisplacementXY(IRDimMembDefDispDataType type, int on);
        void SetLengthYZUV(IRDimMembDefLengthDataType type, double length);
    }

    /// <summary>Data of a dimensioning label; its code parameters follow the project's active steel code.</summary>
    public partial class RDimMembDefData : RobotLabelData, IRDimMembDefData
    {
        internal SortedDictionary<string, string> settings = new SortedDictionary<string, string>();
        internal RDimMembDefData(string steelCode)
        {
            // A code that matches none of these four tests leaves CodeParams null here, whereas
            // Robot also gives a parameter object for its other steel codes.
            if (steelCode.Contains("CM66")) CodeParams = new RDimMembParamsCM66();
            else if (steelCode.StartsWith("ANSI/AISC 360")) CodeParams = new RDimMembParamsANS();
            else if (steelCode.Contains("1993-1") && steelCode.Contains("A1:2014")) CodeParams = new RDimMembParamsE32();
            else if (steelCode.Contains("1993-1")) CodeParams = new RDimMembParamsEC3();
        }
        public IRDimMembDefType Type { get; set; }
        public object CodeParams { get; set; }
        public int CantileverMode { get { return Get("CantileverMode"); } set { settings["CantileverMode"] = value.ToString(); } }
        int Get(string key) { return settings.TryGetValue(key, out string v) ? int.Parse(v) : 0; }
        public void SetIntPsCoordValueType(IRDimMembDefIntPsDataType type, int valueType) { settings[type + ".coord"] = valueType.ToString(); }
        public void SetIntPtValues(IRDimMembDefIntPsDataType type, int index, double coordinate, double value)
        {
            settings[type + "[" + index + "]"] = RobotApplication.F(coordinate) + ":" + RobotApplication.F(value);
        }
        public void SetDeflYZRelLimit(IRDimMembDefDeflDataType type, double limit) { settings[type + ".limit"] = RobotApplication.F(limit); }
        public void SetDeflectionYZ(IRDimMembDefDeflDataType type, int on) { settings[type.ToString()] = on.ToString(); }
        public void SetDisplXYRelLimit(IRDimMembDefDispDataType type, double limit) { settings[type + ".limit"] = RobotApplication.F(limit); }
        public void SetDisplacementXY(IRDimMembDefDispDataType type, int on) { settings[type.ToString()] = on.ToString(); }
        public void SetLengthYZUV(IRDimMembDefLengthDataType type, double length) { settings[type.ToString()] = RobotApplication.F(length); }
        internal override object Copy()
        {
            var c = (RDimMembDefData)MemberwiseClone();
            c.settings = new SortedDictionary<string, string>(settings);
            return c;
        }
    }

    public partial interface IRDimMembParamsCM66
    {
        IRDimBuckDiagramCM66 BucklingDiagramY { get; set; }
        IRDimBuckDiagramCM66 BucklingDiagramZ { get; set; }
        IRDimLaterBuckTypeCM66 LatBuckType { get; set; }
        IRDimLoadLevelCM66 LoadLevel { get; set; }
        IRDimLoadTypeCM66 LoadTypeY { get; set; }
        IRDimLoadTypeCM66 LoadTypeZ { get; set; }
        IRDimLatBuckCoefDiagramCM66 LatBuckCoef_LowFlan { get; set; }
        IRDimLatBuckCoefDiagramCM66 LatBuckCoef_UppFlan { get; set; }
        double BuckLenghtCoeffY { get; set; }
        double BuckLenghtCoeffZ { get; set; }
    }

    public partial class RDimMembParamsCM66 : IRDimMembParamsCM66
    {
        public IRDimBuckDiagramCM66 BucklingDiagramY { get; set; }
        public IRDimBuckDiagramCM66 BucklingDiagramZ { get; set; }
        public IRDimLaterBuckTypeCM66 LatBuckType { get; set; }
        public IRDimLoadLevelCM66 LoadLevel { get; set; }
        public IRDimLoadTypeCM66 LoadTypeY { get; set; }
        public IRDimLoadTypeCM66 LoadTypeZ { get; set; }
        public IRDimLatBuckCoefDiagramCM66 LatBuckCoef_LowFlan { get; set; }
        public IRDimLatBuckCoefDiagramCM66 LatBuckCoef_UppFlan { get; set; }
        public double BuckLenghtCoeffY { get; set; }
        public double BuckLenghtCoeffZ { get; set; }
    }

    public partial interface IRDimMembParamsEC3
    {
        IRDimBuckDiagramEC3 BucklingDiagramY { get; set; }
        IRDimBuckDiagramEC3 BucklingDiagramZ { get; set; }
        IRDimLaterBuckTypeEC3 LatBuckType { get; set; }
        IRDimLoadLevelEC3 LoadLevel { get; set; }
        IRDimLoadTypeEC3 LoadTypeY { get; set; }
        IRDimLoadTypeEC3 LoadTypeZ { get; set; }
        IRDimLatBuckCoeffDiagramEC3 LatCoeffLowerFlange { get; set; }
        IRDimLatBuckCoeffDiagramEC3 LatCoeffUpperFlange { get; set; }
    }

    public partial class RDimMembParamsEC3 : IRDimMembParamsEC3
    {
        public IRDimBuckDiagramEC3 BucklingDiagramY { get; set; }
        public IRDimBuckDiagramEC3 BucklingDiagramZ { get; set; }
        public IRDimLaterBuckTypeEC3 LatBuckType { get; set; }
        public IRDimLoadLevelEC3 LoadLevel { get; set; }
        public IRDimLoadTypeEC3 LoadTypeY { get; set; }
        public IRDimLoadTypeEC3 LoadTypeZ { get; set; }
        public IRDimLatBuckCoeffDiagramEC3 LatCoeffLowerFlange { get; set; }
        public IRDimLatBuckCoeffDiagramEC3 LatCoeffUpperFlange { get; set; }
    }

    public partial interface IRDimMembParamsE32
    {
        IRDimBuckDiagramE32 BucklingDiagramY { get; set; }
        IRDimBuckDiagramE32 BucklingDiagramZ { get; set; }
        bool LateralBuckling { get; set; }
        IRDimLoadLevelE32 LoadLevel { get; set; }
        IRDimLoadTypeE32 LoadTypeY { get; set; }
        IRDimLoadTypeE32 LoadTypeZ { get; set; }
        IRDimLatBuckCoeffDiagramE32 LatCoeffLowerFlange { get; set; }
        IRDimLatBuckCoeffDiagramE32 LatCoeffUpperFlange { get; set; }
    }

    public partial class RDimMembParamsE32 : IRDimMembParamsE32
    {
        public IRDimBuckDiagramE32 BucklingDiagramY { get; set; }
        public IRDimBuckDiagramE32 BucklingDiagramZ { get; set; }
        public bool LateralBuckling { get; set; }
        public IRDimLoadLevelE32 LoadLevel { get; set; }
        public IRDimLoadTypeE32 LoadTypeY { get; set; }
        public IRDimLoadTypeE32 LoadTypeZ { get; set; }
        public IRDimLatBuckCoeffDiagramE32 LatCoeffLowerFlange { get; set; }
        public IRDimLatBuckCoeffDiagramE32 LatCoeffUpperFlange { get; set; }
    }

    public partial interface IRDimMembParamsANS
    {
        IRDimBuckDiagramANS BucklingDiagramY { get; set; }
        IRDimBuckDiagramANS BucklingDiagramZ { get; set; }
        int LatBuck { get; set; }
        IRDimLatBuckCbCoeffDiagramANS LatBuckCbCoeffDiagram { get; set; }
        IRDimLatBuckCoefDiagramANS LatBuckCoef_LowFlan { get; set; }
        IRDimLatBuckCoefDiagramANS LatBuckCoef_UppFlan { get; set; }
    }

    public partial class RDimMembParamsANS : IRDimMembParamsANS
    {
        public IRDimBuckDiagramANS BucklingDiagramY { get; set; }
        public IRDimBuckDiagramANS BucklingDiagramZ { get; set; }
        public int LatBuck { get; set; }
        public IRDimLatBuckCbCoeffDiagramANS LatBuckCbCoeffDiagram { get; set; }
        public IRDimLatBuckCoefDiagramANS LatBuckCoef_LowFlan { get; set; }
        public IRDimLatBuckCoefDiagramANS LatBuckCoef_UppFlan { get; set; }
    }
}
