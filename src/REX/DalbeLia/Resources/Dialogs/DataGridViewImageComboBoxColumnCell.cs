/*
 * Shows a picture in place of a number in a grid combo box column. A cell's value is an index into
 * the owning column's ImageList. The cell paints that picture itself. When editing starts, the
 * grid creates the editing control named by EditType, and InitializeEditingControl hands it the
 * column's images and sizes its rows. The control then owner-draws each drop-down item from the
 * same list, so the cell and its drop-down show the same pictures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Cell of DataGridViewImageComboBoxColumn: its value is an index into the column's Images,
    /// and it shows that picture instead of the number, in the cell and in the drop-down.
    /// </summary>
    internal class DataGridViewImageComboBoxColumnCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// The grid creates this control type when the cell enters edit mode, which is how the
        /// drop-down gets image drawing.
        /// </summary>
        public override Type EditType
        {
            get { return typeof(DataGridViewImageComboBoxEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The base call must come first, because the editing control is available through
            // DataGridView only once the base has set it up.
            DataGridViewImageComboBoxEditingControl control = (DataGridViewImageComboBoxEditingControl)DataGridView.EditingControl;
            control.Images = ((DataGridViewImageComboBoxColumn)OwningColumn).Images;
            // Each drop-down row is exactly one picture high.
            control.ItemHeight = control.Images.ImageSize.Height;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Everything but the number is painted as usual; the picture takes the number's place.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            ImageList images = ((DataGridViewImageComboBoxColumn)OwningColumn).Images;
            // A value that is not an int, or falls outside the list, leaves the content area
            // blank. The picture sits 2 pixels from the left and is centred vertically: for a
            // 24-pixel cell and 16-pixel images it starts 4 pixels below the top.
            if (value is int index && index >= 0 && index < images.Images.Count)
                graphics.DrawImage(images.Images[index], cellBounds.Left + 2, cellBounds.Top + (cellBounds.Height - images.ImageSize.Height) / 2);
        }
    }

    /// <summary>
    /// Drop-down of the image cell: each item is an int index, drawn as the picture at that index
    /// in Images.
    /// </summary>
    internal class DataGridViewImageComboBoxEditingControl : DataGridViewComboBoxEditingControl
    {
        internal ImageList Images;

        public DataGridViewImageComboBoxEditingControl()
        {
            // OwnerDrawFixed makes the list raise OnDrawItem for every item, all with the same
            // ItemHeight.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index -1 is passed when there is no item to draw; then, or before Images is set,
            // only the background and focus rectangle are drawn.
            if (e.Index >= 0 && Images != null)
                Images.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, (int)Items[e.Index]);
            e.DrawFocusRectangle();
        }
    }
}
