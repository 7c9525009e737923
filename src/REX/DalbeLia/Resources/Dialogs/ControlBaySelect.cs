/*
 * A drop-down bay picker. SetBaysList fills a combo box with bay names in their order within a
 * DataFrame3D and selects the current bay. Any later change of selection is passed on through
 * SelectedBayChanged. SelectedBayByOrder reads the position back, so callers work with order
 * indices rather than bay ids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using REX.Common;
using REX.DalbeLia.Resources.Strings;

namespace REX.DalbeLia.Resources.Dialogs
{
    public class ControlBaySelect : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_ActualBay;
        private System.Windows.Forms.ComboBox comboBox_Bay;
        private System.Windows.Forms.GroupBox groupBox_BaySelect;

        /// <summary>
        /// Event wyzwalane gdy zmieni sie wybrana wiezba
        /// </summary>
        public event EventHandler SelectedBayChanged;


        #region Wlasciwosci
        /// <summary>
        /// Zwraca indeks (zgodnie z kolejnoscia) wybranej wiezby
        /// </summary>
        [Browsable(false)]
        public int SelectedBayByOrder
        {
            // This is -1 when nothing is selected, for example before SetBaysList runs or when the
            // list is empty.
            get { return comboBox_Bay.SelectedIndex; }
        }
        #endregion

        public ControlBaySelect()
        {
            InitializeComponent();

            comboBox_Bay.SelectedIndexChanged += new EventHandler(comboBox_Bay_SelectedIndexChanged);

        }

        private void comboBox_Bay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box's own sender and args are forwarded, so handlers receive the combo box
            // rather than this control.
            if (SelectedBayChanged != null)
                SelectedBayChanged.Invoke(sender, e);
        }

        internal void SetBaysList(DataFrame3D data)
        {
            comboBox_Bay.Items.Clear();
            // Position i in the combo box matches order i in data.Bays, which is what lets
            // SelectedBayByOrder map back to a bay.
            for (int i = 0; i < data.Bays.Count; i++)
            {
                comboBox_Bay.Items.Add(data.Bays.GetByOrder(i).Name);
            }


            // The current bay id is turned into its order. Assigning a different index raises
            // SelectedIndexChanged, so SelectedBayChanged subscribers are notified.
            comboBox_Bay.SelectedIndex = data.Bays.GetOrderById(data.Bays.CurrentBayId);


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBaySelect));
            this.label_ActualBay = new System.Windows.Forms.Label();
            this.comboBox_Bay = new System.Windows.Forms.ComboBox();
            this.groupBox_BaySelect = new System.Windows.Forms.GroupBox();
            this.groupBox_BaySelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_ActualBay
            // 
            resources.ApplyResources(this.label_ActualBay, "label_ActualBay");
            this.label_ActualBay.Name = "label_ActualBay";
            // 
            // comboBox_Bay
            // 
            this.comboBox_Bay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Bay.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Bay, "comboBox_Bay");
            this.comboBox_Bay.Name = "comboBox_Bay";
            // 
            // groupBox_BaySelect
            // 
            resources.ApplyResources(this.groupBox_BaySelect, "groupBox_BaySelect");
            this.groupBox_BaySelect.Controls.Add(this.label_ActualBay);
            this.groupBox_BaySelect.Controls.Add(this.comboBox_Bay);
            this.groupBox_BaySelect.Name = "groupBox_BaySelect";
            this.groupBox_BaySelect.TabStop = false;
            // 
            // ControlBaySelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_BaySelect);
            this.Name = "ControlBaySelect";
            this.groupBox_BaySelect.ResumeLayout(false);
            this.groupBox_BaySelect.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
