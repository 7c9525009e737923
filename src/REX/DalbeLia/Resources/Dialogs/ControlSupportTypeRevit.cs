/*
 * Lets the user choose a support type by its position in a list filled from
 * Profiles.Instance.SupportTypes, and stores that position as an int in
 * SupportTypeParamsRevit.Type. SetSupportTypeParams fills the list and selects an entry,
 * GetSupportTypeParams reads the index back, and index changes are forwarded through
 * SelectionChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using REX.DalbeLia.Main.Revit;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal class ControlSupportTypeRevit : UserControl, ISupportTypeParamsControl
    {
        private System.ComponentModel.IContainer components = null;
        private REX.Controls.Forms.REXComboBox comboBox_Support;

        public ControlSupportTypeRevit()
        {
            InitializeComponent();
            // The handler is attached here, after InitializeComponent has created
            // comboBox_Support.
            comboBox_Support.SelectedIndexChanged += new System.EventHandler(comboBox_Support_SelectedIndexChanged);
        }

        private void FillCombos()
        {
            this.comboBox_Support.Items.Clear();
            Profiles.Instance.SupportTypes.ForEach((section) => this.comboBox_Support.Items.Add(section));
        }

        private void comboBox_Support_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectionChanged != null)
                this.SelectionChanged(sender, e);
        }

        public ISupportTypeParams GetSupportTypeParams()
        {
            SupportTypeParamsRevit supportType = new SupportTypeParamsRevit();
            // An index outside the SupportTypes range is replaced by DefaultSupportType. For
            // example, with 3 types an index of 2 is kept, while -1 (nothing selected) gives the
            // default.
            int selected = this.comboBox_Support.SelectedIndex;
            if (selected >= 0 && selected < Profiles.Instance.SupportTypes.Count)
            {
                supportType.Type = selected;
            }
            else
            {
                supportType.Type = Profiles.Instance.DefaultSupportType;
            }
            return supportType;
        }

        public void SetSupportTypeParams(ISupportTypeParams value)
        {
            FillCombos();
            SupportTypeParamsRevit supportType = (SupportTypeParamsRevit)value;
            // A null value leaves item_index at -1. Any out-of-range index then selects the first
            // entry if the list has one, so with 4 items both Type 7 and null select index 0. An
            // empty list leaves the selection untouched.
            int item_index = -1;
            if (supportType != null)
                item_index = supportType.Type;
            int item_count = this.comboBox_Support.Items.Count;
            if (item_index >= 0 && item_index < item_count)
            {
                this.comboBox_Support.SelectedIndex = item_index;
            }
            else
            {
                if (item_count > 0)
                    this.comboBox_Support.SelectedIndex = 0;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSupportTypeRevit));
            this.comboBox_Support = new REX.Controls.Forms.REXComboBox();
            this.SuspendLayout();
            // 
            // comboBox_Support
            // 
            resources.ApplyResources(this.comboBox_Support, "comboBox_Support");
            this.comboBox_Support.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_Support.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBox_Support.ColorBackgroundError = System.Drawing.SystemColors.Window;
            this.comboBox_Support.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBox_Support.ColorBackgroundOK = System.Drawing.SystemColors.Window;
            this.comboBox_Support.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBox_Support.Complex = false;
            this.comboBox_Support.ComplexSpaceSeparator = false;
            this.comboBox_Support.ComplexUnitOnEnd = false;
            this.comboBox_Support.CorrectValue = "";
            this.comboBox_Support.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBox_Support.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Support.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Support.DropDownWidthLimit = 400;
            this.comboBox_Support.Epsilon = 0D;
            this.comboBox_Support.FormattingEnabled = true;
            this.comboBox_Support.InvalidCharacters = "";
            this.comboBox_Support.ListValidation = false;
            this.comboBox_Support.MaxTokens = 0;
            this.comboBox_Support.MinTokens = 0;
            this.comboBox_Support.Name = "comboBox_Support";
            this.comboBox_Support.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.comboBox_Support.OriginalTextOnEnter = false;
            this.comboBox_Support.RangeMax = 0D;
            this.comboBox_Support.RangeMin = 0D;
            this.comboBox_Support.RememberCorrect = false;
            this.comboBox_Support.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBox_Support.RoundingIncrement = 1E-08D;
            this.comboBox_Support.Separator = ".";
            this.comboBox_Support.TextBoxMode = false;
            // 
            // ControlSupportTypeRevit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_Support);
            this.Name = "ControlSupportTypeRevit";
            this.ResumeLayout(false);
        }
    }
}
