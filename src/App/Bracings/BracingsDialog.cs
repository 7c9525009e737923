/*
 * Moves the bracing settings of the current bay between its Bracings object and the dialog's
 * controls. OnCreateDialog builds three combo columns after the designer's Span column and
 * registers four edit boxes with DFM under the keys NBR, NJP, HWL and HWR. OnSettingDialog copies
 * the model into the radio buttons, those DFM keys, three section material controls and one grid
 * row per span. OnSetttingData reads the same controls back in the same shape. The grid's column
 * order (span, left wall, roof, right wall) is the contract both directions rely on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using REX.DalbeLia;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.DalbeLia.Resources.Strings;

using Texts = REX.DalbeLia.Resources.Strings.Texts;
using Dialogs = REX.DalbeLia.Resources.Dialogs;
using Autodesk.REX.Framework;

using REX.DalbeLia.Resources.Dialogs;
using BracingDef = REX.DalbeLia.BracingsParams.BracingDef;


namespace App.Bracings
{
    internal class BracingsDialog : REX.DalbeLia.Resources.Dialogs.ExtensionDialogBase
    {
        public BracingsDialog(REX.Common.REXExtension Ext, string title, string groupTitle)
            : base(Ext, title, groupTitle)
        {
            InitializeComponent();
        }


        /// <summary>
        /// Writes the controls back into the bay. Any state other than JoinedPurlins checked,
        /// including neither radio checked, is stored as BracingDef.number.
        /// </summary>
        protected override void OnSetttingData()
        {
            base.OnSetttingData();
            if (radioButton_JoinedPurlins.Checked)
            {
                ThisBay().Bracings.Bracing = BracingDef.noconnected;
            }
            else
            {
                ThisBay().Bracings.Bracing = BracingDef.number;
            }
            // NBR
            ThisBay().Bracings.NBR =
                (int)ThisExtension.DFM.GetDataBase("NBR");

            // NJP
            ThisBay().Bracings.NJP =
                (int)ThisExtension.DFM.GetDataBase("NJP");

            //HWL
            ThisBay().Bracings.HWL =
                (double)ThisExtension.DFM.GetDataBase("HWL");

            //HWR
            ThisBay().Bracings.HWR =
                (double)ThisExtension.DFM.GetDataBase("HWR");

            // LeftWallBracingSectMat
            ThisBay().Bracings.LWallBracingSectMat.Value = controlSectMat_WallBracingLeft.SectMaterData;

            // RightWallBracingSectMat
            ThisBay().Bracings.RWallBracingSectMat.Value = controlSectMat_WallBracingRight.SectMaterData;

            // RoofBracingSectMat
            ThisBay().Bracings.RoofBracingSectMat.Value = controlSectMat_RoofBracing.SectMaterData;

            // Purlins is cleared before refilling, so a span that has no grid row loses its entry
            // instead of keeping an old one.
            ThisBay().Bracings.Purlins.Clear();
            SpanBracingData purlin;

            foreach (DataGridViewRow a in dataGridView_Definition.Rows)
            {
                // Cell 0 holds the span number shown from 1, so a row showing 3 is stored under
                // key 2. Cells 1 to 3 hold the integer item indexes added in OnCreateDialog, cast
                // to the enum types.
                purlin = new SpanBracingData()
                    {
                        nSpanIndex = (int)a.Cells[0].Value - 1,
                        LeftWall = (SpanBracingData.WallBracingType)a.Cells[1].Value,
                        Roof = (SpanBracingData.RoofBracingType)a.Cells[2].Value,
                        RightWall = (SpanBracingData.WallBracingType)a.Cells[3].Value
                    };
                // The indexer assignment replaces rather than throws if two rows carry the same
                // span number.
                ThisBay().Bracings.Purlins[purlin.nSpanIndex] = purlin;
            }


        }


        /// <summary>
        /// Loads the bay into the controls. Both radio buttons are set from the enum, so a Bracing
        /// value that is neither noconnected nor number leaves both unchecked.
        /// </summary>
        protected override void OnSettingDialog(REX.DalbeLia.Resources.Dialogs.MainDialogBase.DialogSettings a)
        {
            base.OnSettingDialog(a);

            radioButton_JoinedPurlins.Checked =
                ThisBay().Bracings.Bracing == BracingDef.noconnected;
            radioButton_NumberBracings.Checked =
                ThisBay().Bracings.Bracing == BracingDef.number;

            // The four numeric values go through DFM by key rather than straight into the edit
            // boxes, matching the AddUnitObject registration made in OnCreateDialog.
            ThisExtension.DFM.SetDataBase("NBR", ThisBay().Bracings.NBR);

            ThisExtension.DFM.SetDataBase("NJP", ThisBay().Bracings.NJP);

            ThisExtension.DFM.SetDataBase("HWL", ThisBay().Bracings.HWL);


            ThisExtension.DFM.SetDataBase("HWR", ThisBay().Bracings.HWR);


            // Параметры для левой стены

            controlSectMat_WallBracingLeft.SectMaterData =
                ThisBay().Bracings.LWallBracingSectMat.Value;


            // Параметры для правой стены

            controlSectMat_WallBracingRight.SectMaterData =
                ThisBay().Bracings.RWallBracingSectMat.Value;

            // Параметры для кровли

            controlSectMat_RoofBracing.SectMaterData =
                ThisBay().Bracings.RoofBracingSectMat.Value;


            // There is one span fewer than N. For example, N = 4 gives 3 spans; N of 1 or less
            // gives no rows at all.
            int NumSpans = ThisData().BaysCollectionParams.N-1;

            // Настройка datagrid
            while (dataGridView_Definition.Rows.Count > NumSpans)
            {
                dataGridView_Definition.Rows.RemoveAt(dataGridView_Definition.Rows.Count - 1);
            }

            // Together with the trimming loop above, this leaves exactly NumSpans rows while
            // reusing the existing ones.
            if (NumSpans > dataGridView_Definition.Rows.Count)
                dataGridView_Definition.Rows.Add(NumSpans - dataGridView_Definition.Rows.Count);

            // Rows list the spans in reverse order, and j always equals i. With 3 spans, rows 0, 1
            // and 2 show span keys 2, 1 and 0, displayed as 3, 2 and 1.
            for (int i = 0, j = 0; i < NumSpans; i++)
            {
                SpanBracingData purlin = null;
                int spanIndex = NumSpans - i - 1;

                if (ThisBay().Bracings.Purlins.ContainsKey(spanIndex))
                {
                    purlin = ThisBay().Bracings.Purlins[spanIndex];
                }
                dataGridView_Definition.Rows[j].Cells[0].Value = spanIndex + 1;
                if (purlin != null)
                {
                    dataGridView_Definition.Rows[j].Cells[1].Value = (int)purlin.LeftWall;
                    dataGridView_Definition.Rows[j].Cells[2].Value = (int)purlin.Roof;
                    dataGridView_Definition.Rows[j].Cells[3].Value = (int)purlin.RightWall;
                }
                else
                {
                    // A span with no stored entry shows item 0 in all three combo cells.
                    dataGridView_Definition.Rows[j].Cells[1].Value = (int)0;
                    dataGridView_Definition.Rows[j].Cells[2].Value = (int)0;
                    dataGridView_Definition.Rows[j].Cells[3].Value = (int)0;
                }


                j++;
            }


            this.UpdateInterface();
        }

        /// <summary>
        /// Turns the whole dialog on first, then sets the per-control states, then turns it all off
        /// again if the bay is referencing. The order ensures DisableDialog overrides the
        /// individual Enabled flags set in between. The NJP box is live only with JoinedPurlins,
        /// and NBR only with NumberBracings.
        /// </summary>
        void UpdateInterface()
        {
            if (!ThisBay().IsReferencing())
            {
                EnableDialog();
            }
            radioButton_JoinedPurlins.Enabled = ThisBay().Purlins.PurlinsEnabled;
            rexEditBox_NJP.Enabled = radioButton_JoinedPurlins.Checked;
            rexEditBox_NBR.Enabled = radioButton_NumberBracings.Checked;

            if (ThisBay().IsReferencing())
            {
                DisableDialog();
            }
        }


        /// <summary>
        /// Switching between the radio buttons goes through the same handler as the other geometry
        /// controls, so a mode change is handled like any other edited value.
        /// </summary>
        protected override void ConnectControlValidatedHandlers()
        {
            base.ConnectControlValidatedHandlers();

            this.radioButton_NumberBracings.CheckedChanged +=
                new EventHandler(this.DialogBase_GeomControlValidated);

            radioButton_JoinedPurlins.CheckedChanged +=
                new EventHandler(DialogBase_GeomControlValidated);
        }
        #region Methods

        /// <summary>
        /// The Span column is already at index 0 from InitializeComponent, so the three added
        /// columns become indexes 1 (left wall, reversed images), 2 (roof) and 3 (right wall).
        /// OnSettingDialog and OnSetttingData address the cells by exactly these indexes.
        /// </summary>
        protected override void OnCreateDialog()
        {
            base.OnCreateDialog();

            this.dataGridView_Definition.Columns.Add(
            new REX.DalbeLia.Resources.Dialogs.ComboBoxGridColumn(REX.DalbeLia.Main.WallBracingTypes.ImagesRev()));
            this.dataGridView_Definition.Columns.Add(
            new REX.DalbeLia.Resources.Dialogs.ComboBoxGridColumn(REX.DalbeLia.Main.RoofBracingTypes.Images()));
            this.dataGridView_Definition.Columns.Add(
            new REX.DalbeLia.Resources.Dialogs.ComboBoxGridColumn(REX.DalbeLia.Main.WallBracingTypes.Images()));

            dataGridView_Definition.Columns[1].Name = Texts.LeftWall;
            dataGridView_Definition.Columns[2].Name = Texts.Roof;
            dataGridView_Definition.Columns[3].Name = Texts.RightWall;
            dataGridView_Definition.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_Definition.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_Definition.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView_Definition.Columns[1].FillWeight = 200;
            // Each combo column's items are the integers 0 to Count-1. These are the values that
            // the grid cells hold and that OnSetttingData casts to the bracing enums.
            for (int i = 0; i < REX.DalbeLia.Main.WallBracingTypes.Count(); i++)
            {
                (dataGridView_Definition.Columns[1] as REX.DalbeLia.Resources.Dialogs.ComboBoxGridColumn).Items.Add(i);
            }

            dataGridView_Definition.Columns[2].FillWeight = 200;
            for (int i = 0; i < REX.DalbeLia.Main.RoofBracingTypes.Count(); i++)
            {
                (dataGridView_Definition.Columns[2] as REX.DalbeLia.Resources.Dialogs.ComboBoxGridColumn).Items.Add(i);
            }

            dataGridView_Definition.Columns[3].FillWeight = 200;
            for (int i = 0; i < REX.DalbeLia.Main.WallBracingTypes.Count(); i++)
            {
                (dataGridView_Definition.Columns[3] as REX.DalbeLia.Resources.Dialogs.ComboBoxGridColumn).Items.Add(i);
            }

            // The keys registered here are the ones that OnSettingDialog writes and OnSetttingData
            // reads through GetDataBase.
            this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_NBR, "NBR",
                    EUnitType.Number, 1);
            this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_NJP, "NJP",
                    EUnitType.Number, 1);

            this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_HWL, "HWL",
                EUnitType.Length, 1);

            this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_HWR, "HWR",
                EUnitType.Length, 1);

            //<Установка минимальных значений для этих свойств>
            this.ThisExtension.DFM.SetBaseMinValue("NBR", true, 1);
            // Minimums: NBR at least 1, NJP at least 2, and both lengths at least 0.01.
            this.ThisExtension.DFM.SetBaseMinValue("NJP", true, 2);
            this.ThisExtension.DFM.SetBaseMinValue("HWL", true, 0.01);
            this.ThisExtension.DFM.SetBaseMinValue("HWR", true, 0.01);

            // <Задаём картинку>
            PresentationControl.Image = REX.DalbeLia.Resources.Other.Images.LayoutBracings_3D();
            // </Задаём картинку>

            PresentationControl.DefaultLookDirection(Dialogs.ControlPresentation.Direction.dir3D);
        }

        /// <summary>
        /// Committing an edited grid cell is routed to the shared geometry handler, like the radio
        /// buttons.
        /// </summary>
        private void dataGridView_Definition_Smart_CellValidated(object sender,
            DataGridViewCellEventArgs e)
        {
            DialogBase_GeomControlValidated(sender, e);
        }

        /// <summary>
        /// Only the wall columns react: column 1 selects the left side and column 3 the right side.
        /// The span and roof columns do nothing.
        /// </summary>
        private void dataGridView_Definition_CellEnter(object sender,
            DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                OnEnterLeftSideControl();
            }

            if (e.ColumnIndex == 3)
            {
                OnEnterRightSideControl();
            }
        }

        /// <summary>
        /// The left-side HWL box and the left section control report the left side on focus; their
        /// right-side counterparts do the same for the right. The roof section control has no such
        /// handler.
        /// </summary>
        private void rexEditBox_HWL_Enter(object sender, EventArgs e)
        {
            OnEnterLeftSideControl();
        }

        private void rexEditBox_HWR_Enter(object sender, EventArgs e)
        {
            OnEnterRightSideControl();
        }

        private void controlSectMat_WallBracingLeft_Enter(object sender, EventArgs e)
        {
            OnEnterLeftSideControl();
        }

        private void controlSectMat_WallBracingRight_Enter(object sender, EventArgs e)
        {
            OnEnterRightSideControl();
        }

        #endregion

        #region Designer


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout, taking texts and positions from the form's resources. Users cannot
        /// add or delete grid rows, so the row count is controlled only by OnSettingDialog.
        /// EditOnEnter opens a cell's editor as soon as it is entered.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BracingsDialog));
            this.groupBox_Definition = new System.Windows.Forms.GroupBox();
            this.dataGridView_Definition = new System.Windows.Forms.DataGridView();
            this.Span = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radioButton_JoinedPurlins = new System.Windows.Forms.RadioButton();
            this.radioButton_NumberBracings = new System.Windows.Forms.RadioButton();
            this.rexEditBox_NJP = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_NBR = new REX.Controls.Forms.REXEditBox();
            this.groupBox_Dimmennsions = new System.Windows.Forms.GroupBox();
            this.rexIndexLabel_HWR = new REX.Controls.Forms.REXIndexLabel();
            this.rexIndexLabel_HWL = new REX.Controls.Forms.REXIndexLabel();
            this.rexEditBox_HWR = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HWL = new REX.Controls.Forms.REXEditBox();
            this.groupBox_WallBracing = new System.Windows.Forms.GroupBox();
            this.controlSectMat_WallBracingRight = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
            this.controlSectMat_WallBracingLeft = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
            this.controlSectMatDesc_WallBracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_RoofBracing = new System.Windows.Forms.GroupBox();
            this.controlSectMat_RoofBracing = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
            this.controlSectMatDesc_RoofBracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
            this.label_hl = new System.Windows.Forms.Label();
            this.label_hp = new System.Windows.Forms.Label();
            this.groupBox_Definition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Definition)).BeginInit();
            this.groupBox_Dimmennsions.SuspendLayout();
            this.groupBox_WallBracing.SuspendLayout();
            this.groupBox_RoofBracing.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlPresentation
            // 
            resources.ApplyResources(this.controlPresentation, "controlPresentation");
            // 
            // groupBox_Definition
            // 
            this.groupBox_Definition.Controls.Add(this.dataGridView_Definition);
            this.groupBox_Definition.Controls.Add(this.radioButton_JoinedPurlins);
            this.groupBox_Definition.Controls.Add(this.radioButton_NumberBracings);
            this.groupBox_Definition.Controls.Add(this.rexEditBox_NJP);
            this.groupBox_Definition.Controls.Add(this.rexEditBox_NBR);
            resources.ApplyResources(this.groupBox_Definition, "groupBox_Definition");
            this.groupBox_Definition.Name = "groupBox_Definition";
            this.groupBox_Definition.TabStop = false;
            // 
            // dataGridView_Definition
            // 
            this.dataGridView_Definition.AllowUserToAddRows = false;
            this.dataGridView_Definition.AllowUserToDeleteRows = false;
            this.dataGridView_Definition.AllowUserToResizeColumns = false;
            this.dataGridView_Definition.AllowUserToResizeRows = false;
            this.dataGridView_Definition.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Definition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Definition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Span});
            this.dataGridView_Definition.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.dataGridView_Definition, "dataGridView_Definition");
            this.dataGridView_Definition.Name = "dataGridView_Definition";
            this.dataGridView_Definition.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Definition_Smart_CellValidated);
            this.dataGridView_Definition.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Definition_CellEnter);
            // 
            // Span
            // 
            resources.ApplyResources(this.Span, "ColumnSpan");
            this.Span.Name = "ColumnSpan";
            this.Span.ReadOnly = true;
            this.Span.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // radioButton_JoinedPurlins
            // 
            resources.ApplyResources(this.radioButton_JoinedPurlins, "radioButton_JoinedPurlins");
            this.radioButton_JoinedPurlins.Name = "radioButton_JoinedPurlins";
            this.radioButton_JoinedPurlins.TabStop = true;
            this.radioButton_JoinedPurlins.UseVisualStyleBackColor = true;
            // 
            // radioButton_NumberBracings
            // 
            resources.ApplyResources(this.radioButton_NumberBracings, "radioButton_NumberBracings");
            this.radioButton_NumberBracings.Name = "radioButton_NumberBracings";
            this.radioButton_NumberBracings.TabStop = true;
            this.radioButton_NumberBracings.UseVisualStyleBackColor = true;
            // 
            // rexEditBox_NJP
            // 
            this.rexEditBox_NJP.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_NJP.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_NJP.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_NJP.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_NJP.Complex = false;
            this.rexEditBox_NJP.ComplexSpaceSeparator = false;
            this.rexEditBox_NJP.ComplexUnitOnEnd = false;
            this.rexEditBox_NJP.CorrectValue = "";
            this.rexEditBox_NJP.DataType = REX.Controls.Common.EControlType.Integer;
            this.rexEditBox_NJP.Epsilon = 0D;
            this.rexEditBox_NJP.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_NJP, "rexEditBox_NJP");
            this.rexEditBox_NJP.MaxTokens = 0;
            this.rexEditBox_NJP.MinTokens = 0;
            this.rexEditBox_NJP.Name = "rexEditBox_NJP";
            this.rexEditBox_NJP.OnDisableAction = REX.Controls.Common.EOnDisable.Empty;
            this.rexEditBox_NJP.OriginalTextOnEnter = false;
            this.rexEditBox_NJP.RangeMax = 0D;
            this.rexEditBox_NJP.RangeMin = 0D;
            this.rexEditBox_NJP.RememberCorrect = true;
            this.rexEditBox_NJP.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_NJP.RoundingIncrement = 1E-08D;
            this.rexEditBox_NJP.Separator = ".";
            // 
            // rexEditBox_NBR
            // 
            this.rexEditBox_NBR.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_NBR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_NBR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_NBR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_NBR.Complex = false;
            this.rexEditBox_NBR.ComplexSpaceSeparator = false;
            this.rexEditBox_NBR.ComplexUnitOnEnd = false;
            this.rexEditBox_NBR.CorrectValue = "";
            this.rexEditBox_NBR.DataType = REX.Controls.Common.EControlType.Integer;
            this.rexEditBox_NBR.Epsilon = 0D;
            this.rexEditBox_NBR.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_NBR, "rexEditBox_NBR");
            this.rexEditBox_NBR.MaxTokens = 0;
            this.rexEditBox_NBR.MinTokens = 0;
            this.rexEditBox_NBR.Name = "rexEditBox_NBR";
            this.rexEditBox_NBR.OnDisableAction = REX.Controls.Common.EOnDisable.Empty;
            this.rexEditBox_NBR.OriginalTextOnEnter = false;
            this.rexEditBox_NBR.RangeMax = 0D;
            this.rexEditBox_NBR.RangeMin = 0D;
            this.rexEditBox_NBR.RememberCorrect = true;
            this.rexEditBox_NBR.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_NBR.RoundingIncrement = 1E-08D;
            this.rexEditBox_NBR.Separator = ".";
            // 
            // groupBox_Dimmennsions
            // 
            this.groupBox_Dimmennsions.Controls.Add(this.rexIndexLabel_HWR);
            this.groupBox_Dimmennsions.Controls.Add(this.rexIndexLabel_HWL);
            this.groupBox_Dimmennsions.Controls.Add(this.rexEditBox_HWR);
            this.groupBox_Dimmennsions.Controls.Add(this.rexEditBox_HWL);
            resources.ApplyResources(this.groupBox_Dimmennsions, "groupBox_Dimmennsions");
            this.groupBox_Dimmennsions.Name = "groupBox_Dimmennsions";
            this.groupBox_Dimmennsions.TabStop = false;
            // 
            // rexIndexLabel_HWR
            // 
            resources.ApplyResources(this.rexIndexLabel_HWR, "label_HWR");
            this.rexIndexLabel_HWR.IndexCoeff = 0.9D;
            this.rexIndexLabel_HWR.LeftAlign = false;
            this.rexIndexLabel_HWR.Name = "label_HWR";
            // 
            // rexIndexLabel_HWL
            // 
            resources.ApplyResources(this.rexIndexLabel_HWL, "label_HWL");
            this.rexIndexLabel_HWL.IndexCoeff = 0.9D;
            this.rexIndexLabel_HWL.LeftAlign = false;
            this.rexIndexLabel_HWL.Name = "label_HWL";
            // 
            // rexEditBox_HWR
            // 
            this.rexEditBox_HWR.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HWR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HWR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HWR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HWR.Complex = false;
            this.rexEditBox_HWR.ComplexSpaceSeparator = false;
            this.rexEditBox_HWR.ComplexUnitOnEnd = false;
            this.rexEditBox_HWR.CorrectValue = "";
            this.rexEditBox_HWR.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HWR.Epsilon = 0D;
            this.rexEditBox_HWR.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HWR, "rexEditBox_HWR");
            this.rexEditBox_HWR.MaxTokens = 0;
            this.rexEditBox_HWR.MinTokens = 0;
            this.rexEditBox_HWR.Name = "rexEditBox_HWR";
            this.rexEditBox_HWR.OnDisableAction = REX.Controls.Common.EOnDisable.Empty;
            this.rexEditBox_HWR.OriginalTextOnEnter = false;
            this.rexEditBox_HWR.RangeMax = 0D;
            this.rexEditBox_HWR.RangeMin = 0D;
            this.rexEditBox_HWR.RememberCorrect = true;
            this.rexEditBox_HWR.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_HWR.RoundingIncrement = 1E-08D;
            this.rexEditBox_HWR.Separator = ".";
            this.rexEditBox_HWR.Enter += new System.EventHandler(this.rexEditBox_HWR_Enter);
            // 
            // rexEditBox_HWL
            // 
            this.rexEditBox_HWL.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HWL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HWL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HWL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HWL.Complex = false;
            this.rexEditBox_HWL.ComplexSpaceSeparator = false;
            this.rexEditBox_HWL.ComplexUnitOnEnd = false;
            this.rexEditBox_HWL.CorrectValue = "";
            this.rexEditBox_HWL.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HWL.Epsilon = 0D;
            this.rexEditBox_HWL.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HWL, "rexEditBox_HWL");
            this.rexEditBox_HWL.MaxTokens = 0;
            this.rexEditBox_HWL.MinTokens = 0;
            this.rexEditBox_HWL.Name = "rexEditBox_HWL";
            this.rexEditBox_HWL.OnDisableAction = REX.Controls.Common.EOnDisable.Empty;
            this.rexEditBox_HWL.OriginalTextOnEnter = false;
            this.rexEditBox_HWL.RangeMax = 0D;
            this.rexEditBox_HWL.RangeMin = 0D;
            this.rexEditBox_HWL.RememberCorrect = true;
            this.rexEditBox_HWL.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_HWL.RoundingIncrement = 1E-08D;
            this.rexEditBox_HWL.Separator = ".";
            this.rexEditBox_HWL.Enter += new System.EventHandler(this.rexEditBox_HWL_Enter);
            // 
            // groupBox_WallBracing
            // 
            this.groupBox_WallBracing.Controls.Add(this.controlSectMat_WallBracingRight);
            this.groupBox_WallBracing.Controls.Add(this.controlSectMat_WallBracingLeft);
            this.groupBox_WallBracing.Controls.Add(this.controlSectMatDesc_WallBracing);
            this.groupBox_WallBracing.Controls.Add(this.label2);
            this.groupBox_WallBracing.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox_WallBracing, "groupBox_WallBracing");
            this.groupBox_WallBracing.Name = "groupBox_WallBracing";
            this.groupBox_WallBracing.TabStop = false;
            // 
            // controlSectMat_WallBracingRight
            // 
            resources.ApplyResources(this.controlSectMat_WallBracingRight, "controlSectMat_WallBracingRight");
            this.controlSectMat_WallBracingRight.Name = "controlSectMat_WallBracingRight";
            this.controlSectMat_WallBracingRight.Enter += new System.EventHandler(this.controlSectMat_WallBracingRight_Enter);
            // 
            // controlSectMat_WallBracingLeft
            // 
            resources.ApplyResources(this.controlSectMat_WallBracingLeft, "controlSectMat_WallBracingLeft");
            this.controlSectMat_WallBracingLeft.Name = "controlSectMat_WallBracingLeft";
            this.controlSectMat_WallBracingLeft.Enter += new System.EventHandler(this.controlSectMat_WallBracingLeft_Enter);
            // 
            // controlSectMatDesc_WallBracing
            // 
            resources.ApplyResources(this.controlSectMatDesc_WallBracing, "controlSectMatDesc_WallBracing");
            this.controlSectMatDesc_WallBracing.Name = "controlSectMatDesc_WallBracing";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox_RoofBracing
            // 
            this.groupBox_RoofBracing.Controls.Add(this.controlSectMat_RoofBracing);
            this.groupBox_RoofBracing.Controls.Add(this.controlSectMatDesc_RoofBracing);
            resources.ApplyResources(this.groupBox_RoofBracing, "groupBox_RoofBracing");
            this.groupBox_RoofBracing.Name = "groupBox_RoofBracing";
            this.groupBox_RoofBracing.TabStop = false;
            // 
            // controlSectMat_RoofBracing
            // 
            resources.ApplyResources(this.controlSectMat_RoofBracing, "controlSectMat_RoofBracing");
            this.controlSectMat_RoofBracing.Name = "controlSectMat_RoofBracing";
            // 
            // controlSectMatDesc_RoofBracing
            // 
            resources.ApplyResources(this.controlSectMatDesc_RoofBracing, "controlSectMatDesc_RoofBracing");
            this.controlSectMatDesc_RoofBracing.Name = "controlSectMatDesc_RoofBracing";
            // 
            // label_hl
            // 
            resources.ApplyResources(this.label_hl, "label_hl");
            this.label_hl.Name = "label_hl";
            // 
            // label_hp
            // 
            resources.ApplyResources(this.label_hp, "label_hp");
            this.label_hp.Name = "label_hp";
            // 
            // DialogBracings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_RoofBracing);
            this.Controls.Add(this.groupBox_WallBracing);
            this.Controls.Add(this.groupBox_Dimmennsions);
            this.Controls.Add(this.groupBox_Definition);
            this.Name = "DialogBracings";
            this.Controls.SetChildIndex(this.controlPresentation, 0);
            this.Controls.SetChildIndex(this.baySelectorControl, 0);
            this.Controls.SetChildIndex(this.groupBox_Definition, 0);
            this.Controls.SetChildIndex(this.groupBox_Dimmennsions, 0);
            this.Controls.SetChildIndex(this.groupBox_WallBracing, 0);
            this.Controls.SetChildIndex(this.groupBox_RoofBracing, 0);
            this.groupBox_Definition.ResumeLayout(false);
            this.groupBox_Definition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Definition)).EndInit();
            this.groupBox_Dimmennsions.ResumeLayout(false);
            this.groupBox_Dimmennsions.PerformLayout();
            this.groupBox_WallBracing.ResumeLayout(false);
            this.groupBox_WallBracing.PerformLayout();
            this.groupBox_RoofBracing.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox_Definition;
        private System.Windows.Forms.GroupBox groupBox_Dimmennsions;
        private System.Windows.Forms.GroupBox groupBox_WallBracing;
        private System.Windows.Forms.GroupBox groupBox_RoofBracing;
        /// <summary>
        /// Holds one row per span, in reverse span order, with cells for span number, left wall,
        /// roof and right wall.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_Definition;
        private System.Windows.Forms.RadioButton radioButton_JoinedPurlins;
        private System.Windows.Forms.RadioButton radioButton_NumberBracings;
        private REX.Controls.Forms.REXEditBox rexEditBox_NJP;
        private REX.Controls.Forms.REXEditBox rexEditBox_NBR;
        private REX.Controls.Forms.REXIndexLabel rexIndexLabel_HWR;
        private REX.Controls.Forms.REXIndexLabel rexIndexLabel_HWL;
        private REX.Controls.Forms.REXEditBox rexEditBox_HWR;
        private REX.Controls.Forms.REXEditBox rexEditBox_HWL;
        private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_WallBracingRight;
        private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_WallBracingLeft;
        private REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder controlSectMatDesc_WallBracing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_RoofBracing;
        private REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder controlSectMatDesc_RoofBracing;
        private System.Windows.Forms.Label label_hl;
        private System.Windows.Forms.Label label_hp;
        /// <summary>
        /// This read-only column 0 shows the span number counted from 1, which OnSetttingData
        /// converts back to a zero-based key.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Span;

        #endregion
    }
}
