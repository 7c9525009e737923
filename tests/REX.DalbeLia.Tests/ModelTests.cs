/*
 * Each test starts the extension in a host, usually a Robot application, trims the defaults to a
 * one-bay frame and builds a Structure from that data. The tests then check the nodes, bars,
 * supports, brackets and loads of that Structure. Data and Bay are re-read from the extension on
 * every access, so they follow the bay order and any data object a load puts in place. Other tests
 * work on the bay container or on save and load through the framework's data object.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Media.Media3D;
using Autodesk.REX.Framework;
using REX.Common;
using REX.DalbeLia.Main;
using Xunit;
using BK = REX.DalbeLia.Main.Bar.BarKind;

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// The bay data and the bar model built from it (Structure.FillFromParams), the
    /// bays collection, and save/load through the framework's data object. The plug-in is started
    /// in a host through the framework, which sets the host's DataFactory (InitializeFactories).
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts its own host and
        /// extension from this initializer.
        /// </summary>
        readonly Extension ext = Host.Start(new RobotOM.RobotApplication());
        DataFrame3D Data => ext.DataFrame3D;
        /// <summary>
        /// Evaluated on each use. After bays are added or moved, this is whichever bay is first at
        /// that moment, not a fixed bay.
        /// </summary>
        GeneralBay Bay => Data.Bays.GetByOrder(0);

        /// <summary>Defaults for one bay, then a minimal frame: no purlins, roof beams or bracings.</summary>
        DataFrame3D MinimalFrame()
        {
            // Defaults come first; the lines below then switch features off on top of them.
            Data.OnSetDefaults(REXUnitsSystemType.Metric);
            Bay.Purlins.PurlinsEnabled = Bay.Purlins.CrestBeamEnabled = Bay.Purlins.LBeamEnabled = Bay.Purlins.RBeamEnabled = false;
            // Emptying the bracing purlin list leaves the frame with no bracings.
            Bay.Bracings.Purlins.Clear();
            Data.Analysis.Calculations = false;
            return Data;
        }

        static Structure Build(DataFrame3D data)
        {
            var s = new Structure();
            // The intermediate frames are an out result the tests do not check; only the Structure
            // is returned.
            s.FillFromParams(data, out IntermediateStructure frames);
            return s;
        }

        static int Count(Structure s, BK kind) => s.Bars.Count(b => b.Kind == kind);
        /// <summary>
        /// Coordinates come from computation, so nodes are matched within 1e-6 rather than exactly.
        /// </summary>
        static bool HasNode(Structure s, double x, double y, double z) => s.Nodes.Any(n => (n.Point - new Point3D(x, y, z)).Length < 1e-6);

        [Fact]
        public void MinimalFrameGivesColumnsRaftersSupportsAndRoofSuperbars()
        {
            Structure s = Build(MinimalFrame());

            // Besides the 25 frame nodes, each rafter gets NBR-1 = 2 bracing nodes (no purlins, no truss).
            Assert.Equal(45, s.Nodes.Count);
            // Five frames 3 apart. Each frame has column bases at z -0.3, column tops at z 5.0 and
            // a ridge at x 5, z 7.55, which gives the 25 frame nodes.
            foreach (double y in new[] { 0.0, 3, 6, 9, 12 })
            {
                Assert.True(HasNode(s, 0, y, -0.3) && HasNode(s, 0, y, 5.0) && HasNode(s, 10, y, -0.3) && HasNode(s, 10, y, 5.0) && HasNode(s, 5, y, 7.55));
            }
            // 20 bars: 5 left columns, 5 right columns and 10 rafters, two per frame, all in bay
            // 0.
            Assert.Equal(20, s.Bars.Count);
            Assert.Equal(5, Count(s, BK.columnL));
            Assert.Equal(5, Count(s, BK.columnR));
            Assert.Equal(10, Count(s, BK.roofGirder));
            Assert.All(s.Bars, b => Assert.Equal(new[] { 0 }, b.Bays));
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, s.Bars.Where(b => b.Kind == BK.columnL).Select(b => b.Frame).OrderBy(f => f));
            // One support per column base, so 2 × 5 = 10, all at the base level -0.3.
            Assert.Equal(10, s.Supports.Count);
            Assert.All(s.Supports, sp => Assert.Equal(-0.3, s.Nodes[sp.Node].Point.Z, 6));
            // Five superbars, as many as frames, all of the roof girder kind.
            Assert.Equal(5, s.SuperBars.Count);
            Assert.All(s.SuperBars, sb => Assert.Equal(BK.roofGirder, sb.Kind));
            Assert.Empty(s.LoadsContour);
        }

        /// <summary>
        /// Each case pairs a feature switch with a bar kind it must produce. The kind string is
        /// parsed into the enum, so it must spell a BK member exactly.
        /// </summary>
        [Theory]
        [InlineData("truss", "trussChordU")]
        [InlineData("purlins", "roofPurlin")]
        [InlineData("bracings", "bracingWall")]
        [InlineData("outerFrame", "outerFrameColumn")]
        [InlineData("eaves", "eaveL")]
        [InlineData("attics", "atticR")]
        [InlineData("plates", "slabGirderL")]
        [InlineData("crane", "crane")]
        public void EachFeatureAddsItsMembers(string feature, string kind)
        {
            DataFrame3D data = MinimalFrame();
            switch (feature)
            {
                case "truss": Bay.Truss.Truss = TrussParams.TrussType.type1; break;
                case "purlins": Bay.Purlins.PurlinsEnabled = true; break;
                case "bracings": Bay.Bracings.OnSetDefaults(REXUnitsSystemType.Metric, data.BaysCollectionParams); break;
                case "outerFrame": Bay.OuterFrame.FrameType = OuterFrames.OuterFrameType.type1; break;
                case "eaves": Bay.Eaves.LEaveEnabled = true; break;
                case "attics": Bay.Eaves.RAtticEnabled = true; break;
                case "plates": Bay.Slab.Slab = true; Bay.Slab.slabKind = SlabParams.SlabKind.left; break;
                case "crane": Bay.Loads.CraneEnabled = true; break;
            }
            Structure s = Build(data);
            Assert.True(Count(s, (BK)Enum.Parse(typeof(BK), kind)) > 0, feature);
            // The outer frame brings supports beyond the 10 column bases.
            if (feature == "outerFrame") Assert.True(s.Supports.Count > 10);
            if (feature == "plates") Assert.NotEmpty(s.Slabs);
            if (feature == "crane") Assert.NotEmpty(s.LoadsCrane);
        }

        [Fact]
        public void BracketsAndLoadsAreAdded()
        {
            DataFrame3D data = MinimalFrame();
            Bay.Brackets.BracketBeam = true;
            Bay.Loads.RoofDeadx = true;
            Structure s = Build(data);
            Assert.NotEmpty(s.Brackets);
            // The contour load must hold a dead value whose pressure equals the bay's RoofDead
            // setting.
            Assert.Contains(s.LoadsContour, l => l.Values.Any(v => v.Nature == LoadContour.LoadNature.dead && v.Pressure == Bay.Loads.RoofDead));
        }

        [Fact]
        public void InsertionPointAndRotationMoveTheModel()
        {
            DataFrame3D data = MinimalFrame();
            data.ProjectOptions.InsertionPointX = 100;
            // The right column top at (10, 0, 5) moves by 100 along x.
            Assert.True(HasNode(Build(data), 110, 0, 5.0));

            data.ProjectOptions.InsertionPointX = 0;
            data.ProjectOptions.bNewStructure = false;
            // The rotation case runs with bNewStructure cleared and the insertion point back at 0.
            data.ProjectOptions.Rotation = Math.PI / 2;
            Structure s = Build(data);
            // A quarter turn about z carries the right column top from (10, 0, 5) to (0, 10, 5)
            // and leaves nothing at the old place.
            Assert.True(HasNode(s, 0, 10, 5.0));
            Assert.False(HasNode(s, 10, 0, 5.0));
        }

        [Fact]
        public void MirroredReferenceGivesTheMirroredFrame()
        {
            DataFrame3D data = MinimalFrame();
            // The ridge sits 3 from the left side of the 10-wide span.
            Bay.Geometry2D.BT = 3;
            Bay.Purlins.LBeamEnabled = true;
            GeneralBayContainer bays = data.Bays;
            bays.AddBayCopyAfterCurrent(bays.GetIdByOrder(0));
            GeneralBay second = bays.GetByOrder(1);
            second.Reference.nOtherBayId = bays.GetIdByOrder(0);
            second.Reference.bReversed = true;
            bays.PropagateParametersFromReferencedBay(second.Id);

            // Mirroring gives the referencing bay a ridge at 10 - 3 = 7 and swaps the left beam
            // switch for the right one.
            Assert.Equal(7, second.Geometry2D.BT);
            Assert.True(second.Purlins.RBeamEnabled && !second.Purlins.LBeamEnabled);
            Structure s = Build(data);
            Assert.True(HasNode(s, 3, 0, 7.55));
            // The second bay starts at x 10, so its ridge lies at 10 + 7 = 17.
            Assert.True(HasNode(s, 10 + 7, 0, 7.55));
        }

        [Fact]
        public void BaysCanBeAddedCopiedMovedRemovedAndReferenced()
        {
            GeneralBayContainer bays = MinimalFrame().Bays;
            // A single span width of 6 is used for the new bay.
            Data.BaysCollectionParams.spanWidths = new System.Collections.Generic.List<double> { 6 };
            int first = bays.GetIdByOrder(0);
            bays.AddNewBayAfterCurrent(REXUnitsSystemType.Metric, Data.BaysCollectionParams, first);
            int added = bays.CurrentBayId;
            // Bay is still the first bay here, so the copy made next takes B = 14 from it.
            Bay.Geometry2D.B = 14;
            bays.AddBayCopyAfterCurrent(first);
            int copy = bays.CurrentBayId;
            // The copy goes in right after the first bay, pushing the added bay to the end.
            Assert.Equal(new[] { first, copy, added }, Enumerable.Range(0, bays.Count).Select(bays.GetIdByOrder));
            Assert.Equal(14, bays.GetById(copy).Geometry2D.B);

            bays.MoveBayLeft(added);
            bays.MoveBayRight(first);
            // Trace: [first, copy, added], then added moves left to give [first, added, copy],
            // then first moves right to give [added, first, copy].
            Assert.Equal(new[] { added, first, copy }, Enumerable.Range(0, bays.Count).Select(bays.GetIdByOrder));

            // A reference through a referencing bay goes to the root; edits reach the referencing bays.
            bays.GetById(copy).Reference.nOtherBayId = first;
            bays.ChangeToRootReference(copy);
            bays.GetById(added).Reference.nOtherBayId = copy;
            // The added bay pointed at copy, which itself references first, so the root reference
            // rewrites it to first.
            bays.ChangeToRootReference(added);
            Assert.Equal(first, bays.GetById(added).Reference.nOtherBayId);
            bays.GetById(first).Geometry2D.HR = 1.5;
            bays.PropagateParametersToReferencingBays(first);
            Assert.Equal(1.5, bays.GetById(added).Geometry2D.HR);

            bays.RemoveBay(first);
            // Removing the referenced bay leaves the added bay with no reference.
            Assert.False(bays.GetById(added).IsReferencing);
            bays.RemoveBay(added);
            bays.RemoveBay(copy);
            Assert.Equal(1, bays.Count);
            // The copy is the only bay left and becomes the current one.
            Assert.Equal(copy, bays.CurrentBayId);
        }

        [Fact]
        public void SharedColumnTakesTheLeftBaysRightSide()
        {
            GeneralBayContainer bays = MinimalFrame().Bays;
            bays.AddNewBayAfterCurrent(REXUnitsSystemType.Metric, Data.BaysCollectionParams, bays.GetIdByOrder(0));
            Bay.Geometry2D.HFR = 0.8;
            // The shared column takes its height from the left bay's right side, so 0.8 reaches
            // the next bay's left side and the column data.
            bays.MakeBaysConsistent();
            Assert.Equal(0.8, bays.GetByOrder(1).Geometry2D.HFL);
            Assert.Equal(0.8, bays.GetColumnData(1).HFX);
        }

        /// <summary>
        /// Saves into memory, skips the framework header of one string and one Int32, and reads the
        /// rest as length-prefixed strings up to the end of the stream.
        /// </summary>
        static string[] SaveStrings(REXData data, REXExtensionData.DataMode mode)
        {
            var ms = new MemoryStream();
            var writer = new BinaryWriter(ms);
            Assert.True(data.Save(ref writer, mode));
            ms.Position = 0;
            var reader = new BinaryReader(ms);
            reader.ReadString(); reader.ReadInt32(); // the framework's header
            var strings = new System.Collections.Generic.List<string>();
            while (ms.Position < ms.Length) strings.Add(reader.ReadString());
            return strings.ToArray();
        }

        [Fact]
        public void SaveThenLoadGivesBackEqualDataUnderRevit()
        {
            // Revit's data factory writes and reads its own section, material and support classes.
            Extension e = Host.Start(new Autodesk.Revit.DB.Document());
            DataFrame3D d = e.DataFrame3D;
            d.OnSetDefaults(REXUnitsSystemType.Metric);
            d.BaysCollectionParams.spanWidths = new System.Collections.Generic.List<double> { 4, 4, 4 };
            d.Bays.AddBayCopyAfterCurrent(d.Bays.CurrentBayId);
            d.Bays.GetByOrder(0).Geometry2D.B = 12;
            REXData data = e.GetData();

            // FromScratch writes one string. ModeFile writes two: the bay data as JSON, then an
            // empty JSON object.
            Assert.Single(SaveStrings(data, REXExtensionData.DataMode.FromScratch));
            string[] saved = SaveStrings(data, REXExtensionData.DataMode.ModeFile);
            Assert.Equal(2, saved.Length);
            Assert.Contains("\"B\":12", saved[0]);
            Assert.Equal("{}", saved[1]);

            var ms = new MemoryStream();
            var writer = new BinaryWriter(ms);
            data.Save(ref writer, REXExtensionData.DataMode.ModeFile);
            // Resetting to defaults between save and load shows that the load itself brings the
            // saved values back.
            d.OnSetDefaults(REXUnitsSystemType.Metric);
            ms.Position = 0;
            var reader = new BinaryReader(ms);
            Assert.True(data.Load(ref reader, REXExtensionData.DataMode.ModeFile));
            Assert.Equal(2, e.DataFrame3D.Bays.Count); // the load replaces the data object
            // Saving again after the load gives exactly the same strings, so the round trip loses
            // nothing.
            Assert.Equal(saved, SaveStrings(data, REXExtensionData.DataMode.ModeFile));
        }

        [Fact]
        public void TrussBayPurlinsSitOnTheUpperTrussNodes()
        {
            DataFrame3D data = MinimalFrame();
            Bay.Purlins.PurlinsEnabled = true;
            Bay.Truss.Truss = TrussParams.TrussType.type1;
            Structure s = Build(data);

            // A purlin line runs from frame to frame through each upper chord node of the truss.
            var upper = s.Bars.Where(b => b.Kind == BK.trussChordU && b.Frame == 1).SelectMany(b => new[] { b.N0, b.N1 }).Distinct().ToList();
            // Five frames leave four gaps, and each upper chord node carries one purlin across
            // each gap, so there are 4 purlins per node.
            Assert.Equal(4 * upper.Count, Count(s, BK.roofPurlin));
            // Each upper chord node is the start node of at least one roof purlin.
            Assert.All(upper, n => Assert.Contains(s.Bars, b => b.Kind == BK.roofPurlin && (s.Nodes[b.N0].Point - s.Nodes[n].Point).Length < 1e-6));
        }

        [Fact]
        public void EachPlatformBracketIsOnTheGirderOfItsSide()
        {
            DataFrame3D data = MinimalFrame();
            Bay.Slab.Slab = true;
            Bay.Slab.slabKind = SlabParams.SlabKind.both;
            Bay.Brackets.BracketSlab = true;
            Structure s = Build(data);

            // Left and right platform brackets, one pair on each inner frame, each on the girder ending at its node.
            Assert.Equal(6, s.Brackets.Count);
            Assert.All(s.Brackets, br => Assert.Contains(br.nNode, new[] { s.Bars[br.nBarA].N0, s.Bars[br.nBarA].N1 }));
            // Three inner frames with a bracket on each side give 6 brackets, 3 of them on right
            // platform girders.
            Assert.Equal(3, s.Brackets.Count(br => s.Bars[br.nBarA].Kind == BK.slabGirderR));
        }

        [Fact]
        public void PlatformLoadLiesBetweenTwoDistinctInnerFrames()
        {
            DataFrame3D data = MinimalFrame();
            Bay.Slab.Slab = true;
            Bay.Slab.slabKind = SlabParams.SlabKind.left;
            Bay.Loads.SlabDeadx = true;
            // Under the default spans the left platform carries exactly one contour load.
            Assert.Single(Build(data).LoadsContour);

            // With three frames there is one inner frame and no platform: no slab and no load on it.
            data.BaysCollectionParams.spanWidths = new System.Collections.Generic.List<double> { 6, 6 };
            Structure s = Build(data);
            Assert.Empty(s.Slabs);
            Assert.Empty(s.LoadsContour);
        }
    }
}
