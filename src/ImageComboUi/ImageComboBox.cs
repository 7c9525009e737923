/*
 * A combo box that paints its own rows. Items of type ImageComboItem are drawn either as an image
 * from the held image list or as text, with an optional bold font and colour. Any other item, and
 * the case with no item, is drawn as plain text. Text is always shifted right by the image list's
 * image width, so text rows line up whether or not a row has an image.
 */
using REX.Common.Engine.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageComboUi
{
    internal class ImageComboBox : ComboBox
    {
        public ImageComboBox()
        {
            // OwnerDrawFixed makes the control call OnDrawItem for every row at one fixed height;
            // without it the override below would never run.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.IntegralHeight = false;
        }

        private ImageList imageList = new ImageList();

        public ImageList GetImageList()
        {
            return this.imageList;
        }

        public void SetImageList(ImageList value)
        {
            this.imageList = value;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // A negative index means no list item is being drawn, so the control's current Text is
            // painted instead.
            if (e.Index < 0)
            {
                e.Graphics.DrawString(this.Text, e.Font, new SolidBrush(e.ForeColor), (float)(e.Bounds.Left + this.imageList.ImageSize.Width), (float)e.Bounds.Top);
            }
            else if (this.Items[e.Index].GetType() == typeof(ImageComboItem))
            {
                ImageComboItem imageComboItem = (ImageComboItem)this.Items[e.Index];
                // Transparent acts as the item's "no colour chosen" marker; such items fall back
                // to the colour supplied by the event.
                Color color = (imageComboItem.ForeColor != Color.FromKnownColor(KnownColor.Transparent)) ? imageComboItem.ForeColor : e.ForeColor;
                Font font = imageComboItem.Mark ? new Font(e.Font, FontStyle.Bold) : e.Font;
                // An ImageIndex of -1 means the item has no image; when an image is drawn, the
                // item's text is not drawn at all.
                if (imageComboItem.ImageIndex != -1)
                {
                    this.GetImageList().Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, imageComboItem.ImageIndex);
                }
                else
                {
                    e.Graphics.DrawString(imageComboItem.Text, font, new SolidBrush(color), (float)(e.Bounds.Left + this.imageList.ImageSize.Width), (float)e.Bounds.Top);
                }
            }
            else
            {
                e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), (float)(e.Bounds.Left + this.imageList.ImageSize.Width), (float)e.Bounds.Top);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
