/*
 * A tab-strip bay picker bound to an Extension. SetBaysList stores the extension and keeps the
 * tabs when their names already match the bays in order, otherwise it rebuilds them. It then
 * selects the current bay's tab and shows whether that bay copies another. Tab changes go out
 * through SelectedBayChanged as a BayEventArgs holding the tab index, which equals the bay's
 * order. The link label jumps to the tab of the bay the current one references, using the
 * extension stored by SetBaysList, so it does nothing until that method has received a non-null
 * extension.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using REX.Common;
using REX.DalbeLia.Resources.Strings;

namespace REX.DalbeLia.Resources.Dialogs
{
    class ControlBayTabSelect : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl_Bays;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label_ReferenceInfo;
        private System.Windows.Forms.LinkLabel linkLabel_OriginalBay;

        /// <summary>
        /// Event wyzwalane gdy zmieni sie wybrana zakladka
        /// </summary>
        public event BayEventHandler SelectedBayChanged;


        /// <summary>
        /// This is null until SetBaysList receives a non-null extension; the link handler checks it
        /// before touching bays.
        /// </summary>
        DataFrame3D Data
        {
            get
            {
                if (extension != null)
                    return extension.DataFrame3D;
                else
                    return null;
            }
        }

        public ControlBayTabSelect()
        {
            InitializeComponent();

            tabControl_Bays.SelectedIndexChanged +=
                new EventHandler(tabControl1_SelectedIndexChanged);

        }

        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index sent is the tab position, that is the bay's order, not its id.
            if (SelectedBayChanged != null)
                SelectedBayChanged(sender, new BayEventArgs(tabControl_Bays.SelectedIndex));
        }



        Extension extension = null;


        internal void SetBaysList(Extension extension_)
        {

            extension = extension_;
            if (extension == null)
                return;

            // The list is rebuilt when the counts differ or any tab name differs from the bay name
            // at the same order. For example, bays A,B against tabs A,C set the flag at i=1, while
            // matching names keep the existing tabs and their state.
            bool bRebuildList = false;

            //czy aktualna zawartosc zakladek odpowiada Data.Bays?
            if (Data.Bays.Count != tabControl_Bays.TabPages.Count)
                bRebuildList = true;
            else
            {
                for (int i = 0; i < Data.Bays.Count; i++)
                {
                    if (tabControl_Bays.TabPages[i].Text != Data.Bays.GetByOrder(i).Name)
                    {
                        bRebuildList = true;
                        break;
                    }
                }

            }
            //jesli trzeba odbuduj
            if (bRebuildList)
            {
                tabControl_Bays.SuspendLayout();
                // Detaching the handler keeps Clear and Add from raising SelectedBayChanged with
                // intermediate indices. Removal through a new delegate works because delegates to
                // the same method and target compare equal.
                tabControl_Bays.SelectedIndexChanged -=
                    new EventHandler(tabControl1_SelectedIndexChanged);

                tabControl_Bays.TabPages.Clear();

                for (int i = 0; i < Data.Bays.Count; i++)
                    tabControl_Bays.TabPages.Add(Data.Bays.GetByOrder(i).Name);

                for (int i = 0; i < Data.Bays.Count; i++)
                    tabControl_Bays.TabPages[i].ToolTipText = Data.Bays.GetByOrder(i).Description;

                tabControl_Bays.SelectedIndexChanged +=
                    new EventHandler(tabControl1_SelectedIndexChanged);
                tabControl_Bays.ResumeLayout(false);

            }

            // This runs after the handler is reattached, so a tab change made here is reported
            // through SelectedBayChanged.
            tabControl_Bays.SelectedIndex = Data.Bays.GetOrderById(Data.Bays.CurrentBayId);


            GeneralBay currentBay = Data.Bays.GetById(Data.Bays.CurrentBayId);
            // For a bay that copies another, the label names the source bay and says whether the
            // copy is mirrored, and the link is shown; otherwise the label is emptied and the link
            // hidden.
            if (currentBay.IsReferencing)
            {
                GeneralBay otherBay = Data.Bays.GetById(currentBay.Reference.nOtherBayId);
                if (currentBay.Reference.bReversed)
                    label_ReferenceInfo.Text =
                        string.Format(Texts.BayMirrorCopy, otherBay.Name);
                else
                    label_ReferenceInfo.Text =
                        string.Format(Texts.BayCopy, otherBay.Name);
                linkLabel_OriginalBay.Visible = true;
            }
            else
            {
                label_ReferenceInfo.Text = "";
                linkLabel_OriginalBay.Visible = false;

            }
        }

        private void linkLabel_OriginalBay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Data == null)
                return;

            int nRefBayId = Data.Bays.CurrentBay.Reference.nOtherBayId;

            // A value of -1 means the current bay references nothing, so the selection is left
            // alone. Otherwise the jump raises SelectedBayChanged just as a user click would.
            if (nRefBayId != -1)
            {
                tabControl_Bays.SelectedIndex = Data.Bays.GetOrderById(nRefBayId);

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBayTabSelect));
            this.tabControl_Bays = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label_ReferenceInfo = new System.Windows.Forms.Label();
            this.linkLabel_OriginalBay = new System.Windows.Forms.LinkLabel();
            this.tabControl_Bays.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Bays
            // 
            this.tabControl_Bays.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl_Bays, "tabControl_Bays");
            this.tabControl_Bays.Name = "tabControl_Bays";
            this.tabControl_Bays.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label_ReferenceInfo
            // 
            resources.ApplyResources(this.label_ReferenceInfo, "label_ReferenceInfo");
            this.label_ReferenceInfo.Name = "label_ReferenceInfo";
            // 
            // linkLabel_OriginalBay
            // 
            resources.ApplyResources(this.linkLabel_OriginalBay, "linkLabel_OriginalBay");
            this.linkLabel_OriginalBay.Name = "linkLabel_OriginalBay";
            this.linkLabel_OriginalBay.TabStop = true;
            this.linkLabel_OriginalBay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_OriginalBay_LinkClicked);
            // 
            // ControlBayTabSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel_OriginalBay);
            this.Controls.Add(this.label_ReferenceInfo);
            this.Controls.Add(this.tabControl_Bays);
            this.Name = "ControlBayTabSelect";
            this.tabControl_Bays.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
