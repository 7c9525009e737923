/*
 * Each test starts the plug-in through Host.Start, given a Robot application or a Revit Document,
 * and then reads back what the framework built: page groups, hidden commands, display units, the
 * defaults file, and saved data. Tests share static state such as REXExtensionForm.UserActs and
 * registered modules, so the assembly-level attribute runs them one at a time.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.REX.Framework;
using REX.Common;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// The plug-in as a host starts it through the framework: layout per host, the bundled
    /// defaults per unit system, and saving/opening its data. Needs Defaults/*.rxd next to REX.DalbeLia.dll
    /// and MONO_IOMAP=all (the module builds its paths with backslashes).
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void RobotGetsThirteenPagesInFourGroups()
        {
            Extension ext = Host.Start(new RobotOM.RobotApplication());
            Assert.Equal(new[] { "_GeneralGroup", "_GeometryGroup", "_LoadsGroup", "_ResultsGroup" }, ext.Layout.Groups.Select(g => g.Name));
            Assert.Equal(new[] { "_BaysCollectionParams", "_ProjectOptions", "_Geometry2D", "_Truss", "_Slab", "_EavesAndAttics", "_Brackets",
                "_Purlins", "_Bracings", "_OuterFrame", "_Loads", "_Documentation", "_Calculations" }, ext.Layout.Pages.Select(p => p.Name));
            // The whole options value is pinned as one number, so any change to the Robot layout's
            // constant options fails this check.
            Assert.Equal(30787L, ext.Layout.ConstOptions);
            Assert.Equal("_BaysCollectionParams", ext.Layout.Current.Name);
            // Robot hides the content generator button but keeps the calculations menu item, which
            // the Revit start hides.
            Assert.Contains("ToolStripButtonContentGenerator", ext.UI.HiddenCommands);
            Assert.DoesNotContain("MenuItemCalculations", ext.UI.HiddenCommands);
        }

        /// <summary>The shown window: every page fits whole, and its preview's viewers get a size.</summary>
        [Fact]
        public void ShownWindowShowsEveryPageWholeWithItsPreview()
        {
            Extension ext = Host.Start(new RobotOM.RobotApplication());
            // Each page's size is recorded before the form exists; once shown, no page may be
            // smaller than this in either dimension.
            var sizes = ext.Layout.Pages.ToDictionary(p => p.Name, p => p.Dialog.Size);
            var faults = new System.Collections.Generic.List<string>();
            // The hook is given the form. It visits every page, collects problems instead of
            // asserting, and queues its own close.
            REXExtensionForm.UserActs = form =>
            {
                foreach (REXLayoutItem page in ext.Layout.Pages)
                {
                    ext.Layout.Activate(page.Name);
                    if (page.Dialog.Width < sizes[page.Name].Width || page.Dialog.Height < sizes[page.Name].Height) faults.Add(page.Name);
                    foreach (var viewer in page.Dialog.Controls.Find("controlView_OneBay", true))
                        if (viewer.Width <= 0 || viewer.Height <= 0) faults.Add(page.Name + " preview");
                }
                // BeginInvoke posts Close to the form's message loop, so the dialog closes after
                // the hook returns and ShowDialog can then return.
                form.BeginInvoke((Action)form.Close);
            };
            // The finally block clears the static hook even if ShowDialog throws, so later tests
            // that show a form are not driven by it.
            try { ext.GetForm().ShowDialog(); }
            finally { REXExtensionForm.UserActs = null; }
            // The assertion runs on the test's own thread after the dialog has closed, and its
            // message lists every faulty page at once.
            Assert.Empty(faults);
        }

        [Fact]
        public void RevitGetsNinePagesInTwoGroups()
        {
            // A Revit Document as host drops the loads and results groups, and with them pages
            // such as Brackets and Loads.
            Extension ext = Host.Start(new Document());
            Assert.Equal(new[] { "_GeneralGroup", "_GeometryGroup" }, ext.Layout.Groups.Select(g => g.Name));
            Assert.Equal(9, ext.Layout.Pages.Count());
            Assert.DoesNotContain(ext.Layout.Pages, p => p.Name == "_Brackets" || p.Name == "_Loads");
            Assert.Contains("MenuItemCalculations", ext.UI.HiddenCommands);
        }

        /// <summary>A module folder holding only the imperial defaults: imperial Robot units start, metric
        /// ones look for the metric file and fail.</summary>
        [Fact]
        public void RobotLengthUnitPicksTheDefaultsFile()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each run registers a fresh
            // module folder.
            string module = Path.Combine(Path.GetTempPath(), "ImperialOnly" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(module, "Defaults"));
            // CodeBase is a URI; LocalPath turns it into the built assembly's folder, and only the
            // imperial file is copied from there.
            File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Extension).Assembly.CodeBase).LocalPath), "Defaults", "RobotImperial.rxd"),
                Path.Combine(module, "Defaults", "RobotImperial.rxd"));
            string name = Path.GetFileName(module);
            REXEnvironment.RegisterModule(name, module);

            Extension ext = Host.Start(new RobotOM.RobotApplication(true), REXUnitsSystemType.Imperial, name);
            Assert.Equal("ft", ext.Units.DisplayName(EUnitType.Length));
            Assert.Equal(REXExtensionData.DataMode.ModeFile, ext.GetData().Mode);
            // ThrowsAny also accepts subtypes such as FileNotFoundException.
            Assert.ThrowsAny<IOException>(() => Host.Start(new RobotOM.RobotApplication(), REXUnitsSystemType.Metric, name));
        }

        [Fact]
        public void SavedDataOpensAgainAfterClear()
        {
            Extension ext = Host.Start(new RobotOM.RobotApplication());
            ext.Layout.Activate(LayoutInternalNames.Geometry2D);
            // B is set in the DFM, copied into the data frame by OnSetData and shown on the pages
            // by OnSetDialogs, all before saving.
            ext.DFM.SetDataBase("B", 12);
            ext.OnSetData();
            ext.OnSetDialogs();
            string first = Path.GetTempFileName(), second = Path.GetTempFileName(), third = Path.GetTempFileName();
            Assert.True(ext.Save(first));
            Assert.Equal(12, ext.DataFrame3D.Bays.GetByOrder(0).Geometry2D.B);

            Assert.True(ext.Clear());
            // Clear restores the default bay, whose B is 10.
            Assert.Equal(10, ext.DataFrame3D.Bays.GetByOrder(0).Geometry2D.B);

            Assert.True(ext.Open(first));
            Assert.Equal(12, ext.DataFrame3D.Bays.GetByOrder(0).Geometry2D.B);
            Assert.Equal(12, ext.DFM.GetDataBase("B"));
            // Second and third files bracket one Open of the second; equal bytes mean a Save,
            // Open, Save round trip changes nothing.
            Assert.True(ext.Save(second));
            Assert.True(ext.Open(second));
            Assert.True(ext.Save(third));
            Assert.Equal(File.ReadAllBytes(second), File.ReadAllBytes(third));
        }

        [Fact]
        public void UnitsChangeShowsTheSameValueInOtherUnits()
        {
            Extension ext = Host.Start(new RobotOM.RobotApplication());
            ext.Layout.Activate(LayoutInternalNames.Geometry2D);
            // 3.048 m is exactly 10 ft (3.048 / 0.3048), so the imperial edit box shows 10
            // followed by its unit.
            ext.DFM.SetDataBase("B", 3.048);
            ext.ChangeUnits(REXUnitsSystemType.Imperial);
            string shown = ext.Layout.Current.Dialog.Controls.Find("rexEditBox_B", true).Single().Text;
            Assert.StartsWith("10", shown);
            Assert.EndsWith("ft", shown);
            ext.OnSetData();
            // The stored base value is still 3.048 to six decimals, so the units change affects
            // only what is shown.
            Assert.Equal(3.048, ext.DataFrame3D.Bays.GetByOrder(0).Geometry2D.B, 6);
        }
    }
}
