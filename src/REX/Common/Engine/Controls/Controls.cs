/*
 * Supplies WinForms pieces built on the REX framework: a grid column whose cells hold a double in
 * base units but show and accept text in the user's display units, a combo box that owner-draws
 * image and styled items scaled to the screen DPI, and a label that draws sub- and superscripts
 * from inline markup. The grid cell converts through the extension's DFM. Each edit registers a
 * REX edit box under a key, together with the cell's unit, precision, bounds and validator. The
 * base value is read back only when that box reports OK. The combo box reads each item's image,
 * colour and bold state from ImageComboItem.
 */
using Autodesk.REX.Framework;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace REX.Common.Engine.Controls
{
    /// <summary>
    /// Grid cell that stores a base-unit double. Text typed by the user is parsed through a REX
    /// edit box and the unit system, while numbers set in code are checked against the bounds
    /// directly.
    /// </summary>
    internal class DataGridViewREXEditBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Source of the unit system and of DFM, which every conversion and registration in this
        /// cell goes through.
        /// </summary>
        private REXExtension extension;
        private EUnitType unit;
        /// <summary>
        /// Key under which the in-place editor is registered with DFM; every cell, clones included,
        /// gets its own Guid.
        /// </summary>
        private string id;
        /// <summary>
        /// Set while InitializeEditingControl seeds the editor, so DFM_ControlUnitObjectOk ignores
        /// any notification raised during that seeding.
        /// </summary>
        private bool bFreezeEditBoxNotify;
        /// <summary>
        /// Off-screen box that SetValue uses only to parse string input, registered under a
        /// throwaway key for each parse.
        /// </summary>
        private REXEditBox EditBox;

        /// <summary>
        /// Optional extra check called with the value, row, column and grid; null accepts every
        /// value that is within the bounds.
        /// </summary>
        private DataGridREXEditBoxValidation Function;

        /// <summary>
        /// Min is enforced only when MinRange is true, and Max only when MaxRange is true.
        /// </summary>
        public bool MinRange { get; set; }
        public bool MaxRange { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        // decimal - number of decimal points
        public int Power { get; set; }


        /// <summary>
        /// The max flag and value come before the min pair; Clone and the column constructors pass
        /// them in that order.
        /// </summary>
        public DataGridViewREXEditBoxCell(
            REXExtension extension_,
            EUnitType unit_,
            bool max, double maxVal,
            bool min, double minVal,
            DataGridREXEditBoxValidation validFunction,
            int power)
            : base()
        {
            Power = power;
            extension = extension_;
            unit = unit_;
            id = Guid.NewGuid().ToString();
            MinRange = min;
            Min = minVal;
            MaxRange = max;
            Max = maxVal;
            EditBox = new REXEditBox();
            Function = validFunction;
        }

        /// <summary>
        /// The grid clones CellTemplate for new cells. Going through the constructor gives each
        /// copy a fresh id and its own EditBox, while unit, bounds, validator and precision are
        /// kept.
        /// </summary>
        public override object Clone()
        {
            return new DataGridViewREXEditBoxCell(extension, unit, MaxRange, Max, MinRange, Min, Function, Power);
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewREXEditBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(double);
            }
        }

        /// <summary>
        /// New rows start with no value, which GetFormattedValue shows as empty text.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Stores a double in base units and returns true only when the input converts and passes
        /// the checks; otherwise the cell keeps its old value and false is returned. Null is always
        /// rejected.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            object val = value;
            if (value != null)
            {
                bool bok = false;
                if (value is string)
                {
                    // An empty key makes RegisterREXEditBox generate a fresh Guid, so this parse
                    // never shares the editor's key.
                    string unid = "";
                    RegisterREXEditBox(EditBox, ref unid);
                    EditBox.SetValue(value.ToString());

                    // The box carries the bounds and the Validate adapter registered just above,
                    // and only an OK state lets the base value be read back.
                    if (EditBox.GetState() == EControlState.OK)
                    {
                        val = extension.DFM.GetDataBase(unid);
                        bok = true;
                    }
                    // The temporary unit object is dropped whether or not the text parsed.
                    extension.DFM.RemoveUnitObject(unid);
                }
                else
                {
                    // Non-string input is taken as already in base units. A value that cannot
                    // convert to double throws inside the try and is swallowed, leaving bok false.
                    try
                    {
                        double valDouble = System.Convert.ToDouble(value);
                        // Bounds are inclusive. Example: with MinRange and MaxRange set and limits
                        // 0 and 10, a value of 12 fails here and SetValue returns false.
                        if ((!MinRange || valDouble >= Min) && (!MaxRange || valDouble <= Max))
                        {
                            if (Function == null || Function(valDouble, RowIndex, ColumnIndex, DataGridView))
                            {
                                val = valDouble;
                                bok = true;
                            }
                        }
                    }
                    catch { }
                }
                if (bok)
                    base.SetValue(rowIndex, val);
                return bok;
            }
            return false;
        }


        // The box's text is in display units: SetValue reads it, so it is handed on as typed.
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue;
        }

        // the type of the formatted value stored by the cell
        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        // format value - set value as string and show it with unit
        protected override object GetFormattedValue(object value, int rowIndex,
            ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null) return "";

            // Turns the stored base value into display text in the cell's unit, with Power
            // decimals.
            return extension.Units.DisplayTextFromBase(System.Convert.ToDouble(value), unit, Power, true);
        }


        /// <summary>
        /// Binds the grid's editing control to this cell. The DFM handler is detached before it is
        /// attached, so a cell edited many times subscribes only once. Any unit object left under
        /// this id is removed before the editor is registered under the same id.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            DataGridViewREXEditBoxEditingControl editBox = (DataGridViewREXEditBoxEditingControl)DataGridView.EditingControl;
            // Mono gives the box its grid only after this returns; the value seeded below needs it.
            editBox.EditingControlDataGridView = DataGridView;
            DataGridViewREXEditBoxColumn column = (DataGridViewREXEditBoxColumn)OwningColumn;

            extension.DFM.ControlUnitObjectOk -= DFM_ControlUnitObjectOk;
            extension.DFM.ControlUnitObjectOk += DFM_ControlUnitObjectOk;
            extension.DFM.RemoveUnitObject(this.id);
            this.bFreezeEditBoxNotify = true;
            RegisterREXEditBox(editBox, ref this.id);

            // A cell with no value opens its editor at 0.
            double val; if (Value == null) val = 0; else val = System.Convert.ToDouble(Value);
            extension.DFM.SetDataBase(this.id, val);

            this.bFreezeEditBoxNotify = false;

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        /// <summary>
        /// Registers a box with DFM under id, generating a Guid when id is empty and writing it
        /// back through ref. It then applies whichever bounds are enabled and the Validate adapter.
        /// </summary>
        private void RegisterREXEditBox(REXEditBox ed, ref string id)
        {
            if (id == "") id = Guid.NewGuid().ToString();
            extension.DFM.AddUnitObject(ed, id, unit, Power);

            if (MinRange)
            {
                extension.DFM.SetBaseMinValue(id, true, Min);
            }
            if (MaxRange)
            {
                extension.DFM.SetBaseMaxValue(id, true, Max);
            }

            extension.DFM.SetUserValidFunction(id, Validate);
        }

        // when contents of a cell is changed (if the value is correct) make that cell not in editing mode and refresh cell's content
        private void DFM_ControlUnitObjectOk(IUnitObject sender)
        {
            // The handler does not check the sender, so IsInEditMode is what limits the write to
            // the cell being edited. Assigning Value routes the base number through SetValue,
            // which checks the bounds again.
            if (!bFreezeEditBoxNotify && IsInEditMode)
            {
                Value = extension.DFM.GetDataBase(id);
            }
        }

        /// <summary>
        /// Adapts DFM's validator signature to the grid-aware Function by adding this cell's row,
        /// column and grid.
        /// </summary>
        private bool Validate(double Value, IUnitObject UnitObject)
        {
            return Function == null || Function(Value, RowIndex, ColumnIndex, DataGridView);
        }

        // Min range is inclusive
    }


    // Inheritance from DataGridViewTextBoxColumn makes it possible to set it from designer
    public class DataGridViewREXEditBoxColumn : DataGridViewTextBoxColumn
    {
        private REXExtension extension;
        private EUnitType unit;


        /// <summary>
        /// Builds the template cell that the grid clones for each row and sets the header text.
        /// </summary>
        public DataGridViewREXEditBoxColumn(string header, REXExtension extension_, EUnitType unit_,
            bool max, double maxVal,
            bool min, double minVal,
            DataGridREXEditBoxValidation validFunction, int power)
            : base()
        {
            extension = extension_;
            unit = unit_;
            this.CellTemplate = new DataGridViewREXEditBoxCell(extension, unit, max, maxVal, min, minVal, validFunction, power);

            HeaderText = header;
        }

        /// <summary>
        /// Overloads without a power use 1 decimal. Overloads without bounds turn off both limits
        /// and the extra validator.
        /// </summary>
        public DataGridViewREXEditBoxColumn(string header, REXExtension extension_, EUnitType unit_,
            bool max, double maxVal,
            bool min, double minVal,
            DataGridREXEditBoxValidation validFunction)
            : base()
        {
            extension = extension_;
            unit = unit_;
            this.CellTemplate = new DataGridViewREXEditBoxCell(extension, unit, max, maxVal, min, minVal, validFunction, 1);

            HeaderText = header;
        }

        public DataGridViewREXEditBoxColumn(string header, REXExtension extension_, EUnitType unit_,
            bool max, double maxVal,
            bool min, double minVal)
            : base()
        {
            extension = extension_;
            unit = unit_;
            this.CellTemplate = new DataGridViewREXEditBoxCell(extension, unit, max, maxVal, min, minVal, null, 1);

            HeaderText = header;
        }

        public DataGridViewREXEditBoxColumn(string header, REXExtension extension_, EUnitType unit_)
            : base()
        {
            extension = extension_;
            unit = unit_;
            this.CellTemplate = new DataGridViewREXEditBoxCell(extension, unit, false, 0, false, 0, null, 1);

            HeaderText = header;
        }
    }

    /// <summary>
    /// Owner-drawn combo box. ImageComboItem entries are drawn with their image, colour and bold
    /// state; other entries are drawn as plain text shifted right by the image width.
    /// </summary>
    internal class ComboBoxImage : ComboBox
    {
        private ImageList imgs = new ImageList();
        public enum DIR
        {
            DIR_X,
            DIR_Y
        }

        /// <summary>
        /// Fixed owner-draw makes OnDrawItem paint every item, and turning IntegralHeight off lets
        /// the drop-down keep an exact DropDownHeight.
        /// </summary>
        public ComboBoxImage()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public ImageList ImageList
        {
            get { return imgs; }
            set { imgs = value; }
        }


        /// <summary>
        /// Scales item and drop-down heights by the vertical screen DPI relative to 96. Example: at
        /// 144 dpi the factor is 1.5, so an ItemHeight of 16 becomes 24; the int cast drops any
        /// fraction.
        /// </summary>
        public void AdjustToCurrentResolution()
        {
            double fact = GetDpiFactor(DIR.DIR_Y);
            ItemHeight = (int)(ItemHeight * fact);

            DrawMode = DrawMode.OwnerDrawVariable;
            DropDownHeight = (int)(DropDownHeight * fact);
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // A negative index is the edit area with no selected item, and the combo's own Text is
            // drawn there.
            if (e.Index < 0)
                e.Graphics.DrawString(Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
            else if (Items[e.Index].GetType() == typeof(ImageComboItem))
            {
                ImageComboItem itm = (ImageComboItem)Items[e.Index];
                // Transparent is the item's marker for having no colour of its own, so the list's
                // colour is used instead.
                Color clr = itm.ForeColor != Color.FromKnownColor(KnownColor.Transparent) ? itm.ForeColor : e.ForeColor;
                Font ft = itm.Mark ? new Font(e.Font, FontStyle.Bold) : e.Font;
                // Items with an image show only the image; their text is drawn only when
                // ImageIndex is -1.
                if (itm.ImageIndex != -1)
                {
                    // Bitmaps are redrawn at a DPI-scaled size and centred vertically. Example: in
                    // a row 24 high, a 20-high image is drawn 2 below the top. Other image kinds
                    // are drawn by the list at their stored size.
                    if (imgs.Images[itm.ImageIndex] is Bitmap img)
                    {
                        int w = (int)(imgs.ImageSize.Height * GetDpiFactor(DIR.DIR_X));
                        int h = (int)(imgs.ImageSize.Width * GetDpiFactor(DIR.DIR_Y));
                        using (Bitmap scaled = ResizeBitmap(img, w, h))
                            e.Graphics.DrawImage(scaled, e.Bounds.Left, e.Bounds.Top + (int)(0.5 * (e.Bounds.Height - scaled.Height)));
                    }
                    else
                        ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top + (int)(0.5 * (e.Bounds.Height - imgs.ImageSize.Height)), itm.ImageIndex);
                }
                else
                    e.Graphics.DrawString(itm.Text, ft, new SolidBrush(clr), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
            }
            else
                e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);

            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Reads the screen DPI from a desktop Graphics and divides it by 96, so 120 dpi gives
        /// 1.25.
        /// </summary>
        static double GetDpiFactor(DIR dir)
        {
            double fact = 1;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                switch (dir)
                {
                    case DIR.DIR_X: fact = g.DpiX / 96.0f; break;
                    case DIR.DIR_Y: fact = g.DpiY / 96.0f; break;
                }
            }
            return fact;
        }

        /// <summary>
        /// Returns a new bitmap with the source stretched to the given size using high-quality
        /// settings; the caller owns the result and disposes it.
        /// </summary>
        Bitmap ResizeBitmap(Bitmap orginalBitmap, int newWidth, int newHeight)
        {
            Bitmap Result = new Bitmap(newWidth, newHeight);
            Graphics workGraphics = Graphics.FromImage(Result);
            workGraphics.SmoothingMode = SmoothingMode.HighQuality;
            workGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            workGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            workGraphics.CompositingQuality = CompositingQuality.HighQuality;
            workGraphics.DrawImage(orginalBitmap, new Rectangle(0, 0, newWidth, newHeight));
            workGraphics.Dispose();
            return Result;
        }
    }

    /// <summary>
    /// Combo entry in which ImageIndex -1 means no image and a Transparent ForeColor means the
    /// list's colour is used. ToString returns Text, so that is what the combo shows for the item.
    /// </summary>
    public class ImageComboItem
    {
        private bool mark;
        private Color forecolor = Color.FromKnownColor(KnownColor.Transparent);
        private object tag;
        private string text;
        private int imageindex = -1;

        /// <summary>
        /// Leaves Text null, so ToString returns null.
        /// </summary>
        public ImageComboItem() { }

        public ImageComboItem(string Text) => text = Text;

        public ImageComboItem(int ImageIndex)
        {
            text = "";
            imageindex = ImageIndex;
        }

        public ImageComboItem(string Text, int ImageIndex)
        {
            text = Text;
            imageindex = ImageIndex;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            text = Text;
            imageindex = ImageIndex;
            mark = Mark;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            text = Text;
            imageindex = ImageIndex;
            mark = Mark;
            forecolor = ForeColor;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            text = Text;
            imageindex = ImageIndex;
            mark = Mark;
            forecolor = ForeColor;
            tag = Tag;
        }

        public Color ForeColor
        {
            get { return forecolor; }
            set { forecolor = value; }
        }

        public int ImageIndex
        {
            get { return imageindex; }
            set { imageindex = value; }
        }

        public bool Mark
        {
            get { return mark; }
            set { mark = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public override string ToString() => text;
    }

    /// <summary>
    /// Label whose text carries markup: '{' opens a subscript, '{^' opens a superscript, '}' closes
    /// the latest open one, and '@' draws the next character that is not markup in the Symbol font.
    /// Groups nest, and each level is scaled by IndexCoeff.
    /// </summary>
    public class REXIndexLabel : Label
    {
        /// <summary>
        /// False makes OnPaint right-align the text against the label's width.
        /// </summary>
        private bool _left_align;
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("describes text align (right and left available)")]
        public bool LeftAlign
        {
            get
            {
                return _left_align;
            }
            set
            {
                _left_align = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Text that contains a backslash followed by n throws instead of being shown.
                if (value.Contains(@"\n"))
                    throw new Exception("Break line not valid");
                base.Text = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Whatever is assigned, AutoSize stays off, so the label keeps the size it was
                // given.
                base.AutoSize = false;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Browsable(false)]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("describes proportion between index and it's parent")]
        public double IndexCoeff
        {
            get
            {
                return _IndexCoeff;
            }
            set
            {

                // The accepted range is 0.1 to 1 inclusive; any other value throws and the old
                // coefficient is kept.
                if (value < 0.1 || value > 1)
                    throw new Exception("Coeff must be (0.1;1)");
                _IndexCoeff = value;
                Invalidate();
            }
        }


        public REXIndexLabel() : base()
        {
            // Index text starts at nine tenths of the enclosing size.
            _IndexCoeff = 0.9;

            AutoSize = false;

        }


        private double _IndexCoeff;
        /// <summary>
        /// Left-aligned text is drawn in one pass starting at x 0. Otherwise a first pass only
        /// measures the total advance, and a second pass draws from Width minus that advance so the
        /// text ends at the right edge.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            float width = DrawTextAndGetWidth(e.Graphics, 0, _left_align);
            if (!_left_align)
            {
                DrawTextAndGetWidth(e.Graphics, Width - width, true);
            }

        }

        /// <summary>
        /// Walks the text once, collecting plain characters into form. Pending text is flushed with
        /// the size and baseline that were in force before each markup character changes them, so
        /// text before '{' keeps the outer size and text before '}' keeps the group's size. Returns
        /// the x reached, which is the drawn width when xstart is 0.
        /// </summary>
        private float DrawTextAndGetWidth(Graphics g, float xstart, bool draw)
        {

            char[] tmp = Text.ToCharArray();

            float xcurr = xstart;
            // The start height centres one base-font line in the label, using integer halves of
            // both heights.
            float ycurr = Height / 2 - (Font.Height) / 2;
            float fcurr = Font.Height;


            float fnew = Font.Height;

            // Parallel stacks that hold, for each open group, the size and baseline to restore at
            // its '}' and whether the group is a subscript or a superscript.
            System.Collections.Generic.Stack<float> order = new System.Collections.Generic.Stack<float>();
            System.Collections.Generic.Stack<string> types = new System.Collections.Generic.Stack<string>();
            System.Collections.Generic.Stack<float> ycurrorder = new System.Collections.Generic.Stack<float>();
            string form = "";
            bool isSymbolFont = false;

            for (int i = 0; i < tmp.Length; i++)
            {
                fcurr = fnew;
                float ycurrprint = ycurr;

                if (tmp[i] == '{')
                {
                    // A '{' as the last character ends the walk.
                    if (i >= tmp.Length - 1)
                        break;

                    order.Push(fnew);
                    ycurrorder.Push(ycurr);

                    // For a superscript the baseline rises by the outer height, the size shrinks,
                    // and the baseline then drops back by 0.8 of the new height. Example: with
                    // height 20 and coefficient 0.9, the new size is 18 and the baseline ends 20 -
                    // 14.4 = 5.6 higher. A subscript mirrors this and ends 5.6 lower.
                    if (tmp[i + 1] == '^')
                    {
                        ycurr -= fnew;
                        fnew = (float)(_IndexCoeff * fnew);
                        ycurr += (float)(fnew * 0.8);
                        types.Push("^");
                        i += 1;
                    }
                    else
                    {
                        ycurr += fnew;
                        fnew = (float)(_IndexCoeff * fnew);
                        ycurr -= (float)(fnew * 0.8);
                        types.Push("{");
                    }
                    if (form == "") continue;

                }
                else if (tmp[i] == '}')
                {
                    // A '}' with no open group is skipped.
                    if (types.Count == 0 && order.Count == 0) continue;// smh wrong value passed
                    string type = types.Pop();
                    float fordprior = order.Pop();
                    float ycordprior = ycurrorder.Pop();
                    if (type == "{")
                    {
                        ycurr = ycordprior;
                        fnew = fordprior;
                        if (form == "") continue;
                    }
                    else if (type == "^")
                    {
                        ycurr = ycordprior;
                        fnew = fordprior;
                        if (form == "") continue;
                    }
                }
                else if (tmp[i] == '@')
                {
                    // '@' with no pending text only turns on the Symbol font. With pending text,
                    // that text is first drawn in the normal font and the Symbol font is turned on
                    // after the draw.
                    if (form == "")
                    {
                        isSymbolFont = true;
                        continue;
                    }
                }
                else
                {
                    form += tmp[i];
                    // Plain characters collect until markup or the end of the text; while the
                    // Symbol font is on, each character is drawn at once on its own.
                    if ((i < tmp.Length - 1) && !isSymbolFont) continue;
                }

                // draw
                Font f_printed = Font;
                // Converts the current line height back to a font size using the base font's
                // ratio. Example: a base of 12 pt with height 20 and a group height of 18 gives
                // 10.8 pt.
                float fsize = fcurr / Font.Height * Font.Size;

                if (isSymbolFont)
                {
                    f_printed = new Font("Symbol", fsize, Font.Style, Font.Unit);
                    // Symbol glyphs are lifted by 10% of the size above 15, by 4% above 9 up to
                    // 15, and by 6% at 9 or below.
                    if (fsize > 15)
                    {
                        ycurrprint -= (float)(0.1 * fsize);
                    }
                    else if (fsize > 9 && fsize <= 15)
                    {
                        ycurrprint -= (float)(0.04 * fsize);
                    }
                    else
                    {
                        ycurrprint -= (float)(0.06 * fsize);
                    }
                    isSymbolFont = false;
                }
                else
                    f_printed = new Font(Font.Name, fsize, Font.Style, Font.Unit);

                float xoffset = GetTextSize(form, this, f_printed).Width;

                string form_2 = "";
                for (int k = 0; k < 2; k++)
                    form_2 += form;
                float offset2 = GetTextSize(form_2, this, f_printed).Width;

                float aoffset = GetTextSize(form, this, f_printed).Width;
                // Measures the piece once and doubled. If each measurement carries a fixed extra
                // margin p, half the doubled width minus the single width is -p/2, so the advance
                // is reduced by half that margin.
                float thisAlign = (float)(offset2 / 2 - aoffset);

                // A disabled label draws in the system gray-text colour.
                Color clr = Enabled ? ForeColor : SystemColors.GrayText;

                // Measuring passes still advance xcurr, so both passes of OnPaint agree on the
                // width.
                if (draw)
                    g.DrawString(form, f_printed, new SolidBrush(clr), xcurr, ycurrprint);
                form = "";
                if (tmp[i] == '@') isSymbolFont = true;
                xcurr = xcurr + xoffset + thisAlign;
            }
            return xcurr;
        }

        /// <summary>
        /// Measures text with a Graphics bound to the control's handle; reading Handle creates the
        /// handle if the control does not have one yet.
        /// </summary>
        public static SizeF GetTextSize(string in_Text, Control in_c, Font in_Font)
        {
            Graphics LGraphics = Graphics.FromHwnd(in_c.Handle);

            StringFormat LStrFmt = new StringFormat(StringFormat.GenericTypographic);
            SizeF LSize = LGraphics.MeasureString(in_Text, in_Font);
            LGraphics.Dispose();
            return LSize;
        }
    }
}
