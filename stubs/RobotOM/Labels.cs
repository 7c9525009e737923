// Stand-in for Robot's COM library RobotOM: the label server and label data (sections, materials, supports,
// releases, dimensioning), the host's section and material databases with a small starting set of labels,
// and the joint types the Robot tools name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RobotOM
{
    public partial interface IRobotLabel
    {
        string Name { get; }
        IRobotLabelType Type { get; }
        object Data { get; }
    }

    public partial class RobotLabel : IRobotLabel
    {
        internal RobotLabel(IRobotLabelType type, string name, object data) { Type = type; Name = name; Data = data; }
        public string Name { get; }
        public IRobotLabelType Type { get; }
        public object Data { get; }
    }

    /// <summary>
    /// Labels of the project by type and name. Create gives an unstored label whose data is a copy of the
    /// stored label of that name, else loaded from the host's databases (sections, materials), else blank.
    /// </summary>
    public partial class RobotLabelServer
    {
        readonly RobotStructure str;
        internal readonly List<RobotLabel> stored = new List<RobotLabel>();
        readonly Dictionary<IRobotLabelType, string> defaults = new Dictionary<IRobotLabelType, string>();

        internal RobotLabelServer(RobotStructure str)
        {
            this.str = str;
            bool imperial = str.Project.App.ImperialUnits;
            foreach (string s in imperial ? new[] { "W12X26", "W14X30" } : new[] { "HEA 200", "IPE 300" })
                Store(Create(IRobotLabelType.I_LT_BAR_SECTION, s));
            foreach (string m in imperial ? new[] { "A36", "A992-50", "C25/30" } : new[] { "S235", "S355", "C25/30" })
                Store(Create(IRobotLabelType.I_LT_MATERIAL, m));
            Store(Create(IRobotLabelType.I_LT_SLAB_MATERIAL, "C25/30"));
            foreach (string t in new[] { "TH200", "TH300" })
                Store(Create(IRobotLabelType.I_LT_SLAB_THICKNESS, t));
            foreach (int r in new[] { 1, 0 })
            {
                var label = (RobotLabel)Create(IRobotLabelType.I_LT_NODAL_SUPPORT, r == 1 ? "Fixed" : "Pinned");
                var d = (RobotNodeSupportData)label.Data;
                d.UX = d.UY = d.UZ = 1;
                d.RX = d.RY = d.RZ = r;
                Store(label);
            }
            defaults[IRobotLabelType.I_LT_BAR_SECTION] = imperial ? "W12X26" : "HEA 200";
            defaults[IRobotLabelType.I_LT_MATERIAL] = imperial ? "A992-50" : "S235";
            defaults[IRobotLabelType.I_LT_SLAB_MATERIAL] = "C25/30";
            defaults[IRobotLabelType.I_LT_SLAB_THICKNESS] = "TH200";
            defaults[IRobotLabelType.I_LT_NODAL_SUPPORT] = "Pinned";
        }

        RobotLabel Find(IRobotLabelType type, string name) { return stored.FirstOrDefault(l => l.Type == type && l.Name == name); }

        public IRobotLabel Create(IRobotLabelType type, string name)
        {
            RobotLabel old = Find(type, name);
            object data = old != null && old.Data is RobotLabelData d ? d.Copy() : NewData(type, name);
            return new RobotLabel(type, name, data);
        }

        object NewData(IRobotLabelType type, string name)
        {
            object data = null;
            switch (type)
            {
                case IRobotLabelType.I_LT_BAR_SECTION:
                    var section = new RobotBarSectionData(str.Project.Preferences);
                    if (name.Length > 0) section.LoadFromDBase(name);
                    data = section;
                    break;
                case IRobotLabelType.I_LT_MATERIAL:
                case IRobotLabelType.I_LT_SLAB_MATERIAL:
                    data = new RobotMaterialData(name);
                    break;
                case IRobotLabelType.I_LT_NODAL_SUPPORT: data = new RobotNodeSupportData(); break;
                case IRobotLabelType.I_LT_BAR_RELEASE: data = new RobotBarReleaseData(); break;
                case IRobotLabelType.I_LT_BAR_DIMENSIONING: data = new RDimMembDefData(str.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL)); break;
            }
            CreateData(type, name, ref data);
            return data;
        }

        /// <summary>Data of the label kinds written by other parts of the stand-in (set when it is left null here).</summary>
        partial void CreateData(IRobotLabelType type, string name, ref object data);

        /// <summary>Keeps the label under its name, replacing a stored one of that name.</summary>
        public void Store(IRobotLabel label)
        {
            RobotLabel old = Find(label.Type, label.Name);
            if (old != null) stored[stored.IndexOf(old)] = (RobotLabel)label;
            else stored.Add((RobotLabel)label);
        }
        public int Exist(IRobotLabelType type, string name) { return Find(type, name) != null ? 1 : 0; }
        public IRobotLabel Get(IRobotLabelType type, string name) { return Find(type, name); }
        public bool IsAvailable(IRobotLabelType type, string name) { return Find(type, name) != null; }
        public void Delete(IRobotLabelType type, string name) { stored.RemoveAll(l => l.Type == type && l.Name == name); }
        public string GetDefault(IRobotLabelType type) { return defaults.TryGetValue(type, out string n) ? n : ""; }
        public RobotNamesArray GetAvailableNames(IRobotLabelType type) { return new RobotNamesArray(stored.Where(l => l.Type == type).Select(l => l.Name)); }
    }

    /// <summary>Label data; a created label gets a copy of the stored one.</summary>
    public partial class RobotLabelData
    {
        internal virtual object Copy() { return MemberwiseClone(); }
    }

    public partial interface IRobotBarSectionData
    {
        IRobotBarSectionType Type { get; }
        IRobotBarSectionShapeType ShapeType { get; }
        bool IsConcrete { get; }
        int NonstdCount { get; }
        IRobotBarSectionNonstdData GetNonstd(int i);
        IRobotBarSectionComplexData Members { get; }
        double GetValue(IRobotBarSectionDataValue value);
        bool LoadFromDBase(string name);
    }

    /// <summary>A standard section, read from the active section databases by name (dimensions in metres).</summary>
    public partial class RobotBarSectionData : RobotLabelData, IRobotBarSectionData
    {
        readonly RobotProjectPreferences preferences;
        Dictionary<IRobotBarSectionDataValue, double> values = new Dictionary<IRobotBarSectionDataValue, double>();
        string database = "";
        internal RobotBarSectionData(RobotProjectPreferences preferences) { this.preferences = preferences; }
        public string Name { get; private set; } = "";
        /// <summary>
        /// Type, ShapeType's default, IsConcrete, NonstdCount, GetNonstd and Members give fixed
        /// answers in this stub: standard, not concrete, no non-standard points, and null. Robot's
        /// section data reports these from the section itself.
        /// </summary>
        public IRobotBarSectionType Type { get { return IRobotBarSectionType.I_BST_STANDARD; } }
        public IRobotBarSectionShapeType ShapeType { get; private set; }
        public bool IsConcrete { get { return false; } }
        public int NonstdCount { get { return 0; } }
        public IRobotBarSectionNonstdData GetNonstd(int i) { return null; }
        public IRobotBarSectionComplexData Members { get { return null; } }
        public double GetValue(IRobotBarSectionDataValue value) { return values.TryGetValue(value, out double v) ? v : 0; }
        /// <summary>The database the section was read from.</summary>
        public string GetAlias(int i) { return database; }
        /// <summary>
        /// Only the few profiles listed in RobotSectionCatalog can be found here, where Robot reads
        /// its installed section databases. Any other name returns false and leaves the data as it
        /// was.
        /// </summary>
        public bool LoadFromDBase(string name)
        {
            foreach (string db in preferences.SectionsActive.names)
            {
                double[] d;
                if (!RobotSectionCatalog.Databases[db].TryGetValue(name, out d)) continue;
                Name = name;
                database = db;
                ShapeType = IRobotBarSectionShapeType.I_BSST_I;
                values = new Dictionary<IRobotBarSectionDataValue, double> {
                    { IRobotBarSectionDataValue.I_BSDV_H, d[0] }, { IRobotBarSectionDataValue.I_BSDV_B, d[1] }, { IRobotBarSectionDataValue.I_BSDV_B2, d[1] },
                    { IRobotBarSectionDataValue.I_BSDV_TW, d[2] }, { IRobotBarSectionDataValue.I_BSDV_TF, d[3] }, { IRobotBarSectionDataValue.I_BSDV_R1, d[4] } };
                return true;
            }
            return false;
        }
    }

    /// <summary>The host's section databases: name -> h, b, tw, tf, r in metres.</summary>
    static partial class RobotSectionCatalog
    {
        internal static readonly Dictionary<string, Dictionary<string, double[]>> Databases = new Dictionary<string, Dictionary<string, double[]>> {
            { "EURO", new Dictionary<string, double[]> {
                { "HEA 200", new[] { 0.19, 0.2, 0.0065, 0.01, 0.018 } }, { "HEA 300", new[] { 0.29, 0.3, 0.0085, 0.014, 0.027 } },
                { "IPE 200", new[] { 0.2, 0.1, 0.0056, 0.0085, 0.012 } }, { "IPE 300", new[] { 0.3, 0.15, 0.0071, 0.0107, 0.015 } },
                { "IPE 400", new[] { 0.4, 0.18, 0.0086, 0.0135, 0.021 } } } },
            { "AISC", new Dictionary<string, double[]> {
                { "W12X26", new[] { 0.30988, 0.16485, 0.005842, 0.009652, 0.0 } }, { "W14X30", new[] { 0.35052, 0.170942, 0.006858, 0.009779, 0.0 } } } } };
        /// <summary>Materials: type, E, RE (Pa), RO (N/m3).</summary>
        internal static readonly Dictionary<string, Tuple<IRobotMaterialType, double, double, double>> Materials = new Dictionary<string, Tuple<IRobotMaterialType, double, double, double>> {
            { "S235", Tuple.Create(IRobotMaterialType.I_MT_STEEL, 210e9, 235e6, 77010.0) }, { "S355", Tuple.Create(IRobotMaterialType.I_MT_STEEL, 210e9, 355e6, 77010.0) },
            { "A36", Tuple.Create(IRobotMaterialType.I_MT_STEEL, 199.95e9, 248.2e6, 76973.0) }, { "A992-50", Tuple.Create(IRobotMaterialType.I_MT_STEEL, 199.95e9, 344.7e6, 76973.0) },
            { "C25/30", Tuple.Create(IRobotMaterialType.I_MT_CONCRETE, 31e9, 25e6, 24525.0) } };
    }

    public partial interface IRobotBarSectionNonstdData
    {
        double Position { get; }
        double GetValue(IRobotBarSectionNonstdDataValue value);
    }

    public partial interface IRobotBarSectionComplexData
    {
        int Count { get; }
        IRobotBarSectionComponentShape GetShape(int i);
        double GetValue(IRobotBarSectionComponentShape shape, IRobotBarSectionDataValue value);
    }

    public partial interface IRobotBarSectionComponentShape { }

    public partial interface IRobotMaterialData
    {
        IRobotMaterialType Type { get; }
        double E { get; }
        double RE { get; }
        double RO { get; }
    }

    /// <summary>A material from the host's database by name; I_MT_OTHER with no values for a name it has not.</summary>
    public partial class RobotMaterialData : RobotLabelData, IRobotMaterialData
    {
        internal RobotMaterialData(string name)
        {
            if (RobotSectionCatalog.Materials.TryGetValue(name, out var m)) { Type = m.Item1; E = m.Item2; RE = m.Item3; RO = m.Item4; }
        }
        public IRobotMaterialType Type { get; }
        public double E { get; }
        public double RE { get; }
        public double RO { get; }
    }

    public partial interface IRobotNodeSupportData
    {
        int UX { get; set; }
        int UY { get; set; }
        int UZ { get; set; }
        int RX { get; set; }
        int RY { get; set; }
        int RZ { get; set; }
        double AX { get; set; }
        double AY { get; set; }
        double AZ { get; set; }
        double BX { get; set; }
        double BY { get; set; }
        double BZ { get; set; }
    }

    /// <summary>Blocked directions as 1, released as 0; elastic values in AX..BZ.</summary>
    public partial class RobotNodeSupportData : RobotLabelData, IRobotNodeSupportData
    {
        public int UX { get; set; }
        public int UY { get; set; }
        public int UZ { get; set; }
        public int RX { get; set; }
        public int RY { get; set; }
        public int RZ { get; set; }
        public double AX { get; set; }
        public double AY { get; set; }
        public double AZ { get; set; }
        public double BX { get; set; }
        public double BY { get; set; }
        public double BZ { get; set; }
    }

    public partial class RobotBarReleaseData : RobotLabelData
    {
        public RobotBarEndReleaseData StartNode { get; private set; } = new RobotBarEndReleaseData();
        public RobotBarEndReleaseData EndNode { get; private set; } = new RobotBarEndReleaseData();
        internal override object Copy()
        {
            var c = (RobotBarReleaseData)MemberwiseClone();
            c.StartNode = (RobotBarEndReleaseData)StartNode.Copy();
            c.EndNode = (RobotBarEndReleaseData)EndNode.Copy();
            return c;
        }
    }

    public partial class RobotBarEndReleaseData
    {
        public IRobotBarEndReleaseValue UX { get; set; }
        public IRobotBarEndReleaseValue UY { get; set; }
        public IRobotBarEndReleaseValue UZ { get; set; }
        public IRobotBarEndReleaseValue RX { get; set; }
        public IRobotBarEndReleaseValue RY { get; set; }
        public IRobotBarEndReleaseValue RZ { get; set; }
        public double AX { get; set; }
        public double AY { get; set; }
        public double AZ { get; set; }
        public double BX { get; set; }
        public double BY { get; set; }
        public double BZ { get; set; }
        public double HX { get; set; }
        public double HY { get; set; }
        public double HZ { get; set; }
        public double KX { get; set; }
        public double KY { get; set; }
        public double KZ { get; set; }
        internal object Copy() { return MemberwiseClone(); }
        public override string ToString() { return "U" + (int)UX + (int)UY + (int)UZ + " R" + (int)RX + (int)RY + (int)RZ; }
    }

    /// <summary>A profile of a joint (section, material and the bar it lies on).</summary>
    public partial class RJointProfile
    {
        public string Section { get; set; }
        public string Material { get; set; }
        public int BarNumber { get; set; }
    }

    public partial class RJointConnectionInfo { }
}
