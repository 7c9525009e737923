/*
 * Edits a 3D frame's bays and the spacing between its frames. The controls are a grid of bays
 * (name, description, reference to another bay and a reversed flag), a grid of span widths, and
 * edit boxes for depth D, frame count n and frame spacing DB, whose values live in the DFM unit
 * store. OnSettingDialog copies the data into the controls and rebuilds the preview, and
 * OnSetttingData copies the controls back into BaysCollectionParams. Button and grid handlers
 * change the bay collection and then call SetDialog, so the grids are always rebuilt from the
 * data. Each bay row carries its bay id in its Tag, and the spans grid lists spans in reverse: row
 * 0 holds the last entry of spanWidths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using REX.DalbeLia.Main;
using REX.Common.Engine;
using REX.Common.Engine.Controls;
using REX.Controls;
using RE = REX.DalbeLia.Resources.Strings.Texts;
using REI = REX.DalbeLia.Resources.Other.Images;

namespace REX.DalbeLia.Resources.Dialogs {
    internal partial class DialogBaysCollectionParams : DialogBase {

        protected override ControlPresentation PresentationControl => controlPresentation;

        /// <summary>
        /// Only the designer controls exist after this; the reference and span-width columns and
        /// the unit bindings are added in OnCreateDialog.
        /// </summary>
        public DialogBaysCollectionParams(REX.Common.REXExtension Ext, string title, string groupTitle) : base(Ext, title, groupTitle) {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds spanWidths with one width per gap between frames, so n frames give n-1 spans;
        /// with n of 1 or less the list stays empty.
        /// </summary>
        protected override void OnSetttingData() {
            base.OnSetttingData();
            DataFrame3D d = ThisData;

            d.BaysCollectionParams.spanWidths.Clear();
            var bayCount = (int)base.ThisExtension.DFM.GetDataBase("n");
            if(bayCount > 1) {
                // In equal mode every span is D/(n-1): D=12 and n=4 give three spans of 4.
                if(radioButton_equalSpan.Checked) {
                    d.BaysCollectionParams.bDefinedAsEqualSpans = true;
                    double spanWidth = base.ThisExtension.DFM.GetDataBase("D") / (bayCount - 1d);
                    for(int i = 0; i < bayCount - 1; i++) {
                        d.BaysCollectionParams.spanWidths.Add(spanWidth);
                    }
                } else {
                    d.BaysCollectionParams.bDefinedAsEqualSpans = false;
                    // In defined mode, i walks spanWidths from the start while rowIndex walks the
                    // grid from its bottom row up, matching the reversed layout of SetSpansGrid.
                    for(int i = 0; i < bayCount - 1; i++) {
                        int rowIndex = bayCount - 2 - i;
                        // When n has grown past the grid, missing rows are taken from the bottom
                        // row: with 2 rows and n=5, indices 3 and 2 both read row 1, so the first
                        // span is repeated. An empty grid gives -1 and adds nothing.
                        if(rowIndex >= dataGridView_Spans.Rows.Count) { rowIndex = dataGridView_Spans.Rows.Count - 1; }
                        if(rowIndex >= 0) {
                            DataGridViewCell cell = dataGridView_Spans.Rows[rowIndex].Cells[1];
                            // Cell 1 is the span-width column inserted in OnCreateDialog, and its
                            // value must be a double.
                            d.BaysCollectionParams.spanWidths.Add((double)cell.Value);
                        }
                    }
                }
            }

            // Usun z listy purlinow te purliny, ktore odwoluja sie do przekroczonych krokow
            for(int bayOrder = 0; bayOrder < d.Bays.Count; bayOrder++) {
                GeneralBay bay = d.Bays.GetByOrder(bayOrder);
                // The keys are copied first so entries can be removed inside the loop. Purlins at
                // step N-1 or above are dropped: with N=4, steps 3 and up go.
                foreach(int step in new List<int>(bay.Bracings.Purlins.Keys)) {
                    if(step >= d.BaysCollectionParams.N - 1) {
                        bay.Bracings.Purlins.Remove(step);
                    }
                }
            }
        }

        protected override void OnAfterDataSet() {
            base.OnAfterDataSet();
            // Runs after the data has been written, so the bay collection is reconciled with the
            // new span settings.
            ThisData.Bays.MakeBaysConsistent();
        }

        protected override void OnSettingDialog(SetDialogSuppress suppression) {
            base.OnSettingDialog(suppression);
            DataFrame3D d = ThisData;

            // The bays grid is filled before the radio buttons, and the spans grid is then resized
            // to the stored widths.
            SetBaysGrid(suppression);
            radioButton_equalSpan.Checked = d.BaysCollectionParams.bDefinedAsEqualSpans;
            radioButton_definedSpan.Checked = !d.BaysCollectionParams.bDefinedAsEqualSpans;
            SetSpansGrid();
            base.ThisExtension.DFM.SetDataBase("D", d.BaysCollectionParams.D);
            base.ThisExtension.DFM.SetDataBase("n", (double)d.BaysCollectionParams.N);
            // DB is derived, not stored: D=12 and N=4 give DB=4.
            base.ThisExtension.DFM.SetDataBase("DB", d.BaysCollectionParams.D / (base.ThisData.BaysCollectionParams.N - 1));

            PresentationControl.Extension = base.ThisExtension;
            IntermediateStructure intStruct;
            Main.Structure structure = new Main.Structure();
            // Rotation is zeroed only while FillFromParams builds the preview structure, so the
            // preview shows the frame unrotated. The project value is restored straight after.
            double oldRotation = base.ThisData.ProjectOptions.Rotation;
            base.ThisData.ProjectOptions.Rotation = 0.0;
            structure.FillFromParams(base.ThisData, out intStruct);
            base.ThisData.ProjectOptions.Rotation = oldRotation;
            PresentationControl.SetDialog(ThisData, structure, suppression);

            // The preview image follows the span mode.
            if(d.BaysCollectionParams.bDefinedAsEqualSpans) {
                PresentationControl.Image = REI.LayoutProject_3D;
            } else {
                PresentationControl.Image = REI.LayoutProject_3D_un;
            }
            UpdateGray();
        }

        /// <summary>
        /// Trims or extends the rows to the number of widths, then fills them in reverse: three
        /// widths give rows labelled 3, 2, 1, with row 0 holding spanWidths[2].
        /// </summary>
        private void SetSpansGrid() {
            DataFrame3D d = ThisData;
            while(dataGridView_Spans.Rows.Count > d.BaysCollectionParams.spanWidths.Count) {
                dataGridView_Spans.Rows.RemoveAt(dataGridView_Spans.Rows.Count - 1);
            }
            if(d.BaysCollectionParams.spanWidths.Count > dataGridView_Spans.Rows.Count) {
                dataGridView_Spans.Rows.Add(d.BaysCollectionParams.spanWidths.Count - dataGridView_Spans.Rows.Count);
            }

            int ort = 0;
            for(int i = d.BaysCollectionParams.spanWidths.Count - 1; i >= 0; i--) {
                DataGridViewRow dgRow = dataGridView_Spans.Rows[ort];
                dgRow.Cells[0].Value = (int)(i + 1);
                dgRow.Cells[1].Value = (double)(d.BaysCollectionParams.spanWidths[i]);
                ort++;
            }
        }

        private void UpdateGray() {
            // IsProperRowSelected is tested first in each line, so CurrentRow and its Tag are read
            // only when both exist. Move left needs a bay that is not first in order, and move
            // right needs one that is not last.
            button_RemoveBay.Enabled = IsProperRowSelected() && ThisData.Bays.Count > 1;
            button_MvLeftBay.Enabled = IsProperRowSelected() && ThisData.Bays.GetOrderById(((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id) > 0;
            button_MvRightBay.Enabled = IsProperRowSelected() && ThisData.Bays.GetOrderById(((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id) < ThisData.Bays.Count - 1;
            button_CopyBay.Enabled = IsProperRowSelected();

            // D and DB can be edited only in equal mode, and the spans grid only in defined mode;
            // n stays editable in both.
            rexEditBox_D.Enabled = ThisData.BaysCollectionParams.bDefinedAsEqualSpans;
            rexEditBox_DB.Enabled = ThisData.BaysCollectionParams.bDefinedAsEqualSpans;
            dataGridView_Spans.Enabled = !ThisData.BaysCollectionParams.bDefinedAsEqualSpans;
            if(dataGridView_Spans.Enabled) {
                dataGridView_Spans.ForeColor = Control.DefaultForeColor;
            } else {
                dataGridView_Spans.ForeColor = SystemColors.GrayText;
            }
        }

        protected override void OnCreateDialog() {
            base.OnCreateDialog();

            // The reference column goes in at index 3, which pushes Column_Reversed to index 4.
            // SetBaysGrid and the bays cell handler rely on these indices.
            dataGridView_Bays.Columns.Insert(3, new DataGridViewReferenceComboBoxColumn((Extension)(object)ThisExtension));
            dataGridView_Bays.Columns[3].Name = RE.Reference;
            dataGridView_Bays.Columns[3].FillWeight = 80;
            dataGridView_Bays.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            // The span-width column goes in at index 1, after the span number. OnSetttingData and
            // the spans cell handler read it as cell 1.
            DataGridViewREXEditBoxColumn column = new DataGridViewREXEditBoxColumn(RE.SpanSize, (REX.Common.REXExtension)ThisExtension,
                                                                                   Autodesk.REX.Framework.EUnitType.Length, false,
                                                                                   0, true, 0.1);
            dataGridView_Spans.Columns.Insert(1, column);
            dataGridView_Spans.Columns[1].FillWeight = 100;
            dataGridView_Spans.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Dodawanie sprawdzacza wartosci
            var p = base.ThisExtension.DFM;
            // Binds the edit boxes to the DFM names D, n and DB that the Validated handlers read
            // and write.
            p.AddUnitObject(rexEditBox_D, "D", Autodesk.REX.Framework.EUnitType.Length, 1);
            p.AddUnitObject(rexEditBox_n, "n", Autodesk.REX.Framework.EUnitType.Number, 1);
            p.AddUnitObject(rexEditBox_DB, "DB", Autodesk.REX.Framework.EUnitType.Length, 1);

            // Lower limits: D and DB at least 0.01, and n at least 2, so there is always at least
            // one span.
            p.SetBaseMinValue("D", true, 0.01);
            p.SetBaseMinValue("n", true, 2);
            p.SetBaseMinValue("DB", true, 0.01);

            PresentationControl.Extension = base.ThisExtension;
            PresentationControl.BayClicked += PresentationControl_BayClicked;
            PresentationControl.DefaultLookDirection = ControlPresentation.Direction.dir3D;
            ConnectControlValidatedHandlers();
        }

        /// <summary>
        /// A negative BayOrder leaves the current bay unchanged, but the dialog is still refreshed
        /// with geometry suppressed.
        /// </summary>
        private void PresentationControl_BayClicked(object sender, BayEventArgs e) {
            if(!ValidationSuspended) {
                DataFrame3D d = ThisData;
                if(e.BayOrder >= 0) {
                    d.Bays.CurrentBayOrder = e.BayOrder;
                }
                SetDialog(SetDialogSuppress.geometry);
            }
        }

        /// <summary>
        /// The designer attached the D/DB recalculation handlers when the controls were built.
        /// Events call handlers in subscription order, so those recalculations run before
        /// DialogBase_GeomControlValidated.
        /// </summary>
        protected override void ConnectControlValidatedHandlers() {
            base.ConnectControlValidatedHandlers();
            rexEditBox_D.Validated += DialogBase_GeomControlValidated;
            rexEditBox_n.Validated += DialogBase_GeomControlValidated;
            rexEditBox_DB.Validated += DialogBase_GeomControlValidated;
            radioButton_definedSpan.CheckedChanged += DialogBase_GeomControlValidated;
            radioButton_equalSpan.CheckedChanged += DialogBase_GeomControlValidated;
        }

        /// <summary>
        /// Resizes the bays grid to the collection and refills each row by order.
        /// </summary>
        public void SetBaysGrid(SetDialogSuppress supression) {
            DataFrame3D d = ThisData;
            // Removing rows and moving the current cell can raise SelectionChanged, whose handler
            // may overwrite CurrentBayId; the saved id is written back at the end.
            int lastBayId = d.Bays.CurrentBayId;
            while(dataGridView_Bays.Rows.Count > d.Bays.Count) {
                dataGridView_Bays.Rows.RemoveAt(dataGridView_Bays.Rows.Count - 1);
            }
            if(d.Bays.Count > dataGridView_Bays.Rows.Count) {
                dataGridView_Bays.Rows.Add(d.Bays.Count - dataGridView_Bays.Rows.Count);
            }

            for(int bayOrder = 0; bayOrder < d.Bays.Count; bayOrder++) {
                DataGridViewRow row = (DataGridViewRow)dataGridView_Bays.Rows[bayOrder];
                GeneralBay bay = d.Bays.GetByOrder(bayOrder);
                int bayId = d.Bays.GetIdByOrder(bayOrder);
                // The Tag keeps the bay id, so later handlers find the bay even after the bays are
                // reordered.
                row.Tag = new BaysGridRowTag(bayId);
                row.Cells[0].Value = (int)(bayOrder + 1);
                row.Cells[1].Value = bay.Name;
                row.Cells[2].Value = bay.Description;
                // Each bay's reference item is made here, while no cell is edited: under Mono an item
                // added to the column during an edit refills the open list and fails on its empty choice.
                ((DataGridViewReferenceComboBoxColumn)dataGridView_Bays.Columns[3]).GetItemWithId(bayId);
                row.Cells[3].Value = ((DataGridViewReferenceComboBoxColumn)dataGridView_Bays.Columns[3]).GetItemWithId(bay.Reference.nOtherBayId);
                // The reversed box is checked only for a referencing bay, and it is read-only for
                // any other bay.
                row.Cells[4].Value = (bool)(bay.Reference.bReversed && bay.IsReferencing);
                row.Cells[4].ReadOnly = !bay.IsReferencing;
            }

            // Reselects the row of the bay that was current before the refill.
            if(d.Bays.Count > 0) {
                int row = d.Bays.GetOrderById(lastBayId);
                dataGridView_Bays.CurrentCell = dataGridView_Bays.Rows[row].Cells[0];
                dataGridView_Bays.Rows[row].Selected = true;
            }

            d.Bays.CurrentBayId = lastBayId;
        }

        /// <summary>
        /// Inserts after the selected bay, or after the last bay when no tagged row is current,
        /// then refreshes everything.
        /// </summary>
        private void button_AddBay_Click(object sender, EventArgs e) {
            DataFrame3D d = ThisData;
            if(IsProperRowSelected()) {
                d.Bays.AddNewBayAfterCurrent(ThisContext.Engine.Units.UnitsSystem, d.BaysCollectionParams, ((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id);
            } else {
                d.Bays.AddNewBayAfterCurrent(ThisContext.Engine.Units.UnitsSystem, d.BaysCollectionParams, d.Bays.GetIdByOrder(d.Bays.Count - 1));
            }
            SetDialog();
        }

        private void button_RemoveBay_Click(object sender, EventArgs e) {
            DataFrame3D d = ThisData;
            // A bay is removed only while more than one exists, so this button never empties the
            // collection.
            if(IsProperRowSelected() && d.Bays.Count > 1) {
                d.Bays.RemoveBay(((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id);
            }
            SetDialog();
        }

        /// <summary>
        /// A row without a Tag, one that SetBaysGrid has not yet filled, counts as no selection.
        /// </summary>
        private bool IsProperRowSelected() {
            if(dataGridView_Bays.CurrentRow == null) { return false; }
            if(dataGridView_Bays.CurrentRow.Tag == null) { return false; }
            return true;
        }

        /// <summary>
        /// Copies the selected bay next to it; the dialog is refreshed even when nothing was
        /// copied.
        /// </summary>
        private void button_CopyBay_Click(object sender, EventArgs e) {
            DataFrame3D d = ThisData;
            if(IsProperRowSelected()) {
                d.Bays.AddBayCopyAfterCurrent(((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id);
            }
            SetDialog();
        }

        /// <summary>
        /// Reorders by bay id; the grid order is then rebuilt by SetDialog.
        /// </summary>
        private void button_MvLeftBay_Click(object sender, EventArgs e) {
            DataFrame3D d = ThisData;
            if(IsProperRowSelected()) {
                d.Bays.MoveBayLeft(((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id);
            }
            SetDialog();
        }

        private void button_MvRightBay_Click(object sender, EventArgs e) {
            DataFrame3D d = ThisData;
            if(IsProperRowSelected()) {
                d.Bays.MoveBayRight(((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id);
            }
            SetDialog();
        }

        /// <summary>
        /// Makes the newly selected bay current and refreshes the dialog with geometry suppressed.
        /// </summary>
        private void dataGridView_Bays_SelectionChanged(object sender, EventArgs e) {
            if(!ValidationSuspended) {
                DataFrame3D d = ThisData;
                if(IsProperRowSelected()) {
                    d.Bays.CurrentBayId = ((BaysGridRowTag)dataGridView_Bays.CurrentRow.Tag).id;
                }
                SetDialog(SetDialogSuppress.geometry);
            }
        }

        /// <summary>
        /// Writes the controls back to the data unless validation is suspended.
        /// </summary>
        private void checkBox_Project_CheckedChanged(object sender, EventArgs e) {
            if(!ValidationSuspended) {
                SetData();
            }
        }

        /// <summary>
        /// After D changes, DB = D/(n-1), with n cut to an integer: D=10 and n=3 give DB=5.
        /// </summary>
        private void rexEditBox_ConstructionDepth_Validated(object sender, EventArgs e) {
            base.ThisExtension.DFM.SetDataBase("DB",
                    base.ThisExtension.DFM.GetDataBase("D")
                    / ((int)base.ThisExtension.DFM.GetDataBase("n") - 1));
        }

        /// <summary>
        /// After n changes, D is kept and DB is recomputed: D=10 and n=5 give DB=2.5.
        /// </summary>
        private void rexEditBox_FrameNumber_Validated(object sender, EventArgs e) {
            base.ThisExtension.DFM.SetDataBase("DB",
                    base.ThisExtension.DFM.GetDataBase("D")
                    / ((int)base.ThisExtension.DFM.GetDataBase("n") - 1));
        }

        /// <summary>
        /// After DB changes, D is rebuilt as DB*(n-1): DB=5 and n=3 give D=10.
        /// </summary>
        private void rexEditBox_FrameSpacing_Validated(object sender, EventArgs e) {
            base.ThisExtension.DFM.SetDataBase("D",
                    base.ThisExtension.DFM.GetDataBase("DB")
                    * ((int)base.ThisExtension.DFM.GetDataBase("n") - 1));
        }

        // Handles CellValueChanged: Mono raises CellValidated before it stores the edited value.
        private void dataGridView_Bays_CellValidated(object sender, DataGridViewCellEventArgs e) {
            if(!ValidationSuspended) {
                DataFrame3D d = ThisData;
                // The row's Tag gives the bay id; the column indices follow the layout built in
                // OnCreateDialog.
                int bayId = ((BaysGridRowTag)dataGridView_Bays.Rows[e.RowIndex].Tag).id;
                object cellValue = dataGridView_Bays.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // A cleared cell leaves the bay unchanged.
                if(cellValue == null) { return; }
                switch(e.ColumnIndex) {
                    case 1:
                        d.Bays.GetById(bayId).Name = cellValue.ToString();
                        // A new name refreshes the dialog with everything suppressed; a new
                        // description needs no refresh.
                        SetDialog(SetDialogSuppress.all);
                        break;
                    case 2:
                        d.Bays.GetById(bayId).Description = cellValue.ToString();
                        break;
                    case 3:
                        // Stores the chosen bay as the reference, then ChangeToRootReference runs
                        // on it.
                        d.Bays.GetById(bayId).Reference.nOtherBayId = ((ReferenceColumnValue)cellValue).nBayId;
                        d.Bays.ChangeToRootReference(bayId);
                        // The first refresh and SetData bring controls and data into step before
                        // parameters are copied from the referenced bay and on to referencing
                        // bays. The second refresh shows the copied values.
                        SetDialog(SetDialogSuppress.baySelection);
                        SetData();
                        d.Bays.PropagateParametersFromReferencedBay(bayId);
                        d.Bays.PropagateParametersToReferencingBays(bayId);
                        SetDialog(SetDialogSuppress.baySelection);
                        break;
                    case 4:
                        // The reversed flag follows the same refresh, write and propagate order as
                        // a reference change.
                        d.Bays.GetById(bayId).Reference.bReversed = (bool)cellValue;
                        SetDialog(SetDialogSuppress.baySelection);
                        SetData();
                        d.Bays.PropagateParametersFromReferencedBay(bayId);
                        d.Bays.PropagateParametersToReferencingBays(bayId);
                        SetDialog(SetDialogSuppress.baySelection);
                        break;
                }
            }
        }

        // Handles CellValueChanged, as dataGridView_Bays_CellValidated does.
        private void dataGridView_Spans_CellValidated(object sender, DataGridViewCellEventArgs e) {
            if(!ValidationSuspended) {
                DataFrame3D d = ThisData;
                object cellValue = dataGridView_Spans.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if(cellValue == null) { return; }
                switch(e.ColumnIndex) {
                    case 1:
                        // Rows are reversed against spanWidths: with 3 rows, an edit in row 0 goes
                        // to spanWidths[2].
                        d.BaysCollectionParams.spanWidths[dataGridView_Spans.Rows.Count - 1 - e.RowIndex] = (double)cellValue;
                        SetDialog(SetDialogSuppress.baySelection);
                        // SetData then rebuilds spanWidths from the grid through OnSetttingData,
                        // and the second refresh shows the result.
                        SetData();
                        SetDialog(SetDialogSuppress.baySelection);
                        break;
                }
            }
        }

    }
}
