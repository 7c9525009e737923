/*
 * Central REX extension for the module. OnInitialize installs data and UI factories, builds Data
 * and Results, and picks a Revit or Robot host extension by product type; later lifecycle calls
 * are forwarded to that host after the common work. OnCreateDialogs fills LayoutDefs, and
 * OnCreateLayout turns that list into layout groups and pages, so dialogs have to be created
 * first. For any other product no host extension exists, and most forwarders then skip the host.
 * The form, control, API and settings objects are each created once, on first request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.REX.Framework;

using REX.Common;
using REX.Controls;
using System.Windows.Forms;

using System.IO;


using REX.DalbeLia.Resources.Dialogs;
using REX.DalbeLia.Resources.Other;
using REX.DalbeLia.Resources.Strings;
using REX.DalbeLia.Main.Revit;
using REX.DalbeLia.Main.Robot;

namespace REX.DalbeLia
{
    internal class Extension : REXExtension
    {
        Data DataRef;
        Results ResultsRef;
        REX.DalbeLia.Resources.Dialogs.MainForm FormRef;
        REX.DalbeLia.Resources.Dialogs.MainControl ControlRef;
        /// <summary>
        /// Set only while OnRun is running.
        /// </summary>
        bool supressOnActivatedUpdate;


        ExtensionSettings ExtensionSettingsRef;
        ExtensionAPI ExtensionAPIRef;

        IREXExtension ExtensionRef;
        /// <summary>
        /// Filled by OnCreateDialogs and read by OnCreateLayout; each entry pairs a dialog with its
        /// page name, group name and icon.
        /// </summary>
        List<LayoutDef> LayoutDefs = new List<LayoutDef>();

        public Extension(REXApplication App)
            : base(App)
        {

        }

        /// <summary>
        /// Returns false when the base or the host extension fails to initialise. Factories are
        /// installed before Data and Results are built.
        /// </summary>
        public override bool OnInitialize()
        {
            if (!base.OnInitialize()) { return false; }

            InitializeFactories();

            DataRef = new Data(this);
            ResultsRef = new Results(this);

            // The Revit and Robot checks are separate ifs; for any other product ExtensionRef
            // stays null.
            if (base.ThisApplication.Context2.Product.Type == REXInterfaceType.REXInterfaceType_Revit)
            {
                ExtensionRef = new REX.DalbeLia.Main.Revit.ExtensionRevit(this);
            }

            if (base.ThisApplication.Context2.Product.Type == REXInterfaceType.REXInterfaceType_Robot)
            {
                ExtensionRef = new REX.DalbeLia.Main.Robot.ExtensionRobot(this);
            }

            if(ExtensionRef != null)
            {
                if (!ExtensionRef.OnInitialize())
                {
                    return false;
                }
            }

            return true;
        }

        private void LoadDefaults()
        {
            string defaultsDirectory = new REXEnvironment(REXConst.ENG_DedicatedVersionName).GetModulePath(REXEnvironment.PathType.REXEnvironment_PathType_Local, base.ThisApplication.Context.Name) + "\\Defaults";
            string defaultsFile = null;

            switch (base.Context.Product.Type)
            {
                case REXInterfaceType.REXInterfaceType_Revit:
                    defaultsFile = defaultsDirectory + "\\Revit.rxd";
                    break;

                case REXInterfaceType.REXInterfaceType_Robot:

                    // Robot chooses metric or imperial defaults from the display name of the
                    // length unit: mm, cm, dm, m or km give RobotMetric.rxd, and anything else,
                    // such as ft, gives RobotImperial.rxd.
                    string unitText = base.Units.DisplayName(EUnitType.Length);

                    if (unitText == "mm" || unitText == "cm" || unitText == "dm" || unitText == "m" || unitText == "km")
                    {
                        defaultsFile = defaultsDirectory + "\\RobotMetric.rxd";
                    }
                    else
                    {
                        defaultsFile = defaultsDirectory + "\\RobotImperial.rxd";
                    }
                    break;
            }

            // Other products load no defaults. If the file is missing, File.Open throws.
            if(defaultsFile != null)
            {
                FileStream FS = global::System.IO.File.Open(defaultsFile, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(FS);
                ((REXExtensionData)GetData()).Load(ref reader, REXExtensionData.DataMode.ModeFile);
                // After loading, bay names are refreshed with the translated base name.
                DataFrame3D.Bays.UpdateTranslatedNames(Texts.Bay);
                FS.Close();
                FS.Dispose();

                // Robot then takes materials from the Robot project preferences and lines its data
                // labels up with Robot. The cast holds because a Robot product was given an
                // ExtensionRobot in OnInitialize.
                if (base.Context.Product.Type == REXInterfaceType.REXInterfaceType_Robot)
                {
                    ((ExtensionRobot)ExtensionRef).SetDefaultMaterialsFromRobotProjectPreferences();
                    ((ExtensionRobot)ExtensionRef).ProvideDataLabelsInRobot();
                    ((ExtensionRobot)ExtensionRef).AlignDataLabelsWithRobot();
                }
            }
        }

        /// <summary>
        /// Assigns the static DataFactory and UIFactory for the host; other products leave them
        /// unchanged.
        /// </summary>
        void InitializeFactories()
        {
            var contextType = base.ThisApplication.Context2.Product.Type;
            if (contextType == REXInterfaceType.REXInterfaceType_Revit)
            {
                DataFactory.Factory = new DataFactoryRevit(this);
                UIFactory.Factory = new Resources.Dialogs.UIFactoryRevit();
            }
            else if(contextType == REXInterfaceType.REXInterfaceType_Robot)
            {
                DataFactory.Factory = new DataFactoryRobot(this);
                UIFactory.Factory = new Resources.Dialogs.UIFactoryRobot();
            }
        }

        /// <summary>
        /// Defaults are loaded after the base creation and before the host extension's OnCreate.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            LoadDefaults();

            if(ExtensionRef != null)
            {
                ExtensionRef.OnCreate();
            }
        }

        public override void OnCreateDialogs()
        {
            base.OnCreateDialogs();

            // The Brackets, Loads, Documentation and Analysis pages exist only under Robot.
            bool isRobot = base.ThisApplication.Context2.Product.Type == REXInterfaceType.REXInterfaceType_Robot;

            //__________layout internal names
            LayoutDefs.Add(new LayoutDef(new DialogBaysCollectionParams(this, Texts.BaysCollectionParams, Texts.GroupGeneral), LayoutInternalNames.BaysCollectionParams, LayoutInternalNames.GroupGeneral, Images.IcoBays));
            LayoutDefs.Add(new LayoutDef(new DialogProjectOptions(this, Texts.ProjectOptions, Texts.GroupGeneral), LayoutInternalNames.ProjectOptions, LayoutInternalNames.GroupGeneral, Images.IcoProject));


            LayoutDefs.Add(new LayoutDef(new DialogGeometry2D(this, Texts.Geometry_2D, Texts.GroupStructure), LayoutInternalNames.Geometry2D, LayoutInternalNames.GroupGeometry, Images.IcoGeometry));
            LayoutDefs.Add(new LayoutDef(new DialogTruss(this, Texts.Truss, Texts.GroupStructure), LayoutInternalNames.Truss, LayoutInternalNames.GroupGeometry, Images.IcoTruss));
            LayoutDefs.Add(new LayoutDef(new DialogSlab(this, Texts.Plates, Texts.GroupStructure), LayoutInternalNames.Slab, LayoutInternalNames.GroupGeometry, Images.IcoSlab));
            LayoutDefs.Add(new LayoutDef(new DialogEavesAndAttics(this, Texts.EavesAndAttics, Texts.GroupStructure), LayoutInternalNames.Eaves, LayoutInternalNames.GroupGeometry, Images.IcoEavesAcroterium));
            if (isRobot)
                LayoutDefs.Add(new LayoutDef(new DialogBrackets(this, Texts.Brackets, Texts.GroupStructure), LayoutInternalNames.Brackets, LayoutInternalNames.GroupGeometry, Images.IcoBrackets));
            LayoutDefs.Add(new LayoutDef(new DialogPurlins(this, Texts.Purlins, Texts.GroupStructure), LayoutInternalNames.Purlins, LayoutInternalNames.GroupGeometry, Images.IcoPurlins));
            LayoutDefs.Add(new LayoutDef(new DialogBracings(this, Texts.Bracings, Texts.GroupStructure), LayoutInternalNames.Bracings, LayoutInternalNames.GroupGeometry, Images.IcoBracings));
            LayoutDefs.Add(new LayoutDef(new DialogOuterFrame(this, Texts.Outer_Frame, Texts.GroupStructure), LayoutInternalNames.OuterFrame, LayoutInternalNames.GroupGeometry, Images.IcoOuterFrame));

            if (isRobot)
            {
                LayoutDefs.Add(new LayoutDef(new DialogLoads(this, Texts.Loads, Texts.GroupLoads), LayoutInternalNames.Loads, LayoutInternalNames.GroupLoads, Images.IcoLoads));
                LayoutDefs.Add(new LayoutDef(new DialogDocumentation(this, Texts.Documentation, Texts.GroupResults), LayoutInternalNames.Documentation, LayoutInternalNames.GroupResults, Images.IcoDocumentation));
                LayoutDefs.Add(new LayoutDef(new DialogAnalysis(this, Texts.Calculations_Design, Texts.GroupResults), LayoutInternalNames.Calculations, LayoutInternalNames.GroupResults, Images.IcoCalculations));
            }

            // Dialogs are created only after all of them are listed, in list order.
            foreach (LayoutDef l in LayoutDefs)
            {
                l.dialog.CreateDialog();
            }
        }

		public override void OnCreateLayout()
		{
			base.OnCreateLayout();

			base.System.SetCaption();

			base.Layout.ConstOptions = 14336L;
			base.Layout.ConstOptions |= 16451L;

            Dictionary<string, string> groupsTranslatedNames = new Dictionary<string, string>()
            {
                { LayoutInternalNames.GroupGeneral, Texts.GroupGeneral },
                { LayoutInternalNames.GroupGeometry, Texts.GroupStructure },
                { LayoutInternalNames.GroupLoads, Texts.GroupLoads },
                { LayoutInternalNames.GroupResults, Texts.GroupResults },
            };

            foreach (LayoutDef l in LayoutDefs)
            {
                // Each group is added once, before any page, when the first LayoutDef naming it is
                // reached. A group missing from the translation table makes the lookup throw
                // KeyNotFoundException.
                if (base.Layout.GetItem(l.internalGroupName) == null)
                {
                    string translatedName = groupsTranslatedNames[l.internalGroupName];
                    base.Layout.AddLayout(new REXLayoutItem(REXLayoutItem.LayoutType.Group, l.internalGroupName, "", translatedName));
                }
            }

            var presentation = new ControlPresentation();
            // Pages are added in LayoutDefs order, and all of them share one ControlPresentation.
            foreach (LayoutDef l in LayoutDefs)
            {
                base.Layout.AddLayout(new REXLayoutItem(REXLayoutItem.LayoutType.Page, l.internalName, l.internalGroupName, l.dialog.Title, 0, (global::System.Windows.Forms.Control)l.dialog, presentation, l.icon));
            }

            // Print entries are hidden from the menus and toolbars.
            base.UI.HideCommand("ToolStripSeparatorBPrint");
            base.UI.HideCommand("ToolStripMenuItemPrint");
            base.UI.HideCommand("toolStripSeparator7");
            base.UI.HideCommand("MenuItemPrint");

            if(ExtensionRef != null)
            {
                ExtensionRef.OnCreateLayout();
            }
		}

		public override void OnSetDialogs()
		{
			base.OnSetDialogs();

            // Only the current page's dialog is refreshed; a null dialog is skipped, and one that
            // is not a DialogBase makes the cast throw.
            DialogBase d = (DialogBase)base.Layout.Current.Dialog;
            if (d != null)
                d.SetDialog();

            if (ExtensionRef != null)
            {
                ExtensionRef.OnSetDialogs();
            }
		}

        public override void OnSetData()
        {
            base.OnSetData();

            DialogBase d = (DialogBase)base.Layout.Current.Dialog;
            if (d != null)
                d.SetData();

            if (ExtensionRef != null)
            {
                ExtensionRef.OnSetData();
            }
        }

		public override bool OnDataLoad()
		{
			return true;
		}

		public override void OnDataLoaded(bool Result)
		{
            // The host handles the loaded data first, and then OnSetDialogs refreshes the current
            // page.
            ExtensionRef.OnDataLoaded(Result);
            OnSetDialogs();
		}

		public override bool OnDataSave()
		{
			return true;
		}

		public override void OnDataSaved(bool Result)
		{
		}

		public override bool OnClear(out bool Implemented)
		{
            // Without a host extension the clear succeeds and Implemented stays false.
            Implemented = false;
            return ExtensionRef == null || ExtensionRef.OnClear(out Implemented);
		}

		public override bool OnLoadTemplate()
		{
			return true;
		}

		public override bool OnSaveTemplate()
		{
			return true;
		}

		public override bool OnCanRun()
		{
			// Without a host extension, running is allowed.
			bool can_run = true;
            if (ExtensionRef != null)
			{
                can_run &= ExtensionRef.OnCanRun();
			}

            return can_run;
		}

		public override void OnRun()
		{
			base.OnRun();

			try
			{
                // The flag stays set while the host runs and is reset in finally, even if the run
                // throws.
                SupressOnActivatedUpdate = true;

				if (ExtensionRef != null)
				{
                    ExtensionRef.OnRun();
				}
			}
			finally
			{
				SupressOnActivatedUpdate = false;
			}
		}

		public override void OnShowResults()
		{
			base.OnShowResults();

			if (ExtensionRef != null)
			{
                ExtensionRef.OnShowResults();
			}
		}

		public override bool OnCanClose(REXCanCloseType Type)
		{
			bool can_close = true;

            if (ExtensionRef != null)
            {
                can_close &= ExtensionRef.OnCanClose(Type);
            }

            // &= still calls base.OnCanClose when the host has already refused; the extension
            // closes only if both agree.
            can_close &= base.OnCanClose(Type);

			return can_close;
		}

		public override void OnClose()
		{
			base.OnClose();

            if (ExtensionRef != null)
            {
                ExtensionRef.OnClose();
            }
		}

		public override void OnActivateLayout(REX.Common.REXLayoutItem LItem, bool Activate)
		{
			base.OnActivateLayout(LItem, Activate);

            if (LItem != null)
			{
				// Pages whose dialog is not a DialogBase are not notified.
				DialogBase dialog = LItem.Dialog as DialogBase;
				if (dialog != null)
					dialog.OnActivate(Activate);
            }


            if (ExtensionRef != null)
            {
                ExtensionRef.OnActivateLayout(LItem, Activate);
            }
        }

		public override void OnErrorSelected(REXErrorsEventArgs e)
		{
			base.OnErrorSelected(e);

            if (ExtensionRef != null)
            {
                ExtensionRef.OnErrorSelected(e);
            }
        }

		public override void OnPreferencesChanged()
		{
            // Base and host preference handling both run between BeforeParamsChange and
            // AfterParamsChange on DFM.
            base.DFM.BeforeParamsChange();
            base.OnPreferencesChanged();

            if (ExtensionRef != null)
            {
                ExtensionRef.OnPreferencesChanged();
            }

            base.DFM.AfterParamsChange();

        }

		public override string OnGetText(string Name)
		{
			// Lookup order: the two fixed module texts, then a non-empty host text, then the
			// resource table, which returns null for unknown names.
			if (Name == "REX_ModuleDescription")
			{
				return Texts.REX_ModuleDescription;
			}

			if (Name == "REX_VersionInfo")
			{
				return Texts.REX_VersionInfo;
            }

            if (ExtensionRef != null)
            {
                string val = ExtensionRef.OnGetText(Name);
                if (!String.IsNullOrEmpty(val))
                {
                    return val;
                }
            }

            return Texts.ResourceManager.GetString(Name);
        }

		public override object OnCommand(ref REXCommand CommandStruct)
		{
            object res = null;

			if (ExtensionRef != null)
			{
                res = ExtensionRef.OnCommand(ref CommandStruct);
			}

			// A null host result means the command was not handled and falls back to the base; a
			// host cannot report null as a handled result.
			if (res == null)
			{
				return base.OnCommand(ref CommandStruct);
			}

            return res;
		}

		public override object OnEvent(ref REXEvent EventStruct)
		{
            object res = null;

			if (ExtensionRef != null)
			{
                res = ExtensionRef.OnEvent(ref EventStruct);
			}

			// Events follow the same rule: a null host result falls back to the base handler.
			if (res == null)
			{
				return base.OnEvent(ref EventStruct);
			}

            return res;
		}

		public override object Command(ref REXCommand CommandStruct)
		{
            return base.Command(ref CommandStruct);
		}

		public override object Event(ref REXEvent EventStruct)
		{
			return base.Event(ref EventStruct);
		}

		public override bool Create()
		{
			return base.Create();
		}

		public override void Setup()
		{
			base.Setup();
		}

		public REX.DalbeLia.Resources.Dialogs.MainControl MainControl()
		{
			// Created on first request and reused afterwards; GetControl returns this same
			// instance.
			if (ControlRef == null)
				ControlRef = new REX.DalbeLia.Resources.Dialogs.MainControl(this);

			return ControlRef;
		}		

		public override REXExtensionForm GetForm()
		{
			if (FormRef == null)
				FormRef = new REX.DalbeLia.Resources.Dialogs.MainForm(this);

			return FormRef;
		}

		public override REXExtensionControl GetControl()
		{
			return MainControl();
		}

        public DataFrame3D DataFrame3D
        {
            get
            {
                return DataRef.DataFrame3D;
            }
        }

        public Results Results
        {
            get
            {
                return ResultsRef;
            }
        }

        public override object GetAPI()
        {
            if (ExtensionAPIRef == null)
            {
                ExtensionAPIRef = new ExtensionAPI(this);
            }
            return ExtensionAPIRef;
        }

		public override REXResults GetResults()
		{
			return ResultsRef;
		}

		public override REXData GetData()
		{
			return DataRef;
		}

        public override REXExtensionSettings GetSettings()
        {
            if (ExtensionSettingsRef == null)
            {
                ExtensionSettingsRef = new ExtensionSettings(this);
            }
            return ExtensionSettingsRef;
        }


		internal void ShowContentGeneratorDialog()
		{
			// Only Revit shows the dialog; afterwards the current dialog's data on FormRef is
			// refreshed.
			if (ThisContext.Product.Type == REXInterfaceType.REXInterfaceType_Revit)
			{
                ((ExtensionRevit)ExtensionRef).ShowContentGeneratorDialog();
                //after that, update dialog data
                FormRef.RefreshCurrentDialogData();
            }
		}

        public bool SupressOnActivatedUpdate
        {
            get
            {
                return supressOnActivatedUpdate;
            }
            set
            {
                supressOnActivatedUpdate = value;
            }
        }



        internal bool IsDimensioningAnalysisPossible()
        {
            // True only under Robot.
            if (ThisContext.Product.Type == REXInterfaceType.REXInterfaceType_Robot)
            {
                return true;
            }

            return false;
        }

        internal bool CreateNewProjectInApplication()
        {
            // Under Robot the host decides whether to create a project; other products return
            // false.
            if (ThisContext.Product.Type == REXInterfaceType.REXInterfaceType_Robot)
            {
                return ((ExtensionRobot)ExtensionRef).CreateNewProjectInRSAIfNeeded();
            }

            return false;
        }
    }
}
