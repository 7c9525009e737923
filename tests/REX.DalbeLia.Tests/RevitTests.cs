/*
 * Runs the plug-in under Revit, using in-memory documents that are built with or without materials
 * and families. The tests check the outcome of the external command's single transaction, the
 * section and material pickers, and the errors raised when materials or families are missing.
 * Generated columns and beams are compared with a Structure built from the same parameters, with
 * metres converted to feet. The tests also cover the id dictionary saved in the host, re-opening
 * from a selected element, Run replacing the elements and Clear deleting them, and picking
 * catalogue sections through the content generator dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.REX.Framework;
using REX.Common;
using REX.DalbeLia.Main;
using REX.DalbeLia.Main.Revit;
using REX.DalbeLia.Resources.Dialogs;
using REX.DalbeLia.Resources.Strings;
using Xunit;

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// The plug-in under Revit: the external command and its transaction, the pickers filled from the
    /// document, generating columns and beams, re-opening and clearing them, and catalogue sections.
    /// </summary>
    public class RevitTests
    {
        /// <summary>
        /// The flags drop the materials or the families to reach the plug-in's error paths. Tests
        /// depend on the order Steel, C30, Pine, and on Steel coming first.
        /// </summary>
        static Document NewDocument(bool materials = true, bool families = true)
        {
            var doc = new Document();
            if (materials)
            {
                doc.AddMaterial("Steel", StructuralAssetClass.Metal);
                doc.AddMaterial("C30", StructuralAssetClass.Concrete);
                doc.AddMaterial("Pine", StructuralAssetClass.Wood);
            }
            if (families)
            {
                doc.AddFamily("W-Column", BuiltInCategory.OST_StructuralColumns, "W10x33");
                doc.AddFamily("W-Beam", BuiltInCategory.OST_StructuralFraming, "W12x26");
            }
            return doc;
        }

        /// <summary>
        /// Instances come in document order; the generation test compares them index by index with
        /// the Structure's bars.
        /// </summary>
        static List<FamilyInstance> Instances(Document doc) => doc.Elements.OfType<FamilyInstance>().ToList();
        /// <summary>
        /// Metres to feet: 3.048 m becomes 10 ft.
        /// </summary>
        static XYZ Feet(System.Windows.Media.Media3D.Point3D p) => new XYZ(p.X / 0.3048, p.Y / 0.3048, p.Z / 0.3048);
        /// <summary>
        /// Sums the absolute differences of the three coordinates and requires the total to stay
        /// below 1e-9.
        /// </summary>
        static void Same(XYZ expected, XYZ actual) => Assert.True(Math.Abs(expected.X - actual.X) + Math.Abs(expected.Y - actual.Y) + Math.Abs(expected.Z - actual.Z) < 1e-9, expected + " != " + actual);

        [Theory]
        [InlineData(REXResultType.REXResultType_OK, TransactionStatus.Committed, Result.Succeeded)]
        [InlineData(REXResultType.REXResultType_UserFailed, TransactionStatus.RolledBack, Result.Cancelled)]
        public void CommandCommitsOrRollsBackByTheResult(REXResultType userResult, TransactionStatus status, Result result)
        {
            Document doc = NewDocument();
            string message = "";
            // The hook sets the user's result and then closes the window: OK is expected to commit
            // and succeed, and UserFailed to roll back and cancel.
            REXExtensionForm.UserActs = form => { form.ThisExtension.Result = userResult; form.BeginInvoke((Action)form.Close); };
            try
            {
                Assert.Equal(result, new DirectRevitAccess().Execute(new ExternalCommandData(doc), ref message, new ElementSet()));
            }
            finally { REXExtensionForm.UserActs = null; }
            // Single also requires the command to have opened exactly one transaction.
            Assert.Equal(status, doc.Transactions.Single().GetStatus());
        }

        /// <summary>A family type without a category makes reading the families throw: the message comes back.</summary>
        [Fact]
        public void CommandRollsBackWithTheMessageOnAnException()
        {
            Document doc = NewDocument();
            // A family type added with a null category.
            doc.AddFamily("Loaded", null, "Any");
            string message = "";
            Assert.Equal(Result.Failed, new DirectRevitAccess().Execute(new ExternalCommandData(doc), ref message, new ElementSet()));
            Assert.Equal(TransactionStatus.RolledBack, doc.Transactions.Single().GetStatus());
            Assert.NotEmpty(message);
        }

        [Fact]
        public void OpenFillsThePickersFromTheDocument()
        {
            Extension ext = Host.Start(NewDocument());
            // Material names follow the document's order, and the first one, Steel, is the
            // default.
            Assert.Equal(new[] { "Steel", "C30", "Pine" }, Profiles.Instance.MaterialNames);
            Assert.Equal("Steel", Profiles.Instance.DefaultMaterialName);
            var picker = new ControlSectMatPlaceholder();
            picker.SetupContextSpecificControl(ext);
            // The requested family and material are not in the document, so the picker is expected
            // to settle on the first section and first material.
            picker.SectMaterData = new SectionMaterialParamsRevit { FamilyType = SectionMaterialUsageHint.column, Family = "HEB 300 (x)", Material = "S999" };
            var section = (System.Windows.Forms.ComboBox)picker.Controls.Find("comboBox_Section", true).Single();
            var material = (System.Windows.Forms.ComboBox)picker.Controls.Find("comboBox_Material", true).Single();
            // The section list holds the document's column family type followed by the catalogue
            // section names.
            Assert.Equal(new[] { "W-Column:W10x33" }.Concat(Profiles.Instance.DBSectionNames), section.Items.Cast<string>());
            Assert.Equal(new object[] { "Steel", "C30", "Pine" }, material.Items.Cast<object>());
            var chosen = (SectionMaterialParamsRevit)picker.SectMaterData;
            Assert.Equal(("W-Column:W10x33", "Steel"), (chosen.Family, chosen.Material));
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void OpenWithoutMaterialsOrFamiliesGivesThePageError(bool materials, bool families)
        {
            Extension ext = Host.Start(NewDocument(materials, families));
            // With materials present the missing families are reported, and otherwise the missing
            // materials are.
            Assert.Contains(ext.System.SystemBase.Errors.Items, e => e.Description == (materials ? Texts.NoFamilies : Texts.NoMaterials));
        }

        [Fact]
        public void RunGeneratesColumnsAndBeamsAndSavesTheDataInTheHost()
        {
            Document doc = NewDocument();
            Extension ext = Host.Start(doc);
            var structure = new Structure();
            // A Structure built from the same parameters gives the bars and nodes the run is
            // expected to produce.
            structure.FillFromParams(ext.DataFrame3D, out IntermediateStructure frames);
            ext.Run();

            Level level = doc.Elements.OfType<Level>().Single();
            // The level sits at the insertion height converted to feet: 3.048 m gives 10 ft.
            Assert.Equal((double)ext.DataFrame3D.ProjectOptions.InsertionPointZ / 0.3048, level.Elevation, 6);
            List<FamilyInstance> all = Instances(doc);
            Assert.Equal(structure.Bars.Count, all.Count);
            Material steel = doc.Elements.OfType<Material>().First(m => m.Name == "Steel");
            for (int i = 0; i < all.Count; i++)
            {
                Bar bar = structure.Bars[i];
                FamilyInstance fi = all[i];
                var sm = (SectionMaterialParamsRevit)bar.SectionMaterial;
                Assert.Equal(sm.FamilyType == SectionMaterialUsageHint.column ? StructuralType.Column : StructuralType.Beam, fi.StructuralType);
                Assert.Equal(sm.FamilyType == SectionMaterialUsageHint.column ? "W-Column:W10x33" : "W-Beam:W12x26", fi.Symbol.Family.Name + ":" + fi.Symbol.Name);
                Assert.Equal(steel.Id, fi.Parameters.Single(p => p.Definition.GetDataType() == SpecTypeId.Reference.Material).Value);
                XYZ start = Feet(structure.Nodes[bar.N0].Point), end = Feet(structure.Nodes[bar.N1].Point);
                if (fi.StructuralType == StructuralType.Column)
                {
                    // A column stands at its start node, its top offset is the end height above
                    // the level, and its rotation is the bar's Gamma plus π/2.
                    Same(start, ((LocationPoint)fi.Location).Point);
                    Assert.Equal(end.Z - level.Elevation, fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble(), 6);
                    Assert.Equal(bar.Gamma + Math.PI / 2, fi.Rotations.Single().Angle, 9);
                }
                else
                {
                    Curve c = ((LocationCurve)fi.Location).Curve;
                    // A beam's curve runs from the bar's end node to its start node, so endpoint 0
                    // is N1.
                    Same(end, c.GetEndPoint(0));
                    Same(start, c.GetEndPoint(1));
                    Assert.Equal(3, fi.get_Parameter(BuiltInParameter.STRUCTURAL_START_RELEASE_TYPE).Value);
                    // The end moment release is expected to be 1 when endRz is set on the bar and
                    // 0 otherwise.
                    Assert.Equal(bar.Releases.endRz ? 1 : 0, fi.get_Parameter(BuiltInParameter.STRUCTURAL_END_RELEASE_MZ).Value);
                }
            }
            // The saved dictionary has one key, the first instance's id, mapped to every generated
            // id in creation order. Each instance's host id is that same first id.
            Dictionary<long, List<long>> ids = ((Data)ext.GetData()).ObjectIdDict;
            Assert.Equal(all[0].Id.Value, ids.Keys.Single());
            Assert.Equal(all.Select(f => f.Id.Value), ids[all[0].Id.Value]);
            Assert.All(all, f => Assert.Equal(all[0].Id.Value, ext.Revit.Parameters.GetHostId(f)));
            Assert.Contains(all[0].ExtensionStorage.Keys, k => k.EndsWith(":Data"));
        }

        [Fact]
        public void WithoutFamiliesRunCreatesTheDefaultConcreteFamilies()
        {
            Document doc = NewDocument(families: false);
            Extension ext = Host.Start(doc);
            ext.Run();
            // Running twice still leaves exactly one Concrete Rectangle type per category, one for
            // columns and one for framing, so the second run adds no duplicates.
            ext.Run();
            Assert.Equal(new[] { (long)BuiltInCategory.OST_StructuralColumns, (long)BuiltInCategory.OST_StructuralFraming },
                doc.Elements.OfType<FamilySymbol>().Where(s => s.Family.Name == "Concrete Rectangle").Select(s => s.Category.Id.Value));
            Assert.Contains(Instances(doc), f => f.StructuralType == StructuralType.Column);
            Assert.All(Instances(doc), f => Assert.Equal(("Concrete Rectangle", (long)(f.StructuralType == StructuralType.Column ? BuiltInCategory.OST_StructuralColumns : BuiltInCategory.OST_StructuralFraming)),
                (f.Symbol.Family.Name, f.Symbol.Category.Id.Value)));
        }

        [Fact]
        public void SelectingAGeneratedElementReopensItsDataRunReplacesAndClearDeletes()
        {
            Document doc = NewDocument();
            Extension ext = Host.Start(doc);
            ext.DataFrame3D.Bays.GetByOrder(0).Geometry2D.B = 12;
            ext.Run();
            List<FamilyInstance> first = Instances(doc);

            // Selecting any generated element, here the fourth, reopens the data saved with that
            // group, including the span of 12.
            Extension again = Host.Start(doc, first[3].Id);
            Assert.Equal(12, again.DataFrame3D.Bays.GetByOrder(0).Geometry2D.B);
            Assert.Equal(first.Select(f => f.Id.Value), ((Data)again.GetData()).ObjectIdDict[first[0].Id.Value]);

            again.Run();
            List<FamilyInstance> second = Instances(doc);
            Assert.Equal(first.Count, second.Count);
            // The second run keeps the element count but shares no id with the first run, so the
            // old elements are replaced rather than reused.
            Assert.Empty(second.Select(f => f.Id.Value).Intersect(first.Select(f => f.Id.Value)));

            Extension third = Host.Start(doc, second[1].Id);
            // Clear reports success, deletes every generated instance and empties the saved
            // dictionary.
            Assert.True(third.Clear());
            Assert.Empty(Instances(doc));
            Assert.Empty(((Data)third.GetData()).ObjectIdDict);
        }

        /// <summary>Needs a display (xvfb-run): the content generator's dialog is worked from a timer, as the user would.</summary>
        [Fact]
        public void CatalogueSectionsTickedInTheContentGeneratorArePickedAndGenerated()
        {
            Document doc = NewDocument();
            Extension ext = Host.Start(doc);
            // The window is created before the page is activated and its section box is looked up.
            ext.GetForm();
            ext.Layout.Activate(LayoutInternalNames.Geometry2D);
            var section = (ComboBox)ext.Layout.Current.Dialog.Controls.Find("controlSectMat_ColumnsLeft", true)[0].Controls.Find("comboBox_Section", true)[0];

            // Ticking a section and confirming with OK makes it the only catalogue section.
            InContentGenerator(ext, list => list.SetItemChecked(list.Items.IndexOf("HEA 200 (EURO)"), true), "ButtonOK");
            Assert.Equal(new[] { "HEA 200 (EURO)" }, Profiles.Instance.DBSectionNames);
            section.SelectedItem = "HEA 200 (EURO)";

            // Opened again, the dialog shows the chosen section ticked; Cancel leaves the sections as they were.
            List<string> ticked = null;
            // The current ticks are recorded and a second section is ticked, but Cancel discards
            // it.
            InContentGenerator(ext, list => { ticked = list.CheckedItems.Cast<string>().ToList(); list.SetItemChecked(list.Items.IndexOf("IPE 300 (EURO)"), true); }, "ButtonCancel");
            Assert.Equal(new[] { "HEA 200 (EURO)" }, ticked);
            Assert.Equal(new[] { "HEA 200 (EURO)" }, Profiles.Instance.DBSectionNames);

            ext.Run();
            FamilyInstance column = Instances(doc).First(f => f.Symbol.Name == "HEA 200");
            Assert.Equal(StructuralType.Column, column.StructuralType);
            // The generated column uses the HEA 200 type of a family named EURO in the column
            // category.
            Assert.Equal(("EURO", (long)BuiltInCategory.OST_StructuralColumns), (column.Symbol.Family.Name, column.Symbol.Category.Id.Value));
        }

        /// <summary>Clicks the window's content generator button; in its dialog, ticks as the user does and clicks the button.</summary>
        static void InContentGenerator(Extension ext, Action<CheckedListBox> tick, string button)
        {
            // A WinForms timer only ticks while a message loop runs; the modal dialog opened by
            // the click runs one, so the ticks arrive while PerformClick is still blocked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // Until a modal form is open, the tick does nothing; once one is found, the timer
                // is stopped so the ticks and the button click happen only once.
                if (dialog == null) return;
                timer.Stop();
                tick((CheckedListBox)dialog.Controls.Find("checkedListBox_Sections", true).Single());
                ((Button)dialog.Controls.Find(button, true).Single()).PerformClick();
            };
            timer.Start();
            ext.GetForm().Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "ToolStripButtonContentGenerator").PerformClick();
            // Disposed after the click returns, when the dialog has already closed.
            timer.Dispose();
        }
    }
}
