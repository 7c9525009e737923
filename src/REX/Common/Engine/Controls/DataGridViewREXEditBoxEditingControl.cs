using System;
using System.Windows.Forms;
using System.ComponentModel;
using REX.Controls.Forms;
using REX.Geometry;
namespace REX.Common.Engine.Controls{  
    /// <summary>
    /// Hosts a REXEditBox as a DataGridView cell editor. The formatted value reported to the grid
    /// is the box's GetValue result.
    /// </summary>
    internal class DataGridViewREXEditBoxEditingControl:REXEditBox,IDataGridViewEditingControl{
        void IDataGridViewEditingControl.ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle){
            
        }
        bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey){
            // Keys the grid does not claim are handled by the edit box, and keys the grid does
            // claim are left to the grid.
            return (!dataGridViewWantsInputKey);
        }
        object IDataGridViewEditingControl.GetEditingControlFormattedValue(DataGridViewDataErrorContexts context){            
            return this.GetValue();
        } 
        void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll){ 
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual System.Windows.Forms.DataGridView EditingControlDataGridView { 
            get;
            set;
        }        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual Object EditingControlFormattedValue { 
            get;
            set;
        }        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual int EditingControlRowIndex { 
            get; 
            set; 
        } 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual bool EditingControlValueChanged { 
            get;  
            set;   
        }  

        public virtual Cursor EditingPanelCursor { 
            get { 
                return Cursors.Default; 
            } 
        }

        public virtual bool RepositionEditingControlOnValueChange {
            get { return false; }
        }

        public DataGridViewREXEditBoxEditingControl(){}
        
        // When the value of the editing control changes, the DataGridView 
        // is notified that the current cell is dirty and then clean again.
        protected override void OnTextChanged(EventArgs e){
            base.OnTextChanged(e);
            // Setting the dirty flag and then clearing it in the same call makes the grid register
            // the edit. This requires EditingControlDataGridView to be assigned before any text
            // changes; the cell assigns it before it seeds the value.
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            EditingControlDataGridView.NotifyCurrentCellDirty(false);

        }

    }
}
