// Stand-in for Robot's COM library RobotOM: the application, project, preferences, views, print engine and
// calculation engine. It holds what the plug-in sets and computes no analysis. WriteModelText dumps the model.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace RobotOM
{
    public partial interface IRobotApplication { RobotProject Project { get; } }

    public partial class RobotApplication : IRobotApplication
    {
        /// <summary>A Robot with a new project in metric units.</summary>
        public RobotApplication() : this(false) { }
        /// <summary>A Robot with a new project; imperialUnits picks imperial length units (US databases, codes, materials).</summary>
        public RobotApplication(bool imperialUnits)
        {
            ImperialUnits = imperialUnits;
            Preferences = new RobotPreferences(this);
            Kernel = new RobotKernel(this);
            Project = new RobotProject(this);
        }
        public bool ImperialUnits { get; }
        /// <summary>The host calls that leave no trace in the model (dialogs, calculations, licence checks), in order.</summary>
        public List<string> Calls { get; } = new List<string>();
        public RobotProject Project { get; }
        /// <summary>
        /// The value is only stored: setting it to 0 hides nothing in this stub, while in Robot it
        /// switches the visible user interface off.
        /// </summary>
        public int Interactive { get; set; } = 1;
        public RobotKernel Kernel { get; }
        public RobotPreferences Preferences { get; }
        /// <summary>The stand-in is the Is360 kind of installation; only a test's own call changes that.</summary>
        public bool Is360 { get; private set; } = true;
        public void SetIs360(bool is360) { Is360 = is360; }
        /// <summary>The stand-in holds no entitlement: every check is refused.</summary>
        public IRobotLicenseEntitlementStatus LicenseCheckEntitlement(IRobotLicenseEntitlement entitlement)
        {
            Calls.Add("LicenseCheckEntitlement " + entitlement);
            return IRobotLicenseEntitlementStatus.I_LES_REFUSED;
        }

        /// <summary>Writes what the host holds as plain text: nodes, bars, labels, objects, cases, combinations, design, printouts.</summary>
        public void WriteModelText(string path)
        {
            var s = new StringBuilder();
            RobotStructure str = Project.Structure;
            s.AppendLine("Robot model (stand-in), " + (ImperialUnits ? "imperial" : "metric") + ", steel code " + Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL));
            s.AppendLine("Nodes " + str.Nodes.items.Count);
            foreach (RobotNode n in str.Nodes.items.Values)
                s.AppendLine("  " + n.Number + ": " + F(n.X) + " " + F(n.Y) + " " + F(n.Z) + n.LabelsText());
            s.AppendLine("Bars " + str.Bars.items.Count);
            foreach (RobotBar b in str.Bars.items.Values)
                s.AppendLine("  " + b.Number + ": " + b.StartNode + "-" + b.EndNode + " gamma " + F(b.Gamma) + (b.TrussBar ? " truss" : "") + (b.AnalyzeTTMethod ? "" : " noTT") + b.LabelsText()
                    + (b.Start.label != null ? " bracket start " + b.Start.label : "") + (b.End.label != null ? " bracket end " + b.End.label : ""));
            s.AppendLine("Objects " + str.Objects.items.Count);
            foreach (RobotObjObject o in str.Objects.items.Values)
                s.AppendLine("  " + o.Number + ": contour " + string.Join(" ", o.Points.Select(p => "(" + F(p[0]) + "," + F(p[1]) + "," + F(p[2]) + ")")) + o.LabelsText());
            s.AppendLine("Labels");
            foreach (RobotLabel l in str.Labels.stored)
                s.AppendLine("  " + l.Type + " " + l.Name + ": " + DataText(l.Data));
            s.AppendLine("Cases " + str.Cases.cases.Count);
            foreach (RobotSimpleCase c in str.Cases.cases)
            {
                s.AppendLine("  " + c.Number + " " + c.Name + " " + c.Nature + " " + c.AnalizeType);
                foreach (RobotLoadRecord r in c.Records.records)
                    s.AppendLine("    " + r.Type + " " + string.Join(" ", r.values.Select(v => "v" + v.Key + "=" + F(v.Value))) + " objects " + string.Join(" ", r.Objects.numbers));
            }
            RobotCodeCmbGenerationParams cmb = str.Cases.CodeCmbEngine.Params;
            s.AppendLine("Code combinations allBars " + cmb.AllBars + " allNodes " + cmb.AllNodes + " simplified " + cmb.Simplified
                + " selected cases " + string.Join(" ", cmb.ActiveCases.infos.Where(i => i.IsSelected).Select(i => i.Case)));
            foreach (var g in cmb.Groups.groups)
                s.AppendLine("  group " + g.Item1 + " " + g.Item2 + " '" + g.Item3 + "'");
            foreach (RobotCodeCmbGroupRelation r in cmb.Relations.relations.Values)
                s.AppendLine("  relation " + r.Nature + ": " + string.Join("; ", r.rows.Select(w => w.Item1 + " " + string.Join(",", w.Item2))));
            RobotSnowWindEngine sw = str.Cases.SnowWindEngine;
            if (sw.generated.Count > 0)
                s.AppendLine("Snow/wind " + string.Join(", ", sw.generated) + ": envelope '" + sw.Params.Envelope + "' depth " + F(sw.Params.TotalDepth) + " bay spacing " + F(sw.Params.BaySpacing));
            RDimServer rd = Project.RDim;
            s.AppendLine("Design members " + rd.MembersService.saved.Count);
            foreach (RDimMember m in rd.MembersService.saved.Values)
                s.AppendLine("  " + m.Number + ": bars " + m.ComplexList.Trim() + " name '" + m.Name + "' def '" + m.DefDataName + "'");
            s.AppendLine("Design groups " + rd.groups.saved.Count);
            foreach (RDimGroup g in rd.groups.saved.Values)
                s.AppendLine("  " + g.Number + ": " + g.Name + " material " + g.Material + " members " + g.MembList.Trim()
                    + " families " + string.Join("; ", g.Families.Select(f => f.Key + ":" + f.Value.Trim())));
            s.AppendLine("Printouts " + Project.PrintEngine.Printouts.Count);
            foreach (string p in Project.PrintEngine.Printouts)
                s.AppendLine("  " + p);
            File.WriteAllText(path, s.ToString());
        }

        internal static string F(double v) { return v.ToString("0.######", CultureInfo.InvariantCulture); }

        static string DataText(object data)
        {
            switch (data)
            {
                case RobotBarSectionData d: return d.ShapeType + " db " + d.GetAlias(0) + " h " + F(d.GetValue(IRobotBarSectionDataValue.I_BSDV_H)) + " b " + F(d.GetValue(IRobotBarSectionDataValue.I_BSDV_B));
                case RobotMaterialData d: return d.Type + " E " + F(d.E) + " RE " + F(d.RE) + " RO " + F(d.RO);
                case RobotNodeSupportData d: return "UX" + d.UX + " UY" + d.UY + " UZ" + d.UZ + " RX" + d.RX + " RY" + d.RY + " RZ" + d.RZ;
                case RobotBarReleaseData d: return "start " + d.StartNode + " end " + d.EndNode;
                case RDimMembDefData d: return d.Type + " " + string.Join(" ", d.settings.Select(v => v.Key + "=" + v.Value));
                default: return data?.ToString() ?? "";
            }
        }
    }

    public partial class RobotKernel
    {
        readonly RobotApplication app;
        internal RobotKernel(RobotApplication app) { this.app = app; }
        /// <summary>Only the steel design server ("RDimServer") is an extension of this Robot.</summary>
        public object GetExtension(string name) { return name == "RDimServer" ? app.Project.RDim : null; }
    }

    public partial class RobotPreferences
    {
        readonly RobotApplication app;
        internal RobotPreferences(RobotApplication app) { this.app = app; }
        public bool CloudCalculationsEnabled { get; set; }
        /// <summary>The project's own folder, made when first asked for. Directories end with a separator, as the callers append file names.</summary>
        public string GetDirectory(IRobotDirectory directory)
        {
            // The IRobotDirectory argument is ignored here, so every kind of directory asked for
            // gives this same project folder, whereas Robot returns the folder that the argument
            // names.
            Directory.CreateDirectory(app.Project.Folder);
            return app.Project.Folder;
        }
    }

    public partial class RobotProject
    {
        readonly RobotApplication app;
        internal RobotProject(RobotApplication app)
        {
            this.app = app;
            ViewMngr = new RobotViewManager(app);
            PrintEngine = new RobotPrintEngine();
            CalcEngine = new RobotCalcEngine(app);
            Reset();
        }
        void Reset()
        {
            Preferences = new RobotProjectPreferences(app.ImperialUnits);
            Structure = new RobotStructure(this);
            RDim = new RDimServer(app);
            Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        }
        internal RobotApplication App { get { return app; } }
        public RobotStructure Structure { get; private set; }
        public RobotProjectPreferences Preferences { get; private set; }
        public RobotViewManager ViewMngr { get; }
        public RobotCalcEngine CalcEngine { get; }
        public RobotPrintEngine PrintEngine { get; }
        internal RDimServer RDim { get; private set; }
        /// <summary>Each project's own folder, where its files (the design note) are kept.</summary>
        internal string Folder { get; private set; }
        /// <summary>A new project: empty structure with the starting labels, default preferences and codes.</summary>
        public void New(IRobotProjectType type)
        {
            app.Calls.Add("Project.New " + type);
            // The project type is only recorded in Calls, and every type gives the same reset,
            // whereas Robot opens a new project of the requested kind.
            Reset();
        }
    }

    public partial class RobotProjectPreferences
    {
        readonly Dictionary<IRobotCodeType, string> codes;
        /// <summary>Code numbers the host knows (climatic codes are asked for by number).</summary>
        static readonly Dictionary<string, int> codeNumbers = new Dictionary<string, int> { { "EN 1991-1-3/4:2005", 253 }, { "ASCE 7-10", 260 } };
        internal RobotProjectPreferences(bool imperial)
        {
            string steel = imperial ? "ANSI/AISC 360-10" : "EN 1993-1:2005/A1:2014";
            string climatic = imperial ? "ASCE 7-10" : "EN 1991-1-3/4:2005";
            codes = new Dictionary<IRobotCodeType, string> {
                { IRobotCodeType.I_CT_STEEL, steel }, { IRobotCodeType.I_CT_STEEL_STRUCTURES, steel }, { IRobotCodeType.I_CT_USA_GOST, "" },
                { IRobotCodeType.I_CT_CLIMATIC, climatic }, { IRobotCodeType.I_CT_SNOW_WIND, climatic },
                { IRobotCodeType.I_CT_CODE_COMBINATIONS, imperial ? "ASCE 7-10" : "EN 1990:2002" },
                { IRobotCodeType.I_CT_STEEL_CONNECTIONS, imperial ? "ANSI/AISC 360-10" : "EN 1993-1-8:2005" } };
            Materials = new RobotMaterialPreferences(imperial);
            SectionsActive = new RobotSectionDatabaseList();
            SectionsActive.Add(imperial ? "AISC" : "EURO");
        }
        public string GetActiveCode(IRobotCodeType type) { return codes[type]; }
        public void SetActiveCode(IRobotCodeType type, string name) { codes[type] = name; }
        /// <summary>0 for a code the host does not know by number.</summary>
        public int GetActiveCodeNumber(IRobotCodeType type) { return codeNumbers.TryGetValue(codes[type], out int n) ? n : 0; }
        public RobotMaterialPreferences Materials { get; }
        public RobotSectionDatabaseList SectionsActive { get; }
    }

    public partial class RobotMaterialPreferences
    {
        readonly Dictionary<IRobotMaterialType, string> defaults;
        internal RobotMaterialPreferences(bool imperial)
        {
            defaults = new Dictionary<IRobotMaterialType, string> {
                { IRobotMaterialType.I_MT_STEEL, imperial ? "A992-50" : "S235" },
                { IRobotMaterialType.I_MT_CONCRETE, "C25/30" }, { IRobotMaterialType.I_MT_SLAB, "C25/30" } };
        }
        public string GetDefault(IRobotMaterialType type) { return defaults.TryGetValue(type, out string n) ? n : ""; }
    }

    /// <summary>The active section databases, 1-based. Only databases the host has can be added.</summary>
    public partial class RobotSectionDatabaseList
    {
        internal readonly List<string> names = new List<string>();
        public int Count { get { return names.Count; } }
        public string Get(int i) { return names[i - 1]; }
        /// <summary>The 1-based position, or 0 when not active.</summary>
        public int Find(string name) { return names.IndexOf(name) + 1; }
        /// <summary>The 1-based position, or 0 when the host has no such database.</summary>
        public int Add(string name)
        {
            if (!RobotSectionCatalog.Databases.ContainsKey(name)) return 0;
            if (Find(name) == 0) names.Add(name);
            return Find(name);
        }
    }

    public partial class RobotViewManager
    {
        readonly RobotApplication app;
        readonly Dictionary<int, RobotView> views = new Dictionary<int, RobotView>();
        internal RobotViewManager(RobotApplication app) { this.app = app; }
        /// <summary>The host's managers are not shown here; the call is recorded as "ShowDialog id".</summary>
        public void ShowDialog(IRobotDialogId dialog, int parentHwnd, bool modal) { app.Calls.Add("ShowDialog " + (int)dialog); }
        public RobotView GetView(int number)
        {
            if (!views.ContainsKey(number)) views[number] = new RobotView(app);
            return views[number];
        }
    }

    public partial class RobotView
    {
        readonly RobotApplication app;
        internal RobotView(RobotApplication app) { this.app = app; }
        public IRobotViewProjection Projection { get; set; }
        public RobotViewDisplayParams ParamsDisplay { get; } = new RobotViewDisplayParams();
        /// <summary>
        /// Nothing is redrawn and the argument is ignored; the call only adds an entry to Calls.
        /// </summary>
        public void Redraw(int all) { app.Calls.Add("View.Redraw"); }
    }

    public partial class RobotViewDisplayParams
    {
        readonly HashSet<IRobotViewDisplayAttributes> on = new HashSet<IRobotViewDisplayAttributes>();
        public void Set(IRobotViewDisplayAttributes attribute, bool value) { if (value) on.Add(attribute); else on.Remove(attribute); }
        public bool IsOn(IRobotViewDisplayAttributes attribute) { return on.Contains(attribute); }
    }

    public partial class RobotPrintEngine
    {
        public IRobotReportTemplateMngr ReportTemplates { get; } = new RobotReportTemplateMngr();
        /// <summary>What was printed, one line each (written by the print calls).</summary>
        internal readonly List<string> Printouts = new List<string>();
    }

    public partial interface IRobotReportTemplateMngr
    {
        int Count { get; }
        string Get(int i);
    }

    /// <summary>The host's report templates, 1-based, by name.</summary>
    public partial class RobotReportTemplateMngr : IRobotReportTemplateMngr
    {
        internal readonly List<string> names = new List<string> { "Nodes", "Bars", "Sections", "Materials", "Supports", "Load cases", "Combinations", "Reactions", "Displacements", "Steel design" };
        public int Count { get { return names.Count; } }
        public string Get(int i) { return names[i - 1]; }
    }

    /// <summary>No analysis is computed: a model with bars is reported as calculated and its results as available.</summary>
    public partial class RobotCalcEngine
    {
        readonly RobotApplication app;
        internal RobotCalcEngine(RobotApplication app) { this.app = app; }
        /// <summary>
        /// No calculation model is built here; the call only leaves an entry in Calls, while Robot
        /// generates its calculation model at this point.
        /// </summary>
        public void GenerateModel() { app.Calls.Add("GenerateModel"); }
        public IRobotCalculationStatus CalculateEx(IRobotCalculationMode mode)
        {
            // The mode only goes into Calls and changes nothing in the outcome, which rests on the
            // bar count alone.
            app.Calls.Add("CalculateEx " + mode);
            bool ok = app.Project.Structure.Bars.items.Count > 0;
            app.Project.Structure.Results.Available = ok ? 1 : 0;
            return ok ? IRobotCalculationStatus.I_CS_OK : IRobotCalculationStatus.I_CS_ERROR;
        }
    }

    /// <summary>Implemented by the plug-in: answers report variables while Robot prints a note.</summary>
    public partial interface IRobotVariableMngrExtension
    {
        bool GetValue(string name, ref string value);
        bool GetIndexedValue(string name, int index, int maxIndex, ref string value);
    }
}
