/*
 * Builds a Robot structural model from the extension's frame data, then runs analysis and steel
 * dimensioning on it. OnRun drives the flow. It may first open a new Robot project, then converts
 * the DataFrame3D into a Structure and an IntermediateStructure and calls CreateGeometry.
 * CreateGeometry applies bars, supports, brackets, slabs, offsets, releases, loads, dimensioning
 * labels, groups and combinations in that order, and each step runs only while the earlier ones
 * succeeded. A RobotStructureContext is shared by these steps and holds the two-way map between
 * structure bar indices and Robot bar or member numbers, which the labelling and grouping steps
 * use to find bars and superbars. Calculate then runs the solver and the optional code
 * verification, the section chosen for one bar of each kind is copied back into the data, and
 * ProgressAccess maps each stage to a band of the progress bar.
 */
namespace REX.DalbeLia.Main.Robot
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Media.Media3D;

    using REX.Common;
    using Autodesk.REX.Framework;
    using RobotOM;
    using System.Windows.Forms;
    using REX.DalbeLia.Resources.Strings;

    /// <summary>
    /// Robot Extension implementation.
    /// </summary>
    internal partial class ExtensionRobot : REXExtensionObject, IREXExtension
    {
        /// <summary>
        /// Set to true by CreateNewProjectInRSAIfNeeded once it has opened a project, so a second
        /// call in the same run returns without opening another one. CreateGeometry clears it again
        /// after its own call, so the next run starts with a fresh project.
        /// </summary>
        private bool projectCreated;

        #region Operation with extension

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Ext">Base extension.</param>
        public ExtensionRobot(REXExtension Ext) : base(Ext)
        {
        }

        /// <summary>
        /// Main extension.
        /// </summary>
        internal Extension ThisMainExtension
        {
            // Casts the base extension to the concrete Extension type; a base extension of any
            // other type throws InvalidCastException here.
            get { return (Extension)ThisExtension; }
        }

        /// <summary>
        /// Initializes extension.
        /// </summary>
        public bool OnInitialize()
        {
            // The host application object is read through an "as" cast, so it is null when the
            // host object is not a RobotApplication.
            RobotApplication robot = ThisExtension.Robot.RobotApplication as RobotApplication;

            // Refreshes the shared Profiles singleton from the running Robot session at
            // initialization; OnRun refreshes it again after dimensioning, once sections may have
            // changed.
            Profiles.Instance.Update(robot);

            return true;
        }

        /// <summary>
        /// Called when extension is created.
        /// </summary>
        public void OnCreate()
        {
            //Nothing
        }

        /// <summary>
        /// Creates dialogs.
        /// </summary>
        public void OnCreateDialogs()
        {
            //Nothing
        }

        /// <summary>
        /// Creates extension layout in Robot interface.
        /// </summary>
        public void OnCreateLayout()
        {
            // Hides both entry points of the content generator, the toolbar button and the menu
            // item, each time the layout is built.
            ThisMainExtension.UI.HideCommand("ToolStripButtonContentGenerator");
            ThisMainExtension.UI.HideCommand("MenuItemContentGenerator");
        }

        /// <summary>
        /// Called when user click element in tree.
        /// </summary>
        public void OnSetDialogs()
        {
        }

        /// <summary>
        /// Sets extension data for RSAPI export.
        /// </summary>
        public void OnSetData()
        {
            //Nothing
        }


        /// <summary>
        /// Shows extension results in Robot interface.
        /// </summary>
        public void OnShowResults()
        {
            //Nothing: All are done in OnRun
        }

        /// <summary>
        /// Called when extension layout is activated.
        /// </summary>
        /// <param name="LItem">Activated layout item.</param>
        /// <param name="Activate">Indicates if activated or not.</param>
        public void OnActivateLayout(REXLayoutItem LItem, bool Activate)
        {
            //Nothing
        }

        /// <summary>
        /// Processes error which is selected in check window.
        /// </summary>
        /// <param name="e">Error arguments.</param>
        public void OnErrorSelected(REXErrorsEventArgs e)
        {
            //Nothing
        }

        /// <summary>
        /// Checks if extension is enabled for run.
        /// </summary>
        /// <returns>True if extension is available.</returns>
        public bool OnCanRun()
        {
            // No precondition is checked, so the framework may always start a run.
            return true;
        }

        /// <summary>
        /// Main extension run routine. It runs all functionality.
        /// </summary>
        public void OnRun()
        {
            // All input for the run comes from this one data frame; the later locals are views
            // into it.
            DataFrame3D data = (ThisExtension as Extension).DataFrame3D;
            // In new-structure mode a fresh project must exist before anything is built. If
            // opening it fails, the run stops here, before the cursor, the progress window or the
            // Interactive flag are touched.
            if ( data.ProjectOptions.bNewStructure && !CreateNewProjectInRSAIfNeeded() )
                return;
            RobotApplication robot = ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            IREXProgress progress = (ThisExtension as Extension).System.SystemBase.Tools.Progress;
            // ProgressAccess must be started before any SetStep call, because Start builds the
            // Limits table that SetStep indexes.
            ProgressAccess pa = new ProgressAccess();
            Extension extension = (ThisExtension as Extension);
            pa.Start(ref extension);
            Structure structure = new Structure();
            IntermediateStructure intermediateStructure;
            // FillFromParams produces the flat Structure of nodes, bars, supports and loads, and
            // also the IntermediateStructure that GetRDimBarInfo later uses to trace each bar back
            // to its frame and bay for buckling positions.
            structure.FillFromParams(data, out intermediateStructure);

            AnalysisParams analysisParams = data.Analysis;
            DocumentationParams cabinet = data.Documentation;
            GeneralBayContainer bc = data.Bays;
            BaysCollectionParams sp = data.BaysCollectionParams;
            ProjectOptions po = data.ProjectOptions;

            // This context is filled by CreateBars and createSupebars and read by every labelling
            // and grouping step, so a single instance must serve the whole run.
            RobotStructureContext robotStructContext = new RobotStructureContext();

            // The current Interactive setting is saved and set to 0 while the model is built and
            // calculated, and it is restored once both steps have finished.
            int iPrev = robot.Interactive;
            robot.Interactive = 0;

            Dictionary<Bar.BarKind, int> barKindToOneBarDatservUserNumber;
            // The out dictionary stays null unless CreateGeometry gets as far as addRDimLabels;
            // the null check further down depends on this.
            bool ok = CreateGeometry(ref pa, ref robot, ref structure, intermediateStructure, ref analysisParams, ref po, out barKindToOneBarDatservUserNumber, data, robotStructContext);
            // Calculation runs only when the geometry was built without failure and the project is
            // a new structure; otherwise no analysis or documentation takes place.
            bool calc = false;
            if ( ok && po.bNewStructure )
                calc = Calculate(ref pa, ref robot, ref structure, data);

            // Interactive mode is restored before the view is set up, so that the view changes are
            // shown to the user.
            robot.Interactive = iPrev;

            SetInitialView(ref robot);

            // Non-null only when dimensioning labels were created, so results are copied back to
            // the data only in that case.
            if ( barKindToOneBarDatservUserNumber != null )
            {
                // Profiles is refreshed here because calculation and optimization may have
                // replaced sections in the Robot project.
                Profiles.Instance.Update(robot);

                SetRDimResultsToData(robot, structure, barKindToOneBarDatservUserNumber, data);

                // Refreshes the extension dialogs so they show the section names just written into
                // the data.
                ThisExtension.OnSetDialogs();
            }

            // Documentation is generated only when Calculate returned true.
            if ( calc )
            {
                DocsGenerator docGenerator = new DocsGenerator(ThisExtension as Extension, pa, robot,
                    data, intermediateStructure, structure);
                docGenerator.CreateDocumentation();
            }

            // ActivateRobotApp has an empty body, so this call has no effect.
            ActivateRobotApp(ref robot);

            // The cursor is reset and the progress window hidden on the normal path only; an
            // exception earlier in the run leaves both as they are.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            pa.Stop();
        }

        /// <summary>
        /// Copies dimensioning results back to the data. For each bar kind, it reads the section
        /// label of the one Robot bar recorded for that kind and sets that section name on every
        /// bar of the kind in the data. For example, the entry (columnL, 12) makes the name of bar
        /// 12's section the section of all columnL bars. A kind whose bar is missing or has no
        /// section label is skipped and keeps its old section.
        /// </summary>
        private void SetRDimResultsToData(RobotApplication robot, Structure structure, 
            Dictionary<Bar.BarKind, int> barKindToOneBarDatservUserNumber, DataFrame3D data)
        {
            foreach (var item in barKindToOneBarDatservUserNumber.Keys)
            {
                var robotDataObj = robot.Project.Structure.Bars.Get(barKindToOneBarDatservUserNumber[item]);
                if ( robotDataObj is null )
                    continue;
                // HasLabel returns an integer, and 0 means the bar carries no section label.
                if ( robotDataObj.HasLabel(IRobotLabelType.I_LT_BAR_SECTION) == 0 )
                    continue;
                var brsLabel = robotDataObj.GetLabel(IRobotLabelType.I_LT_BAR_SECTION);
                if ( brsLabel is null )
                    continue;
                string sectionName = brsLabel.Name;
                data.SetRobotSectionToAllOfKind(item, sectionName);
            }
        }

        /// <summary>
        /// Checks if extension can be closed.
        /// </summary>
        /// <returns>True if extension can be closed.</returns>
        public bool OnCanClose()
        {
            return true;
        }

        /// <summary>
        /// Checks if extension can be closed.
        /// </summary>
        /// <param name="Type">Structure save type.</param>
        /// <returns>True if extension can be closed.</returns>
        public bool OnCanClose(REXCanCloseType Type)
        {
            return true;
        }

        /// <summary>
        /// Closes extension.
        /// </summary>
        public void OnClose()
        {
            //Nothing
        }

        /// <summary>
        /// Called when preferences are changed.
        /// </summary>
        public void OnPreferencesChanged()
        {
            //Nothing
        }

        /// <summary>
        /// Gets extension internalized text or "" if no text.
        /// </summary>
        /// <remarks>
        /// This text is used to localize extension texts.
        /// </remarks>
        /// <param name="Name">Text name.</param>
        /// <returns>Internalized text or "" value if no text.</returns>
        public string OnGetText(string Name)
        {
            // Always returns an empty string, so the extension supplies no localized texts through
            // this hook.
            return "";
        }

        /// <summary>
        /// Adds command to REX commands collection.
        /// </summary>
        /// <param name="CommandStruct">New command structure.</param>
        /// <returns>Command object if command is defined, otherwise null object.</returns>
        public object OnCommand(ref REXCommand CommandStruct)
        {
            // Returns null, so the extension adds no commands.
            return null;
        }

        /// <summary>
        /// Adds event to REX events collection.
        /// </summary>
        /// <param name="EventStruct">New event structure.</param>
        /// <returns>Event object if event is defined, otherwise null object.</returns>
        public object OnEvent(ref REXEvent EventStruct)
        {
            // Returns null, so the extension adds no events.
            return null;
        }

        /// <summary>
        /// Process update extension controls when tree handler is changed.
        /// </summary>
        public void OnUpdateDialogs()
        {
            //Nothing
        }

        #endregion

        #region Načítání a ukládání dat

        /// <summary>
        /// Rutina se provede před uložením dat do databáze.
        /// </summary>
        public bool OnDataLoad()
        {
            // Always allows the load to go ahead.
            return true;
        }

        /// <summary>
        /// Rutina se provede po uložení dat do databáze.
        /// </summary>
        public void OnDataLoaded(bool Result)
        {
            // After data is loaded, every label the data refers to is first made available in
            // Robot, and then the support type names stored in the data are aligned with what
            // Robot holds.
            ProvideDataLabelsInRobot();
            AlignDataLabelsWithRobot();
        }

        /// <summary>
        /// Rewrites the Robot-side support type name of each support entry in the data. Each entry
        /// is converted to its common representation, and Profiles is asked for a matching Robot
        /// support label, which it may create; the returned name replaces the stored type.
        /// </summary>
        public void AlignDataLabelsWithRobot()
        {
            RobotApplication robot = ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;
            DataFrame3D data = (ThisExtension as Extension).DataFrame3D;

            List<object> parts = new List<object>();
            // GetContextSpecificDatas adds wrappers of several parameter kinds to the list; only
            // the support-type wrappers are handled below.
            data.GetContextSpecificDatas(parts);

            foreach (object part in parts)
            {
                if ( part is ContextSpecificDataWrapper<ISupportTypeParams> )
                {
                    // The cast assumes the wrapped value is the Robot variant of the support
                    // parameters; any other implementation throws InvalidCastException here.
                    SupportTypeParamsRobot param = (SupportTypeParamsRobot) ((ContextSpecificDataWrapper<ISupportTypeParams>)part).Value;
                    SupportTypeParamsCommon commonRepresentation = (SupportTypeParamsCommon)param.GetAsCommonRepresentation();
                    // Entries with no common representation keep their stored type unchanged.
                    if ( commonRepresentation != null )
                    {
                        string newSupportType;
                        Profiles.Instance.ProvideSupportTypeInRobot(robot, out newSupportType, commonRepresentation);
                        // The out parameter is written back unconditionally, so whatever name
                        // Profiles returns replaces the old one.
                        param.Type = newSupportType;
                    }
                }
            }
        }

        /// <summary>
        /// Collects every label name the data frame uses and asks Profiles to make sure each of
        /// them exists in the Robot project.
        /// </summary>
        public void ProvideDataLabelsInRobot()
        {
            RobotApplication robot = ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;

            // An empty set is filled by reference by the data frame with the labels in use.
            LabelsSet usedLabels = new LabelsSet();
            (ThisExtension as Extension).DataFrame3D.GetUsedLabels(ref usedLabels);

            Profiles.Instance.ProvideLabelsInRobot(robot, usedLabels);
        }

        /// <summary>
        /// Rutina se provede před uložením dat do databáze a po rutině OnDataLoad.
        /// </summary>
        public bool OnDataSave()
        {
            // Always allows the save to go ahead.
            return true;
        }

        /// <summary>
        /// Rutina se provede po uložení dat do databáze a po rutině OnDataSaved.
        /// </summary>
        public void OnDataSaved(bool Result)
        {
            //Nothing
        }

        /// <summary>
        /// Maže aktuální data z databáze.
        /// </summary>
        /// <param name="Implemented">Příznak metody.</param>
        /// <returns>True pokud se provede uložení nebo proběhlo v pořádku.</returns>
        public bool OnClear(out bool Implemented)
        {
            // Reports the clear operation as not implemented while still returning success.
            Implemented = false;
            return true;
        }

        /// <summary>
        /// Spouští se před načtením šablony.
        /// </summary>
        public bool OnLoadTemplate()
        {
            // Always allows the template load.
            return true;
        }

        /// <summary>
        /// Spouští se před uložením šablony.
        /// </summary>
        public bool OnSaveTemplate()
        {
            // Always allows the template save.
            return true;
        }

        #endregion

        /// <summary>
        /// Creates every node and bar in one batch through a structure cache and returns the apply
        /// info that maps cache numbers to Robot numbers. The out list maps each structure node
        /// index to its cache node number, and the context receives the two-way map between
        /// structure bar indices and Robot bar numbers. Bracing kinds then get their truss flags.
        /// </summary>
        private RobotStructureApplyInfo CreateBars(ref ProgressAccess pa, ref RobotStructure str, 
            ref Structure structure, out List<int> nodesStructure2Ai,
            RobotStructureContext robotStructContext)
        {
            // Moves the progress bar to the start of the bars band, which runs from 10 to 15
            // percent.
            pa.SetStep(ProgressAccess.Step.GeomBars);

            int i;

            // Writes go into the cache and reach the model only at ApplyCache, so nodes and bars
            // are committed together in one call.
            RobotStructureCache cache = str.CreateCache();

            nodesStructure2Ai = new List<int>();

            for (i = 0; i < structure.Nodes.Count; i++)
            {
                // nodesStructure2Ai[i] holds the cache node number returned for structure node i.
                // Bars and supports refer to nodes only through this list, so its order must
                // follow structure.Nodes.
                int node = cache.EnsureNodeExist(structure.Nodes[i].Point.X, structure.Nodes[i].Point.Y, structure.Nodes[i].Point.Z);
                nodesStructure2Ai.Add(node);
            }

            for (i = 0; i < structure.Bars.Count; i++)
            {
                // Shows progress within the band. For example, bar 50 of 200 gives 0.25, and 10 +
                // (15 - 10) * 0.25 = 11.25, which is shown as 11 percent.
                pa.SetStep((float)i / structure.Bars.Count);
                SectionMaterialParamsRobot smpr = (SectionMaterialParamsRobot)structure.Bars[i].SectionMaterial;
                // Cache bar numbers are i + 1 because Robot numbering starts at 1. Later code
                // relies on this when it calls ai.Bars.Get(k + 1) for structure bar k. Gamma is
                // converted from radians to degrees, so Math.PI / 6 becomes 30.
                cache.AddBar(i + 1, nodesStructure2Ai[structure.Bars[i].N0], nodesStructure2Ai[structure.Bars[i].N1], smpr.Section, smpr.Material,
                                structure.Bars[i].Gamma * 180.0 / Math.PI);
            }

            // Commits the cache to the model. The returned info maps each cache bar number to the
            // Robot number that was actually assigned.
            RobotStructureApplyInfo ai = str.ApplyCache(cache);

            // Records both directions for each structure bar index: Robot number to index and
            // index to Robot number. The dimensioning code uses both maps to move between Robot
            // selections and structure bars.
            for ( int i1 = 0; i1 < ai.Bars.Count; i1++ )
            {
                robotStructContext.robotBar2LTBar.Add(ai.Bars.Get(i1 + 1), i1);
                robotStructContext.LTBar2RobotBar.Add(i1, ai.Bars.Get(i1 + 1));
            }

            // The loop bound is the number of applied bars, but the loop also indexes
            // structure.Bars, so both collections must have the same length and order.
            for ( int i1 = 0; i1 < ai.Bars.Count; i1++ )
            {
                // Roof bracing is excluded from the AnalyzeTTMethod analysis.
                if ( structure.Bars[i1].Kind == Bar.BarKind.bracingRoof )
                {
                    int robotBarIdx = robotStructContext.LTBar2RobotBar[i1];
                    ((str.Bars.Get(robotBarIdx)) as RobotBar).AnalyzeTTMethod = false;
                }
                // All three bracing kinds become truss bars; the other kinds keep their default
                // truss setting.
                if ( structure.Bars[i1].Kind == Bar.BarKind.bracingRoof ||
                     structure.Bars[i1].Kind == Bar.BarKind.bracingWall ||
                     structure.Bars[i1].Kind == Bar.BarKind.outerFrameBracing )
                {
                    int robotBarIdx = robotStructContext.LTBar2RobotBar[i1];
                    ((str.Bars.Get(robotBarIdx)) as RobotBar).TrussBar = true;
                }
            }


            return ai;
        }

        /// <summary>
        /// Returns true when the section base bName is already active, or when it can be added to
        /// the active bases. Find and Add return 0 on failure, so a base that can be neither found
        /// nor added gives false.
        /// </summary>
        protected bool isSectBaseOK(ref RobotApplication robot, string bName)
        {
            bool bOK = (robot.Project.Preferences.SectionsActive.Find(bName) != 0);
            if (!bOK)
                bOK = (robot.Project.Preferences.SectionsActive.Add(bName) != 0);

            return bOK;
        }

        /// <summary>
        /// Returns the label of this type and name, creating it when none exists. Changes to the
        /// returned label reach the model only when the caller stores it.
        /// </summary>
        protected RobotLabel getLabel(ref RobotLabelServer rls, IRobotLabelType typ, string name)
        {
            RobotLabel label;
            if (rls.Exist(typ, name) != 0)
                label = (RobotLabel)rls.Get(typ, name);
            else
            {
                if (typ == IRobotLabelType.I_LT_BAR_DIMENSIONING)
                    rls.Delete(IRobotLabelType.I_LT_BAR_DIMENSIONING, name);
                label = (RobotLabel)rls.Create(typ, name);
            }

            return label;
        }

        /// <summary>
        /// Builds or refreshes the nodal support label for a support type string and returns its
        /// localized name. "Fix" sets all three translations and all three rotations to 1. "Pinn"
        /// sets the translations to 1 and the rotations to 0.
        /// </summary>
        protected string createSupport(ref RobotStructure str, string st)
        {
            string name = "";
            RobotLabelServer labels;

            int f = 0;

            switch (st)
            {
                case "Fix":
                    name = Texts.LblSuppFixed;
                    f = 1;
                    break;

                case "Pinn":
                    name = Texts.LblSuppPinned;
                    break;
            }
            RobotLabel oneLab;

            labels = str.Labels;
            // An existing label with the same name is reused, so its six values are overwritten
            // here before it is stored again.
            oneLab = getLabel(ref labels, IRobotLabelType.I_LT_NODAL_SUPPORT, name);
            RobotNodeSupportData data = (RobotNodeSupportData)oneLab.Data;
            data.UX = 1;
            data.UY = 1;
            data.UZ = 1;
            data.RX = f;
            data.RY = f;
            data.RZ = f;
            // Store writes the edited data back into the label server; without it the six values
            // set above would not take effect.
            labels.Store(oneLab);


            return name;
        }

        /// <summary>
        /// Assigns nodal support labels with one SetLabel call per distinct support type string.
        /// For example, with types A, B, A: pass 0 selects supports 0 and 2, pass 1 selects support
        /// 1, and pass 2 is skipped because support 2 is already used.
        /// </summary>
        protected bool createSupports(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai, List<int> nodesStructure2Ai)
        {
            bool ok = true;

            pa.SetStep(ProgressAccess.Step.GeomSupports);

            int i, j;
            string st;

            RobotSelection sel;
            List<bool> used = new List<bool>();

            // One node selection is reused for all types and cleared at the start of each pass.
            sel = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_NODE);

            for (i = 0; i < structure.Supports.Count; i++)
                used.Add(false);

            for (i = 0; i < structure.Supports.Count; i++)
            {
                if (used[i])
                    continue;

                sel.Clear();
                // The support type string is read from the Robot variant of the support
                // parameters; it is also the name of the label applied below.
                st = ((SupportTypeParamsRobot)structure.Supports[i].Type).Type;
                    
                // The inner loop starts at i so that the current support is included and marked as
                // used along with all later supports of the same type.
                for (j = i; j < structure.Supports.Count; j++)
                    if (!used[j] && st == ((SupportTypeParamsRobot)structure.Supports[j].Type).Type)
                    {
                        used[j] = true;
                        {
                            {
                                // A cache index beyond the apply info range is added as is;
                                // otherwise it is mapped to the Robot node number.
                                if (ai.Nodes.Count < nodesStructure2Ai[structure.Supports[j].Node])
                                {
                                    sel.AddOne(nodesStructure2Ai[structure.Supports[j].Node]);
                                }
                                else
                                {
                                    sel.AddOne(ai.Nodes.Get(nodesStructure2Ai[structure.Supports[j].Node]));
                                }
                            }
                        }
                    }
                // No SetLabel call is made for an empty selection.
                if (sel.Count > 0)
                {
                    str.Nodes.SetLabel(sel, IRobotLabelType.I_LT_NODAL_SUPPORT, st);
                }
            }

            return ok;
        }

        /// <summary>
        /// For each superbar of the given kind made of two or more bars, creates a dimensioning
        /// member in the RDim server whose complex list holds the Robot numbers of its bars. The
        /// member takes the number currMembNo, is added to superbarsSelection and is registered in
        /// the context, so the later labelling and grouping steps treat it as a single member.
        /// </summary>
        protected bool createSupebars(ref int currMembNo, ref RDimServer dimserver, ref RDimMembers members1,
            ref Structure structure, ref RobotStructureApplyInfo ai, 
            RobotStructureContext robotStructContext, 
            Bar.BarKind barKind, out RobotSelection superbarsSelection, RobotStructure str)
        {
            superbarsSelection = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_BAR);
            bool bOk = true;

            int i;
            for (i = 0; i < structure.SuperBars.Count; i++)
            {
                // Only superbars of the requested kind are handled in this call; addRDimLabels
                // calls it once per kind.
                if (structure.SuperBars[i].Kind != barKind)
                    continue;

                string robotBarNumbers = "";

                int j;

                // Only superbars with more than one bar get a member. For example, structure bars
                // 3 and 4 add ai.Bars.Get(4) and ai.Bars.Get(5), giving a string such as "17 18 ".
                // Single-bar superbars leave the string empty and are skipped.
                if (structure.SuperBars[i].Bars.Count > 1)
                {
                    for (j = 0; j < structure.SuperBars[i].Bars.Count; j++)
                        robotBarNumbers += ai.Bars.Get(structure.SuperBars[i].Bars[j] + 1).ToString() + " ";
                }

                if (robotBarNumbers.Length <= 0)
                    continue;
                //Creates a representation of a superbar from the bars it consists of

                RDimMembers members = dimserver.MembersService;
                RDimStream stream = dimserver.Connection.GetStream();
                // The member is created under the current member number, which the caller has
                // rounded up to a fresh block of thousands.
                RDimMember member = members.New(0, currMembNo);
                superbarsSelection.AddOne(currMembNo);
                // For member numbers, robotBar2LTBar holds the superbar index, not a bar index.
                // GetRDimSuperbarInfo relies on this when it looks up structure.SuperBars.
                robotStructContext.robotBar2LTBar.Add(currMembNo, i);
                robotStructContext.LTSuperbar2RobotBar.Add(i, currMembNo);
                // Marks the number as a superbar, so GetRDimInfoForBars builds its buckling info
                // by merging the parts instead of reading a single bar.
                robotStructContext.robotBarIsSuperbar.Add(currMembNo);
                // The counter is passed by reference, so numbering continues across successive
                // kinds without collisions.
                ++currMembNo;
                stream.WriteText(robotBarNumbers);
                // The member's bar list comes from the text written to the stream just before this
                // call.
                member.SetComplexList(stream);
                member.DefDataName = "";
                member.Name = "";
                members.Save(member);
            }

            return bOk;
        }

        /// <summary>
        /// Classification of a nodal support label: sNone covers missing labels and any mixed
        /// restraint pattern.
        /// </summary>
        protected enum SupportType { sNone, sFixed, sPinned }

        /// <summary>
        /// Reads the named nodal support label and classifies it. All translations fixed with no
        /// rotation fixed gives sPinned, and all translations and all rotations fixed gives sFixed.
        /// Any other pattern, or a missing label, gives sNone.
        /// </summary>
        protected SupportType _getSupType(ref RobotStructure str, string sup)
        {
            SupportType st = SupportType.sNone;
            RobotNodeSupportData supData;
            RobotLabelServer labels;

            labels = str.Labels;

            if (labels.Exist(IRobotLabelType.I_LT_NODAL_SUPPORT, sup) != 0)
            {
                supData = (RobotNodeSupportData)((RobotLabel)labels.Get(IRobotLabelType.I_LT_NODAL_SUPPORT, sup)).Data;
                if (supData.UX != 0 && supData.UY != 0 && supData.UZ != 0)
                    if (supData.RX == 0 && supData.RY == 0 && supData.RZ == 0)
                        st = SupportType.sPinned;
                    else if (supData.RX != 0 && supData.RY != 0 && supData.RZ != 0)
                        st = SupportType.sFixed;
            }
            return st;
        }

        /// <summary>
        /// Returns the name of the node's support label, or an empty string when the node has none.
        /// </summary>
        protected string getSupport(ref RobotStructure str, int node)
        {
            string sup = "";
            RobotNode rNode;

            rNode = (RobotNode)str.Nodes.Get(node);
            if (rNode.HasLabel(IRobotLabelType.I_LT_NODAL_SUPPORT) != 0)
                sup = rNode.GetLabelName(IRobotLabelType.I_LT_NODAL_SUPPORT);

            return sup;
        }

        /// <summary>
        /// Classifies the support at the first bar of the selection. The start node's support label
        /// is tried first, then the end node's, and sNone is returned when neither has one or the
        /// selection is empty.
        /// </summary>
        protected SupportType getSupType(ref RobotStructure str, ref RobotSelection bSel)
        {
            SupportType st = SupportType.sNone;

            if (bSel.Count > 0)
            {
                int bar = bSel.Get(0);

                if (bar > 0)
                {
                    RobotBar rBar = (RobotBar)str.Bars.Get(bar);
                    string sup = getSupport(ref str, rBar.StartNode);
                    if (sup.Length <= 0)
                        sup = getSupport(ref str, rBar.EndNode);
                    if (sup.Length > 0)
                        st = _getSupType(ref str, sup);
                }
            }

            return st;
        }

        /// <summary>
        /// Creates one dimensioning label per distinct buckling configuration among the selected
        /// bars. It returns a map from label name to the Robot numbers of the bars that should
        /// carry that label, and the caller applies the labels.
        /// </summary>
        private Dictionary<string, List<int>> createRDimLabels(RobotApplication robot, IntermediateStructure intermediateStructure, Structure structure, RobotStructureContext robotStructContext, AnalysisParams analysisParams, string normPrefix, Bar.BarKind barKind, RobotSelection bSel)
        {
            Dictionary<string, List<int>> labels2Bars = new Dictionary<string, List<int>>();

            // Bars are first grouped by their RDimBarInfo, so bars with equal buckling data share
            // one label.
            Dictionary<RDimBarInfo, List<int>> labelInfo2Bars = GetRDimInfoForBars(bSel, robot, robotStructContext, barKind, GetSupportedRDimCode(robot), intermediateStructure, structure);

            foreach (var item in labelInfo2Bars.Keys)
            {
                List<int> bars = labelInfo2Bars[item];
                string normId = createRDimLabel(robot, analysisParams, normPrefix, barKind, item, robotStructContext);
                // When two groups produce the same label name, only the first group's bars are
                // kept under that name.
                if (!labels2Bars.ContainsKey(normId))
                    labels2Bars.Add(normId, bars);
            }

            return labels2Bars;
        }

        /// <summary>
        /// Groups the selected Robot bars by their buckling info. Superbar members use the merged
        /// info of their parts, and plain bars use their own info. Bars whose infos compare equal
        /// as dictionary keys end up in one list.
        /// </summary>
        private Dictionary<RDimBarInfo, List<int>> GetRDimInfoForBars(RobotSelection bSel, RobotApplication robot, 
            RobotStructureContext robotStructContext, Bar.BarKind barKind, SupportedRDimCodes code, 
            IntermediateStructure intermediateStructure, Structure structure)
        {
            Dictionary<RDimBarInfo, List<int>> rdimInfo2robotBars = new Dictionary<RDimBarInfo, List<int>>();
            // RobotSelection positions are 1-based, so the loop runs from 1 through Count.
            for ( int i = 1; i <= bSel.Count; ++i)
            {
                int robotBarNo = bSel.Get(i);

                RDimBarInfo rdimBarInfo;
                if (robotStructContext.robotBarIsSuperbar.Contains(robotBarNo) )
                    rdimBarInfo = GetRDimSuperbarInfo(robot, robotStructContext, barKind, robotBarNo, code, structure, intermediateStructure);
                else
                    rdimBarInfo = GetRDimBarInfo(robot, robotStructContext, barKind, robotBarNo, code, structure, intermediateStructure);

                // Grouping depends on RDimBarInfo's equality and hash code, since it is used as
                // the dictionary key.
                if ( rdimInfo2robotBars.ContainsKey(rdimBarInfo) )
                    rdimInfo2robotBars[rdimBarInfo].Add(robotBarNo);
                else 
                    rdimInfo2robotBars.Add(rdimBarInfo, new List<int> { robotBarNo });
            }
            return rdimInfo2robotBars;
        }

        /// <summary>
        /// Builds the buckling info of a superbar by merging the info of its component bars. Each
        /// Merge call may extend the running start and end points. Bars whose merge fails are
        /// retried in later passes, which stop once a pass merges nothing or no bars remain.
        /// </summary>
        private RDimBarInfo GetRDimSuperbarInfo(RobotApplication robot, RobotStructureContext robotStructContext, Bar.BarKind barKind, int robotBarNumber, 
            SupportedRDimCodes code, Structure structure, IntermediateStructure intermediateStructure)
        {
            // The member number maps to a superbar index here because createSupebars registered it
            // that way.
            SuperBar sBar = structure.SuperBars[ robotStructContext.robotBar2LTBar[ robotBarNumber ] ];
            RDimBarInfo composedRDimBarInfo = new RDimBarInfo();

            Point3D? sBarStartPoint = null, sBarEndPoint = null;
            // The superbar's own bar list is copied, so removing merged bars does not change
            // sBar.Bars.
            List<int> barsToMerge = new List<int>(sBar.Bars);
            bool merged = true;

            // Runs while bars remain and the previous pass merged at least one; a pass with no
            // merges ends the loop and leaves the rest unmerged.
            while ( (barsToMerge.Count > 0) & merged )
            {
                List<int> barsMerged = new List<int>();
                merged = false;
                foreach ( int barNo in barsToMerge)
                {
                    Bar tbar = structure.Bars[barNo];
                    int aibarNo = robotStructContext.LTBar2RobotBar[barNo];
                    // Each part's info is computed with the superbar's kind, so the part uses that
                    // kind's buckling rules.
                    RDimBarInfo partialRDimInfo = GetRDimBarInfo(robot, robotStructContext, barKind, aibarNo, code, structure, intermediateStructure);
                    if ( composedRDimBarInfo.Merge(ref sBarStartPoint, ref sBarEndPoint, partialRDimInfo, 
                        structure.Nodes[tbar.N0].Point, structure.Nodes[tbar.N1].Point) )
                    {
                        barsMerged.Add(barNo);
                        merged = true;
                    }                        
                }
                // Merged bars are removed after the pass, because removing them inside the foreach
                // would change the list while it is being enumerated.
                barsMerged.ForEach((iBar) => { barsToMerge.Remove(iBar); });
            }

            return composedRDimBarInfo;
        }

        /// <summary>
        /// Computes buckling and lateral buckling positions along one Robot bar for its kind.
        /// Positions come from IsNodeOnBar for the bar's end nodes and for the frame nodes recorded
        /// in the IntermediateStructure. Column, roof girder and outer frame kinds need that
        /// recorded location; slab girders carry only their DSB length, and all other kinds return
        /// an empty info. Each list is finally sorted and cleared of duplicates.
        /// </summary>
        RDimBarInfo GetRDimBarInfo(RobotApplication robot, RobotStructureContext robotStructContext, Bar.BarKind barKind, int barNumber,
            SupportedRDimCodes code, Structure structure, IntermediateStructure intermediateStructure)
        {
            // The incoming number is a Robot bar number; it is mapped back to the structure bar
            // index.
            var tbarnum = robotStructContext.robotBar2LTBar[barNumber];

            RDimBarInfo rbbn = new RDimBarInfo();
            rbbn.BarKind = barKind;

            // Bars with no TmpLocation were not created through the intermediate frame model; the
            // kinds that need one return the info with only BarKind set.
            bool structureHasntBeenCreatedThisWay = !intermediateStructure.bar2TmpLocation.ContainsKey(tbarnum);

            Bar bar = structure.Bars[tbarnum];
            switch (barKind)
            {
                case Bar.BarKind.columnL:
                case Bar.BarKind.columnR:
                    if ( structureHasntBeenCreatedThisWay )
                        return rbbn;
                    IntermediateStructure.TmpLocation column_location = intermediateStructure.bar2TmpLocation[tbarnum];
                    TmpFrameWallColumn column_wallColumn = intermediateStructure[column_location.Frame].wallColumnsElems[column_location.Bay]; 
                    double position;
                    // Both end nodes are tried first, so the X list normally starts with the bar's
                    // two ends.
                    if ( structure.IsNodeOnBar(bar.N0, bar, out position) )
                        rbbn.BucklingsGlobalX.Add(position);
                    if ( structure.IsNodeOnBar(bar.N1, bar, out position) )
                        rbbn.BucklingsGlobalX.Add(position);
                    // Slab-level nodes are tested with a kind list: from the left with slabGirderR
                    // and slabGirder, and from the right with slabGirderL and slabGirder.
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromLeft), bar, new Bar.BarKind[] {Bar.BarKind.slabGirderR, Bar.BarKind.slabGirder}, out position) )
                        rbbn.BucklingsGlobalX.Add(position);
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.slabLevelFromRight), bar, new Bar.BarKind[] { Bar.BarKind.slabGirderL, Bar.BarKind.slabGirder }, out position) )
                        rbbn.BucklingsGlobalX.Add(position);
                    // The upper nodes facing the roof are tested against roof girders and upper
                    // truss chords.
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft), bar, new Bar.BarKind[] { Bar.BarKind.roofGirder, Bar.BarKind.trussChordU }, out position) )
                        rbbn.BucklingsGlobalX.Add(position);
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight), bar, new Bar.BarKind[] { Bar.BarKind.roofGirder, Bar.BarKind.trussChordU }, out position) )
                        rbbn.BucklingsGlobalX.Add(position);
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.lowerNode), bar, out position) )
                        rbbn.BucklingsGlobalX.Add(position);

                    // The Y list gets its own end positions, and below it takes only nodes tested
                    // against wall bracing.
                    if ( structure.IsNodeOnBar(bar.N0, bar, out position) )
                        rbbn.BucklingsGlobalY.Add(position);
                    if ( structure.IsNodeOnBar(bar.N1, bar, out position) )
                        rbbn.BucklingsGlobalY.Add(position);

                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.lowerNode), bar, new Bar.BarKind[] { Bar.BarKind.bracingWall }, out position) )
                        rbbn.BucklingsGlobalY.Add(position);
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.lowerBracingNode), bar, new Bar.BarKind[] { Bar.BarKind.bracingWall }, out position) )
                        rbbn.BucklingsGlobalY.Add(position);
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.midBracingNode), bar, new Bar.BarKind[] { Bar.BarKind.bracingWall }, out position) )
                        rbbn.BucklingsGlobalY.Add(position);
                    if ( structure.IsNodeOnBar(column_wallColumn.GetNode(TmpFrameWallColumn.NodeType.minUpperNode), bar, new Bar.BarKind[] { Bar.BarKind.bracingWall }, out position) )
                        rbbn.BucklingsGlobalY.Add(position);
                    break;

                case Bar.BarKind.roofGirder:
                    if ( structureHasntBeenCreatedThisWay )
                        return rbbn;
                    // The left wall column has the girder's bay index and the right one has Bay +
                    // 1, so wallColumnsElems must hold one entry more than the number of bays
                    // used.
                    IntermediateStructure.TmpLocation roofGirder_location = intermediateStructure.bar2TmpLocation[tbarnum];
                    TmpFrameBayInterior roofGirder_bayInterior = intermediateStructure[roofGirder_location.Frame].bayInteriorsElems[roofGirder_location.Bay];
                    TmpFrameWallColumn roofGirder_wallColumnLeft = intermediateStructure[roofGirder_location.Frame].wallColumnsElems[roofGirder_location.Bay];
                    TmpFrameWallColumn roofGirder_wallColumnRight = intermediateStructure[roofGirder_location.Frame].wallColumnsElems[roofGirder_location.Bay + 1];
                    double pos = 0;
                    List<int> liPurlinsNodes = new List<int>();

                    // Positions from GetPurlinsWithZastrzalNodes go to the lower-flange list, and
                    // positions from GetPurlinsNodes, below, go to the upper-flange list.
                    foreach ( int purlinNode in roofGirder_bayInterior.GetPurlinsWithZastrzalNodes(roofGirder_location.Bay) )
                    {
                        if ( structure.IsNodeOnBar(purlinNode, bar, out pos) )
                        {
                            rbbn.LatBucklingsLower.Add( pos );
                        }
                    }

                    foreach ( TmpSemiPurlinsNode purlinNode in roofGirder_bayInterior.GetPurlinsNodes(roofGirder_location.Bay) )
                    {
                        if ( structure.IsNodeOnBar(purlinNode.nNode, bar, out pos) )
                            rbbn.LatBucklingsUpper.Add( pos );
                    }

                    // Left and right roof bracing nodes add Y buckling positions when they lie on
                    // the girder together with roof bracing bars.
                    foreach ( int node in roofGirder_bayInterior.GetLeftBracingNodes(roofGirder_location.Bay) )
                        if ( structure.IsNodeOnBar(node, bar, new Bar.BarKind[] { Bar.BarKind.bracingRoof }, out pos) )
                            rbbn.BucklingsGlobalY.Add(pos);

                    foreach ( int node in roofGirder_bayInterior.GetRightBracingNodes(roofGirder_location.Bay) )
                        if ( structure.IsNodeOnBar(node, bar, new Bar.BarKind[] { Bar.BarKind.bracingRoof }, out pos) )
                            rbbn.BucklingsGlobalY.Add(pos);

                    // An end of the girder counts as a buckling point only when it is the ridge
                    // node or one of the two column tops facing this bay.
                    List<int> directlySupportedNodes = new List<int>{roofGirder_bayInterior.roofTopNode,
                        roofGirder_wallColumnLeft.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromRight),
                        roofGirder_wallColumnRight.GetNode(TmpFrameWallColumn.NodeType.upperNodeFromLeft)};
                    if ( directlySupportedNodes.Contains(bar.N0) )
                        if ( structure.IsNodeOnBar(bar.N0, bar, out pos) )
                        {
                            rbbn.BucklingsGlobalX.Add(pos);
                            rbbn.BucklingsGlobalY.Add(pos);
                            // End positions are added to the lateral lists only when those lists
                            // already hold interior points, so a girder without purlins keeps
                            // empty lateral lists. createRDimLabel uses that emptiness when it
                            // chooses the lower-flange coefficient.
                            if ( rbbn.LatBucklingsLower.Count > 0 )
                                rbbn.LatBucklingsLower.Add(pos);
                            if ( rbbn.LatBucklingsUpper.Count > 0 )
                                rbbn.LatBucklingsUpper.Add(pos);
                        }
                    if ( directlySupportedNodes.Contains(bar.N1) )
                        if ( structure.IsNodeOnBar(bar.N1, bar, out pos) )
                        {
                            rbbn.BucklingsGlobalX.Add(pos);
                            rbbn.BucklingsGlobalY.Add(pos);
                            if ( rbbn.LatBucklingsLower.Count > 0 )
                                rbbn.LatBucklingsLower.Add(pos);
                            if ( rbbn.LatBucklingsUpper.Count > 0 )
                                rbbn.LatBucklingsUpper.Add(pos);
                        }

                    break;
                case Bar.BarKind.outerFrameColumn:
                    if ( structureHasntBeenCreatedThisWay )
                        return rbbn;
                    IntermediateStructure.TmpLocation outerFrameColumn_location = intermediateStructure.bar2TmpLocation[tbarnum];
                    TmpFrameBayInterior outerFrameColumn_bayInterior = intermediateStructure[outerFrameColumn_location.Frame].bayInteriorsElems[outerFrameColumn_location.Bay];
                    double brckPos;
                    if ( structure.IsNodeOnBar(bar.N0, bar, out brckPos) )
                        rbbn.BucklingsGlobalX.Add(brckPos);
                    if ( structure.IsNodeOnBar(bar.N1, bar, out brckPos) )
                        rbbn.BucklingsGlobalX.Add(brckPos);
                    // Node index 0 is read as "no node" for the mid and upper outer-frame nodes.
                    if ( outerFrameColumn_bayInterior.outerFrameLeftMidNode > 0 )
                    {
                        // Point3D is a struct, so the copy can be changed freely. Taking the bar's
                        // start X moves the node onto the column line; for example, a mid node at
                        // (5, 0, 3) with start X 0 is tested at (0, 0, 3).
                        Point3D midNodePos = structure.Nodes[outerFrameColumn_bayInterior.outerFrameLeftMidNode].Point;
                        midNodePos.X = structure.Nodes[bar.N0].Point.X;
                        if ( structure.IsNodeOnBar(midNodePos, bar, out brckPos) )
                            rbbn.BucklingsGlobalX.Add(brckPos);
                    }
                    if ( outerFrameColumn_bayInterior.outerFrameLeftUpperNode > 0 )
                    {
                        Point3D upperNodePos = structure.Nodes[outerFrameColumn_bayInterior.outerFrameLeftUpperNode].Point;
                        upperNodePos.X = structure.Nodes[bar.N0].Point.X;
                        if ( structure.IsNodeOnBar(upperNodePos, bar, out brckPos) )
                            rbbn.BucklingsGlobalX.Add(brckPos);
                    }
                    break;
                case Bar.BarKind.outerFrameBeam:
                    if ( structureHasntBeenCreatedThisWay )
                        return rbbn;
                    IntermediateStructure.TmpLocation outerFrameBeam_location = intermediateStructure.bar2TmpLocation[tbarnum];
                    TmpFrameBayInterior outerFrameBeam_bayInterior = intermediateStructure[outerFrameBeam_location.Frame].bayInteriorsElems[outerFrameBeam_location.Bay];
                    double buckPos;
                    if ( structure.IsNodeOnBar(bar.N0, bar, out buckPos) )
                        rbbn.BucklingsGlobalX.Add(buckPos);
                    if ( structure.IsNodeOnBar(bar.N1, bar, out buckPos) )
                        rbbn.BucklingsGlobalX.Add(buckPos);

                    // Each outer-frame column's base point is lifted to the beam's height, and
                    // where it falls on the beam it gives a buckling position.
                    foreach ( int oFColumn in outerFrameBeam_bayInterior.outerFrameColumns )
                    {
                        Bar oFColBar = structure.Bars[oFColumn];
                        Point3D barXYPos = structure.Nodes[oFColBar.N0].Point;
                        barXYPos.Z = structure.Nodes[bar.N0].Point.Z;
                        if ( structure.IsNodeOnBar(barXYPos, bar, out buckPos) )
                            rbbn.BucklingsGlobalX.Add(buckPos);
                    }
                    break;
                case Bar.BarKind.slabGirderL:
                case Bar.BarKind.slabGirderR:
                case Bar.BarKind.slabGirder:
                    // Slab girders carry only their DSB length, which createRDimLabel later writes
                    // as the LU length when it is positive.
                    rbbn.SlabBeamDSB = bar.SlabBeamDSB;
                    break;
                default:
                    break;
            }

            // Sorting comes before duplicate removal so the label points are written in ascending
            // order. For example, [1, 0, 1.0000001] becomes [0, 1].
            rbbn.BucklingsGlobalX.Sort(); rbbn.BucklingsGlobalY.Sort();
            rbbn.LatBucklingsLower.Sort(); rbbn.LatBucklingsUpper.Sort();
            RemoveDuplicates(rbbn.BucklingsGlobalX);
            RemoveDuplicates(rbbn.BucklingsGlobalY);
            RemoveDuplicates(rbbn.LatBucklingsLower);
            RemoveDuplicates(rbbn.LatBucklingsUpper);
            return rbbn;
        }

        /// <summary>
        /// Removes values lying within 1e-6 of an earlier value, keeping the first one. For
        /// example, [0, 0.0000005, 1, 1] becomes [0, 1]. The comparison is pairwise, so the cost
        /// grows with the square of the list length.
        /// </summary>
        internal static void RemoveDuplicates(List<double> list)
        {
            List<int> positionsToRemove = new List<int>();
            for ( int i = 0; i < list.Count; i++ )
            {
                // FindIndex returns the first index whose value is within the tolerance; an index
                // below i means list[i] repeats an earlier value.
                if ( list.FindIndex((double x) => { return Math.Abs(x - list[i]) < 0.000001; }) < i )
                    positionsToRemove.Add(i);
            }
            // Indices are removed from last to first so that the earlier collected indices stay
            // valid.
            for ( int i = positionsToRemove.Count - 1; i >= 0; --i )
                list.RemoveAt(positionsToRemove[i]);
        }

        /// <summary>
        /// Creates or reuses a bar dimensioning label and fills it for the bar kind. The label
        /// type, buckling diagrams, lateral buckling settings and deflection or displacement limits
        /// are set, and the code parameters are filled when the active steel code is supported. The
        /// label is stored and its name returned.
        /// </summary>
        protected string createRDimLabel(RobotApplication robot, AnalysisParams analysisParams, 
            string normPrefix, Bar.BarKind barKind, RDimBarInfo rdimBarInfo,
            RobotStructureContext robotStructContext)
        {
            // The prefix has spaces replaced by underscores before the group name is appended, so
            // "A B_" with group G becomes the base "A_B_G"; GetNextRDimLabel builds the final name
            // from that base.
            string resultantLabelName = robotStructContext.GetNextRDimLabel(normPrefix.Replace(" ", "_") + getGroupName(barKind));
            RobotLabelServer labels =  robot.Project.Structure.Labels;
            RobotLabel label = getLabel(ref labels, IRobotLabelType.I_LT_BAR_DIMENSIONING, resultantLabelName);
            IRDimMembParamsCM66 dparam66 = null;
            IRDimMembParamsEC3 dparamEC3 = null;
            IRDimMembParamsANS dparamANS = null;
            IRDimMembParamsE32 dparamE32 = null;

            // The definition data is edited in place; the changes are written to the model only by
            // the Store call at the end.
            IRDimMembDefData lbData = (IRDimMembDefData)label.Data;

            // Code parameters are read only for CM66, E32 and ANSI codes. For any other code all
            // four stay null, and only the generic label data is set.
            if ( IsCodeParamsSettingPossible(robot) )
            {
                // At most one of the four parameter objects is taken, according to the runtime
                // type of CodeParams.
                if ( lbData.CodeParams is IRDimMembParamsCM66 )
                    dparam66 = (IRDimMembParamsCM66)lbData.CodeParams;
                else if ( lbData.CodeParams is IRDimMembParamsEC3 )
                    dparamEC3 = (IRDimMembParamsEC3)((IRDimMembDefData)label.Data).CodeParams;
                else if ( lbData.CodeParams is IRDimMembParamsANS )
                    dparamANS = (IRDimMembParamsANS)lbData.CodeParams;
                else if ( lbData.CodeParams is IRDimMembParamsE32 )
                    dparamE32 = (IRDimMembParamsE32)lbData.CodeParams;
            }

            switch ( barKind )
            {
                case Bar.BarKind.columnL:
                case Bar.BarKind.columnR:
                    {
                        // Columns: X buckling points go to the DIAG_Y intermediate points and Y
                        // points to DIAG_Z, numbered from 1. The column displacement is applied as
                        // the relative limit in both directions.
                        double columnDisplacement = analysisParams.ColumnDisplacement;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_COLUMN;
                        lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, 0);
                        int i = 1;
                        foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                            lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, i++, coord, 1);

                        lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, 0);
                        i = 1;
                        foreach ( var coord in rdimBarInfo.BucklingsGlobalY )
                            lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, i++, coord, 1);

                        lbData.SetDisplXYRelLimit(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Y, columnDisplacement);
                        lbData.SetDisplacementXY(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Y, 1);
                        lbData.SetDisplXYRelLimit(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Z, columnDisplacement);
                        lbData.SetDisplacementXY(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Z, 1);

                        if ( dparam66 != null )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_USER;
                            dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_USER;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_USER;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_CONST;
                            dparamEC3.LoadLevel = IRDimLoadLevelEC3.I_DLLEC3_2NDORDER;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;

                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_USER;
                            dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_USER;
                            dparamANS.LatBuckCbCoeffDiagram = IRDimLatBuckCbCoeffDiagramANS.I_DLBTAITC360_300;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_USER;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_USER;
                            dparamE32.LateralBuckling = true;
                            dparamE32.LoadLevel = IRDimLoadLevelE32.I_DLLE32_SECONDORDER;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        }
                        break;
                    }
                // Truss chords are dimensioned as columns, with a straight Y diagram and the
                // all-included Z diagram.
                case Bar.BarKind.trussChordU:
                case Bar.BarKind.trussChordL:
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_COLUMN;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_ALL_INCL;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_ALL_INCL_MEMB;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_ALL_INCL;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_UNPREVENT;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_ALL_INCL;
                        dparamANS.LatBuck = 0;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = false;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_ALL_INCL;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                    }
                    break;
                case Bar.BarKind.trussColumn:
                case Bar.BarKind.trussDiagonal:
                    // Truss columns and diagonals use the truss member type with a truss Z
                    // diagram.
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_TRUSS;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_TRUSS;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_ALL_INCL_MEMB;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_TRUSS;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_UNPREVENT;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_TRUSS;
                        dparamANS.LatBuck = 0;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = false;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_TRUSS;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                    }
                    break;
                case Bar.BarKind.crane:
                    // Crane bars use the truss type with PARAB_2MAIN diagrams in both planes.
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_TRUSS;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_PARAB_2MAIN;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_PARAB_2MAIN;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_CRIT_MOM;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_GEOM;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCFCM66_CONST;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCFCM66_CONST;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_PARAB_2MAIN;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_PARAB_2MAIN;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_1STORDER;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCFEC3_CONST;
                        dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCFEC3_CONST;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_PARAB_2MAIN;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_PARAB_2MAIN;
                        dparamANS.LatBuck = 1;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_CRIT;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_CRIT;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = true;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_PARAB_2MAIN;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_PARAB_2MAIN;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_CONST;
                        dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_CONST;
                    }
                    break;
                case Bar.BarKind.atticL:
                case Bar.BarKind.atticR:
                    {
                        // Attic bars reuse the column displacement value as their displacement
                        // limit.
                        double atticDisplacement = analysisParams.ColumnDisplacement;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_COLUMN;
                        if ( dparam66 != null )
                        {
                            // Only attic bars set the CM66 buckling length coefficients
                            // explicitly, both to 1.
                            dparam66.BuckLenghtCoeffY = 1;
                            dparam66.BuckLenghtCoeffZ = 1;
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_PARAB_2MAIN;
                            dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_PARAB_2MAIN;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                            dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCFCM66_CONST;
                            dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCFCM66_CONST;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_PARAB_2MAIN;
                            dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_PARAB_2MAIN;
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_CONST;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCFEC3_CONST;
                            dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCFEC3_CONST;
                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_PARAB_2MAIN;
                            dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_PARAB_2MAIN;
                            dparamANS.LatBuck = 1;
                            dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_CRIT;
                            dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_CRIT;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.LateralBuckling = false;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_PARAB_2MAIN;
                            dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_PARAB_2MAIN;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_CONST;
                            dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_CONST;
                        }

                        lbData.SetDisplXYRelLimit(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Y, atticDisplacement);
                        lbData.SetDisplacementXY(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Y, 1);
                        lbData.SetDisplXYRelLimit(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Z, atticDisplacement);
                        lbData.SetDisplacementXY(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Z, 1);
                        break;
                    }
                case Bar.BarKind.eaveL:
                case Bar.BarKind.eaveR:
                    {
                        // Eaves get the eaves displacement as the U deflection limit and are
                        // dimensioned in cantilever mode.
                        double eavesDisplacement = analysisParams.EavesDisplacement;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_COLUMN;
                        if ( dparam66 != null )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_PARAB_2MAIN;
                            dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_PARAB_2MAIN;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                            dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCFCM66_CONST;
                            dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCFCM66_CONST;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_PARAB_2MAIN;
                            dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_PARAB_2MAIN;
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_CONST;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCFEC3_CONST;
                            dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCFEC3_CONST;
                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_PARAB_2MAIN;
                            dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_PARAB_2MAIN;
                            dparamANS.LatBuck = 1;
                            dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_CRIT;
                            dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_CRIT;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.LateralBuckling = true;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_PARAB_2MAIN;
                            dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_PARAB_2MAIN;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_CONST;
                            dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_CONST;
                        }

                        lbData.SetDeflYZRelLimit(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, eavesDisplacement);
                        lbData.SetDeflectionYZ(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, 1);
                        lbData.CantileverMode = 1;
                        break;
                    }
                // Wall and roof bracing use straight diagrams in both planes, with lateral
                // buckling off or left at the unprevented setting.
                case Bar.BarKind.bracingWall:
                case Bar.BarKind.bracingRoof:
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_COLUMN;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_ALL_INCL_MEMB;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_UNPREVENT;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.LatBuck = 0;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = false;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                    }
                    break;
                case Bar.BarKind.slabColumnL:
                case Bar.BarKind.slabColumnR:
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_COLUMN;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_ALL_INCL_MEMB;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_UNPREVENT;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.LatBuck = 0;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = false;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                    }
                    break;
                case Bar.BarKind.slabGirderL:
                case Bar.BarKind.slabGirderR:
                case Bar.BarKind.slabGirder:
                    {
                        double slabGirderDeflection = analysisParams.SlabBeamDeflection;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_BEAM;
                        // The LU length is set only for a positive DSB; zero keeps the label's
                        // existing value.
                        if ( rdimBarInfo.SlabBeamDSB > 0 )
                        {
                            lbData.SetLengthYZUV(IRDimMembDefLengthDataType.I_DMD_LAD_LU, rdimBarInfo.SlabBeamDSB);
                        }

                        if ( dparam66 != null )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_GEOM;
                            dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_L_MAX;
                            dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_L_MAX;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                            dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_CONST;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadLevel = IRDimLoadLevelEC3.I_DLLEC3_UNPREVENT;
                            dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_L_MAX;
                            dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_L_MAX;
                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            dparamANS.LatBuck = 1;
                            dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_L_MAX;
                            dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_L_MAX;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.LateralBuckling = true;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                            dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadLevel = IRDimLoadLevelE32.I_DLLE32_FIRSTORDER;
                            dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_L_MAX;
                            dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_L_MAX;
                        }

                        lbData.SetDeflYZRelLimit(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, slabGirderDeflection);
                        lbData.SetDeflectionYZ(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, 1);
                        break;
                    }
                case Bar.BarKind.roofGirder:
                    {
                        double roofGirderDeflection = analysisParams.BeamDeflection;
                        // The lower flange gets the L_MAX coefficient when the girder has
                        // lower-flange lateral points, and coefficient 1 otherwise.
                        bool liftedLowerFlig = rdimBarInfo.LatBucklingsLower.Count > 0;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_BEAM;
                        int i = -1;
                        lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, 0);
                        i = 1;
                        // Girders write four point lists: global X to DIAG_Y, global Y to DIAG_Z,
                        // lower flange to DIAG_ZZ and upper flange to DIAG_YY.
                        foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                            lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, i++, coord, 1.0);

                        lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, 0);
                        i = 1;
                        foreach ( var coord in rdimBarInfo.BucklingsGlobalY )
                            lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, i++, coord, 1.0);

                        lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_ZZ, 0);
                        i = 1;
                        foreach ( var coord in rdimBarInfo.LatBucklingsLower )
                            lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_ZZ, i++, coord, 1.0);

                        lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_YY, 0);
                        i = 1;
                        foreach ( var coord in rdimBarInfo.LatBucklingsUpper )
                            lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_YY, i++, coord, 1.0);

                        if ( dparam66 != null )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_USER;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_USER;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_GEOM;
                            if ( liftedLowerFlig )
                                dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_L_MAX;
                            else
                                dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                            dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                            dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_USER;
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_CONST;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                            dparamEC3.LoadLevel = IRDimLoadLevelEC3.I_DLLEC3_UNPREVENT;
                            if ( liftedLowerFlig )
                                dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_L_MAX;
                            else
                                dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                            dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_USER;
                            dparamANS.LatBuck = 1;
                            if ( liftedLowerFlig )
                                dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_L_MAX;
                            else
                                dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                            dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.LateralBuckling = true;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                            dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_USER;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadLevel = IRDimLoadLevelE32.I_DLLE32_FIRSTORDER;
                            if ( liftedLowerFlig )
                                dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_L_MAX;
                            else
                                dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                            dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        }

                        lbData.SetDeflYZRelLimit(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, roofGirderDeflection);
                        lbData.SetDeflectionYZ(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, 1);
                        break;
                    }
                case Bar.BarKind.roofBeamL:
                case Bar.BarKind.roofBeamR:
                case Bar.BarKind.roofBeamTop:
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_BEAM;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_ALL_INCL_MEMB;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_UNPREVENT;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.LatBuck = 0;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = false;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                    }
                    break;
                case Bar.BarKind.roofPurlin:
                    {
                        // Purlins use the W deflection direction, while girders and slab beams use
                        // U.
                        double roofPurlinsDeflection = analysisParams.PurlinsDeflection;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_BEAM;
                        if ( dparam66 != null )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_GEOM;
                            dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                            dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                            dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_CONST;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadLevel = IRDimLoadLevelEC3.I_DLLEC3_UNPREVENT;
                            dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                            dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            dparamANS.LatBuck = 1;
                            dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                            dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.LateralBuckling = false;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                            dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadLevel = IRDimLoadLevelE32.I_DLLE32_FIRSTORDER;
                            dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                            dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        }

                        lbData.SetDeflYZRelLimit(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_W, roofPurlinsDeflection);
                        lbData.SetDeflectionYZ(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_W, 1);
                        break;
                    }
                case Bar.BarKind.outerFrameBeam:
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_BEAM;
                    if ( dparam66 != null )
                    {
                        // More than two positions means at least one interior point besides the
                        // two ends, so a user diagram with those points is used. For example, ends
                        // 0 and 1 plus a column at 0.5 give three points. Two or fewer fall back
                        // to a straight or constant diagram.
                        if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_USER;
                            lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, 0);
                            int i = 1;
                            foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, i++, coord, 1.0);
                        }
                        else
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_GEOM;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_USER;
                            lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, 0);
                            int i = 1;
                            foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, i++, coord, 1.0);
                        }
                        else
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_CONST;

                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_1STORDER;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadLevel = IRDimLoadLevelEC3.I_DLLEC3_UNPREVENT;
                        dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                    }
                    if ( dparamANS != null )
                    {
                        if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_USER;
                            lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, 0);
                            int i = 1;
                            foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, i++, coord, 1.0);
                        }
                        else
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;

                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.LatBuck = 1;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = true;
                        if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                        {
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_USER;
                            lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, 0);
                            int i = 1;
                            foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Y, i++, coord, 1.0);
                        }
                        else
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;

                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadLevel = IRDimLoadLevelE32.I_DLLE32_FIRSTORDER;
                        dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                    }
                    // For outer frame beams the U deflection check is switched on, but no limit is
                    // set for it here.
                    lbData.SetDeflectionYZ(IRDimMembDefDeflDataType.I_DMD_LPD_DEFL_U, 1);
                    break;
                case Bar.BarKind.outerFrameBracing:
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_BEAM;
                    if ( dparam66 != null )
                    {
                        dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                        dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_ALL_INCL_MEMB;
                        dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_STAT1;
                        dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_EULER2;
                        dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                    }
                    if ( dparamEC3 != null )
                    {
                        dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_STRAIGHT;
                        dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_UNPREVENT;
                        dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_2NDORDER;
                        dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                    }
                    if ( dparamANS != null )
                    {
                        dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                        dparamANS.LatBuck = 0;
                        dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                    }
                    if ( dparamE32 != null )
                    {
                        dparamE32.LateralBuckling = false;
                        dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_STRAIGHT;
                        dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_STANDARD2ND;
                        dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                    }
                    break;
                case Bar.BarKind.outerFrameColumn:
                    {
                        double frameColumnsDisplacement = analysisParams.OuterFrameColumnsDisplacement;
                        lbData.Type = IRDimMembDefType.I_DMD_TYPE_TRUSS;
                        if ( dparam66 != null )
                        {
                            dparam66.BucklingDiagramY = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            // Outer frame columns put their X buckling points on the Z diagram,
                            // unlike the main columns, which use the Y diagram.
                            if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                            {
                                dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_USER;
                                lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, 0);
                                int i = 1;
                                foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                    lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, i++, coord, 1.0);
                            }
                            else
                                dparam66.BucklingDiagramZ = IRDimBuckDiagramCM66.I_DBTCM66_STRAIGHT;
                            dparam66.LatBuckType = IRDimLaterBuckTypeCM66.I_DLBTCM66_GEOM;
                            dparam66.LoadTypeY = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadTypeZ = IRDimLoadTypeCM66.I_DLTCM66_GEOM;
                            dparam66.LoadLevel = IRDimLoadLevelCM66.I_DLLCM66_GEOM;
                            dparam66.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                            dparam66.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramCM66.I_DCF_1;
                        }
                        if ( dparamEC3 != null )
                        {
                            dparamEC3.BucklingDiagramY = IRDimBuckDiagramEC3.I_DBTEC3_CONST;
                            if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                            {
                                dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_USER;
                                lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, 0);
                                int i = 1;
                                foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                    lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, i++, coord, 1.0);
                            }
                            else
                                dparamEC3.BucklingDiagramZ = IRDimBuckDiagramEC3.I_DBTEC3_CONST;
                            dparamEC3.LatBuckType = IRDimLaterBuckTypeEC3.I_DLBTEC3_1STORDER;
                            dparamEC3.LoadTypeY = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadTypeZ = IRDimLoadTypeEC3.I_DLTEC3_1STORDER;
                            dparamEC3.LoadLevel = IRDimLoadLevelEC3.I_DLLEC3_UNPREVENT;
                            dparamEC3.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                            dparamEC3.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramEC3.I_DCF_1;
                        }
                        if ( dparamANS != null )
                        {
                            dparamANS.BucklingDiagramY = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                            {
                                dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_USER;
                                lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, 0);
                                int i = 1;
                                foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                    lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, i++, coord, 1.0);
                            }
                            else
                                dparamANS.BucklingDiagramZ = IRDimBuckDiagramANS.I_DBTAITC360_STRAIGHT;
                            dparamANS.LatBuck = 1;
                            dparamANS.LatBuckCoef_LowFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                            dparamANS.LatBuckCoef_UppFlan = IRDimLatBuckCoefDiagramANS.I_DCFAITC360_1;
                        }
                        if ( dparamE32 != null )
                        {
                            dparamE32.LateralBuckling = false;
                            dparamE32.BucklingDiagramY = IRDimBuckDiagramE32.I_DBTE32_CONST;
                            if ( rdimBarInfo.BucklingsGlobalX.Count > 2 )
                            {
                                dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_USER;
                                lbData.SetIntPsCoordValueType(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, 0);
                                int i = 1;
                                foreach ( var coord in rdimBarInfo.BucklingsGlobalX )
                                    lbData.SetIntPtValues(IRDimMembDefIntPsDataType.I_DMD_IPD_DIAG_Z, i++, coord, 1.0);
                            }
                            else
                                dparamE32.BucklingDiagramZ = IRDimBuckDiagramE32.I_DBTE32_CONST;
                            dparamE32.LoadTypeY = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadTypeZ = IRDimLoadTypeE32.I_DLTE32_1STORDER;
                            dparamE32.LoadLevel = IRDimLoadLevelE32.I_DLLE32_FIRSTORDER;
                            dparamE32.LatCoeffLowerFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                            dparamE32.LatCoeffUpperFlange = IRDimLatBuckCoeffDiagramE32.I_DCFE32_1;
                        }
                        // The displacement value is cast to int, so a fractional value such as 2.7
                        // is truncated to 2.
                        lbData.SetDisplacementXY(IRDimMembDefDispDataType.I_DMD_DPD_DISPL_Z, (int)frameColumnsDisplacement);
                        break;
                    }
                default:
                    // Kinds not listed above become simple bars and get no code-specific settings.
                    lbData.Type = IRDimMembDefType.I_DMD_TYPE_SIMPLE_BAR;
                    break;
            }

            // Only the object that was read back is assigned, in the same order of precedence used
            // when reading it.
            if ( dparam66 != null )
                lbData.CodeParams = dparam66;
            else if ( dparamEC3 != null )
                lbData.CodeParams = dparamEC3;
            else if ( dparamANS != null )
                lbData.CodeParams = dparamANS;
            else if ( dparamE32 != null )
                lbData.CodeParams = dparamE32;

            // Writes the whole edited definition back into the label server.
            labels.Store(label);

            return resultantLabelName;
        }

        /// <summary>
        /// Assigns bracket labels at bar ends. Each bracket gets a label built from its b and h
        /// values and is placed on the end of bar nBarA, or of nBarB when nBarA is 0, that meets
        /// the bracket's node.
        /// </summary>
        protected bool createBrackets(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai)
        {
            bool ok = true;

            pa.SetStep(ProgressAccess.Step.GeomBrackets);

            int i;
            string label;

            for (i = 0; i < structure.Brackets.Count; i++)
            {
                // An empty label name means no bracket label was made, and the bracket is skipped.
                label = createBracket(ref str, 0, 0, structure.Brackets[i].b, structure.Brackets[i].h);

                int j, b;

                b = structure.Brackets[i].nBarA;
                if (b == 0)
                    b = structure.Brackets[i].nBarB;

                if (label.Length > 0 && b > 0)
                {
                    bool start = false;

                    // When the bracket node is the bar's N1 the bracket goes on the Robot bar's
                    // End, otherwise on its Start; the flag named start selects the End.
                    if (structure.Bars[b].N1 == structure.Brackets[i].nNode)
                        start = true;

                    // The structure bar index is shifted by 1 to reach its cache number, which is
                    // then mapped to the Robot number; a result of 0 or below skips the bracket.
                    j = ai.Bars.Get(b + 1);

                    if (j > 0)
                    {
                        RobotBar rBar = (RobotBar)str.Bars.Get(j);
                        if (start)
                            ((RobotBarEnd)rBar.End).SetLabel(IRobotLabelType.I_LT_BAR_BRACKET, label);
                        else
                            ((RobotBarEnd)rBar.Start).SetLabel(IRobotLabelType.I_LT_BAR_BRACKET, label);
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Applies offset labels to bars lying on top of other bars. All offsets sharing one base
        /// bar get the label generated for that base, and each top bar is labelled at most once.
        /// </summary>
        protected bool createOffsets(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai)
        {
            bool ok = true;

            pa.SetStep(ProgressAccess.Step.GeomOffsets);

            string olabel;
            int i, j;

            RobotSelection sel;
            List<bool> used = new List<bool>();

            sel = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_BAR);

            for (i = 0; i < structure.BarsOffsets.Count; i++)
                used.Add(false);

            List<int> alrDoneOffsetBars = new List<int>();
            for (i = 0; i < structure.BarsOffsets.Count; i++)
            {
                if (used[i])
                    continue;

                // A base bar for which no offset label is generated is skipped, and its offset
                // entries stay unused.
                olabel = generateOffsetAuto(structure.BarsOffsets[i].BarBase, ref str, ref ai);

                if (!(olabel.Length > 0))
                    continue;

                sel.Clear();

                // Collects every later offset with the same base bar whose top bar has not yet
                // received a label, so a top bar listed under two bases keeps only the first
                // label.
                for (j = i; j < structure.BarsOffsets.Count; j++)
                    if ((!alrDoneOffsetBars.Contains(structure.BarsOffsets[j].BarOnTop)) && structure.BarsOffsets[i].BarBase == structure.BarsOffsets[j].BarBase)
                    {
                        sel.AddOne(ai.Bars.Get(structure.BarsOffsets[j].BarOnTop + 1));
                        alrDoneOffsetBars.Add(structure.BarsOffsets[j].BarOnTop);
                        used[j] = true;
                    }
                str.Bars.SetLabel(sel, IRobotLabelType.I_LT_BAR_OFFSET, olabel);
            }

            return ok;
        }

        /// <summary>
        /// Two release sets are equal only when all six begin and end rotation flags match.
        /// </summary>
        protected bool isEq(BarReleases r1, BarReleases r2)
        {
            bool eq = false;

            if (r1.beginRx == r2.beginRx &&
                r1.beginRy == r2.beginRy &&
                r1.beginRz == r2.beginRz &&
                r1.endRx == r2.endRx &&
                r1.endRy == r2.endRy &&
                r1.endRz == r2.endRz)
                eq = true;

            return eq;
        }

        /// <summary>
        /// Creates a release label named from the localized prefix and idx, resets every release
        /// value at both ends, and then releases RY and RZ according to the flags. The X rotation
        /// flags do not set a release; they take part only in the isEq comparison. An empty string
        /// is returned when the label is missing after storing.
        /// </summary>
        protected string createNewRelease(ref RobotStructure str, BarReleases rel, int idx)
        {
            string rl = "";

            // The index makes each name unique within the run; idx 3 gives the prefix followed by
            // "3".
            rl = Texts.LblRelease + idx.ToString();
            RobotLabelServer labels = str.Labels;
            RobotLabel label = (RobotLabel)labels.Create(IRobotLabelType.I_LT_BAR_RELEASE, rl);

            RobotBarReleaseData data = (RobotBarReleaseData)label.Data;

            // All twelve degrees of freedom are first set to no release, so only the flags applied
            // below take effect.
            data.StartNode.UY = data.StartNode.UZ = data.StartNode.UX =
            data.StartNode.RY = data.StartNode.RZ = data.StartNode.RX =
            data.EndNode.UY = data.EndNode.UZ = data.EndNode.UX =
            data.EndNode.RY = data.EndNode.RZ = data.EndNode.RX = IRobotBarEndReleaseValue.I_BERV_NONE;

            data.StartNode.AY = data.StartNode.AZ = data.StartNode.AX =
            data.StartNode.BY = data.StartNode.BZ = data.StartNode.BX =
            data.StartNode.HY = data.StartNode.HZ = data.StartNode.HX =
            data.StartNode.KY = data.StartNode.KZ = data.StartNode.KX =
            data.EndNode.AY = data.EndNode.AZ = data.EndNode.AX =
            data.EndNode.BY = data.EndNode.BZ = data.EndNode.BX =
            data.EndNode.HY = data.EndNode.HZ = data.EndNode.HX =
            data.EndNode.KY = data.EndNode.KZ = data.EndNode.KX = 0;

            // Only the Y and Z rotations at each end are released, with the standard release
            // value.
            if ( rel.beginRy )
            {
                data.StartNode.RY = IRobotBarEndReleaseValue.I_BERV_STD;
            }
            if ( rel.beginRz )
            {
                data.StartNode.RZ = IRobotBarEndReleaseValue.I_BERV_STD;
            }
            if ( rel.endRy )
            {
                data.EndNode.RY = IRobotBarEndReleaseValue.I_BERV_STD;
            }
            if ( rel.endRz )
            {
                data.EndNode.RZ = IRobotBarEndReleaseValue.I_BERV_STD;
            }


            labels.Store(label);

            if (labels.Exist(IRobotLabelType.I_LT_BAR_RELEASE, rl) == 0)
                rl = "";

            return rl;
        }

        /// <summary>
        /// Groups bars with identical releases and creates one release label per group. Bars whose
        /// releases equal a default BarReleases get no label.
        /// </summary>
        protected bool createReleases(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai)
        {
            bool ok = true;

            int i, j, num = 0;
            string rl;
            // A default BarReleases acts as the no-release reference; bars equal to it are
            // skipped.
            BarReleases rel = new BarReleases();
            List<bool> used = new List<bool>();

            pa.SetStep(ProgressAccess.Step.GeomReleases);

            for (i = 0; i < structure.Bars.Count; i++)
                used.Add(false);

            for (i = 0; i < structure.Bars.Count; i++)
            {
                if (used[i])
                    continue;
                // The bar is marked before the comparison, so a bar with default releases is never
                // visited again either.
                used[i] = true;
                if (isEq(structure.Bars[i].Releases, rel))
                    continue;

                // The counter advances before creation, so a label that fails still uses up its
                // number.
                num++;
                rl = createNewRelease(ref str, structure.Bars[i].Releases, num);

                if (!(rl.Length > 0))
                    continue;

                RobotSelection sel = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_BAR);
                sel.AddOne(ai.Bars.Get(i + 1));

                // Later bars with the same releases join the selection and are marked, so each
                // release pattern is labelled once.
                for (j = i + 1; j < structure.Bars.Count; j++)
                    if (!used[j] && isEq(structure.Bars[i].Releases, structure.Bars[j].Releases))
                    {
                        sel.AddOne(ai.Bars.Get(j + 1));
                        used[j] = true;
                    }
                str.Bars.SetLabel(sel, IRobotLabelType.I_LT_BAR_RELEASE, rl);
            }

            return ok;
        }

        /// <summary>
        /// Creates a static linear simple case under the next free case number and appends that
        /// number to the case list text. For example, "" becomes " 1", and then " 1 2" after the
        /// next case.
        /// </summary>
        protected RobotSimpleCase addCaseLst(ref RobotStructure str, ref IRobotCaseNature nature, string cName, ref string caseLst)
        {
            RobotCaseServer cs = str.Cases;
            int c = cs.FreeNumber;
            RobotSimpleCase simpleCase = cs.CreateSimple(c, cName, nature, IRobotCaseAnalizeType.I_CAT_STATIC_LINEAR);

            caseLst += " " + c.ToString();
            return simpleCase;
        }

        /// <summary>
        /// Adds the permanent self-weight case with one dead-load record and records its number in
        /// the dead-load case list.
        /// </summary>
        protected bool addSelfWeight(ref ProgressAccess pa, ref RobotStructure str, ref string caseDeadLst)
        {
            bool ok = true;

            IRobotCaseNature nature = IRobotCaseNature.I_CN_PERMANENT;
            string name = Texts.SelfWeight;
            RobotSimpleCase simpleCase = addCaseLst(ref str, ref nature, name, ref caseDeadLst);

            // The record is created and then fetched by its number; if the fetch returns null, the
            // method reports failure.
            int recordNum = simpleCase.Records.New(IRobotLoadRecordType.I_LRT_DEAD);

            IRobotLoadRecord record = simpleCase.Records.Get(recordNum);
            if ( record is null )
                ok = false;
            else
            {
                record.SetValue(2, -1.0);
                record.SetValue(3, 1.0);
                record.SetValue(15, 1.0);
            }

            return ok;
        }

        /// <summary>
        /// Fills the snow and wind structure description one frame at a time. For each bar of a
        /// vertical or truss kind in the frame, an element is appended with facade flags, the bar's
        /// Robot number and the Robot numbers of the purlins resting on it.
        /// </summary>
        protected bool climSetStructure(ref RobotSWStruct3D strSW, ref Structure structure, ref RobotStructureApplyInfo ai, ref BaysCollectionParams pp)
        {
            bool ok = true;

            for ( int i = 0; i < pp.N; ++i )
            {
                // Robot frames are numbered from 1, while bar Frame values start at 0.
                RobotSWStruct3DFrame frame = strSW.GetFrame(i + 1);

                for ( int k = 0; k < structure.Bars.Count; ++k )
                    if ( structure.Bars[k].Frame == i )
                    {
                        Bar.BarKind barKind = structure.Bars[k].Kind;
                        // Only column, attic, eave, outer frame column and truss kinds become
                        // elements; all other bars of the frame are skipped.
                        if ( !(barKind == Bar.BarKind.outerFrameColumn || barKind == Bar.BarKind.columnL || barKind == Bar.BarKind.columnR ||
                               barKind == Bar.BarKind.atticL || barKind == Bar.BarKind.atticR || barKind == Bar.BarKind.eaveL || barKind == Bar.BarKind.eaveR ||
                               barKind == Bar.BarKind.trussColumn || barKind == Bar.BarKind.trussDiagonal || barKind == Bar.BarKind.trussChordU ||
                               barKind == Bar.BarKind.trussChordL) )
                            continue;

                        // Asking for the element after the last existing one adds a new element to
                        // the frame.
                        RobotSWStruct3DElement elem = frame.GetElem(frame.ElemCount + 1);

                        barKind = structure.Bars[k].Kind;
                        if ( barKind == Bar.BarKind.columnL || barKind == Bar.BarKind.columnR )
                        {
                            // Main columns are facade-loaded only in the first and last frames;
                            // for example, with N = 5 that means frames 0 and 4.
                            elem.IsFacadeLoaded = (i == 0 || i == (pp.N - 1));
                            elem.IsFacadeOnly = false;
                        }
                        else if ( barKind == Bar.BarKind.outerFrameColumn )
                        {
                            elem.IsFacadeLoaded = true;
                            elem.IsFacadeOnly = true;
                        }
                        else if ( barKind == Bar.BarKind.atticL || barKind == Bar.BarKind.atticR || barKind == Bar.BarKind.eaveL || barKind == Bar.BarKind.eaveR )
                        {
                            elem.IsFacadeLoaded = false;
                            elem.IsFacadeOnly = true;
                        }
                        else
                        {
                            elem.IsFacadeLoaded = false;
                            elem.IsFacadeOnly = false;
                        }

                        List<int> purlinSemimpers;
                        // A beam with no purlin entry, or with an empty one, gets a purlin list of
                        // size zero.
                        if ( structure.PurlinsOnBeams.TryGetValue(k, out purlinSemimpers) )
                        {
                            if ( purlinSemimpers.Count > 0 )
                            {
                                elem.Purlins.SetSize(purlinSemimpers.Count);
                                for ( int w = 0; w < purlinSemimpers.Count; ++w )
                                    elem.Purlins.Set(w + 1, ai.Bars.Get(purlinSemimpers[w] + 1));
                            }
                            else
                            {
                                elem.Purlins.SetSize(0);
                            }
                        }
                        else
                        {
                            elem.Purlins.SetSize(0);
                        }
                        elem.Bar = ai.Bars.Get(k + 1);
                    }
            }

            return ok;
        }

        /// <summary>
        /// Generates snow and wind loads when climatic loads are enabled. The envelope is built
        /// from the Robot numbers of the envelope nodes, the 2D generation is run, and the 3D
        /// generation is run from the frame description. An empty envelope returns false; when
        /// climatic loads are off, the method returns true without doing anything.
        /// </summary>
        protected bool addSnowWind(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai, List<int> nodesStructure2Ai, DataFrame3D data)
        {
            bool ok = true;

            if ( data.IsClimaticLoadsEnabled() )
            {
                string env = "";

                pa.SetStep(ProgressAccess.Step.GeomSnowWind);

                // The envelope is space-separated Robot node numbers, mapped through the
                // structure-to-cache list and then through the apply info.
                for ( int i = 0; i < structure.Envelope.Count; i++ )
                    env += ai.Nodes.Get(nodesStructure2Ai[structure.Envelope[i]]).ToString() + " ";

                if ( env.Length > 0 )
                {
                    RobotSWStruct3D swStr = new RobotSWStruct3D();

                    // The calculation model is generated before the snow and wind parameters are
                    // set, and the depth and bay spacing come from the bays collection.
                    RobotSnowWindEngine cseng = (RobotSnowWindEngine)str.Cases.SnowWindEngine;
                    ((RobotCalcEngine)((ThisExtension.Robot.RobotApplication as RobotApplication).Project.CalcEngine)).GenerateModel();
                    ((RobotSnowWindParams)cseng.Params).Envelope = env;
                    ((RobotSnowWindParams)cseng.Params).TotalDepth = data.BaysCollectionParams.D;
                    ((RobotSnowWindParams)cseng.Params).BaySpacing = data.BaysCollectionParams.DB;
                    cseng.Generate();

                    // The frame description must be filled between Generate and Generate3D,
                    // because Generate3D takes it as its input.
                    ok = climSetStructure(ref swStr, ref structure, ref ai, ref data.BaysCollectionParams);

                    cseng.Generate3D(swStr);
                }
                else
                    ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Creates one contour object per load contour, applies its cladding label and adds a
        /// uniform panel record for each load value. All dead values share one permanent case and
        /// all other values share one exploitation case; each case is created on first use.
        /// </summary>
        protected bool addContourLoads(ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai, ref string caseDeadLst, ref string caseLiveLst)
        {
            bool ok = true;

            int i, j, o;

            RobotSimpleCase dcase, lcase;

            dcase = lcase = null;

            string label;

            RobotPointsArray points = new RobotPointsArrayClass();

            for (i = 0; i < structure.LoadsContour.Count; i++)
            {
                // The point array is resized for each contour and refilled with that contour's
                // node coordinates.
                points.SetSize(structure.LoadsContour[i].Nodes.Count);

                for (j = 0; j < structure.LoadsContour[i].Nodes.Count; j++)
                    points.Set(j + 1, structure.Nodes[structure.LoadsContour[i].Nodes[j]].Point.X, structure.Nodes[structure.LoadsContour[i].Nodes[j]].Point.Y, structure.Nodes[structure.LoadsContour[i].Nodes[j]].Point.Z);

                // The contour takes the next free object number, which is also the object the
                // cladding label and load records refer to.
                o = str.Objects.FreeNumber;
                str.Objects.CreateContour(o, points);

                label = createCladding(ref str, structure.LoadsContour[i].CladdingDir);

                if (label.Length > 0)
                {
                    RobotSelection sel = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_OBJECT);
                    sel.AddOne(o);
                    str.Objects.SetLabel(sel, IRobotLabelType.I_LT_OBJECT_CLADDING, label);
                }

                foreach (LoadContour.Value value in structure.LoadsContour[i].Values)
                {
                    IRobotLoadRecord rec = null;

                    if (value.Nature == LoadContour.LoadNature.dead)
                    {
                        int recordNum;
                        // The dead case is created only when the first dead value appears, so a
                        // structure without dead contour loads adds no empty case.
                        if ( dcase is null )
                        {
                            IRobotCaseNature nat = IRobotCaseNature.I_CN_PERMANENT;
                            string name = Texts.DeadLoad;
                            dcase = addCaseLst(ref str, ref nat, name, ref caseDeadLst);
                        }
                        recordNum = dcase.Records.New(IRobotLoadRecordType.I_LRT_PANEL_UNIFORM);
                        rec = dcase.Records.Get(recordNum);
                    }
                    else
                    {
                        int recordNum;
                        if ( lcase is null )
                        {
                            IRobotCaseNature nat = IRobotCaseNature.I_CN_EXPLOATATION;
                            string name = Texts.LiveLoad;
                            lcase = addCaseLst(ref str, ref nat, name, ref caseLiveLst);
                        }
                        recordNum = lcase.Records.New(IRobotLoadRecordType.I_LRT_PANEL_UNIFORM);
                        rec = lcase.Records.Get(recordNum);
                    }

                    if ( rec is null )
                        ok = false;
                    else
                    {
                        // Pressure is stored with its sign reversed, and the record is tied to
                        // this contour's object.
                        rec.SetValue(2, -value.Pressure);
                        rec.SetValue(10, 1.0);
                        rec.Objects.AddOne(o);
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Creates one exploitation case with two node force records: ForceMin on one node of the
        /// pair and ForceMax on the other. leftIsMin chooses which node takes the minimum. Each
        /// force component is stored negated.
        /// </summary>
        protected bool addCraneLoad(int nodeLeft, int nodeRight, bool leftIsMin,
            ref LoadCrane loadCrane, ref RobotStructure str, ref Structure structure,
            ref RobotStructureApplyInfo ai, ref string caseLiveLst, List<int> nodesStructure2Ai, int num)
        {
            bool ok = true;

            IRobotCaseNature nat = IRobotCaseNature.I_CN_EXPLOATATION;
            // The case name is the localized crane label, an underscore and num, for example "_3"
            // for num 3.
            string na = Texts.CraneLoad + "_" + num.ToString();
            RobotSimpleCase lcase = addCaseLst(ref str, ref nat, na, ref caseLiveLst);

            int recordNum = lcase.Records.New(IRobotLoadRecordType.I_LRT_NODE_FORCE);
            IRobotLoadRecord rec = lcase.Records.Get(recordNum);
            rec.SetValue(0, -loadCrane.ForceMin.X);
            rec.SetValue(1, -loadCrane.ForceMin.Y);
            rec.SetValue(2, -loadCrane.ForceMin.Z);
            // With leftIsMin the minimum force goes to the left node and the maximum to the right;
            // otherwise the two are swapped.
            rec.Objects.AddOne(ai.Nodes.Get(nodesStructure2Ai[leftIsMin ? nodeLeft : nodeRight]));

            recordNum = lcase.Records.New(IRobotLoadRecordType.I_LRT_NODE_FORCE);
            rec = lcase.Records.Get(recordNum);
            rec.SetValue(0, -loadCrane.ForceMax.X);
            rec.SetValue(1, -loadCrane.ForceMax.Y);
            rec.SetValue(2, -loadCrane.ForceMax.Z);
            rec.Objects.AddOne(ai.Nodes.Get(nodesStructure2Ai[leftIsMin ? nodeRight : nodeLeft]));

            return ok;
        }

        /// <summary>
        /// For each node pair of each crane load, two cases are created with the minimum force on
        /// opposite sides. For node pairs j = 0 and 1 this gives cases numbered 1, 2 and 3, 4.
        /// Numbering restarts for each crane load, and NodesRight must hold at least as many
        /// entries as NodesLeft.
        /// </summary>
        protected bool addCraneLoads(ref RobotStructure str, ref Structure structure, ref RobotStructureApplyInfo ai, List<int> nodesStructure2Ai, ref string caseCraneLst)
        {
            bool ok = true;

            for (int i = 0; i < structure.LoadsCrane.Count; ++i)
            {
                LoadCrane craneLoad = structure.LoadsCrane[i];
                for ( int j = 0; j < craneLoad.NodesLeft.Count; ++j)
                {
                    // ok is overwritten by every call, so the returned value reflects only the
                    // last call.
                    ok = addCraneLoad(structure.LoadsCrane[i].NodesLeft[j], structure.LoadsCrane[i].NodesRight[j], true, 
                        ref craneLoad, ref str, ref structure, ref ai, ref caseCraneLst, nodesStructure2Ai, 2*j+1);
                    ok = addCraneLoad(structure.LoadsCrane[i].NodesLeft[j], structure.LoadsCrane[i].NodesRight[j], false, 
                        ref craneLoad, ref str, ref structure, ref ai, ref caseCraneLst, nodesStructure2Ai, 2*j+2);
                }
            }

            return ok;
        }

        /// <summary>
        /// Adds contour loads and then crane loads, with the progress bar moved halfway through the
        /// loads band, from 45 to about 47 percent, between them.
        /// </summary>
        protected bool addLoads(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure,
            ref RobotStructureApplyInfo ai, List<int> nodesStructure2Ai, ref string caseDeadLst, ref string caseLiveLst, ref string caseCraneLst)
        {
            pa.SetStep(ProgressAccess.Step.GeomLoads);

            bool ok = addContourLoads(ref str, ref structure, ref ai, ref caseDeadLst, ref caseLiveLst);

            pa.SetStep((float)0.5);

            // The contour result in ok is replaced by the crane result, so only the crane result
            // is returned.
            ok = addCraneLoads(ref str, ref structure, ref ai, nodesStructure2Ai, ref caseCraneLst);
            return ok;
        }

        /// <summary>
        /// Always returns 0, so the callers' element-to-member replacement never happens and bar
        /// numbers are kept.
        /// </summary>
        protected int eleInMember(int ele)
        {
            return 0;
        }

        /// <summary>
        /// Single-kind wrapper that puts the one kind into a list and calls the list overload.
        /// </summary>
        protected bool add2sel(RobotStructure str, Structure structure, RobotStructureApplyInfo ai, ref string sel, ref string sect, ref int bay2Set, Bar.BarKind kind, int bay, RobotStructureContext robotStructContext)
        {
            List<Bar.BarKind> kinds = new List<Bar.BarKind>();
            kinds.Add(kind);
            return add2sel(str, structure, ai, ref sel, ref sect, ref bay2Set, kinds, bay, robotStructContext);
        }

        /// <summary>
        /// Collects the bars of the given kinds and returns only the first material family: its
        /// space-separated Robot numbers in sel and its first section in sect. Returns false when
        /// no bar matched.
        /// </summary>
        protected bool add2sel(RobotStructure str, Structure structure, RobotStructureApplyInfo ai, ref string sel, ref string sect, ref int bay2Set, List<Bar.BarKind> kind, int bay, RobotStructureContext robotStructContext)
        {
            List<famInfo> lfi = new List<famInfo>();

            bool ok = add2sel(str, structure, ai, ref lfi, ref bay2Set, kind, bay, robotStructContext);

            if (ok)
            {
                //Standard analysis if the whole group will have the same section
                if (lfi.Count > 0)
                {
                    if (lfi[0].sections.Count > 0)
                        sect = lfi[0].sections[0];
                    sel = lfi[0].sel;
                }
                else
                    ok = false;
            }

            return ok;
        }

        /// <summary>
        /// One material family: the material name, the distinct sections used by its bars, and
        /// their space-separated Robot numbers.
        /// </summary>
        protected class famInfo
        {
            public List<string> sections;
            public string sel;
            public string mater;

            public famInfo()
            {
            }
        }

        /// <summary>
        /// Sorts every bar and superbar of the given kinds, optionally limited to one bay, into
        /// families by material. Each family gets the Robot numbers of its members and the list of
        /// distinct sections, and bay2Set receives the first bay seen if it was still negative.
        /// </summary>
        protected bool add2sel(RobotStructure str, Structure structure, RobotStructureApplyInfo ai, ref List<famInfo> lfi, ref int bay2Set, List<Bar.BarKind> kind, int bay, RobotStructureContext robotStructContext)
        {
            bool ok = true;
            for (int i = 0; i < structure.Bars.Count; ++i)
            {
                // Bars that form part of a superbar are skipped here; the superbar member itself
                // is added in the second loop.
                if ( structure.IsBarPartOfSuperbar(i) )
                    continue;
                // A negative bay accepts every bar, and bars with no bay list pass the filter as
                // well.
                if ( bay >= 0 && structure.Bars[i].Bays.Count > 0 && structure.Bars[i].Bays[0] != bay )
                    continue;
                for ( int family = 0; family < kind.Count; ++family )
                {
                    if ( structure.Bars[i].Kind == kind[family] )
                    {
                        int l = 0;
                        SectionMaterialParamsRobot smpr = (SectionMaterialParamsRobot)structure.Bars[i].SectionMaterial;

                        // Rozrazeni do sekci LoadedFamily
                        for ( l = 0; l < lfi.Count; l++ )
                            if ( lfi[l].mater == smpr.Material )
                                break;

                        if ( l == lfi.Count )
                        {
                            famInfo fi = new famInfo();
                            fi.mater = smpr.Material;
                            fi.sel = "";
                            fi.sections = new List<string>();
                            lfi.Add(fi);
                        }

                        int barNo = ai.Bars.Get(i + 1); // struktura od 1

                        if ( eleInMember(barNo) > 0 )
                            barNo = eleInMember(barNo);
                        lfi[l].sel += barNo.ToString() + " ";

                        if ( lfi[l].sections.IndexOf(smpr.Section) < 0 )
                            lfi[l].sections.Add(smpr.Section);

                        // bay2Set keeps the first bay met; later bars leave it unchanged.
                        if ( bay2Set >= 0 || structure.Bars[i].Bays.Count <= 0 )
                            break;
                        bay2Set = structure.Bars[i].Bays[0];
                        break;
                    }
                }
            }

            for ( int i = 0; i < structure.SuperBars.Count; ++i )
            {
                SuperBar sb = structure.SuperBars[i];
                if ( sb.Bars.Count == 0 )
                    continue;
                // A superbar takes its bays, section and material from its first bar.
                Bar firstBar = structure.Bars[sb.Bars[0]];

                if ( bay >= 0 && firstBar.Bays.Count > 0 && firstBar.Bays[0] != bay )
                    continue;

                // Only superbars that received a member number in createSupebars are added, so
                // this must run after the dimensioning labels have been created.
                if ( kind.Contains(sb.Kind) && robotStructContext.LTSuperbar2RobotBar.ContainsKey(i) )
                {
                    int l = 0;
                    SectionMaterialParamsRobot smpr = (SectionMaterialParamsRobot)firstBar.SectionMaterial;

                    for ( l = 0; l < lfi.Count; l++ )
                        if ( lfi[l].mater == smpr.Material )
                            break;

                    if ( l == lfi.Count )
                    {
                        famInfo fi = new famInfo();
                        fi.mater = smpr.Material;
                        fi.sel = "";
                        fi.sections = new List<string>();
                        lfi.Add(fi);
                    }

                    int barNo = robotStructContext.LTSuperbar2RobotBar[i];

                    if ( eleInMember(barNo) > 0 )
                        barNo = eleInMember(barNo);
                    lfi[l].sel += barNo.ToString() + " ";

                    if ( lfi[l].sections.IndexOf(smpr.Section) < 0 )
                        lfi[l].sections.Add(smpr.Section);
                    if ( bay2Set < 0 && firstBar.Bays.Count > 0 )
                        bay2Set = firstBar.Bays[0];
                }
            }

            return ok;
        }

        /// <summary>
        /// Returns the text before the first space, for example "HEA" from "HEA 200". A name with
        /// no space, or one starting with a space, gives an empty family.
        /// </summary>
        protected string getFamily(string sect)
        {
            string family = "";

            int i = sect.IndexOf(' ');
            if (i > 0)
                family = sect.Substring(0, i);

            return family;
        }

        /// <summary>
        /// Maps a bar kind to its localized group name; kinds without a name give an empty string.
        /// </summary>
        protected string getGroupName(Bar.BarKind kind)
        {
            switch (kind)
            {
                case Bar.BarKind.columnL:
                    return Texts.ColumnL;
                case Bar.BarKind.columnR:
                    return Texts.ColumnR;
                case Bar.BarKind.atticL:
                    return Texts.AtticL;
                case Bar.BarKind.atticR:
                    return Texts.AtticR;
                case Bar.BarKind.eaveL:
                    return Texts.EaveL;
                case Bar.BarKind.eaveR:
                    return Texts.EaveR;
                case Bar.BarKind.bracingWall:
                    return Texts.BracingWall;
                case Bar.BarKind.bracingRoof:
                    return Texts.BracingRoof;
                case Bar.BarKind.slabGirderL:
                    return Texts.SlabBeamL;
                case Bar.BarKind.slabGirderR:
                    return Texts.SlabBeamR;
                case Bar.BarKind.slabGirder:
                    return Texts.SlabBeamCommon;
                case Bar.BarKind.slabColumnL:
                    return Texts.SlabColumnL;
                case Bar.BarKind.slabColumnR:
                    return Texts.SlabColumnR;
                case Bar.BarKind.outerFrameColumn:
                    return Texts.OuterFrameColumn;
                case Bar.BarKind.outerFrameBeam:
                    return Texts.OuterFrameBeam;
                case Bar.BarKind.outerFrameBracing:
                    return Texts.OuterFrameBracing;
                case Bar.BarKind.roofBeamL:
                    return Texts.RoofBeamL;
                case Bar.BarKind.roofBeamR:
                    return Texts.RoofBeamR;
                case Bar.BarKind.roofBeamTop:
                    return Texts.RoofBeamTop;
                case Bar.BarKind.roofPurlin:
                    return Texts.RoofPurlin;
                case Bar.BarKind.roofGirder:
                    return Texts.RoofBeamSlanted;
                case Bar.BarKind.trussColumn:
                    return Texts.TrussColumn;
                case Bar.BarKind.trussChordU:
                    return Texts.TrussChordU;
                case Bar.BarKind.trussChordL:
                    return Texts.TrussChordL;
                case Bar.BarKind.trussDiagonal:
                    return Texts.TrussDiagonal;
                case Bar.BarKind.crane:
                    return Texts.Crane;
                default:
                    return "";
            }
        }

        /// <summary>
        /// For a list of two or more kinds starting with a left or right kind, the shared name of
        /// the pair is returned. In every other case, the name of the first kind is returned.
        /// </summary>
        protected string getGroupName(ref List<Bar.BarKind> kind)
        {
            string s = "";
            if(kind.Count > 1)
                switch (kind[0])
                {
                    case Bar.BarKind.columnL:
                    case Bar.BarKind.columnR:
                        s = Texts.Column;
                        break;
                    case Bar.BarKind.atticL:
                    case Bar.BarKind.atticR:
                        s = Texts.Attic;
                        break;
                    case Bar.BarKind.eaveL:
                    case Bar.BarKind.eaveR:
                        s = Texts.Eave;
                        break;
                    case Bar.BarKind.slabGirderL:
                    case Bar.BarKind.slabGirderR:
                        s = Texts.SlabBeam;
                        break;
                    case Bar.BarKind.slabColumnL:
                    case Bar.BarKind.slabColumnR:
                        s = Texts.SlabColumn;
                        break;
                    case Bar.BarKind.roofBeamL:
                    case Bar.BarKind.roofBeamR:
                        s = Texts.RoofBeam + "_1";
                        break;
                }
            if(s.Length == 0)
                s = getGroupName(kind[0]);
            return s;
        }

        /// <summary>
        /// Single-section wrapper that wraps sect in a one-element list and calls the list
        /// overload.
        /// </summary>
        protected bool addDimFam1(ref RobotApplication robot, ref Structure structure, ref AnalysisParams analysisParams, ref RobotStructureApplyInfo ai, 
            ref IRDimServer dimserver, ref IRDimGroups grps, ref RDimGrpProfs grpProfs, ref string sel, ref string sect,
            ref List<Bar.BarKind> kind, ref string mater, int bay, ref string defaultMater, ref int currIndexFam, ref string lastBName)
        {
            List<string> sections = new List<string>();
            sections.Add(sect);
            return addDimFam1(ref robot, ref structure, ref analysisParams, ref ai, ref dimserver, ref grps, ref grpProfs, ref sel, ref sections, ref kind, ref mater, bay, ref defaultMater, ref currIndexFam, ref lastBName);
        }

        /// <summary>
        /// Creates one RDim group from a member list: its number is currIndexFam, and it gets
        /// section families, a name and a material before it is saved. The counter and the cached
        /// default material and last base name are passed by reference, so they carry over between
        /// calls.
        /// </summary>
        protected bool addDimFam1(ref RobotApplication robot, ref Structure structure, ref AnalysisParams analysisParams, ref RobotStructureApplyInfo ai,
            ref IRDimServer dimserver, ref IRDimGroups grps, ref RDimGrpProfs grpProfs, ref string sel, ref List<string> sections,
            ref List<Bar.BarKind> kind, ref string mater, int bay, ref string defaultMater, ref int currIndexFam, ref string lastBName)
        {
            bool ok = true;

            RobotLabelServer rls = robot.Project.Structure.Labels;

            // Nothing is created when the member list or the section list is empty, and
            // currIndexFam then stays unchanged.
            if (sel.Length > 0 && sections.Count > 0)
            {
                RDimStream stream = dimserver.Connection.GetStream();
                RDimStream stream2 = dimserver.Connection.GetStream();
                RobotBarSectionData data;
                string alias;
                string name;
                string idName;

                #region Dim Group
                RDimGroup group;
                // The group is created under the current index and then fetched under the same
                // index before use; the counter then advances for the next group.
                group = grps.New(0, currIndexFam);
                group = grps.Get(currIndexFam);
                ++currIndexFam;

                string gn = getGroupName(ref kind);
                stream.Clear();
                stream.WriteText(sel);
                group.SetMembList(stream);

                // Family
                grpProfs.Clear();
                for ( int i = 0; i < sections.Count; ++i )
                {
                    string sectionName = sections[i];
                    if ( sel.Length > 0 && sectionName.Length > 0 && ((RobotLabelServer)rls).Exist(IRobotLabelType.I_LT_BAR_SECTION, sectionName) != 0 )
                    {
                        data = (RobotBarSectionData)((RobotLabel)((RobotLabelServer)rls).Get(IRobotLabelType.I_LT_BAR_SECTION, sectionName)).Data;

                        // The first alias of the section gives the section base under which the
                        // family is registered.
                        alias = data.GetAlias(0);

                        if ( alias.Length > 0 )
                        {
                            // When the alias matches the last base accepted, the active-base check
                            // is skipped; otherwise the base must be active or become active.
                            if ( (lastBName == alias) || isSectBaseOK(ref robot, alias) )
                            {
                                lastBName = alias;
                                stream2.Clear();
                                idName = data.Name;
                                // Only the family part of the section name is registered, so for
                                // example every section of the "HEA" family is allowed, both as a
                                // family and as a substitute family.
                                stream2.WriteText(getFamily(idName));
                                grpProfs.SetFamilies(alias, stream2);
                                grpProfs.SetSubsteFamilies(alias, stream2);
                            }
                        }
                    }
                }
                group.SetProfs(grpProfs);

                // Groups names
                if (gn.Length > 0)
                    group.Name = gn;

                // Material
                bool setMater = false;
                // The family's own material is used when one is known; otherwise the default steel
                // material from preferences is read once and cached in defaultMater.
                if (mater.Length > 0)
                {
                    group.Material = mater;
                    setMater = true;
                }
                if (!setMater)
                {
                    if (defaultMater.Length == 0)
                        defaultMater = robot.Project.Preferences.Materials.GetDefault(IRobotMaterialType.I_MT_STEEL);
                    group.Material = defaultMater;
                }
                grps.Save(group);

                #endregion
            }
            return ok;
        }

        /// <summary>
        /// Builds the RDim groups for one set of kinds. In grouping mode it makes one group per
        /// material across all bays; otherwise it makes one group per bay, using only the first
        /// material family and its first section.
        /// </summary>
        protected bool addDimFam(ref RobotApplication robot, ref Structure structure, ref AnalysisParams analysisParams,
            ref GeneralBayContainer bc, ref RobotStructureApplyInfo ai, ref IRDimServer dimserver, ref IRDimGroups grps,
            ref RDimGrpProfs grpProfs, ref List<Bar.BarKind> kind, ref string defaultMater, ref int currIndexFam,
            ref string lastBName, RobotStructureContext robotStructContext)
        {
            bool ok = true;

            string sel;
            string sect;
            int bay2Set = -1;

            string mater = "";

            RobotStructure str = robot.Project.Structure;

            if (analysisParams.Grouping)
            {
                sel = "";
                sect = "";
                List<famInfo> lfi = new List<famInfo>();

                // A bay of -1 collects every bay, so each material becomes one group for the whole
                // structure.
                add2sel(str, structure, ai, ref lfi, ref bay2Set, kind, -1, robotStructContext);

                for (int i = 0; i < lfi.Count; ++i)
                    ok = addDimFam1(ref robot, ref structure, ref analysisParams, ref ai, ref dimserver, ref grps, ref grpProfs, ref lfi[i].sel, ref lfi[i].sections, ref kind, ref lfi[i].mater, -1, ref defaultMater, ref currIndexFam, ref lastBName);

            }
            else
            {
                // Outside grouping mode, each bay is collected separately and bay2Set is reset for
                // each one.
                for (int i = 0; i < bc.Count; ++i) //bc contains bays list
                {
                    sel = "";
                    sect = "";
                    bay2Set = -1;

                    add2sel(str, structure, ai, ref sel, ref sect, ref bay2Set, kind, i, robotStructContext);

                    ok = addDimFam1(ref robot, ref structure, ref analysisParams, ref ai, ref dimserver, ref grps, ref grpProfs, ref sel, ref sect, ref kind, ref mater, bay2Set, ref defaultMater, ref currIndexFam, ref lastBName);
                }
            }

            return ok;
        }

        /// <summary>
        /// Creates all RDim groups. In grouping mode the left and right pairs, roof girders and
        /// purlins come first, each pair as a single group. The remaining kinds then get their own
        /// groups one at a time. Group numbers start at 1 and the default material is cached across
        /// all calls.
        /// </summary>
        protected bool addFamilies(ref ProgressAccess pa, ref RobotApplication robot, ref Structure structure, ref RobotStructureApplyInfo ai, ref AnalysisParams analysisParams, ref GeneralBayContainer bc, RobotStructureContext robotStructContext)
        {
            bool ok = true;

            string defMat = "";
            int ii = 1;

            string lBName = "";

            IRDimServer dimserver = (IRDimServer)robot.Kernel.GetExtension("RDimServer");
            IRDimGroups grps = dimserver.GroupsService;
            RDimGrpProfs grpProfs = dimserver.Connection.GetGrpProfs();

            List<Bar.BarKind> kinds = new List<Bar.BarKind>();
            List<Bar.BarKind> doneKinds = new List<Bar.BarKind>();
            pa.SetStep(ProgressAccess.Step.GeomRDimLabels);

            if (analysisParams.Grouping)
            {

                kinds.Add(Bar.BarKind.columnL);
                kinds.Add(Bar.BarKind.columnR);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.atticL);
                kinds.Add(Bar.BarKind.atticR);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.eaveL);
                kinds.Add(Bar.BarKind.eaveR);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.slabGirderL);
                kinds.Add(Bar.BarKind.slabGirderR);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.slabColumnL);
                kinds.Add(Bar.BarKind.slabColumnR);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.roofBeamL);
                kinds.Add(Bar.BarKind.roofBeamR);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.roofGirder);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();

                kinds.Add(Bar.BarKind.roofPurlin);
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
                doneKinds.AddRange(kinds);
                kinds.Clear();
            }

            // A placeholder entry is added so the single-kind loop can overwrite index 0 with each
            // kind in turn.
            kinds.Add(Bar.BarKind.none);
            // The loop relies on the enum order from columnL to crane covering every kind; kinds
            // already grouped as pairs are skipped.
            for (Bar.BarKind barKind = Bar.BarKind.columnL; barKind <= Bar.BarKind.crane; barKind++)
            {
                if ( doneKinds.Count > 0 && doneKinds.IndexOf(barKind) >= 0 )
                    continue;
                kinds[0] = barKind;
                addDimFam(ref robot, ref structure, ref analysisParams, ref bc, ref ai, ref dimserver, ref grps, ref grpProfs, ref kinds, ref defMat, ref ii, ref lBName, robotStructContext);
            }
            return ok;
        }

        /// <summary>
        /// Sets up automatic code combinations over all bars, nodes and active cases. The permanent
        /// group comes from the dead case list. Exploitation groups are joined with AND, the crane
        /// cases form an envelope group when present, and wind and snow each get an envelope group
        /// over all cases when groups of that nature already exist.
        /// </summary>
        private bool addCombinations(ref ProgressAccess pa, ref RobotStructure str, ref Structure structure, ref string caseDeadLst, ref string caseLiveLst, ref string caseCraneLst)
        {
            bool ok = true;

            pa.SetStep(ProgressAccess.Step.GeomCombinations);

            RobotCodeCmbGenerationParams cgp;
            RobotCodeCmbGroupServer grp;
            RobotCodeCmbGroupRelationServer gr;
            RobotCodeCmbGroupRelation rel;

            int i;

            // The range runs up to the next free case number, for example "1 to 8" when cases 1
            // through 7 exist.
            string all = "1 to " + str.Cases.FreeNumber.ToString();

            cgp = str.Cases.CodeCmbEngine.Params;

            cgp.AllBars = true;
            cgp.AllNodes = true;
            cgp.Simplified = false;

            for (i = 1; i <= cgp.ActiveCases.Count; i++)
                ((RobotCodeCmbActiveCaseInfo)cgp.ActiveCases.Get(i)).IsSelected = true;

            grp = cgp.Groups;
            gr = cgp.Relations;

            grp.New(IRobotCaseNature.I_CN_PERMANENT, IRobotCodeCmbOperator.I_CCBO_CODE_CMB_AUTO_OR, caseDeadLst);

            // The exploitation relation is cleared and rebuilt as a single AND row that will hold
            // every exploitation group.
            rel = gr.Get(IRobotCaseNature.I_CN_EXPLOATATION);
            rel.Clear();
            rel.NewRow(IRobotCodeCmbOperator.I_CCBO_AND);
            rel.SetOperator(1, IRobotCodeCmbOperator.I_CCBO_AND);
            // Only when crane cases exist are the crane envelope group and the automatic live-load
            // group added.
            if (caseCraneLst.Length > 0)
            {
                i = grp.New(IRobotCaseNature.I_CN_EXPLOATATION, IRobotCodeCmbOperator.I_CCBO_ENVELOPE, caseCraneLst);
                i = grp.New(IRobotCaseNature.I_CN_EXPLOATATION, IRobotCodeCmbOperator.I_CCBO_CODE_CMB_AUTO_OR, caseLiveLst);
            }
            // Every exploitation group present, new or existing, is added to row 1 of the
            // relation.
            for (i = 1; i <= grp.GetCount(IRobotCaseNature.I_CN_EXPLOATATION); i++)
            {
                rel.AddGroup(1, i);
            }
            gr.Set(rel);

            // A wind envelope group is added only when wind groups already exist; its relation
            // then joins all wind groups in one AND row.
            if (grp.GetCount(IRobotCaseNature.I_CN_WIND) > 0)
            {
                grp.New(IRobotCaseNature.I_CN_WIND, IRobotCodeCmbOperator.I_CCBO_ENVELOPE, all);

                rel = gr.Get(IRobotCaseNature.I_CN_WIND);
                rel.Clear();
                rel.NewRow(IRobotCodeCmbOperator.I_CCBO_AND);
                for (i = 1; i <= grp.GetCount(IRobotCaseNature.I_CN_WIND); i++)
                {

                    rel.AddGroup(1, i);
                }
                gr.Set(rel);
            }
            if (grp.GetCount(IRobotCaseNature.I_CN_SNOW) > 0)
            {
                grp.New(IRobotCaseNature.I_CN_SNOW, IRobotCodeCmbOperator.I_CCBO_ENVELOPE, all);

                rel = gr.Get(IRobotCaseNature.I_CN_SNOW);
                rel.Clear();
                rel.NewRow(IRobotCodeCmbOperator.I_CCBO_AND);
                for (i = 1; i <= grp.GetCount(IRobotCaseNature.I_CN_SNOW); i++)
                {

                    rel.AddGroup(1, i);
                }
                gr.Set(rel);
            }

            return ok;
        }

        /// <summary>
        /// Builds dimensioning labels for the bars of one kind. The first material family's Robot
        /// numbers are put into a new selection, and the labels are created and applied. The
        /// selection is returned even when empty, so the caller can always read its Count.
        /// </summary>
        protected bool addRDimLabels(RobotApplication robot, Structure structure, IntermediateStructure intermediateStructure, RobotStructureApplyInfo ai, RobotStructureContext robotStructContext,
            AnalysisParams analysisParams, GeneralBayContainer bc, string normPrefix, Bar.BarKind barKind, out RobotSelection bSel)
        {
            bool bOk = true;

            string usel;
            string sect;
            int bay2Set = -1;

            RobotStructure str = robot.Project.Structure;
            bSel = (RobotSelection)str.Selections.Create(IRobotObjectType.I_OT_BAR);

            usel = "";
            sect = "";
            // Only the first material family is taken here, so bars of a second material of the
            // same kind get no dimensioning label from this call.
            add2sel(str, structure, ai, ref usel, ref sect, ref bay2Set, barKind, -1, robotStructContext);

            if (usel.Length > 0)
            {
                bSel.Clear();
                // The selection is filled by parsing the space-separated number list.
                bSel.AddText(usel);

                if (bSel.Count > 0)
                {
                    bOk = createAndApplyRDimLabels(robot, structure, intermediateStructure, robotStructContext, analysisParams, normPrefix, barKind, bSel, str);
                }
            }

            return bOk;
        }

        /// <summary>
        /// Creates the labels for the selection and applies each one to its own bars. The passed
        /// selection is reused for this, so afterwards it holds only the bars of the last label
        /// applied. Returns false when no label was produced.
        /// </summary>
        private bool createAndApplyRDimLabels(RobotApplication robot, Structure structure, IntermediateStructure intermediateStructure, RobotStructureContext robotStructContext,
            AnalysisParams analysisParams, string normPrefix, Bar.BarKind barKind, RobotSelection bSel, RobotStructure str)
        {
            bool ok = true;
            Dictionary<string, List<int>> normLabelsToBars =
                createRDimLabels(robot, intermediateStructure, structure, robotStructContext, analysisParams, normPrefix, barKind, bSel);

            if ( normLabelsToBars.Count > 0 )
            {
                foreach ( string rlabelname in normLabelsToBars.Keys )
                {
                    bSel.Clear();
                    foreach ( int barNum in normLabelsToBars[rlabelname] )
                        bSel.AddOne(barNum);
                    str.Bars.SetLabel(bSel, IRobotLabelType.I_LT_BAR_DIMENSIONING, rlabelname);
                }
            }
            else
                ok = false;
            return ok;
        }

        /// <summary>
        /// Runs dimensioning labelling for every bar kind, then creates superbar members for that
        /// kind and labels them. It also records one Robot bar number per kind;
        /// SetRDimResultsToData later uses that bar to read back the chosen section.
        /// </summary>
        protected bool addRDimLabels(ref RobotApplication robot, ref Structure structure, 
            IntermediateStructure intermediateStructure, ref RobotStructureApplyInfo ai,
            ref AnalysisParams analysisParams, ref GeneralBayContainer bc, out Dictionary<Bar.BarKind, int> barKindToOneBarDatservUserNumber,
            RobotStructureContext robotStructContext)
        {
            bool bOk = true;
            // Label names start with the active steel code name and an underscore.
            string normPrefix = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL) + "_";

            RDimServer dimSvrRDimLbl = (RDimServer)robot.Kernel.GetExtension("RDimServer");
            RDimMembers members = dimSvrRDimLbl.MembersService;
            int currMembNo = robot.Project.Structure.Bars.FreeNumber;
            // Member numbers start at the next multiple of 1000 above the free bar number. For
            // example, 237 gives 1000 and 1000 gives 2000, which keeps superbar members clear of
            // ordinary bar numbers.
            currMembNo = (currMembNo / 1000 + 1) * 1000;

            barKindToOneBarDatservUserNumber = new Dictionary<Bar.BarKind, int>();
            for ( Bar.BarKind barKind = Bar.BarKind.columnL; barKind <= Bar.BarKind.crane; barKind++ )
            {
                RobotSelection bSel;
                // Superbar members are created only for kinds whose ordinary bars received labels.
                if ( addRDimLabels(robot, structure, intermediateStructure, ai, robotStructContext, analysisParams, bc, normPrefix, barKind, out bSel) )
                {
                    RobotSelection superbarsSel;
                    bOk = createSupebars(ref currMembNo, ref dimSvrRDimLbl, ref members, ref structure, ref ai, robotStructContext, barKind, out superbarsSel,
                        robot.Project.Structure);
                    if ( superbarsSel.Count > 0 )
                    {
                        createAndApplyRDimLabels(robot, structure, intermediateStructure, robotStructContext, 
                            analysisParams, normPrefix, barKind, superbarsSel, robot.Project.Structure);
                    }
                }
                // After labelling, the selection holds the bars of the last applied label, so its
                // first entry is a bar of this kind whose section can represent the kind.
                if ( bSel.Count > 0 )
                {
                    barKindToOneBarDatservUserNumber.Add(barKind, bSel.Get(1));
                }
            }

            return bOk;
        }

        /// <summary>
        /// Builds the model by running the geometry and load steps in sequence, each gated on the
        /// previous result. In new-structure mode it first makes sure a fresh project exists. The
        /// out dictionary is assigned only when the dimensioning label step runs.
        /// </summary>
        protected bool CreateGeometry(ref ProgressAccess pa, ref RobotApplication robot, ref Structure structure,
            IntermediateStructure intermediateStructure, ref AnalysisParams analysisParams, ref ProjectOptions po,
            out Dictionary<Bar.BarKind, int> barKindToOneBarDatservUserNumber, DataFrame3D data,
            RobotStructureContext robotStructContext)
        {
            bool bOk = true;
            barKindToOneBarDatservUserNumber = null;

            // This flag is never set in the method, so the load and dimensioning block runs
            // whenever the geometry steps succeed.
            bool alrNotConsitentWithRobot = false;

            if ( po.bNewStructure )
            {
                // OnRun has usually opened the project already, and the flag makes this call
                // return at once. Clearing the flag afterwards makes the next run open a new
                // project again.
                if ( !CreateNewProjectInRSAIfNeeded() )
                    return false;
                projectCreated = false;
            }

            RobotStructure str = robot.Project.Structure;

            List<int> nodesStructure2Ai;
            RobotStructureApplyInfo ai = CreateBars(ref pa, ref str, ref structure, out nodesStructure2Ai, robotStructContext);
            // An apply info with no nodes ends the build at once.
            bOk = ai.Nodes.Count > 0;

            if (bOk)
                bOk = createSupports(ref pa, ref str, ref structure, ref ai, nodesStructure2Ai);

            if (bOk)
                bOk = createBrackets(ref pa, ref str, ref structure, ref ai);

            if (bOk)
                bOk = createSlabs(ref pa, ref str, ref structure, ref ai);

            if (bOk)
                bOk = createOffsets(ref pa, ref str, ref structure, ref ai);

            if (bOk)
                bOk = createReleases(ref pa, ref str, ref structure, ref ai);

            if (bOk && !alrNotConsitentWithRobot)
            {
                string caseDeadLst = "";
                string caseLiveLst = "";
                string caseCraneLst = "";

                bOk = addSelfWeight(ref pa, ref str, ref caseDeadLst);

                // Snow and wind generation happens only for a new structure.
                if (bOk && po.bNewStructure)
                    bOk = addSnowWind(ref pa, ref str, ref structure, ref ai, nodesStructure2Ai, data); 

                if (bOk)
                    bOk = addLoads(ref pa, ref str, ref structure, ref ai, nodesStructure2Ai, ref caseDeadLst, ref caseLiveLst, ref caseCraneLst);

                if (bOk && bOk)
                    bOk = addRDimLabels(ref robot, ref structure, intermediateStructure, ref ai, ref data.Analysis, ref data.Bays, out barKindToOneBarDatservUserNumber, robotStructContext);

                // Groups must be built after the dimensioning labels, because add2sel finds
                // superbar members through numbers that createSupebars registered.
                if (bOk)
                    bOk = addFamilies(ref pa, ref robot, ref structure, ref ai, ref data.Analysis, ref data.Bays, robotStructContext);

                // Combinations come last, since they depend on the case lists filled by the
                // self-weight and load steps.
                if (bOk)
                    bOk = addCombinations(ref pa, ref str, ref structure, ref caseDeadLst, ref caseLiveLst, ref caseCraneLst);
            }

            return bOk;
        }

        /// <summary>
        /// Opens a new project once per run. The active steel code and the secondary code are saved
        /// and set again on the new project, so it keeps the codes that were active before. A COM
        /// error while doing so returns false and leaves the flag unset.
        /// </summary>
        public bool CreateNewProjectInRSAIfNeeded()
        {
            if ( !projectCreated )
            {
                try
                {
                    RobotApplication robot = ThisExtension.Robot.RobotApplication as RobotApplication;

                    string mainCodeName = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL);
                    string subCodeName = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_USA_GOST);

                    robot.Project.New(IRobotProjectType.I_PT_OTHER);

                    robot.Project.Preferences.SetActiveCode(IRobotCodeType.I_CT_STEEL, mainCodeName);
                    robot.Project.Preferences.SetActiveCode(IRobotCodeType.I_CT_USA_GOST, subCodeName);
                    projectCreated = true;
                    return true;
                }
                catch ( System.Runtime.InteropServices.COMException )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        protected bool getOptimizedSections(ref RobotApplication robot)
        {
            bool bOk = true;
            return bOk;
        }

        /// <summary>
        /// Generates the calculation model and runs the analysis, then optionally verifies or
        /// optimizes members with the RDim engine and writes a calculation note. On the cloud
        /// variant without an FEA charge entitlement and with cloud calculations off, a message is
        /// shown and false is returned.
        /// </summary>
        protected bool Calculate(ref ProgressAccess pa, ref RobotApplication robot, ref Structure structure, DataFrame3D data)
        {
            bool bOk = true;

            if (data.IsCalculatingEnabled())
            {
                bool dim = true;

                // On the cloud variant, local FILE_CORE calculation is used only with the FEA
                // charge entitlement; otherwise the FILE_16 mode is used.
                if (robot.Is360)
                {

                    dim = false;
                    if ( robot.LicenseCheckEntitlement(IRobotLicenseEntitlement.I_LE_FEA_CHARGE) == IRobotLicenseEntitlementStatus.I_LES_OK)
                    {
                        dim = true;
                    }

                    if (!dim && !robot.Preferences.CloudCalculationsEnabled)
                    {
                        System.Windows.Forms.MessageBox.Show(Texts.ChargeInfo, Texts.REX_ModuleDescription);
                        return false;
                    }
                }

                RobotCalcEngine ce = robot.Project.CalcEngine;

                pa.SetStep(ProgressAccess.Step.ModelGeneration);
                ce.GenerateModel();

                pa.SetStep(ProgressAccess.Step.Calc);
                // When the analysis status is not OK, the method returns at once without
                // dimensioning, and the result stays true.
                if ( ce.CalculateEx(dim ? IRobotCalculationMode.I_CM_FILE_CORE : IRobotCalculationMode.I_CM_FILE_16) != IRobotCalculationStatus.I_CS_OK )
                {
                    return bOk;
                }

                if ( data.Analysis.DimensionalVerification )
                {
                    string findString = Texts.SelectionAll;
                    string loadsString = "";

                    // loadsString starts empty, so the loads list is always the localized "all"
                    // selection text.
                    if ( loadsString.Length == 0 )
                        loadsString = Texts.SelectionAll;

                    IRDimServer dimSvr = (IRDimServer)robot.Kernel.GetExtension("RDimServer");
                    // The RDim server is switched to report mode before its calculation engine is
                    // configured.
                    dimSvr.Mode = IRDimServerMode.I_DSM_REPORT;
                    IRDimCalcEngine ceng = dimSvr.CalculEngine;

                    IRDimCalcParam cParams = ceng.GetCalcParam();
                    RDimStream stream = dimSvr.Connection.GetStream();
                    stream.WriteText(findString);
                    // With optimization on, members are verified and optimized; otherwise they are
                    // only verified.
                    if ( data.Analysis.Optimalisation )
                    {
                        cParams.SetObjsList(IRDimCalcParamVerifType.I_DCPVT_OPTIM_VERIF, stream);
                    }
                    else
                    {
                        cParams.SetObjsList(IRDimCalcParamVerifType.I_DCPVT_VERIF, stream);
                    }
                    cParams.SetLimitState(IRDimCalcParamLimitStateType.I_DCPLST_ULS, 1);
                    cParams.SetLimitState(IRDimCalcParamLimitStateType.I_DCPLST_SLS, 1);

                    stream.Clear();
                    stream.WriteText(loadsString);
                    cParams.SetLoadsList(stream);

                    // The optimization flag is set on every run, but members are listed for
                    // optimization only when Optimalisation is enabled.
                    IRDimOptimParam optim = cParams.GetOptimParam();
                    optim.Optimization = 1;
                    cParams.SetOptimParam(optim);
                    dimSvr.CalculEngine.SetCalcParam(cParams);

                    pa.SetStep(ProgressAccess.Step.Rdim);
                    ceng.Solve(null);
                    if ( data.Analysis.Optimalisation )
                    {
                        // Optimized profiles replace the current sections in the model, which may
                        // invalidate the analysis results checked next.
                        ceng.Results().ReplaceAllProfiles();
                    }

                    // When results are no longer available, the structure is recalculated and
                    // verified again, without optimization, against the new sections.
                    if ( robot.Project.Structure.Results.Available == 0 )
                    {
                        pa.SetStep(ProgressAccess.Step.Calc1);
                        ce.CalculateEx(dim ? IRobotCalculationMode.I_CM_FILE_CORE : IRobotCalculationMode.I_CM_FILE_16);

                        cParams.SetObjsList(IRDimCalcParamVerifType.I_DCPVT_VERIF, stream);
                        dimSvr.CalculEngine.SetCalcParam(cParams);
                        ceng.Solve(null);
                        bOk = getOptimizedSections(ref robot);
                    }

                    if ( data.Documentation.NoteEnabled )
                    {
                        stream.Clear();
                        stream.WriteText(findString);

                        // Any earlier note file in the project directory is deleted before a new
                        // note is produced.
                        string noteFile = robot.Preferences.GetDirectory(IRobotDirectory.I_DT_PROJECT) + "rd_res.rtf";
                        if ( System.IO.File.Exists(noteFile) )
                            System.IO.File.Delete(noteFile);

                        ceng.Results().MakeNote(stream, "", "");
                    }
                    stream.Clear();
                }
            }
            return bOk;
        }

        /// <summary>
        /// Sets the first view to the second isometric projection, shows the work plane, nodes,
        /// info bar and bars, and redraws it. Returns false when that view does not exist.
        /// </summary>
        protected bool SetInitialView(ref RobotApplication robot)
        {
            bool bOk = true;

            RobotView v = robot.Project.ViewMngr.GetView(1);
            if ( v is null )
                bOk = false;
            else
            {
                v.Projection = IRobotViewProjection.I_VP_ISOMETRIC2;
                v.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_WORK_PLANE, true);
                v.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_OBJECT_NODES, true);
                v.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_INFO_BAR, true);
                v.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_OBJECT_BAR, true);
                v.Redraw(1);
            }

            return bOk;
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        protected void ActivateRobotApp(ref RobotApplication robot)
        {
        }

        #region Auxiliary methods
        /// <summary>
        /// Steel codes for which code-specific dimensioning parameters are set; unknown covers all
        /// other codes.
        /// </summary>
        protected enum SupportedRDimCodes { unknown, CM66, E32, ANSI };

        /// <summary>
        /// Maps the active steel code name to a supported family by exact string match. The listed
        /// EN 1993 national variants map to E32 and the three ANSI/AISC 360 names map to ANSI. Any
        /// other name, including a slightly different spelling, gives unknown.
        /// </summary>
        private static SupportedRDimCodes GetSupportedRDimCode(RobotApplication robot)
        {
            string normCode = robot.Project.Preferences.GetActiveCode(IRobotCodeType.I_CT_STEEL);
            switch ( normCode )
            {
                case "CM66":
                    return SupportedRDimCodes.CM66;
                case "EN 1993-1:2005/A1:2014":
                case "BS-EN 1993-1:2005/NA:2008/A1:2014":
                case "NF EN 1993-1:2005/NA:2007/AC:2009":
                case "NS-EN 1993-1:2005/NA:2015/A1:2014":
                case "PN-EN 1993-1:2006/NA:2010/A1:2014":
                case "DS/EN 1993-1:2005/DK NA:2015/A1:2014":
                case "NEN-EN 1993-1:2006/NB:2016/A1:2014":
                case "SFS-EN 1993-1:2005/NA:2007/A1:2014":
                case "UNI-EN 1993-1:2005/NA:2007/A1:2014":
                case "NF EN 1993-1-1:2005/NA:2013/A1:2014":
                case "SS-EN 1993-1:2005/A1:2014":
                case "UNE-EN 1993-1:2013/A1:2014":
                    return SupportedRDimCodes.E32;
                case "ANSI/AISC 360-05":
                case "ANSI/AISC 360-10":
                case "ANSI/AISC 360-16":
                    return SupportedRDimCodes.ANSI;
            }
            return SupportedRDimCodes.unknown;
        }

        /// <summary>
        /// True only for CM66, E32 and ANSI; createRDimLabel sets code parameters only in that
        /// case.
        /// </summary>
        internal static bool IsCodeParamsSettingPossible(RobotApplication robot)
        {
            var supportedCode = GetSupportedRDimCode(robot);
            switch (supportedCode)
            {
                    case SupportedRDimCodes.CM66:
                    case SupportedRDimCodes.E32:
                    case SupportedRDimCodes.ANSI:
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites every bar material in the data with the Profiles default bar material, every
        /// panel material with the default panel material, and every entry of the global materials
        /// map with the default bar material.
        /// </summary>
        internal void SetDefaultMaterialsFromRobotProjectPreferences()
        {
            RobotApplication robot = ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;
            DataFrame3D data = (ThisExtension as Extension).DataFrame3D;

            List<object> parts = new List<object>();
            data.GetContextSpecificDatas(parts);

            foreach (object part in parts)

            {
                if ( part is ContextSpecificDataWrapper<ISectionMaterialParams> )
                {
                    ((SectionMaterialParamsRobot)((ContextSpecificDataWrapper<ISectionMaterialParams>)part).Value).Material = Profiles.Instance.BarMaterialsDefault;
                }
                if ( part is ContextSpecificDataWrapper<IThicknessMaterialParams> )
                {
                    ((ThicknessMaterialParamsRobot)((ContextSpecificDataWrapper<IThicknessMaterialParams>)part).Value).Material = Profiles.Instance.PanelMaterialsDefault;
                }
            }

            // The keys are copied into a list first, because assigning dictionary entries while
            // enumerating its Keys collection would throw InvalidOperationException.
            List<ProjectOptions.ElemType> keys = new List<ProjectOptions.ElemType>(data.ProjectOptions.GlobalMaterialsMap.Keys);
            foreach ( var elemType in keys )
            {
                data.ProjectOptions.GlobalMaterialsMap[elemType] = Profiles.Instance.BarMaterialsDefault;
            }
        }

        /// <summary>
        /// Drives the progress window through named stages. Each Step maps to a starting percentage
        /// and text, and SetStep(float) interpolates between the current stage's value and the next
        /// entry's value.
        /// </summary>
        internal class ProgressAccess
        {
            protected List<LimitInfo> Limits;
            protected Step currentStep;
            protected IREXProgress Progress;

            public void Start(ref Extension ThisExtension)
            {
                Progress = ThisExtension.System.SystemBase.Tools.Progress;
                // The window is shown with 100 steps, so every position is a percentage.
                Progress.Show(ThisExtension.GetWindowForParent(), 100);
                Progress.Header = Texts.PrgrHead;
                Progress.Text = "";
                Progress.Steps = 100;

                currentStep = Step.GeomBars;
                Limits = new List<LimitInfo>();

                // LimitInfo is a struct, so each Add stores a copy and the same local can be
                // refilled for the next stage.
                LimitInfo li;

                li.st = Step.GeomBars;
                li.val = 10;
                li.txt = Texts.PrgrGeomBars;
                Limits.Add(li);

                li.st = Step.GeomSupports;
                li.val = 15;
                li.txt = Texts.PrgrGeomSupp;
                Limits.Add(li);

                li.st = Step.GeomBrackets;
                li.val = 20;
                li.txt = Texts.PrgrGeomBrac;
                Limits.Add(li);

                li.st = Step.GeomSlabs;
                li.val = 25;
                li.txt = Texts.PrgrGeomSlabs;
                Limits.Add(li);

                li.st = Step.GeomOffsets;
                li.val = 30;
                li.txt = Texts.PrgrGeomOffs;
                Limits.Add(li);

                li.st = Step.GeomReleases;
                li.val = 35;
                li.txt = Texts.PrgrGeomRel;
                Limits.Add(li);

                li.st = Step.GeomSnowWind;
                li.val = 40;
                li.txt = Texts.PrgrGeomSnowWind;
                Limits.Add(li);

                li.st = Step.GeomLoads;
                li.val = 45;
                li.txt = Texts.PrgrGeomLoads;
                Limits.Add(li);

                li.st = Step.GeomRDimLabels;
                li.val = 50;
                li.txt = Texts.PrgrGeomDimLab;
                Limits.Add(li);

                li.st = Step.GeomCombinations;
                li.val = 60;
                li.txt = Texts.PrgrGeomComb;
                Limits.Add(li);

                li.st = Step.Calc;
                li.val = 70;
                li.txt = Texts.PrgrModelGen;
                Limits.Add(li);

                li.st = Step.Calc;
                li.val = 75;
                li.txt = Texts.PrgrCalculations;
                Limits.Add(li);

                li.st = Step.Rdim;
                li.val = 80;
                li.txt = Texts.PrgrDim;
                Limits.Add(li);

                li.st = Step.Calc1;
                li.val = 90;
                li.txt = Texts.PrgrCalculations;
                Limits.Add(li);

                li.st = Step.Documentation;
                li.val = 95;
                li.txt = Texts.PrgrDoc;
                Limits.Add(li);

                li.st = Step.End;
                li.val = 100;
                li.txt = Texts.PrgrEnd;
                Limits.Add(li);
            }
            public void SetStep(Step st)
            {
                currentStep = st;
                SetStep((float)0.0);
            }
            public void SetStep(float val)
            {
                // Limits is indexed by the Step's integer value, so entries must stay in Step
                // order, and each stage also needs a following entry. For example, GeomBars with
                // val 0.5 gives 10 + (15 - 10) * 0.5 = 12.5, shown as 12 percent.
                int p = (int)(Limits[(int)currentStep].val + ((Limits[(int)currentStep + 1].val - Limits[(int)currentStep].val) * val));

                Progress.Position = p;
                // The text shows the stage label followed by the whole percentage.
                Progress.Text = Limits[(int)currentStep].txt + "   " + p.ToString("D") + " %";
            }
            public void Stop()
            {
                Progress.Hide();
            }
            /// <summary>
            /// Stages in the order of the Limits entries; SetStep uses each value's integer as an
            /// index into that list.
            /// </summary>
            public enum Step
            {
                GeomBars,
                GeomSupports,
                GeomBrackets,
                GeomSlabs,
                GeomOffsets,
                GeomReleases,
                GeomSnowWind,
                GeomLoads,
                GeomRDimLabels,
                GeomCombinations,
                ModelGeneration,
                Calc,
                Rdim,
                Calc1,
                Documentation,
                End
            }
            /// <summary>
            /// One progress stage: its step, its starting percentage and its display text.
            /// </summary>
            protected struct LimitInfo
            {
                public Step st;
                public int val;
                public string txt;
            };
        }
        #endregion
    }
}
