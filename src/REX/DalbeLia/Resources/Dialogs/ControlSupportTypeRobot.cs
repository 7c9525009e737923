/*
 * Lets the user pick a support type by name from a drop-down built from
 * Profiles.Instance.SupportTypes plus a trailing Profiles.ItemMore entry, and returns that name in
 * SupportTypeParamsRobot.Type. The list is filled only inside SetSupportTypeParams, so that method
 * has to run before there is anything to pick. Choosing ItemMore opens a host dialog and cancels
 * the selection change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using REX.DalbeLia.Main.Robot;
using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal class ControlSupportTypeRobot : REXExtensionControl, ISupportTypeParamsControl
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBoxEx comboBox_Support;

        public ControlSupportTypeRobot(REX.Common.REXExtension Ext)
            : base(Ext)
        {
            InitializeComponent();
        }

        private void ControlSupportType_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the list first, so each SetSupportTypeParams call rebuilds it without duplicates,
        /// with ItemMore always last.
        /// </summary>
        private void FillCombos()
        {
            this.comboBox_Support.Items.Clear();
            Profiles.Instance.SupportTypes.ForEach((section) => this.comboBox_Support.Items.Add(section));
            this.comboBox_Support.Items.Add(Profiles.ItemMore);
        }

        /// <summary>
        /// An empty selection becomes an empty string, not null.
        /// </summary>
        public ISupportTypeParams GetSupportTypeParams()
        {
            var supportType = new SupportTypeParamsRobot();
            if (comboBox_Support.SelectedItem != null)
                supportType.Type = comboBox_Support.SelectedItem.ToString();
            else
                supportType.Type = "";
            return supportType;
        }

        public void SetSupportTypeParams(ISupportTypeParams value_)
        {
            FillCombos();
            // Any other params type throws on this cast, and a null argument throws on value.Type.
            // A name that isn't in the list falls back to SupportTypesDefault.
            var value = (SupportTypeParamsRobot)value_;
            // Robot does not support more profiles with same name (e.g. more than one columns "S360").
            if (comboBox_Support.Items.Contains(value.Type))
                comboBox_Support.SelectedItem = value.Type;
            else
                comboBox_Support.SelectedItem = Profiles.Instance.SupportTypesDefault;
        }

        public event EventHandler SelectionChanged;

        private void comboBox_Support_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(sender, e);
        }

        /// <summary>
        /// If SelectedItem reads as ItemMore while the index is changing, the host shows the
        /// I_DID_NODE_MANAGER dialog with this extension's window handle as its parent, and
        /// e.Cancel blocks the change.
        /// </summary>
        private void comboBox_Support_SelectedIndexChanging(object sender, CancelEventArgs e)
        {
            if ((string)comboBox_Support.SelectedItem == Profiles.ItemMore)
            {
                ThisExtension.Robot.RobotApplication.Project.ViewMngr.ShowDialog(RobotOM.IRobotDialogId.I_DID_NODE_MANAGER, ThisExtension.GetWindowForParent().Handle.ToInt32(), true);
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSupportTypeRobot));
            this.comboBox_Support = new ComboBoxEx();
            this.SuspendLayout();
            // 
            // comboBox_Support
            // 
            resources.ApplyResources(this.comboBox_Support, "comboBox_Support");
            this.comboBox_Support.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Support.FormattingEnabled = true;
            this.comboBox_Support.Name = "comboBox_Support";
            this.comboBox_Support.SelectedIndexChanged += new System.EventHandler(this.comboBox_Support_SelectedIndexChanged);
            this.comboBox_Support.SelectedIndexChanging += new System.ComponentModel.CancelEventHandler(this.comboBox_Support_SelectedIndexChanging);
            // 
            // ControlSupportTypeRobot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_Support);
            this.Name = "ControlSupportTypeRobot";
            this.Load += new System.EventHandler(this.ControlSupportType_Load);
            this.ResumeLayout(false);
        }
    }
}
