/*
 * Lets the user pick a Robot bar profile and a material from combos filled from Profiles, and
 * converts that selection to and from SectionMaterialParamsRobot. The section list ends with a
 * special entry, and picking it opens a Robot dialog instead of taking effect. Setting params
 * refills both combos and selects the given names or the defaults. Reading them returns an empty
 * string for any combo with no selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using REX.Common;
using RobotOM;
using REX.DalbeLia.Main.Robot;
using REX.DalbeLia.Resources.Other;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal partial class ControlSectMatRobot : REXExtensionControl, ISectionMaterialParamsControl
    {

        public ControlSectMatRobot(REXExtension Ext)
            : base(Ext)
        {
            InitializeComponent();
        }

        private void ControlSectionMaterial_Load(object sender, EventArgs e)
        {
            
        }

        private void FillCombos()
        {
            comboBox_Section.Items.Clear();
            Profiles.Instance.BarProfiles.ForEach(profile => comboBox_Section.Items.Add(profile));
            // The ItemMore entry sits last and is recognised by the changing handler.
            comboBox_Section.Items.Add(Profiles.ItemMore);

            comboBox_Material.Items.Clear();
            Profiles.Instance.BarMaterials.ForEach(material => comboBox_Material.Items.Add(material));
        }

        public ISectionMaterialParams GetSectionMaterialParams()
        {
            SectionMaterialParamsRobot Data = new SectionMaterialParamsRobot();

            if (comboBox_Section.SelectedItem != null)
                Data.Section = comboBox_Section.SelectedItem.ToString();
            else
                Data.Section = "";

            if (comboBox_Material.SelectedItem != null)
                Data.Material = comboBox_Material.SelectedItem.ToString();
            else
                Data.Material = "";

            return Data;
        }

        public void SetSectionMaterialParams(ISectionMaterialParams value_)
        {
            this.FillCombos();
            SectionMaterialParamsRobot Data = (SectionMaterialParamsRobot)value_;
            // A name that is not among the combo items falls back to the profile or material
            // default.
            if (comboBox_Section.Items.Contains(Data.Section))
                comboBox_Section.SelectedItem = Data.Section;
            else
                comboBox_Section.SelectedItem = Profiles.Instance.BarProfilesDefault;

            if (comboBox_Material.Items.Contains(Data.Material))
                comboBox_Material.SelectedItem = Data.Material;
            else
                comboBox_Material.SelectedItem = Profiles.Instance.BarMaterialsDefault;


        }

        public event EventHandler SelectionChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadonlyMaterial
        {
            get
            {
                return !comboBox_Material.Enabled;
            }
            set
            {
                comboBox_Material.Enabled = !value;
            }
        }

        private void comboBox_Section_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combos raise the same event, and the sender tells handlers which combo changed.
            if (this.SelectionChanged != null)
                this.SelectionChanged(sender, e);
        }

        void comboBox_Material_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectionChanged != null)
                this.SelectionChanged(sender, e);
        }

        private void comboBox_Section_SelectedIndexChanging(object sender, CancelEventArgs e)
        {
            // When the selected item is the ItemMore entry, the Robot dialog is shown parented to
            // this extension's window and the change is cancelled through e.Cancel; any other item
            // lets the change proceed.
            if (comboBox_Section.SelectedItem as string == Profiles.ItemMore)
            {
                IRobotApplication robotApplication = (IRobotApplication)base.ThisExtension.Robot.RobotApplication;
                robotApplication.Project.ViewMngr.ShowDialog((IRobotDialogId)1, base.ThisExtension.GetWindowForParent().Handle.ToInt32(), true);

                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }
    }
}
