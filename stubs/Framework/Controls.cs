// Stand-in for the host framework's controls (REX.Controls.Forms, REX.Controls.Common): the unit edit
// box, combo box and picture box with the members the designers set. Written from the callers in src/.
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Controls.Common;

namespace REX.Controls.Common
{
    public enum EControlType { Double, Integer, Length, Angle, NonZeroPositive, ComboBox, Text }
    public enum EFractialRound { None, Round }
    public enum EOnDisable { LeaveText, Clear, RoundNumber, CopyToValue }
    public enum EControlState { OK, Error }
}

namespace REX.Controls.Forms
{
    /// <summary>A text box bound by the DFM to a value: it shows the value in display units and, when
    /// validated, hands what was typed to the DFM (which parses it and keeps it in base units).</summary>
    public class REXEditBox : TextBox, IUnitObject
    {
        internal REXDataFormManager Manager;

        public Color ColorBackgroundDisabled { get; set; }
        public Color ColorBackgroundNeutral { get; set; }
        public Color ColorBackgroundStandard { get; set; }
        public bool Complex { get; set; }
        public bool ComplexSpaceSeparator { get; set; }
        public bool ComplexUnitOnEnd { get; set; }
        public bool OriginalTextOnEnter { get; set; }
        public bool RememberCorrect { get; set; }
        public string CorrectValue { get; set; }
        public string InvalidCharacters { get; set; }
        public string Separator { get; set; }
        public EControlType DataType { get; set; }
        public EOnDisable OnDisableAction { get; set; }
        public EFractialRound RoundingFractional { get; set; }
        public double Epsilon { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }
        public double RoundingIncrement { get; set; }
        public int MaxTokens { get; set; }
        public int MinTokens { get; set; }

        public object GetValue() { return Text; }
        public void SetValue(string Value) { Text = Value; }

        /// <summary>OK when the text reads as a number in the box's unit and passes its limits.</summary>
        public EControlState GetState()
        {
            bool ok = Manager != null ? Manager.TryParse(this, Text, out _) : double.TryParse(Text, out _);
            return ok ? EControlState.OK : EControlState.Error;
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            Manager?.Commit(this);
            base.OnValidating(e);
        }

        /// <summary>Enter validates the box where it stands, as the page's Validate on Enter means
        /// (Mono's ContainerControl.Validate does nothing).</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter) { OnValidating(new System.ComponentModel.CancelEventArgs()); OnValidated(EventArgs.Empty); }
        }
    }

    public class REXComboBox : ComboBox
    {
        public Color ColorBackgroundDisabled { get; set; }
        public Color ColorBackgroundError { get; set; }
        public Color ColorBackgroundNeutral { get; set; }
        public Color ColorBackgroundOK { get; set; }
        public Color ColorBackgroundStandard { get; set; }
        public bool Complex { get; set; }
        public bool ComplexSpaceSeparator { get; set; }
        public bool ComplexUnitOnEnd { get; set; }
        public bool OriginalTextOnEnter { get; set; }
        public bool RememberCorrect { get; set; }
        public bool ListValidation { get; set; }
        public bool TextBoxMode { get; set; }
        public string CorrectValue { get; set; }
        public string InvalidCharacters { get; set; }
        public string Separator { get; set; }
        public EControlType DataType { get; set; }
        public EOnDisable OnDisableAction { get; set; }
        public EFractialRound RoundingFractional { get; set; }
        public double Epsilon { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }
        public double RoundingIncrement { get; set; }
        public int MaxTokens { get; set; }
        public int MinTokens { get; set; }
        public int DropDownWidthLimit { get; set; }

        /// <summary>The designers set OwnerDrawFixed: the items are drawn as text.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, Enabled ? e.ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }

    public class REXPictureBox : PictureBox { }
}
