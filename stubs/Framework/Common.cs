// Stand-in for the host framework's object model (REX.Common): module application, the extension
// base with its lifecycle, layout, UI commands, system (caption, errors, progress), the data-form
// manager (DFM) binding edit boxes to values, data/results persistence. Written from the callers in src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Controls.Common;
using REX.Controls.Forms;

namespace REX.Common
{
    public enum REXCanCloseType { Close }
    public struct REXCommand { }
    public struct REXEvent { }
    public class REXErrorsEventArgs : EventArgs { }
    public static class REXVersionControl { public const string ENG_DedicatedVersionName = REXConst.ENG_DedicatedVersionName; }

    public abstract class REXFoundationApplication
    {
        public REXApplication ApplicationRef { get; protected set; }
        protected virtual void OnCreateApplication() { }
        internal void CreateApplication() { OnCreateApplication(); }
    }

    public abstract class REXApplication
    {
        public REXContext Context { get; internal set; }
        public REXContext Context2 { get; internal set; }
        public virtual REXExtension GetExtension() { return null; }
        public virtual string GetText(string name) { return ""; }
        public virtual string GetVersion(REXVersionType version) { return ""; }
        public virtual Guid GetUniqueId() { return Guid.Empty; }
    }

    /// <summary>Framework interface the module's host parts implement.</summary>
    public interface IREXExtension
    {
        bool OnInitialize();
        void OnCreate();
        void OnCreateLayout();
        void OnSetDialogs();
        void OnSetData();
        void OnDataLoaded(bool Result);
        bool OnClear(out bool Implemented);
        bool OnCanRun();
        void OnRun();
        void OnShowResults();
        bool OnCanClose(REXCanCloseType Type);
        void OnClose();
        void OnActivateLayout(REXLayoutItem LItem, bool Activate);
        void OnErrorSelected(REXErrorsEventArgs e);
        void OnPreferencesChanged();
        string OnGetText(string Name);
        object OnCommand(ref REXCommand CommandStruct);
        object OnEvent(ref REXEvent EventStruct);
    }

    /// <summary>The module's extension. The framework drives its lifecycle (Start, page activation, Run,
    /// Open/Save, Clear, units change, Close); the virtuals are what the module overrides.
    /// Revit part: RevitHost.cs.</summary>
    public partial class REXExtension
    {
        public REXExtension(REXApplication App)
        {
            ThisApplication = App;
            DFM = new REXDataFormManager(this);
            Layout = new REXLayout(this);
            UI = new REXUI();
            System = new REXSystem(this);
            Robot = new REXRobot(this);
            Preferences = new REXPreferences();
        }

        public REXApplication ThisApplication { get; }
        public REXContext Context { get { return ThisApplication.Context; } }
        public REXContext ThisContext { get { return ThisApplication.Context; } }
        public REXUnits Units { get { return Context.Engine.Units; } }
        public REXDataFormManager DFM { get; }
        public REXLayout Layout { get; }
        public REXUI UI { get; }
        public REXSystem System { get; }
        public REXRobot Robot { get; }
        public REXPreferences Preferences { get; }
        public IREXProgress Progress { get { return System.SystemBase.Tools.Progress; } }
        /// <summary>What the framework reports to the host when the window closes.</summary>
        public REXResultType Result { get; set; } = REXResultType.REXResultType_UserCanceled;

        public virtual bool OnInitialize() { return true; }
        public virtual bool Create() { return true; }
        public virtual void OnCreate() { }
        public virtual void OnCreateDialogs() { }
        public virtual void OnCreateLayout() { }
        public virtual void Setup() { }
        public virtual void OnActivateLayout(REXLayoutItem LItem, bool Activate) { }
        public virtual void OnSetDialogs() { }
        public virtual void OnSetData() { }
        public virtual bool OnDataLoad() { return true; }
        public virtual void OnDataLoaded(bool Result) { }
        public virtual bool OnDataSave() { return true; }
        public virtual void OnDataSaved(bool Result) { }
        public virtual bool OnClear(out bool Implemented) { Implemented = false; return true; }
        public virtual bool OnLoadTemplate() { return true; }
        public virtual bool OnSaveTemplate() { return true; }
        public virtual bool OnCanRun() { return true; }
        public virtual void OnRun() { }
        public virtual void OnShowResults() { }
        public virtual bool OnCanClose(REXCanCloseType Type) { return true; }
        public virtual void OnClose() { }
        public virtual void OnErrorSelected(REXErrorsEventArgs e) { }
        public virtual void OnPreferencesChanged() { }
        public virtual string OnGetText(string Name) { return ""; }
        public virtual object OnCommand(ref REXCommand CommandStruct) { return null; }
        public virtual object OnEvent(ref REXEvent EventStruct) { return null; }
        public virtual object Command(ref REXCommand CommandStruct) { return OnCommand(ref CommandStruct); }
        public virtual object Event(ref REXEvent EventStruct) { return OnEvent(ref EventStruct); }
        public virtual REXExtensionForm GetForm() { return null; }
        public virtual REXExtensionControl GetControl() { return null; }
        public virtual object GetAPI() { return null; }
        public virtual REXResults GetResults() { return null; }
        public virtual REXData GetData() { return null; }
        public virtual REXExtensionSettings GetSettings() { return null; }

        /// <summary>The main window (created on first use), as owner for dialogs.</summary>
        public IWin32Window GetWindowForParent() { return GetForm(); }
        public global::System.Drawing.Icon GetIcon() { return global::System.Drawing.SystemIcons.Application; }

        /// <summary>The framework's Run command: the current page's data is taken first.</summary>
        public void Run()
        {
            OnSetData();
            if (!OnCanRun()) return;
            OnRun();
            OnShowResults();
            Result = REXResultType.REXResultType_OK;
        }

        // ---- what the framework does (the form's commands call these; tests may too) ----

        internal bool Start()
        {
            if (!OnInitialize() || !Create()) return false;
            GetData()?.SetDefaults(Units.UnitsSystem);
            GetResults()?.SetDefaults(Units.UnitsSystem);
            OnCreate();
            OnCreateDialogs();
            OnCreateLayout();
            Setup();
            REXLayoutItem first = Layout.Pages.FirstOrDefault();
            if (first != null) Layout.Activate(first.Name);
            return true;
        }

        public bool Save(string path)
        {
            if (!OnDataSave()) return false;
            bool ok;
            using (var stream = File.Create(path))
            {
                var writer = new BinaryWriter(stream);
                ok = GetData().Save(ref writer, REXExtensionData.DataMode.ModeFile);
                writer.Flush();
            }
            OnDataSaved(ok);
            return ok;
        }

        public bool Open(string path)
        {
            if (!OnDataLoad()) return false;
            bool ok;
            using (var stream = File.OpenRead(path))
            {
                var reader = new BinaryReader(stream);
                ok = GetData().Load(ref reader, REXExtensionData.DataMode.ModeFile);
            }
            OnDataLoaded(ok);
            return ok;
        }

        /// <summary>Clear: the module's own clear, else the framework resets the data to defaults.</summary>
        public bool Clear()
        {
            bool ok = OnClear(out bool implemented);
            if (ok && !implemented)
            {
                GetData().SetDefaults(Units.UnitsSystem);
                OnSetDialogs();
            }
            return ok;
        }

        /// <summary>The units preference: the boxes keep their base values, and the current page is shown again from the data in the new units.</summary>
        public void ChangeUnits(REXUnitsSystemType system)
        {
            DFM.CommitAll();
            OnSetData();
            Units.UnitsSystem = system;
            OnPreferencesChanged();
            OnSetDialogs();
        }

        /// <summary>Close: asks OnCanClose, then OnClose.</summary>
        public bool Close()
        {
            if (!OnCanClose(REXCanCloseType.Close)) return false;
            OnClose();
            return true;
        }
    }

    public abstract class REXExtensionObject
    {
        protected REXExtensionObject(REXExtension Ext) { ThisExtension = Ext; }
        public REXExtension ThisExtension { get; }
        public REXApplication ThisApplication { get { return ThisExtension.ThisApplication; } }
        public REXContext ThisContext { get { return ThisExtension.Context; } }
    }

    public class REXExtensionSettings
    {
        public REXExtensionSettings(REXExtension Ext) { ThisExtension = Ext; }
        public REXExtension ThisExtension { get; }
        public virtual bool OnParse(global::System.Xml.XmlNode Node) { return true; }
    }

    /// <summary>Persistence: a small header (tag, version) then the module's own payload (OnSave/OnLoad).</summary>
    public abstract class REXExtensionData
    {
        public enum DataMode { NotInitialized, FromScratch, ModeFile }
        const string Tag = "REXDATA";

        protected REXExtensionData(REXExtension Ext) { ThisExtension = Ext; }
        public REXExtension ThisExtension { get; }
        public DataMode Mode { get; private set; }
        public int VersionCurrent { get; set; }

        public void SetDefaults(REXUnitsSystemType UnitsSystem) { OnSetDefaults(UnitsSystem); }

        public bool Save(ref BinaryWriter Writer, DataMode Mode)
        {
            this.Mode = Mode;
            Writer.Write(Tag);
            Writer.Write(VersionCurrent);
            return OnSave(ref Writer);
        }

        public bool Load(ref BinaryReader Reader, DataMode Mode)
        {
            this.Mode = Mode;
            if (Reader.ReadString() != Tag) throw new InvalidDataException("Not a data stream of this framework.");
            Reader.ReadInt32();
            return OnLoad(ref Reader);
        }

        protected virtual void OnSetDefaults(REXUnitsSystemType UnitsSystem) { }
        protected virtual bool OnSave(ref BinaryWriter Data) { return true; }
        protected virtual bool OnLoad(ref BinaryReader Data) { return true; }
    }

    public abstract class REXData : REXExtensionData
    {
        protected REXData(REXExtension Ext) : base(Ext) { }
    }

    public abstract class REXResults : REXExtensionData
    {
        protected REXResults(REXExtension Ext) : base(Ext) { }
        public new REXExtensionMode Mode { get; set; }
    }

    public class REXLayoutItem
    {
        public enum LayoutType { Group, Page }

        public REXLayoutItem(LayoutType Type, string Name, string Group, string Caption) : this(Type, Name, Group, Caption, 0, null, null, null) { }
        public REXLayoutItem(LayoutType Type, string Name, string Group, string Caption, long Options, Control Dialog, Control Presentation, global::System.Drawing.Image Icon)
        {
            this.Type = Type; this.Name = Name; this.Group = Group; this.Caption = Caption;
            this.Dialog = Dialog; this.Icon = Icon;
        }

        public LayoutType Type { get; }
        public string Name { get; }
        public string Group { get; }
        public string Caption { get; }
        public Control Dialog { get; }
        public global::System.Drawing.Image Icon { get; }
    }

    /// <summary>The groups and pages, in the order added, and the current page.</summary>
    public class REXLayout
    {
        readonly REXExtension ext;
        internal REXLayout(REXExtension ext) { this.ext = ext; }

        public long ConstOptions { get; set; }
        public List<REXLayoutItem> Items { get; } = new List<REXLayoutItem>();
        public IEnumerable<REXLayoutItem> Groups { get { return Items.Where(i => i.Type == REXLayoutItem.LayoutType.Group); } }
        public IEnumerable<REXLayoutItem> Pages { get { return Items.Where(i => i.Type == REXLayoutItem.LayoutType.Page); } }
        public REXLayoutItem Current { get; private set; }
        public event EventHandler CurrentChanged;

        public void AddLayout(REXLayoutItem Item) { Items.Add(Item); }
        public REXLayoutItem GetItem(string Name) { return Items.FirstOrDefault(i => i.Name == Name); }

        /// <summary>Switches to a page: the old page is deactivated, then the new one activated.</summary>
        public void Activate(string Name)
        {
            REXLayoutItem item = GetItem(Name);
            if (item == null || item == Current) return;
            if (Current != null) ext.OnActivateLayout(Current, false);
            Current = item;
            ext.OnActivateLayout(item, true);
            CurrentChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class REXUI
    {
        public HashSet<string> HiddenCommands { get; } = new HashSet<string>();
        public void HideCommand(string Name) { HiddenCommands.Add(Name); }
    }

    public class REXSystem
    {
        readonly REXExtension ext;
        internal REXSystem(REXExtension ext) { this.ext = ext; SystemBase = new REXSystemBase(ext); }
        public string Caption { get; private set; } = "";
        public REXSystemBase SystemBase { get; }
        public void SetCaption() { Caption = ext.ThisApplication.GetText("REX_ModuleDescription"); }
    }

    public class REXSystemBase
    {
        internal REXSystemBase(REXExtension ext) { Errors = new REXErrors(ext); }
        public REXErrors Errors { get; }
        public REXTools Tools { get; } = new REXTools();
    }

    public class REXTools { public IREXProgress Progress { get; } = new REXProgress(); }

    /// <summary>Progress holder: keeps what the module sets (no window).</summary>
    public class REXProgress : IREXProgress
    {
        public string Header { get; set; }
        public string Text { get; set; }
        public int Steps { get; set; }
        public int Position { get; set; }
        public void Step() { Position++; }
        public void Show(IWin32Window owner) { Position = 0; }
        public void Show(IWin32Window owner, int steps) { Show(owner); Steps = steps; }
        public void Hide() { }
    }

    public class REXErrors
    {
        public class Item { public string Name, Description; }
        readonly REXExtension ext;
        internal REXErrors(REXExtension ext) { this.ext = ext; }

        public List<Item> Items { get; } = new List<Item>();
        public bool Is { get { return Items.Count > 0; } }

        public void AddError(string Name, string Description, object Data, REXErrorLevel Level = REXErrorLevel.Error)
        {
            Items.Add(new Item { Name = Name, Description = Description });
        }
        public void AddError(string Name, string Description, REXErrorLevel Level) { AddError(Name, Description, null, Level); }
        public void Clear() { Items.Clear(); }
        public string GetDescription(string Name) { return Items.FirstOrDefault(i => i.Name == Name)?.Description ?? ""; }

        /// <summary>Shows the list in a message box while the main window is up.</summary>
        public void Show(bool Modal, Control Owner)
        {
            Form form = ext.GetForm();
            if (form != null && form.Visible)
                MessageBox.Show(form, string.Join(Environment.NewLine, Items.Select(i => i.Name + ": " + i.Description)), ext.System.Caption);
        }
    }

    public class REXRobot
    {
        readonly REXExtension ext;
        internal REXRobot(REXExtension ext) { this.ext = ext; }
        /// <summary>The Robot host's application object handed in through the context.</summary>
        public RobotOM.RobotApplication RobotApplication { get { return ext.Context.RobotApplication; } }
    }

    public class REXPreferences
    {
        public class Base2 { public IREXRegionalSettings RegionalSettings { get; } = new RegionalSettingsData(); }
        class RegionalSettingsData : IREXRegionalSettings { }
        public Base2 PreferencesBase2 { get; } = new Base2();
    }

    public delegate void ControlUnitObjectOkHandler(IUnitObject sender);

    /// <summary>Data-form manager: binds edit boxes (by id) to values kept in BASE units, shows them in
    /// display units, parses what the user types, checks limits and the user's valid function.</summary>
    public class REXDataFormManager
    {
        class Entry
        {
            public IUnitObject Box; public EUnitType Unit; public int Decimals;
            public double Value; public string Shown;
            public double? Min, Max; public Func<double, IUnitObject, bool> Valid;
        }

        readonly REXExtension ext;
        readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
        internal REXDataFormManager(REXExtension ext) { this.ext = ext; }

        public event ControlUnitObjectOkHandler ControlUnitObjectOk;

        public void AddUnitObject(IUnitObject Box, string Id, EUnitType Unit = EUnitType.Length, int Decimals = 2)
        {
            entries[Id] = new Entry { Box = Box, Unit = Unit, Decimals = Decimals };
            if (Box is REXEditBox edit) edit.Manager = this;
        }
        public void AddUnitObject(REXEditBox Box, string Id, EUnitType Unit = EUnitType.Length, int Decimals = 2) { AddUnitObject((IUnitObject)Box, Id, Unit, Decimals); }

        public void RemoveUnitObject(string Id) { entries.Remove(Id); }
        public void SetBaseMinValue(string Id, bool Use, double Value) { entries[Id].Min = Use ? Value : (double?)null; }
        public void SetBaseMaxValue(string Id, bool Use, double Value) { entries[Id].Max = Use ? Value : (double?)null; }
        public void SetUserValidFunction(string Id, Func<double, IUnitObject, bool> Function) { entries[Id].Valid = Function; }

        public void SetDataBase(string Id, double Value)
        {
            Entry e = entries[Id];
            e.Value = Value;
            Show(e);
        }

        /// <summary>The value in base units; text typed since the box was last set is taken first.</summary>
        public double GetDataBase(string Id)
        {
            Entry e = entries[Id];
            Commit(e);
            return e.Value;
        }

        public void BeforeParamsChange() { CommitAll(); }
        public void AfterParamsChange() { foreach (Entry e in entries.Values) Show(e); }

        internal void CommitAll() { foreach (Entry e in entries.Values) Commit(e); }

        /// <summary>Called by an edit box when it validates.</summary>
        internal void Commit(IUnitObject Box)
        {
            foreach (Entry e in entries.Values.Where(x => x.Box == Box).ToList()) Commit(e);
        }

        internal bool TryParse(IUnitObject Box, string text, out double value)
        {
            Entry e = entries.Values.FirstOrDefault(x => x.Box == Box);
            return ext.Units.TryParseDisplay(text, e == null ? EUnitType.Number : e.Unit, out value) && (e == null || Accepts(e, value));
        }

        bool Accepts(Entry e, double v)
        {
            return (e.Min == null || v >= e.Min) && (e.Max == null || v <= e.Max) && (e.Valid == null || e.Valid(v, e.Box));
        }

        void Commit(Entry e)
        {
            if (e.Box.Text == e.Shown) return;
            if (ext.Units.TryParseDisplay(e.Box.Text, e.Unit, out double v) && Accepts(e, v))
            {
                e.Value = v;
                Show(e);
                ControlUnitObjectOk?.Invoke(e.Box);
            }
            else Show(e);   // a wrong entry returns to the last correct value
        }

        void Show(Entry e)
        {
            e.Shown = ext.Units.DisplayTextFromBase(e.Value, e.Unit, e.Decimals, true);
            e.Box.Text = e.Shown;
        }
    }
}
