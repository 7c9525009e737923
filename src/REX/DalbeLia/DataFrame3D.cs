/*
 * Defines the 3D frame model and its option sections, with the default, load and save hooks that
 * keep the model complete. DataFrame3D owns six sections. OnSetDefaults builds all of them, while
 * the after-deserialization hook recreates any missing section with metric defaults or lets an
 * existing one run its own hook; both paths end by making the bays consistent. The remaining
 * DataFrame3D methods walk the bays by order to compute positions, extents and flags saying
 * whether any bay has a given feature. They also collect the sections, materials and supports in
 * use into de-duplicated label sets.
 */
using REX.DalbeLia.Main;
using static REX.DalbeLia.Main.Bar;
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using REX.DalbeLia.Resources.Dialogs;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Autodesk.REX.Framework;
using Application = Autodesk.REX.Framework.Application;
using static REX.DalbeLia.Main.OuterFrames;

namespace REX.DalbeLia
{
    #region LabelsManager
    /// <summary>
    /// List that skips duplicates on Insert(T) through a linear Contains check, so it keeps
    /// first-seen order; Add and the inherited Insert(int, T) still accept duplicates.
    /// </summary>
    class Set<T> : List<T>
    {
        public void Insert(T elem)
        {
            if (!this.Contains(elem))
                this.Add(elem);
        }
    }
    /// <summary>
    /// Distinct labels gathered by DataFrame3D.GetUsedLabels, one set per kind of label.
    /// </summary>
    class LabelsSet
    {
        public Set<string> sections = new Set<string>();
        public Set<string> sectionMaterials = new Set<string>();

        public Set<string> slabThickneses = new Set<string>();
        public Set<string> slabMaterials = new Set<string>();

        public Set<string> supports = new Set<string>();
    }
    #endregion

    [Serializable()]
    public class ProjectOptions : DataBase
    {
        #region Functions

        /// <summary>
        /// Element kinds; each one gets its own entry in GlobalMaterialsMap.
        /// </summary>
        public enum ElemType
        {
            column, bolt, lowerChord, upperChord, trussDiag, trussColumn,
            platformBeam, platformColumn, eave, attic, purlin, crestBeam,
            cornerBeam, bracingWall, bracingRoof,
            outerFrameBeam, outerFrameColumn, outerFrameBracing, cantilever
        }
        public bool bNewStructure;
        /// <summary>
        /// Insertion point coordinates; any nonzero component enables the point through
        /// IsInsertionPointEnabled.
        /// </summary>
        public double InsertionPointX;
        public double InsertionPointY;
        public double InsertionPointZ;
        /// <summary>
        /// A rotation of 0 is not written, and it reads back as 0.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public double Rotation;
        public bool bGlobalMaterialSettings;
        public Dictionary<ElemType, string> GlobalMaterialsMap;

        /// <summary>
        /// Fills the map only when it is missing entirely, mapping every ElemType to the general
        /// default material. A loaded map that lacks some keys is kept as it is.
        /// </summary>
        public void OnDeserialized()
        {
            if (GlobalMaterialsMap == null)
            {
                GlobalMaterialsMap = new Dictionary<ElemType, string>();
                string defMaterialName = DataFactory.Factory.CreateGlobalMaterialsGeneral().DefaultMaterial;
                foreach (ElemType entry in Enum.GetValues(typeof(ElemType)))
                {
                    GlobalMaterialsMap.Add(entry, defMaterialName);
                }
            }
        }


        /// <summary>
        /// Sets up a new structure at the origin with no rotation and global material settings off,
        /// and maps every ElemType to the default material.
        /// </summary>
        internal void OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType UnitsSystem)
        {
            bNewStructure = true;
            InsertionPointX = 0;
            InsertionPointY = 0;
            InsertionPointZ = 0;
            Rotation = 0;
            bGlobalMaterialSettings = false;
            GlobalMaterialsMap = new Dictionary<ElemType, string>();
            string defMaterialName = DataFactory.Factory.CreateGlobalMaterialsGeneral().DefaultMaterial;
            foreach (ElemType entry in Enum.GetValues(typeof(ElemType)))
            {
                GlobalMaterialsMap.Add(entry, defMaterialName);
            }
        }

        internal bool IsInsertionPointEnabled()
        {
            // The point counts as set when its distance from the origin exceeds 1e-6: (0, 0, 0)
            // gives false and (0, 0.001, 0) gives true.
            return (new Vector3D(InsertionPointX, InsertionPointY, InsertionPointZ).Length > 1e-6);
        }
        #endregion
    }

    [Serializable()]
    public class RobotDatabasesList : DataBase
    {
        /// <summary>
        /// Names of the section databases. They are refreshed from the Robot profiles before saving
        /// and loaded back into the profiles after reading, but only when the host is Robot.
        /// </summary>
        public List<string> databases = new List<string>();
        #region Functions
        public void OnDeserialized()
        {

            // On other hosts the list is kept as read but is not loaded anywhere.
            if (DataFactory.Factory.ThisExtension.Context.Product.Type ==
                Autodesk.REX.Framework.REXInterfaceType.REXInterfaceType_Robot)
            {
                REX.DalbeLia.Main.Robot.Profiles.Instance.LoadSectionsDatabases(databases);
            }
        }

        public void OnSerializing()
        {
            if (DataFactory.Factory.ThisExtension.Context.Product.Type ==
                Autodesk.REX.Framework.REXInterfaceType.REXInterfaceType_Robot)
            {
                databases = new List<string>(REX.DalbeLia.Main.Robot.Profiles.Instance.GetSectionsDatabases());
            }
        }
        #endregion
    }

    [Serializable()]
    public class BaysCollectionParams : DataBase
    {
        /// <summary>
        /// Widths of the spans between consecutive frames, in frame order.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public List<double> spanWidths = new List<double>();

        /// <summary>
        /// False is not written and reads back as false.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool bDefinedAsEqualSpans;


        #region Functions
        public void OnDeserialized()
        {
            // A missing or empty list is replaced with the default four spans of 3.0, so N is at
            // least 2 after loading.
            if (spanWidths == null || spanWidths.Count == 0)
            {
                spanWidths = new List<double>();
                for (int i = 0; i < 4; i++)
                {
                    spanWidths.Add(3.0);
                }
            }
        }


        internal void OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType UnitsSystem)
        {
            bDefinedAsEqualSpans = true;
            spanWidths = new List<double>();
            for (int i = 0; i < 4; i++)
            {
                spanWidths.Add(3.0);
            }
        }

        /// <summary>
        /// N counts frames, one more than the spans; D is the total length and DB the mean span.
        /// The default four spans of 3.0 give N = 5, D = 12 and DB = 3. With no spans, D / (N - 1)
        /// is 0 / 0, which yields NaN.
        /// </summary>
        [JsonIgnore] public int N { get { return spanWidths.Count + 1; } }
        [JsonIgnore] public double D { get { return GetFrameY(spanWidths.Count); } }
        [JsonIgnore] public double DB { get { return D / (N - 1); } }

        /// <summary>
        /// Distance from the first frame to frame iFrame, as the sum of the spans before it. Spans
        /// 3, 3, 4 give GetFrameY(2) = 6 and GetFrameY(3) = 10. An iFrame above the span count
        /// makes the indexer throw.
        /// </summary>
        internal double GetFrameY(int iFrame)
        {
            double y = 0f;
            for (int fn = 0; fn < iFrame; fn++)
            {
                y += spanWidths[fn];
            }
            return y;
        }
        #endregion
    }

    [Serializable()]
    public class DataFrame3D : DataBase
    {
        /// <summary>
        /// These three sections are omitted from the JSON when null; the after-deserialization hook
        /// rebuilds them.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public RobotDatabasesList LoadedRobotDatabases;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public BaysCollectionParams BaysCollectionParams;
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public ProjectOptions ProjectOptions;

        /// <summary>
        /// Bays, Analysis and Documentation are written even when null, and they are also rebuilt
        /// if they read back null.
        /// </summary>
        public GeneralBayContainer Bays;
        public AnalysisParams Analysis;
        public DocumentationParams Documentation;

        #region Functions

        /// <summary>
        /// Runs after this object is read. Each section is recreated with metric defaults when
        /// missing; otherwise it gets its own hook. BaysCollectionParams must be settled before
        /// Bays, because the Bays defaults are built from it. A missing LoadedRobotDatabases is
        /// created empty and loads nothing.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized()
        {
            if (LoadedRobotDatabases == null)
            {
                LoadedRobotDatabases = new RobotDatabasesList();
            }
            else
            {
                LoadedRobotDatabases.OnDeserialized();
            }
            if (BaysCollectionParams == null)
            {
                this.BaysCollectionParams = new BaysCollectionParams();
                BaysCollectionParams.OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType.Metric);
            }
            else
            {
                this.BaysCollectionParams.OnDeserialized();
            }

            if (this.ProjectOptions == null)
            {
                this.ProjectOptions = new ProjectOptions();
                ProjectOptions.OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType.Metric);
            }
            else
            {
                this.ProjectOptions.OnDeserialized();
            }

            if (Bays == null)
            {
                Bays = new GeneralBayContainer();
                Bays.OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType.Metric, BaysCollectionParams);
            }
            else
            {
                Bays.OnDeserialized();
            }
            if (Analysis == null)
            {
                Analysis = new AnalysisParams();
                Analysis.OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType.Metric);
            }
            else
            {
                Analysis.OnDeserialized();
            }
            if (Documentation == null)
            {
                Documentation = new DocumentationParams();
                Documentation.OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType.Metric);
            }
            else
            {
                Documentation.OnDeserialized();
            }
            // Runs last, once every section the bays depend on exists.
            Bays.MakeBaysConsistent();
        }

        /// <summary>
        /// Runs before this object is written. Both sections must exist, so an object that has had
        /// neither OnSetDefaults nor deserialization throws here.
        /// </summary>
        [OnSerializing]
        void OnSerializing()
        {
            LoadedRobotDatabases.OnSerializing();
            this.Bays.OnSerializing();
        }

        /// <summary>
        /// Leaves every section null; either OnSetDefaults or the after-deserialization hook fills
        /// them before use.
        /// </summary>
        public DataFrame3D() : base()
        {
        }


        /// <summary>
        /// Every section is created before any defaults are applied, and BaysCollectionParams gets
        /// its defaults before Bays uses it.
        /// </summary>
        internal void OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType UnitsSystem)
        {
            this.LoadedRobotDatabases = new RobotDatabasesList();
            this.BaysCollectionParams = new BaysCollectionParams();
            this.ProjectOptions = new ProjectOptions();
            this.Bays = new GeneralBayContainer();
            this.Analysis = new AnalysisParams();
            this.Documentation = new DocumentationParams();

            this.BaysCollectionParams.OnSetDefaults(UnitsSystem);
            this.ProjectOptions.OnSetDefaults(UnitsSystem);
            this.Bays.OnSetDefaults(UnitsSystem, this.BaysCollectionParams);
            this.Analysis.OnSetDefaults(UnitsSystem);
            this.Documentation.OnSetDefaults(UnitsSystem);

            this.Bays.MakeBaysConsistent();
        }
        #endregion

        #region Additional Functions
        /// <summary>
        /// Left x of a bay, as the sum of the widths B of the bays ordered before it. Widths 10,
        /// 12, 8 give 0, 10 and 22 for orders 0, 1 and 2, and order 3 gives the full 30.
        /// </summary>
        internal double GetBayXPos(int nBayOrder)
        {
            double xPos = 0;
            for (int bOrder = 0; bOrder < nBayOrder; bOrder++)
            {
                xPos += Bays.GetByOrder(bOrder).Geometry2D.B;
            }
            return xPos;
        }

        internal double GetBaysTotalWidth()
        {
            double sum = 0.0;
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                sum += Bays.GetByOrder(bOrder).Geometry2D.B;
            }
            return sum;
        }

        /// <summary>
        /// Highest column top on either side plus HR over all bays, but never below 1.0, which is
        /// also the result when there are no bays. Column tops 6 and 7 with HR 2 give 9.
        /// </summary>
        internal double GetBaysMaxHeight()
        {
            double max = 1.0;
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                max = Math.Max(max, Bays.GetByOrder(bOrder).Geometry2D.TopColLeft + Bays.GetByOrder(bOrder).Geometry2D.HR);
                max = Math.Max(max, Bays.GetByOrder(bOrder).Geometry2D.TopColRight + Bays.GetByOrder(bOrder).Geometry2D.HR);
            }
            return max;
        }

        /// <summary>
        /// Box from the origin: x spans all bay widths, y the frame length D, and z the maximum
        /// height.
        /// </summary>
        internal void GetBaysTotalExtent(out Point3D pMin, out Point3D pMax)
        {
            pMin = new Point3D(0, 0, 0);
            pMax = new Point3D(this.GetBaysTotalWidth(), this.BaysCollectionParams.D, this.GetBaysMaxHeight());
        }

        /// <summary>
        /// Passing nBayOrder + 1 gives the bay's right x; for the last bay this is the total width,
        /// and only bays up to nBayOrder are read.
        /// </summary>
        internal void GetBayExtent(int nBayOrder, out Point3D pMin, out Point3D pMax)
        {
            pMin = new Point3D(this.GetBayXPos(nBayOrder), 0, 0);
            pMax = new Point3D(this.GetBayXPos(nBayOrder + 1), this.BaysCollectionParams.D, this.GetBaysMaxHeight());
        }
        /// <summary>
        /// Finds the bay containing x by accumulating widths, starting from InsertionPointX when
        /// the insertion point is enabled. A point on a shared boundary belongs to the left bay.
        /// Negative x gives -1, and x past the last bay gives Bays.Count. With widths 10 and 12 and
        /// no insertion point, x = 10 gives 0, x = 15 gives 1 and x = 30 gives 2.
        /// </summary>
        internal int GetBayOrderAtX(double x)
        {
            if (x < 0)
                return -1;
            else
            {
                double totalBaysWidth = 0;
                if (this.ProjectOptions.IsInsertionPointEnabled())
                    totalBaysWidth = this.ProjectOptions.InsertionPointX;
                for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
                {
                    totalBaysWidth += Bays.GetByOrder(bOrder).Geometry2D.B;
                    if (x <= totalBaysWidth)
                        return bOrder;
                }
            }
            return Bays.Count;
        }


        /// <summary>
        /// This and the following Doc...InAnyBay methods return true at the first bay, in order,
        /// that has the feature. They return false when no bay has it or there are no bays. Here
        /// any of the four bracket flags counts.
        /// </summary>
        internal bool DocBracketInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                GeneralBay bay = Bays.GetByOrder(bOrder);
                if (bay.Brackets.BBCx || bay.Brackets.BBEx || bay.Brackets.BBRx || bay.Brackets.BBSx)
                    return true;
            }
            return false;
        }

        internal bool DocTrussInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Truss.Truss != TrussParams.TrussType.none)
                    return true;
            }
            return false;
        }

        internal bool DocPurlinsInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Purlins.PurlinsEnabled)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool DocAtticInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Eaves.LAtticEnabled || Bays.GetByOrder(bOrder).Eaves.RAtticEnabled)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool DocEaveInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Eaves.LEaveEnabled || Bays.GetByOrder(bOrder).Eaves.REaveEnabled)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool DocBracingInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Bracings.DocHasAnyBracings())
                    return true;
            }
            return false;
        }

        internal bool DocRoofBracingInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Bracings.DocIsAnyRoofBracing())
                    return true;
            }
            return false;
        }
        internal bool DocWallBracingInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Bracings.DocIsAnyWallBracing())
                    return true;
            }
            return false;
        }

        internal bool DocSlabInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Slab.slabKind != SlabParams.SlabKind.none)
                    return true;
            }
            return false;
        }

        internal bool DocLoadInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Loads.DocIsAnyLoad())
                    return true;
            }
            return false;
        }

        internal bool DocRoofLoadInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Loads.DocIsAnyRoofLoad())
                    return true;
            }
            return false;
        }

        internal bool DocEaveLoadInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Loads.DocIsAnyEaveLoad())
                    return true;
            }
            return false;
        }

        internal bool DocSlabLoadInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                if (Bays.GetByOrder(bOrder).Loads.DocIsAnySlabLoad())
                    return true;
            }
            return false;
        }


        internal bool DocOuterFrameInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                // Both the enum's default value and noneTruss count as no outer frame.
                if (Bays.GetByOrder(bOrder).OuterFrame.FrameType != default(OuterFrameType) && Bays.GetByOrder(bOrder).OuterFrame.FrameType != OuterFrameType.noneTruss)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Appends each bay's wrapper values to datas in bay order; the list is not cleared first.
        /// </summary>
        internal void GetContextSpecificDatas(List<object> datas)
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                Bays.GetByOrder(bOrder).GetContextSpecificDatas(datas);
            }
        }

        /// <summary>
        /// Collects distinct labels from the wrappers of all bays into labelsSet, adding to
        /// whatever it already holds. The wrapped values are cast to the Robot implementations, so
        /// any other implementation makes the cast throw.
        /// </summary>
        internal void GetUsedLabels(ref LabelsSet labelsSet)
        {
            List<object> datas = new List<object>();
            GetContextSpecificDatas(datas);
            foreach (var item in datas)
            {
                if (item is ContextSpecificDataWrapper<ISectionMaterialParams>)
                {
                    labelsSet.sections.Insert(((SectionMaterialParamsRobot)((ContextSpecificDataWrapper<ISectionMaterialParams>)item).Value).Section);
                    labelsSet.sectionMaterials.Insert(((SectionMaterialParamsRobot)((ContextSpecificDataWrapper<ISectionMaterialParams>)item).Value).Material);
                }
                if (item is ContextSpecificDataWrapper<IThicknessMaterialParams>)
                {
                    labelsSet.slabThickneses.Insert(((ThicknessMaterialParamsRobot)((ContextSpecificDataWrapper<IThicknessMaterialParams>)item).Value).Thickness);
                    labelsSet.slabMaterials.Insert(((ThicknessMaterialParamsRobot)((ContextSpecificDataWrapper<IThicknessMaterialParams>)item).Value).Material);
                }
                if (item is ContextSpecificDataWrapper<ISupportTypeParams>)
                {
                    labelsSet.supports.Insert(((SupportTypeParamsRobot)((ContextSpecificDataWrapper<ISupportTypeParams>)item).Value).Type);
                }
            }
        }

        internal bool IsCalculatingEnabled()
        {
            return Analysis.Calculations && ProjectOptions.bNewStructure;
        }

        internal bool IsClimaticLoadsEnabled()
        {
            // Climatic loads also require the bays to be defined as equal spans.
            return Analysis.ClimaticLoadsEnabled && ProjectOptions.bNewStructure && BaysCollectionParams.bDefinedAsEqualSpans;
        }

        /// <summary>
        /// True only when the rotation exceeds 1e-6 in absolute value and bNewStructure is false.
        /// </summary>
        internal bool IsRotationEnabled()
        {
            return
                Math.Abs(ProjectOptions.Rotation) > 1e-6 &&
                !ProjectOptions.bNewStructure;
        }

        /// <summary>
        /// Passes the kind and section on to each bay in order.
        /// </summary>
        internal void SetRobotSectionToAllOfKind(Main.Bar.BarKind kind, string section)
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                Bays.GetByOrder(bOrder).SetRobotSectionToAllOfKind(kind, section);
            }
        }

        internal bool DocCraneInAnyBay()
        {
            for (int bOrder = 0; bOrder < Bays.Count; bOrder++)
            {
                GeneralBay bay = Bays.GetByOrder(bOrder);
                if (bay.Loads.CraneEnabled)
                    return true;
            }
            return false;
        }
        internal bool IsNoteEnabled()
        {
            return this.ProjectOptions.bNewStructure && this.Documentation.NoteEnabled;
        }
        #endregion
    }
}
