/*
 * Drives the plug-in's dialog pages the way a user would and checks the data they write. Each test
 * gets a new class instance, so it starts a fresh Robot application and plug-in. Open and Leave
 * switch layout pages, and leaving a page validates it. Get finds a control on the current page by
 * name. Raise calls a control's protected On* handler by reflection, and Type, Click and Select
 * use it to imitate keyboard and mouse input. InWindow runs test actions inside the real modal
 * window through a static hook and clears that hook afterwards, because every later form would
 * otherwise run the same action.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using REX.Controls.Forms;
using REX.DalbeLia.Main;
using REX.DalbeLia.Resources.Dialogs;
using Xunit;

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// The pages as the program creates them: the plug-in started in Robot through the framework,
    /// a page switched to, values set in its controls, the page validated or left.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// Kept as a field so tests can read back what the plug-in wrote to the Robot project, such
        /// as bars and the active climatic code.
        /// </summary>
        readonly RobotOM.RobotApplication robot = new RobotOM.RobotApplication();
        /// <summary>
        /// Set once in the constructor; xUnit builds a new instance per test, so no state is shared
        /// between tests.
        /// </summary>
        readonly Extension ext;

        public PageTests()
        {
            ext = Host.Start(robot);
        }

        /// <summary>
        /// Both properties are read fresh on every use, so they follow the current bay after a bay
        /// is added or a tab or link changes it.
        /// </summary>
        DataFrame3D Data => ext.DataFrame3D;
        GeneralBay Bay => Data.Bays.CurrentBay;
        void Open(string page) => ext.Layout.Activate(page);
        /// <summary>Leaving the page validates it.</summary>
        void Leave() => ext.Layout.Activate(ext.Layout.Current.Name == LayoutInternalNames.Geometry2D ? LayoutInternalNames.Truss : LayoutInternalNames.Geometry2D);
        /// <summary>
        /// Find with true searches every nested control; First throws if no control has that name,
        /// and the cast throws if the control is of another type.
        /// </summary>
        T Get<T>(string name) where T : Control => (T)ext.Layout.Current.Dialog.Controls.Find(name, true).First();
        /// <summary>
        /// The handler is looked up by the exact runtime type of e, so the arguments must be the
        /// type the handler declares. If no method matches, GetMethod returns null and the call
        /// throws.
        /// </summary>
        static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        /// <summary>Types into a box and confirms it, as the Enter key or leaving the box does.</summary>
        void Type(string box, string text)
        {
            REXEditBox b = Get<REXEditBox>(box);
            b.Text = text;
            // Validating is raised before Validated, the order WinForms uses when focus leaves a
            // box, so the control handles the text as it would after a real edit.
            Raise(b, "OnValidating", new System.ComponentModel.CancelEventArgs());
            Raise(b, "OnValidated", EventArgs.Empty);
        }
        /// <summary>Clicks a cell of a grid, as the user does.</summary>
        static void Click(DataGridView grid, int column, int row)
        {
            // The click lands in the middle of the cell's on-screen rectangle. A cell that is not
            // displayed gives an empty rectangle, so the click would land at 0,0.
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Down, up and click are raised in the order a real click produces, so a handler that
            // reacts to any of the three sees the usual sequence.
            Raise(grid, "OnMouseDown", e);
            Raise(grid, "OnMouseUp", e);
            Raise(grid, "OnMouseClick", e);
        }
        /// <summary>The user acts in the shown window, which is then closed and disposed.</summary>
        void InWindow(Action act)
        {
            // An exception thrown inside the dialog's message loop is caught and stored here. It
            // is then asserted after ShowDialog returns, so a failure shows up only once the
            // window has closed.
            Exception fault = null;
            REX.Common.REXExtensionForm.UserActs = form =>
            {
                try { act(); } catch (Exception e) { fault = e; }
                // Close is queued with BeginInvoke, so it runs on the message loop after act has
                // finished.
                form.BeginInvoke((Action)form.Close);
            };
            // The hook is static; resetting it in finally keeps forms shown by later tests from
            // running this action, even when showing fails.
            try { using (var form = ext.GetForm()) form.ShowDialog(); }
            finally { REX.Common.REXExtensionForm.UserActs = null; }
            Assert.Null(fault);
        }
        void Select<TTag>(string combo, TTag tag)
        {
            ComboBox c = Get<ComboBox>(combo);
            // Picks the item whose Tag equals the given value. If no item matches, FindIndex gives
            // -1, which clears the selection. The cast throws if any item is not an
            // ImageComboItem.
            c.SelectedIndex = c.Items.Cast<REX.Common.Engine.Controls.ImageComboItem>().ToList().FindIndex(i => tag.Equals(i.Tag));
        }

        [Fact]
        public void BaysPageSpreadsTheDepthOverEqualSpans()
        {
            Open(LayoutInternalNames.BaysCollectionParams);
            Get<RadioButton>("radioButton_equalSpan").Checked = true;
            // With 4 typed for n and a depth of 12, the test expects three spans of 12 / 3 = 4.
            Type("rexEditBox_n", "4");
            Type("rexEditBox_D", "12");
            Leave();
            Assert.Equal(new[] { 4.0, 4.0, 4.0 }, Data.BaysCollectionParams.spanWidths);
        }

        [Fact]
        public void ProjectOptionsPageSetsTheInsertionPoint()
        {
            Open(LayoutInternalNames.ProjectOptions);
            // Only Text is set, with no validation events, so the value can reach the data only
            // through leaving the page.
            Get<REXEditBox>("rexEditBox_InsertionPointX").Text = "100";
            Leave();
            Assert.Equal(100, Data.ProjectOptions.InsertionPointX, 6);
        }

        [Fact]
        public void GeometryPageKeepsTheRidgeInsideTheSpan()
        {
            Open(LayoutInternalNames.Geometry2D);
            Type("rexEditBox_B", "12");
            // A ridge position of 11.95 in a 12 span is expected to be replaced by 6, half the
            // span, rather than kept.
            Type("rexEditBox_BT", "11.95");
            Leave();
            Assert.Equal(12, Bay.Geometry2D.B, 6);
            Assert.Equal(6, Bay.Geometry2D.BT, 6);
        }

        [Fact]
        public void GeometryPageTurnsTheAngleIntoHeightsAndBack()
        {
            Open(LayoutInternalNames.Geometry2D);
            Get<RadioButton>("radioButton_SingleRoof").Checked = true;
            Type("rexEditBox_Alpha", "10");
            Assert.Equal(RoofType.singleRoof, Bay.Geometry2D.Roof);
            // Worked case: with a 10° slope on a single-pitch roof, the right height is the left
            // height plus tan(10°) times the span.
            Assert.Equal(Bay.Geometry2D.HCL + Math.Tan(10 * Math.PI / 180) * Bay.Geometry2D.B, Bay.Geometry2D.HCR, 3);
            // Typing a right height that rises by exactly the span makes the slope 1, so the
            // stored angle should be atan(1) = π/4 radians. The text is written with the invariant
            // culture so the decimal separator is a point.
            Type("rexEditBox_HCR", (Bay.Geometry2D.HCL + Bay.Geometry2D.B).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(Math.PI / 4, ext.DFM.GetDataBase("Alpha"), 3);
        }

        [Fact]
        public void TrussPageSetsTheTrussType()
        {
            Open(LayoutInternalNames.Truss);
            Select("comboBoxImage_Truss", TrussParams.TrussType.type1);
            Type("rexEditBox_LpL", "6");
            Leave();
            Assert.Equal(TrussParams.TrussType.type1, Bay.Truss.Truss);
            Assert.Equal(6, Bay.Truss.LpL);
        }

        [Fact]
        public void PlatesPageSetsALeftPlatformAndRefusesWrongValues()
        {
            Open(LayoutInternalNames.Slab);
            Get<RadioButton>("radioButton_Left").Checked = true;
            Get<CheckBox>("checkBox_Slab").Checked = true;
            Type("rexEditBox_HSL", "3");
            Assert.Equal(SlabParams.SlabKind.left, Bay.Slab.slabKind);
            Assert.True(Bay.Slab.Slab);
            Assert.Equal(3, Bay.Slab.HSL, 6);
            // With a left-only platform, the right platform's height box is expected to be
            // disabled.
            Assert.False(Get<REXEditBox>("rexEditBox_HSR").Enabled);
            // An empty height and a zero width are both refused: the height keeps 3, and the width
            // is expected to hold 4 after the page is left.
            Type("rexEditBox_HSL", "");
            Type("rexEditBox_BSL", "0");
            Leave();
            Assert.Equal(3, Bay.Slab.HSL, 6);
            Assert.Equal(4, Bay.Slab.BSL, 6);
        }

        [Fact]
        public void EavesPageSetsTheLeftEave()
        {
            Open(LayoutInternalNames.Eaves);
            Get<CheckBox>("checkBox_EavesLeft").Checked = true;
            Type("rexEditBox_BEL", "2.5");
            Leave();
            Assert.True(Bay.Eaves.LEaveEnabled);
            Assert.Equal(2.5, Bay.Eaves.BEL, 6);
        }

        [Fact]
        public void BracketsPageSetsTheBeamBracket()
        {
            Open(LayoutInternalNames.Brackets);
            Get<CheckBox>("checkBox_BracketBeam").Checked = true;
            Type("rexEditBox_HBC", "0.4");
            Leave();
            Assert.True(Bay.Brackets.BracketBeam);
            Assert.Equal(0.4, Bay.Brackets.HBC, 6);
        }

        [Fact]
        public void PurlinsPageSetsTheCrestBeam()
        {
            Open(LayoutInternalNames.Purlins);
            Get<CheckBox>("checkBox_CrestBeam").Checked = false;
            Leave();
            Assert.False(Bay.Purlins.CrestBeamEnabled);
        }

        [Fact]
        public void BracingsPageSetsTheTypesPerSpan()
        {
            Open(LayoutInternalNames.Bracings);
            DataGridView grid = Get<DataGridView>("dataGridView_Definition");
            // The grid has one row per span, N - 1 rows for N counted in the bays parameters.
            Assert.Equal(Data.BaysCollectionParams.N - 1, grid.Rows.Count);
            DataGridViewRow first = grid.Rows[grid.Rows.Count - 1];   // span 1 is the last row
            // Column 1 holds the left wall type and column 2 the roof type, as numbers; 2 and 1
            // are expected to map to type2 and type1 of the first span, which is Purlins[0].
            first.Cells[1].Value = 2;
            first.Cells[2].Value = 1;
            Leave();
            Assert.Equal(SpanBracingData.WallBracingType.type2, Bay.Bracings.Purlins[0].LeftWall);
            Assert.Equal(SpanBracingData.RoofBracingType.type1, Bay.Bracings.Purlins[0].Roof);
        }

        [Fact]
        public void OuterFramePageSetsTheGableType()
        {
            Open(LayoutInternalNames.OuterFrame);
            Select("comboBoxImage_Type", OuterFrames.OuterFrameType.type3);
            Type("rexEditBox_NOCL", "3");
            Leave();
            Assert.Equal(OuterFrames.OuterFrameType.type3, Bay.OuterFrame.FrameType);
            Assert.Equal(3, Bay.OuterFrame.NOCL);
        }

        [Fact]
        public void LoadsPageSetsLoadsAndOffersClimaticLoadsOnlyForListedCodes()
        {
            Open(LayoutInternalNames.Loads);
            Get<CheckBox>("checkBox_RoofDeadLoad").Checked = true;
            Type("rexEditBox_RoofDeadLoad", "2");
            Assert.True(Bay.Loads.RoofDeadx);
            Assert.Equal(2, Bay.Loads.RoofDead, 6);
            // The climatic loads box is enabled only when the structure is new and the spans are
            // defined as equal.
            Assert.Equal(Data.ProjectOptions.bNewStructure && Data.BaysCollectionParams.bDefinedAsEqualSpans, Get<CheckBox>("checkBox_ClimaticLoads").Enabled);
            // The active climatic code is switched in Robot to a name that is not in the plug-in's
            // list.
            robot.Project.Preferences.SetActiveCode(RobotOM.IRobotCodeType.I_CT_CLIMATIC, "unlisted");
            Leave();
            // The page is left and opened again, so the changed code is seen on a new activation
            // before the check.
            Open(LayoutInternalNames.Loads);
            Assert.False(Get<CheckBox>("checkBox_ClimaticLoads").Enabled);
        }

        [Fact]
        public void DocumentationPageSwitchesTheNote()
        {
            Open(LayoutInternalNames.Documentation);
            CheckBox note = Get<CheckBox>("checkBox_Note");
            // The box is flipped from whatever state it starts in, so the test does not depend on
            // the default value.
            note.Checked = !note.Checked;
            Leave();
            Assert.Equal(note.Checked, Data.Documentation.NoteEnabled);
        }

        [Fact]
        public void CalculationsPageRunButtonRunsThePlugIn()
        {
            Open(LayoutInternalNames.Calculations);
            Get<CheckBox>("checkBox_Calculations").Checked = false;   // no analysis: the licence gate's message stays away
            Raise(Get<Button>("button_RunCalculations"), "OnClick", EventArgs.Empty);
            // After the run, bar 1 is expected to exist in the Robot project.
            Assert.NotNull(robot.Project.Structure.Bars.Get(1));
        }

        [Fact]
        public void BayTabsChooseTheBayAndALinkedBayIsReadOnlyAndPropagated()
        {
            Open(LayoutInternalNames.BaysCollectionParams);
            Raise(Get<Button>("button_AddBay"), "OnClick", EventArgs.Empty);
            Assert.Equal(2, Data.Bays.Count);
            // Bay 1 is linked to bay 0 by that bay's id, so bay 1 becomes a copy of bay 0.
            Data.Bays.GetByOrder(1).Reference.nOtherBayId = Data.Bays.GetIdByOrder(0);
            Data.Bays.CurrentBayOrder = 0;
            Open(LayoutInternalNames.Eaves);
            TabControl tabs = Get<TabControl>("tabControl_Bays");
            Assert.Equal(2, tabs.TabCount);
            Assert.NotEqual(IntPtr.Zero, tabs.Handle);   // a shown page has its window
            tabs.SelectedIndex = 1;
            // Switching to tab 1 makes bay 1 current; its eaves group is disabled because the bay
            // is linked, while the tabs stay enabled so the user can still switch away.
            Assert.Equal(1, Data.Bays.CurrentBayOrder);
            Assert.False(Get<GroupBox>("groupBox_Eaves").Enabled);
            Assert.True(tabs.Enabled);
            // The link label returns to the original bay 0, whose eaves can be edited.
            Raise(Get<LinkLabel>("linkLabel_OriginalBay"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal(0, Data.Bays.CurrentBayOrder);
            Assert.True(Get<GroupBox>("groupBox_Eaves").Enabled);
            Type("rexEditBox_HEL", "4.2");
            // A height typed on bay 0 is expected to appear on the linked bay 1.
            Assert.Equal(4.2, Data.Bays.GetByOrder(1).Eaves.HEL, 6);
        }

        [Fact]
        public void OuterFramePageOffersTheTrussTypesForATrussBay()
        {
            Open(LayoutInternalNames.Truss);
            Select("comboBoxImage_Truss", TrussParams.TrussType.type1);
            Open(LayoutInternalNames.OuterFrame);
            // The null-conditional gives a null Tag when nothing is selected, which would not
            // equal none, so an empty selection fails the check.
            Assert.Equal(OuterFrames.OuterFrameType.none, ((REX.Common.Engine.Controls.ImageComboItem)Get<ComboBox>("comboBoxImage_Type").SelectedItem)?.Tag);
            // After a truss type is chosen on the truss page, the truss variant of the gable type
            // is expected among the offered items.
            Select("comboBoxImage_Type", OuterFrames.OuterFrameType.type3Truss);
            Leave();
            Assert.Equal(OuterFrames.OuterFrameType.type3Truss, Bay.OuterFrame.FrameType);
        }

        /// <summary>In the window, the bay added on the bays page is the one the geometry page then edits.</summary>
        [Fact]
        public void WindowEditsTheBayChosenOnTheBaysPage()
        {
            InWindow(() =>
            {
                // The window is expected to open on the bays page, where the add button sits; the
                // new bay becomes the bay the geometry page edits.
                Raise(Get<Button>("button_AddBay"), "OnClick", EventArgs.Empty);
                Open(LayoutInternalNames.Geometry2D);
                Type("rexEditBox_B", "14");
                Leave();
            });
            Assert.Equal(14, Data.Bays.GetByOrder(1).Geometry2D.B, 6);
            // Bay 0 keeps its span of 10, so only the new bay changed.
            Assert.Equal(10, Data.Bays.GetByOrder(0).Geometry2D.B, 6);
        }

        /// <summary>In the window, the reference cell of the bays grid picks the bay to copy and the
        /// reversed cell mirrors the copy.</summary>
        [Fact]
        public void WindowBaysGridPicksTheReferencedBay()
        {
            InWindow(() =>
            {
                Raise(Get<Button>("button_AddBay"), "OnClick", EventArgs.Empty);
                // The right height of bay 0 is set to 7 so the mirrored copy can be checked
                // against it.
                Data.Bays.GetByOrder(0).Geometry2D.HCR = 7;
                DataGridView grid = Get<DataGridView>("dataGridView_Bays");
                // Clicking the reference cell, column 3 of row 1, opens the grid's combo editor.
                Click(grid, 3, 1);
                ((ComboBox)grid.EditingControl).SelectedIndex = 1;   // the first bay, after "---"
                // Column 4 is the reversed cell, and the click on column 0 moves away so the edit
                // ends.
                Click(grid, 4, 1);
                Click(grid, 0, 1);
            });
            GeneralBay copy = Data.Bays.GetByOrder(1);
            Assert.Equal(Data.Bays.GetIdByOrder(0), copy.Reference.nOtherBayId);
            Assert.True(copy.Reference.bReversed);
            // A reversed copy takes the original's right height as its left height, so 7 is
            // expected here.
            Assert.Equal(7, copy.Geometry2D.HCL, 6);
        }

        /// <summary>In the window, span sizes typed one by one in the spans grid become the spans; a
        /// letter is refused and the span keeps its size.</summary>
        [Fact]
        public void WindowSpansGridTakesTypedSpans()
        {
            InWindow(() =>
            {
                Get<RadioButton>("radioButton_definedSpan").Checked = true;
                // With 4 typed for n, the spans grid shows three rows; row 2 is span 1.
                Type("rexEditBox_n", "4");
                DataGridView grid = Get<DataGridView>("dataGridView_Spans");
                // Span 1 is the last row; the first cell is left as it shows, with its unit.
                foreach (var (row, text) in new[] { (0, null), (2, "4"), (1, "5"), (0, "6"), (1, "x") })
                {
                    // Clicking column 1 starts editing that cell, and clicking column 0 afterwards
                    // ends the edit. Rows 2, 1 and 0 get 4, 5 and 6; the final "x" in row 1 is
                    // refused, so span 2 keeps 5.
                    Click(grid, 1, row);
                    if (text != null) grid.EditingControl.Text = text;
                    Click(grid, 0, row);
                }
            });
            Assert.Equal(new[] { 4.0, 5.0, 6.0 }, Data.BaysCollectionParams.spanWidths);
        }

        /// <summary>In the window, OK clicked on the documentation page runs with the note path typed there.</summary>
        [Fact]
        public void WindowOkTakesTheNotePathTypedOnTheCurrentPage()
        {
            // Calculations are turned off before the window opens, so OK only generates and writes
            // the note.
            Data.Analysis.Calculations = false;
            // A unique temporary path, so the file cannot already exist before the test runs.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
            InWindow(() =>
            {
                Open(LayoutInternalNames.Documentation);
                Get<CheckBox>("checkBox_Note").Checked = true;
                Get<RadioButton>("radioButton_NDSave").Checked = true;
                Get<TextBox>("editBox_NDSave").Text = path;
                ((Button)ext.GetForm().Controls.Find("ButtonOK", true).Single()).PerformClick();
            });
            // The note file existing afterwards shows that OK used the path still being typed on
            // the current page.
            Assert.True(System.IO.File.Exists(path));
        }

        [Fact]
        public void PreviewDrawsTheStructureAndAClickSelectsTheBay()
        {
            Open(LayoutInternalNames.BaysCollectionParams);
            Raise(Get<Button>("button_AddBay"), "OnClick", EventArgs.Empty);
            Open(LayoutInternalNames.Geometry2D);
            var view = Get<Control>("controlView_Whole");
            // The view is given a fixed size so the drawing and the world-to-screen mapping have a
            // known area.
            view.Size = new Size(400, 300);
            Data.Bays.CurrentBayOrder = 0;
            // Leaving for the truss page and coming back activates the geometry page anew after
            // the size and current bay changed.
            Open(LayoutInternalNames.Truss);
            Open(LayoutInternalNames.Geometry2D);
            using (var bmp = new Bitmap(400, 300))
            {
                view.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 300));
                // At least one strongly red pixel (R above 200, G and B below 60) is expected in
                // the drawing.
                Assert.Contains(Enumerable.Range(0, 400 * 300).Select(i => bmp.GetPixel(i % 400, i / 400)), p => p.R > 200 && p.G < 60 && p.B < 60);
            }
            // The middle of the second bay along X: with spans of 10 and 10, x = 10 + 10 / 2 = 15.
            double x = Data.Bays.GetByOrder(0).Geometry2D.B + Data.Bays.GetByOrder(1).Geometry2D.B / 2;
            Point at = (Point)view.GetType().GetMethod("TransWorld2screen").Invoke(view, new object[] { new Point3D(x, 0, 0) });
            // The mouse is moved over the point before pressing, as a real pointer would be; the
            // press there is expected to make bay 1 current.
            Raise(view, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0));
            Raise(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            Assert.Equal(1, Data.Bays.CurrentBayOrder);
        }
    }
}
