/*
 * Runs the whole plug-in against a RobotApplication through Extension.Run. Afterwards it checks
 * the calls that object recorded in Calls, the nodes, bars and labels in its project structure,
 * and the text that WriteModelText writes. The constructor gives each test a fresh application and
 * extension, with a new structure and calculation switched off, so each test turns on only the
 * analysis, design or documentation options it needs. Expected bars, nodes, supports and load
 * counts come from rebuilding Structure from the same data, so the checks do not depend on
 * particular defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.DalbeLia.Main;
using REX.DalbeLia.Main.Robot;
using REX.DalbeLia.Resources.Strings;
using RobotOM;
using Xunit;

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// Generating, designing and documenting in Robot, and loading data: the plug-in started with the Robot host through the framework, run with the
    /// framework's Run command; what the Robot stand-in holds afterwards is read through its public members and its dump.
    /// </summary>
    public class RobotRunTests
    {
        readonly RobotApplication robot = new RobotApplication();
        readonly Extension ext;
        readonly DataFrame3D data;

        public RobotRunTests()
        {
            // The data object is read once here. Tests that reopen a file read ext.DataFrame3D
            // again, because a load replaces that object.
            ext = Host.Start(robot);
            data = ext.DataFrame3D;
            data.ProjectOptions.bNewStructure = true;
            data.Analysis.Calculations = false;
        }

        /// <summary>
        /// Writes the model text to a temporary file and returns its contents, so tests can search
        /// it as one string.
        /// </summary>
        string Dump()
        {
            string file = Path.GetTempFileName();
            robot.WriteModelText(file);
            return File.ReadAllText(file);
        }

        [Fact]
        public void NewStructureIsGeneratedAsTheModelBuildsIt()
        {
            GeneralBay bay = data.Bays.GetByOrder(0);
            bay.Loads.RoofDeadx = true;
            bay.Loads.RoofDead = 1000;
            bay.Loads.CraneEnabled = true;
            bay.Brackets.BracketBeam = true;
            bay.Slab.Slab = true;
            bay.Slab.slabKind = SlabParams.SlabKind.whole;
            data.Analysis.ClimaticLoadsEnabled = true;

            ext.Run();

            var structure = new Structure();
            // Rebuilds the model from the same data to get the bars and nodes, in order, that Run
            // should have generated.
            structure.FillFromParams(data, out IntermediateStructure intermediate);
            RobotStructure str = robot.Project.Structure;
            Assert.Single(robot.Calls, "Project.New I_PT_OTHER");
            for (int i = 0; i < structure.Bars.Count; i++)
            {
                // Robot bar numbers start at 1, so model bar i is Robot bar i + 1; both of its end
                // nodes must match the model's coordinates exactly.
                RobotBar bar = str.Bars.Get(i + 1);
                foreach (var end in new[] { Tuple.Create(bar.StartNode, structure.Bars[i].N0), Tuple.Create(bar.EndNode, structure.Bars[i].N1) })
                {
                    var p = structure.Nodes[end.Item2].Point;
                    RobotNode n = str.Nodes.Get(end.Item1);
                    Assert.Equal(new[] { p.X, p.Y, p.Z }, new[] { n.X, n.Y, n.Z });
                }
                Assert.Equal(((SectionMaterialParamsRobot)structure.Bars[i].SectionMaterial).Section, bar.GetLabelName(IRobotLabelType.I_LT_BAR_SECTION));
            }
            // There is no bar after the last one, so Run generated exactly the model's bars.
            Assert.Null(str.Bars.Get(structure.Bars.Count + 1));

            string dump = Dump();
            var natures = structure.LoadsContour.SelectMany(l => l.Values).Select(v => v.Nature).Distinct().Count();
            // The expected case count is 1, plus one per distinct contour load nature, plus two
            // per left crane node; for example, one nature and two left nodes give 1 + 1 + 4 = 6.
            int craneCases = 2 * structure.LoadsCrane.Sum(c => c.NodesLeft.Count);
            Assert.Contains("Cases " + (1 + natures + craneCases) + Environment.NewLine, dump);
            // There is one object per slab and one per contour load.
            Assert.Contains("Objects " + (structure.Slabs.Count + structure.LoadsContour.Count) + Environment.NewLine, dump);
            Assert.Contains("I_LT_SLAB_THICKNESS=", dump);
            Assert.Contains("I_LT_OBJECT_CLADDING=", dump);
            Assert.Matches("bracket (start|end) ", dump);
            Assert.Contains("I_LT_BAR_OFFSET=", dump);
            Assert.Contains("I_LT_NODAL_SUPPORT=", dump);
            Assert.Contains("I_LT_BAR_DIMENSIONING=", dump);
            Assert.Contains("group I_CN_PERMANENT", dump);
            // The Snow/wind text is compared with IsClimaticLoadsEnabled rather than with the
            // switch set above.
            Assert.Equal(data.IsClimaticLoadsEnabled(), dump.Contains("Snow/wind "));
            // Calculations stay off from the constructor, so nothing is calculated.
            Assert.DoesNotContain(robot.Calls, c => c.StartsWith("CalculateEx"));
        }

        [Fact]
        public void ExistingStructureGetsNoNewProjectNorCalculation()
        {
            data.ProjectOptions.bNewStructure = false;
            data.Analysis.Calculations = true;
            robot.SetIs360(false);
            RobotStructure str = robot.Project.Structure;
            RobotStructureCache cache = str.CreateCache();
            // A node placed before the run makes the generated nodes number after it, so the
            // support check below has to match them by position, not by number.
            cache.EnsureNodeExist(-20, -20, 0);
            str.ApplyCache(cache);

            ext.Run();

            Assert.DoesNotContain(robot.Calls, c => c.StartsWith("Project.New") || c.StartsWith("CalculateEx"));
            Assert.NotNull(str.Bars.Get(1));
            // The supports go to the new nodes, numbered after the node already there.
            var structure = new Structure();
            structure.FillFromParams(data, out IntermediateStructure intermediate);
            // Scans node numbers from 1 until the first missing one and keeps the positions of
            // nodes that carry a support label.
            var supported = Enumerable.Range(1, 1000).Select(str.Nodes.Get).TakeWhile(n => n != null)
                .Where(n => n.HasLabel(IRobotLabelType.I_LT_NODAL_SUPPORT) == 1).Select(n => Tuple.Create(n.X, n.Y, n.Z));
            // Model supports are reduced to distinct positions and both sides are sorted, so order
            // and repeated nodes do not affect the comparison.
            Assert.Equal(structure.Supports.Select(s => structure.Nodes[s.Node].Point).Select(p => Tuple.Create(p.X, p.Y, p.Z)).Distinct().OrderBy(p => p), supported.OrderBy(p => p));
        }

        [Fact]
        public void DesignRunsInOrderAndSectionsComeBackToTheData()
        {
            robot.SetIs360(false);
            data.Analysis.Calculations = data.Analysis.DimensionalVerification = data.Analysis.Optimalisation = true;
            ext.Layout.Activate(LayoutInternalNames.Geometry2D);
            // Finds the section combo of the left-columns control on the Geometry2D page;
            // selecting IPE 300 sets the left columns' section before the run.
            var section = (ComboBox)ext.Layout.Current.Dialog.Controls.Find("controlSectMat_ColumnsLeft", true)[0].Controls.Find("comboBox_Section", true)[0];
            section.SelectedItem = "IPE 300";

            ext.Run();

            var steps = robot.Calls.Where(c => c == "GenerateModel" || c.StartsWith("CalculateEx") || c.StartsWith("RDim.")).ToList();
            // Keeps only the steps after the last GenerateModel, cut to their first two words so
            // that arguments are ignored.
            steps = steps.Skip(steps.LastIndexOf("GenerateModel") + 1).Select(c => string.Join(" ", c.Split(' ').Take(2))).ToList();
            // The stand-in's optimisation gives the lightest IPE, which voids the results: calculated and verified again.
            Assert.Equal(new[] { "CalculateEx I_CM_FILE_CORE", "RDim.Solve I_DCPVT_OPTIM_VERIF", "RDim.ReplaceAllProfiles",
                "CalculateEx I_CM_FILE_CORE", "RDim.Solve I_DCPVT_VERIF" }, steps);
            // The section chosen by the design is written back to bar 1, to the bay data and to
            // the combo.
            Assert.Equal("IPE 200", robot.Project.Structure.Bars.Get(1).GetLabelName(IRobotLabelType.I_LT_BAR_SECTION));
            Assert.Equal("IPE 200", ((SectionMaterialParamsRobot)data.Bays.GetByOrder(0).Geometry2D.LColumnSectMat.Value).Section);
            Assert.Equal("IPE 200", section.SelectedItem);
        }

        [Fact]
        public void CloudCalculationWithoutEntitlementUsesFile16()
        {
            data.Analysis.Calculations = true;
            // With cloud calculation on and no entitlement, the run checks the FEA charge
            // entitlement and calculates with I_CM_FILE_16.
            robot.Preferences.CloudCalculationsEnabled = true;

            ext.Run();

            Assert.Contains("LicenseCheckEntitlement I_LE_FEA_CHARGE", robot.Calls);
            Assert.Contains("CalculateEx I_CM_FILE_16", robot.Calls);
        }

        /// <summary>Needs a display (xvfb-run): the refusal is a message box, closed here from a timer.</summary>
        [Fact]
        public void WithoutEntitlementNorCloudTheRunShowsChargeInfoAndCalculatesNothing()
        {
            data.Analysis.Calculations = true;
            data.Documentation.NoteEnabled = true;
            string caption = null;
            // A Windows Forms timer ticks inside the message box's own message loop, so it can
            // find the modal form and close it; without it, Run would wait for a click.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // Ticks that arrive before the box is open do nothing.
                if (box == null) return;
                caption = box.Text;
                box.Close();
                timer.Stop();
            };
            timer.Start();

            ext.Run();
            timer.Dispose();

            // The box's caption is the module description. Nothing is calculated and no printout
            // is made, even though the note is enabled.
            Assert.Equal(Texts.REX_ModuleDescription, caption);
            Assert.DoesNotContain(robot.Calls, c => c.StartsWith("CalculateEx"));
            Assert.Contains("Printouts 0", Dump());
        }

        [Fact]
        public void UserNoteIsSavedWithTheChosenTemplates()
        {
            robot.SetIs360(false);
            data.Analysis.Calculations = true;
            data.Documentation.NoteEnabled = true;
            data.Documentation.Note = DocumentationParams.NoteType.user;
            data.Documentation.Components = new System.Collections.Generic.List<string> { "Bars", "Reactions" };
            data.Documentation.NoteDest = DocumentationParams.NoteDestination.save;
            // A unique file name keeps repeated runs from reading an older note.
            data.Documentation.NotePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");

            ext.Run();

            // The dump names only the file, saved as RTF with both chosen templates in order.
            Assert.Contains("save I_OFF_RTF " + Path.GetFileName(data.Documentation.NotePath) + " with variables: template 'Bars'; template 'Reactions'", Dump());
            Assert.Contains("template 'Reactions'", File.ReadAllText(data.Documentation.NotePath));
        }

        [Fact]
        public void SimplifiedNoteDescribesTheHallWithTheViewAndIsPreviewed()
        {
            robot.SetIs360(false);
            data.Analysis.Calculations = data.Analysis.DimensionalVerification = true;
            data.Documentation.NoteEnabled = true;

            ext.Run();

            // The width is formatted with the Inclination unit type, the same way the note
            // variables format it.
            string width = ext.Units.FormatDisplayValue(EUnitType.Inclination, data.Bays.GetByOrder(0).Geometry2D.B);
            string printout = Dump().Split('\n').Single(l => l.Contains("preview with variables: "));
            Assert.Contains(Texts.DocBayBreadth + ": " + width + " " + ext.Units.DisplayName(EUnitType.Inclination), printout);
            Assert.Contains("capture '" + Texts.DocView + "' [", printout);
            Assert.Contains(IRobotViewDisplayAttributes.I_VDA_SECTIONS_SHAPE.ToString(), printout);
            // The design note that Calculate had the design server write (rd_res.rtf) closes the note.
            Assert.Contains("; file 'design of '" + Texts.SelectionAll + "'; Column: HEA S235;", printout);
            // The printout records the sections-shape display for the captured view, but the view
            // has it off again after the run.
            Assert.False(robot.Project.ViewMngr.GetView(1).ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_SECTIONS_SHAPE));
        }

        [Fact]
        public void NoteVariablesAnswerFromTheData()
        {
            var variables = new RNoteVariables(ext, data, robot);
            string value = "";

            // GetValue returns true for a known name and writes its text into value.
            Assert.True(variables.GetValue("LT_NUMBEROFFRAMES-1", ref value));
            Assert.Equal((data.BaysCollectionParams.N - 1).ToString(), value);
            variables.GetValue("LT_FRAMEWIDTH", ref value);
            Assert.Equal(ext.Units.FormatDisplayValue(EUnitType.Inclination, data.Bays.GetByOrder(0).Geometry2D.B), value);
            variables.GetValue("LT_BLOCK_START", ref value);
            variables.GetValue("LT_BLOCK_END", ref value);
            variables.GetValue("LT_BLOCK_START", ref value);
            // The third call, a start after an end, gives "b".
            Assert.Equal("b", value);
            variables.GetValue("foo", ref value);
            // Unknown names come back upper-cased.
            Assert.Equal("FOO", value);
        }

        [Fact]
        public void OpenedDataGetsItsSectionsAndSupportsInRobot()
        {
            ((SectionMaterialParamsRobot)data.Bays.GetByOrder(0).Geometry2D.LColumnSectMat.Value).Section = "IPE 400";
            string file = Path.GetTempFileName();
            // Save and Open go through a file, so Open must create the Robot labels from the data
            // it reads: the IPE 400 section and the first bay's support type.
            Assert.True(ext.Save(file));

            Assert.True(ext.Open(file));

            RobotLabelServer labels = robot.Project.Structure.Labels;
            Assert.Equal(1, labels.Exist(IRobotLabelType.I_LT_BAR_SECTION, "IPE 400"));
            string support = ((SupportTypeParamsRobot)ext.DataFrame3D.Bays.GetByOrder(0).Geometry2D.PaSupp.Value).Type;
            Assert.Equal(1, labels.Exist(IRobotLabelType.I_LT_NODAL_SUPPORT, support));
        }
    }
}
