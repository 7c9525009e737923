// Stand-in for the host framework's windows (REX.Common): the extension control base and the main
// window with the layout's groups and pages on the left, the current page (and its presentation) on the
// right, and the host's commands (Run, Open, Save, Clear, Close, content generator, units preference).
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.Common
{
    public class REXExtensionControl : UserControl
    {
        public REXExtensionControl() { }
        public REXExtensionControl(REXExtension Ext) { ThisExtension = Ext; }
        public REXExtension ThisExtension { get; }
        public REXContext ThisContext { get { return ThisExtension?.Context; } }
    }

    public class REXExtensionForm : Form
    {
        readonly TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };

        public REXExtensionForm() { }

        public REXExtensionForm(REXExtension Ext)
        {
            ThisExtension = Ext;
            Width = 1100; Height = 750;
            var menu = new MenuStrip();
            menu.Items.Add(Menu("File", Item("MenuItemOpen", "Open...", OpenCommand), Item("MenuItemSave", "Save...", SaveCommand),
                Item("MenuItemClear", "Clear", () => ThisExtension.Clear()), new ToolStripSeparator { Name = "toolStripSeparator7" },
                Item("MenuItemPrint", "Print", () => { }), Item("MenuItemClose", "Close", Close)));
            menu.Items.Add(Menu("Run", Item("MenuItemCalculations", "Run", ThisExtension.Run),
                Item("MenuItemContentGenerator", "Content generator...", OnContentGenerator)));
            menu.Items.Add(Menu("Units", Item("MenuItemUnitsMetric", "Metric", () => ThisExtension.ChangeUnits(REXUnitsSystemType.Metric)),
                Item("MenuItemUnitsImperial", "Imperial", () => ThisExtension.ChangeUnits(REXUnitsSystemType.Imperial))));
            var calc = new ToolStripDropDownButton("Run") { Name = "ToolStripButtonCalcDropDown" };
            calc.DropDownItems.Add(Item("ToolStripMenuItemCalc", "Run", ThisExtension.Run));
            var tools = new ToolStrip();
            tools.Items.AddRange(new ToolStripItem[] { Button("ToolStripButtonOpen", "Open", OpenCommand), Button("ToolStripButtonSave", "Save", SaveCommand),
                new ToolStripSeparator { Name = "ToolStripSeparatorBPrint" }, Button("ToolStripMenuItemPrint", "Print", () => { }),
                Button("ToolStripButtonContentGenerator", "Content generator", OnContentGenerator), calc });
            Controls.Add(split);
            Controls.Add(tree);
            Controls.Add(tools);
            Controls.Add(menu);
            MainMenuStrip = menu;
            tree.AfterSelect += (s, e) => { if (e.Node.Tag is string page) ThisExtension.Layout.Activate(page); };
            ThisExtension.Layout.CurrentChanged += (s, e) => ShowCurrent();
        }

        public REXExtension ThisExtension { get; }

        /// <summary>Called once the window is shown: lets a test act as the user (then close the window).</summary>
        public static Action<REXExtensionForm> UserActs;

        /// <summary>Presses the command (menu or tool item) with this name, as the user would; false if absent or hidden.</summary>
        public bool PerformCommand(string Name)
        {
            ToolStripItem item = Controls.OfType<ToolStrip>().Select(t => t.Items.Find(Name, true).FirstOrDefault()).FirstOrDefault(i => i != null);
            if (item == null || !item.Available) return false;
            item.PerformClick();
            return true;
        }

        /// <summary>The content-generator command; the module's form reaches its own dialog from here.</summary>
        protected virtual void OnContentGenerator() { }

        protected override void OnLoad(EventArgs e)
        {
            Text = ThisExtension.System.Caption;
            foreach (REXLayoutItem group in ThisExtension.Layout.Groups)
            {
                TreeNode node = tree.Nodes.Add(group.Caption);
                foreach (REXLayoutItem page in ThisExtension.Layout.Pages.Where(p => p.Group == group.Name))
                    node.Nodes.Add(new TreeNode(page.Caption) { Tag = page.Name });
            }
            tree.ExpandAll();
            foreach (ToolStrip strip in Controls.OfType<ToolStrip>()) HideCommands(strip.Items);
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ShowCurrent();
            UserActs?.Invoke(this);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!ThisExtension.Close()) e.Cancel = true;
            base.OnFormClosing(e);
        }

        void HideCommands(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Visible = !ThisExtension.UI.HiddenCommands.Contains(item.Name);
                if (item is ToolStripDropDownItem dropDown) HideCommands(dropDown.DropDownItems);
            }
        }

        void ShowCurrent()
        {
            REXLayoutItem current = ThisExtension.Layout.Current;
            split.Panel1.Controls.Clear();
            split.Panel2.Controls.Clear();
            if (current?.Presentation != null) { current.Presentation.Dock = DockStyle.Fill; split.Panel2.Controls.Add(current.Presentation); }
            if (current?.Dialog != null) { current.Dialog.Dock = DockStyle.Fill; split.Panel1.Controls.Add(current.Dialog); }
        }

        void OpenCommand()
        {
            using (var dialog = new OpenFileDialog { Filter = "Data (*.rxd)|*.rxd|All files|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK) ThisExtension.Open(dialog.FileName);
        }

        void SaveCommand()
        {
            using (var dialog = new SaveFileDialog { Filter = "Data (*.rxd)|*.rxd|All files|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK) ThisExtension.Save(dialog.FileName);
        }

        static ToolStripMenuItem Menu(string text, params ToolStripItem[] items)
        {
            var menu = new ToolStripMenuItem(text);
            menu.DropDownItems.AddRange(items);
            return menu;
        }

        static ToolStripMenuItem Item(string name, string text, Action action)
        {
            return new ToolStripMenuItem(text, null, (s, e) => action()) { Name = name };
        }

        static ToolStripButton Button(string name, string text, Action action)
        {
            return new ToolStripButton(text, null, (s, e) => action()) { Name = name };
        }
    }
}
