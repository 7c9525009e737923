// Stand-in for the host framework's windows (REX.Common): the extension control base and the main
// window with the layout's groups and pages on the left, the current page on the right (the window sized so
// the largest page fits; the pages here show their own preview), and
// the host's commands (Run, Open, Save, Clear, Close, content generator, units preference) and OK/Cancel.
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
        readonly Panel pageArea = new Panel { Dock = DockStyle.Fill };

        public REXExtensionForm(REXExtension Ext)
        {
            ThisExtension = Ext;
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
            // The host dialog's own buttons: OK runs the module and closes, Cancel closes.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(new Button { Name = "ButtonCancel", Text = "Cancel" });
            buttons.Controls.Add(new Button { Name = "ButtonOK", Text = "OK" });
            buttons.Controls[0].Click += (s, e) => Close();
            buttons.Controls[1].Click += (s, e) => { ThisExtension.Run(); Close(); };
            Controls.Add(pageArea);
            Controls.Add(buttons);
            Controls.Add(tree);
            Controls.Add(tools);
            Controls.Add(menu);
            MainMenuStrip = menu;
            var pages = ThisExtension.Layout.Pages.Where(p => p.Dialog != null).Select(p => p.Dialog.Size).DefaultIfEmpty(new System.Drawing.Size(800, 600)).ToList();
            ClientSize = new System.Drawing.Size(tree.Width + pages.Max(s => s.Width), menu.Height + tools.Height + buttons.Height + pages.Max(s => s.Height));
            // Every page joins the window once and is shown only while it is the current one: under Mono a
            // grid taken out of the window or put back goes to its first row, as if the user had chosen it.
            foreach (REXLayoutItem page in ThisExtension.Layout.Pages.Where(p => p.Dialog != null)) { page.Dialog.Dock = DockStyle.Fill; page.Dialog.Visible = false; pageArea.Controls.Add(page.Dialog); }
            tree.AfterSelect += (s, e) => { if (e.Node.Tag is string page) ThisExtension.Layout.Activate(page); };
            ThisExtension.Layout.CurrentChanged += (s, e) => ShowCurrent();
        }

        public REXExtension ThisExtension { get; }

        /// <summary>Called once the window is shown: lets a test act as the user (then close the window).</summary>
        public static Action<REXExtensionForm> UserActs;

        /// <summary>The content-generator command; the module's form reaches its own dialog from here.</summary>
        protected virtual void OnContentGenerator() { }

        protected override void OnLoad(EventArgs e)
        {
            Text = ThisExtension.System.Caption;
            tree.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            foreach (REXLayoutItem group in ThisExtension.Layout.Groups)
            {
                TreeNode node = tree.Nodes.Add(group.Caption);
                foreach (REXLayoutItem page in ThisExtension.Layout.Pages.Where(p => p.Group == group.Name))
                {
                    if (page.Icon != null) tree.ImageList.Images.Add(page.Name, page.Icon);
                    node.Nodes.Add(new TreeNode(page.Caption) { Tag = page.Name, ImageKey = page.Name, SelectedImageKey = page.Name });
                }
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
            foreach (Control page in pageArea.Controls) page.Visible = page == current?.Dialog;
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
