/*
 * Lets the user pick a panel thickness and a material from two drop-down lists filled from
 * Profiles.Instance, and packs the picks as strings into a ThicknessMaterialParamsRobot.
 * FillCombos is called only from SetThicknessMaterialParams, so that method must run before the
 * lists hold anything. A change in either list is reported through the single SelectionChanged
 * event. The thickness list ends with Profiles.ItemMore, which opens a host dialog and cancels the
 * change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using REX.DalbeLia.Main.Robot;
using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal class ControlSlabThickRobot : REXExtensionControl, IThicknessMaterialParamsControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBox_Material;
        private ComboBoxEx comboBox_Thickness;

        public ControlSlabThickRobot(REX.Common.REXExtension Ext)
            : base(Ext)
        {
            InitializeComponent();
        }

        private void ControlSlabThickRobot_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears each list before filling it, so repeated SetThicknessMaterialParams calls don't
        /// duplicate entries; only the thickness list gets the trailing ItemMore.
        /// </summary>
        private void FillCombos()
        {
            comboBox_Thickness.Items.Clear();
            Profiles.Instance.PanelThickness.ForEach((thickness) => comboBox_Thickness.Items.Add(thickness));
            comboBox_Thickness.Items.Add(Profiles.ItemMore);

            comboBox_Material.Items.Clear();
            Profiles.Instance.PanelMaterials.ForEach((material) => comboBox_Material.Items.Add(material));
        }

        /// <summary>
        /// An empty selection becomes an empty string, never null, in either field.
        /// </summary>
        public IThicknessMaterialParams GetThicknessMaterialParams()
        {
            var paramsObj = new ThicknessMaterialParamsRobot();
            if (comboBox_Thickness.SelectedItem != null)
                paramsObj.Thickness = comboBox_Thickness.SelectedItem.ToString();
            else
                paramsObj.Thickness = "";
            if (comboBox_Material.SelectedItem != null)
                paramsObj.Material = comboBox_Material.SelectedItem.ToString();
            else
                paramsObj.Material = "";
            return paramsObj;
        }

        public void SetThicknessMaterialParams(IThicknessMaterialParams value_)
        {
            FillCombos();
            // An argument of any other params type throws on this cast; a null argument passes the
            // cast but then throws on value.Thickness.
            var value = (ThicknessMaterialParamsRobot)value_;
            // Robot does not support more columns with same name (e.g. more than one column "S360").
            if (comboBox_Thickness.Items.Contains(value.Thickness))
                comboBox_Thickness.SelectedItem = value.Thickness;
            else
                comboBox_Thickness.SelectedItem = Profiles.Instance.PanelThicknessDefault;
            // A material name that is missing from the list, including an empty one, falls back to
            // PanelMaterialsDefault, the same way thickness does above.
            if (comboBox_Material.Items.Contains(value.Material))
            {
                comboBox_Material.SelectedItem = value.Material;
            }
            else
            {
                comboBox_Material.SelectedItem = Profiles.Instance.PanelMaterialsDefault;
            }
        }

        private void comboBox_Thickness_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(sender, e);
        }

        private void comboBox_Material_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(sender, e);
        }

        /// <summary>
        /// If SelectedItem reads as ItemMore while the index is changing, the host opens the
        /// I_DID_SECTION_MANAGER dialog with this extension's window handle as its parent, and
        /// e.Cancel blocks the change.
        /// </summary>
        private void comboBox_Thickness_SelectedIndexChanging(object sender, CancelEventArgs e)
        {
            if ((string)comboBox_Thickness.SelectedItem == Profiles.ItemMore)
            {
                ThisExtension.Robot.RobotApplication.Project.ViewMngr.ShowDialog(RobotOM.IRobotDialogId.I_DID_SECTION_MANAGER, ThisExtension.GetWindowForParent().Handle.ToInt32(), true);
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        public event EventHandler SelectionChanged;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSlabThickRobot));
            this.comboBox_Material = new System.Windows.Forms.ComboBox();
            this.comboBox_Thickness = new ComboBoxEx();
            this.SuspendLayout();
            // 
            // comboBox_Material
            // 
            this.comboBox_Material.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Material.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Material, "comboBox_Material");
            this.comboBox_Material.Name = "comboBox_Material";
            this.comboBox_Material.SelectedIndexChanged += new System.EventHandler(this.comboBox_Material_SelectedIndexChanged);
            // 
            // comboBox_Thickness
            // 
            this.comboBox_Thickness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Thickness.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Thickness, "comboBox_Thickness");
            this.comboBox_Thickness.Name = "comboBox_Thickness";
            this.comboBox_Thickness.SelectedIndexChanged += new System.EventHandler(this.comboBox_Thickness_SelectedIndexChanged);
            this.comboBox_Thickness.SelectedIndexChanging += new System.ComponentModel.CancelEventHandler(this.comboBox_Thickness_SelectedIndexChanging);
            // 
            // ControlSlabThickRobot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_Thickness);
            this.Controls.Add(this.comboBox_Material);
            this.Name = "ControlSlabThickRobot";
            this.Load += new System.EventHandler(this.ControlSlabThickRobot_Load);
            this.ResumeLayout(false);
        }
    }
}
