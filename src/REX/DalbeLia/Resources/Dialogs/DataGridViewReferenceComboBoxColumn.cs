/*
 * A grid column lets each row pick another bay as a reference, using one ReferenceColumnValue per
 * bay id, where -1 means no reference. GetItemWithId creates these values on demand, caches them
 * and adds them to the column's Items. When editing starts, the cell fills the list and selects
 * the bay that the row's bay currently refers to. The selected object is passed unchanged from the
 * editing control into the cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace REX.DalbeLia.Resources.Dialogs {
    class ReferenceColumnValue {
        GeneralBayContainer bays;
        public int nBayId = -1;
        public ReferenceColumnValue(int nBayId_, GeneralBayContainer bays_) {
            nBayId = nBayId_;
            bays = bays_;
        }
        /// <summary>
        /// Shows "---" for id -1, the bay's name while the container still holds that id, and "???"
        /// once the id is gone.
        /// </summary>
        public override string ToString() {
            if (nBayId == -1) { return "---"; } else
                if (bays.HasBayWithId(nBayId)) { return bays.GetById(nBayId).Name; } else { return "???"; }
        }

    }

    class BaysGridRowTag {
        public int id;
        public BaysGridRowTag(int id_) { id = id_; }
    }

    class DataGridViewReferenceComboBoxColumn : DataGridViewComboBoxColumn {
        /// <summary>
        /// ReferenceColumnValue does not override Equals, so only the cached instance for an id
        /// compares equal to itself.
        /// </summary>
        Dictionary<int, ReferenceColumnValue> itemsById = new Dictionary<int, ReferenceColumnValue>();
        Extension extension;

        public DataFrame3D Data { get { return extension.DataFrame3D; } }

        /// <summary>
        /// The first request for an id creates the value, stores it and appends it to Items, and
        /// later calls return that same object.
        /// </summary>
        internal object GetItemWithId(int nBayId) {
            if (!itemsById.ContainsKey(nBayId)) {
                ReferenceColumnValue v_ = new ReferenceColumnValue(nBayId, Data.Bays);
                itemsById.Add(nBayId, v_);
                Items.Add(v_);
            }
            return itemsById[nBayId];
        }

        /// <summary>
        /// extension stays unset here, and Clone assigns it afterwards.
        /// </summary>
        public DataGridViewReferenceComboBoxColumn() {
            CellTemplate = new DataGridViewReferenceComboBoxColumnCell();
            ValueType = typeof(ReferenceColumnValue);
        }

        public DataGridViewReferenceComboBoxColumn(Extension extension_) {
            extension = extension_;
            CellTemplate = new DataGridViewReferenceComboBoxColumnCell();
            ValueType = typeof(ReferenceColumnValue);
            // Registers the -1 entry first, so it is in Items before any bay values.
            GetItemWithId(-1);
        }
        public override object Clone() {
            DataGridViewReferenceComboBoxColumn c = base.Clone() as DataGridViewReferenceComboBoxColumn;
            // base.Clone knows nothing of extension, so without this line the clone's Data would
            // fail.
            c.extension = extension;
            return c;
        }
    }
    public class DataGridViewReferenceComboBoxColumnCell : DataGridViewComboBoxCell {
        public DataGridViewReferenceComboBoxColumnCell()
            : base() {
        }

        public override Type EditType {
            get {
                return typeof(DataGridViewReferencesComboBoxEditingControl);
            }
        }
        public override Type ValueType {
            get {
                return typeof(ReferenceColumnValue);
            }
        }
        public override object DefaultNewRowValue {
            get { return ((DataGridViewReferenceComboBoxColumn)OwningColumn).GetItemWithId(-1); }
        }

        /// <summary>
        /// The formatted value is already the ReferenceColumnValue chosen in the editing control,
        /// so it is stored as is.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter) {
            return formattedValue;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewReferencesComboBoxEditingControl cbEditingControl = DataGridView.EditingControl as DataGridViewReferencesComboBoxEditingControl;

            cbEditingControl.Items.Clear();
            DataGridViewReferenceComboBoxColumn refColumn = (DataGridViewReferenceComboBoxColumn)OwningColumn;
            cbEditingControl.Items.Add(refColumn.GetItemWithId(-1));
            GeneralBayContainer bays = refColumn.Data.Bays;
            for (int i = 0; i < bays.Count; i++) {
                // For example, with three bays and CurrentBayOrder 1, the list holds the -1 entry
                // plus the bays at orders 0 and 2.
                if (i == bays.CurrentBayOrder) { continue; }
                cbEditingControl.Items.Add(refColumn.GetItemWithId(bays.GetIdByOrder(i)));
            }
            // The row's Tag must be a BaysGridRowTag. Its id finds the bay whose
            // Reference.nOtherBayId becomes the selection.
            GeneralBay bay = bays.GetById(((BaysGridRowTag)DataGridView.Rows[rowIndex].Tag).id);
            int nDisplayBaysId = bay.Reference.nOtherBayId;
            cbEditingControl.SelectedItem = refColumn.GetItemWithId(nDisplayBaysId);
        }
    }

    public class DataGridViewReferencesComboBoxEditingControl : DataGridViewComboBoxEditingControl {
        public override object GetEditingControlFormattedValue(
  DataGridViewDataErrorContexts context) {
            // Returns the selected object rather than its text.
            return this.SelectedItem;
        }

    }


}
