#region Using Directives
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using Autodesk.REX.Framework;

using RobotOM;

using REX.Common;
using REX.Common.Extensions;
using REX.DalbeLia;
using REX.DalbeLia.FamilyHandlers;
using REX.DalbeLia.Resources.Dialogs;
using REX.DalbeLia.Resources.Other;
using REX.DalbeLia.Resources.Strings;

using App.Bracings;
using D8JZjiUWrtfGi0nnvje;
using JfJTkWujHa9gtiq232;
using KpMWln8Wmi9TiHOg17h;
using Me6wZWfnSEh8YbyupI;
using OPk40FvCf6lTT2wTkJ;
using QIsr5G8jNxQnHIPFx2a;
using SPDUAUT8qAWlmcCE3ff;
using T9iwuI8Pv8v5DkHbsnd;
using TZvXuo86J9x9nHKc6EZ;
using W2aT7oUKSLk6rBAsvSF;
using YqE6j98EckmPeqdRFng;
using cnEQUC8uiQA49oFXUBg;
using PurlinDialogs;
using fmWHOvTUpwaOhUvP4Qw;
using fmeERS8oc6tw6wOjCnY;
using oJYsTW8y600qQ8Thb8J;
using oYl7GK8xMohtH3QQLYm;
using vY9Gamsw4bJ5JlMn8o;
#endregion


namespace Frame3DExtensions
{
    /// <summary>
    /// 3D frame module extension. It detects the client service it is running in (Revit or Robot)
    /// and forwards the extension calls to the service specific extension.
    /// </summary>
    internal class Frame3DAppExtension : REXExtension
    {
		#region Private fields

		/// <summary>
		/// Data of the module being currently used.
		/// </summary>
		private Data data;
		/// <summary>
		/// Results of the module being currently used.
		/// </summary>
		private Results results;
		/// <summary>
		/// Main form of the module
		/// </summary>
		private MainForm mainForm;
		/// <summary>
		/// Control with user interface
		/// </summary>
		private MainControl mainControl;
		/// <summary>
		/// Calculation is currently running
		/// </summary>
		private bool running;
		/// <summary>
		/// Reference to module API interface.
		/// </summary>
		private ExtensionAPI extensionApi;

		/// <summary>
		/// Settings of the module.
		/// </summary>
		private SettingsProvider settings;

		/// <summary>
		/// Service specific extension. In case of Revit it is a class implementing functions on Revit side.
        /// In case of RSA it is a class handling functions on RSA side.
		/// </summary>
		IREXExtension productExtension;

		/// <summary>
		/// List of main items to discriminate dialogs, corresponding dialogs and controls, order acording to layout etc.
		/// </summary>
		List<DialogItem> dialogItems = new List<DialogItem>();

		#endregion


        #region Constructors and destructors

        /// <summary>
        /// Constructor.
        /// </summary>
		/// <param name="App">REX application</param>
		public Frame3DAppExtension(REXApplication App)
			: base(App)
        {
		}

		#endregion


        #region Basic functionality

		/// <summary>
		/// Called immediately after an extension is loaded into memory.
		/// </summary>
		/// <returns>True if success</returns>
		public override bool OnInitialize()
		{
			#region Preconditions
			// If the base initialization fails, nothing of this module is created and the host
			// gets false.
			if (!base.OnInitialize())
			{
				return(false);
			}
			#endregion
			// Must run before any dialog is built, because it sets the UI factory and UI host that
			// the dialogs are created against.
			RegisterProductServices();
			data = new Data(this);
			results = new Results(this);

			// Only Revit and Robot get a product extension; in any other host productExtension
			// stays null and every forwarding call below is skipped.
			if (ThisApplication.Context2.Product.Type == REXInterfaceType.REX_IT_REVIT)
			{
				productExtension = new RevitExtension(this);
			}
            if (ThisApplication.Context2.Product.Type == REXInterfaceType.REX_IT_ROBOT)
            {
                productExtension = new RobotExtension(this);
            }

			if (productExtension != null)
			{
				// A failing product-side initialization fails the whole extension, even though
				// data and results are already created.
				if (!productExtension.OnInitialize()) { return(false); }
			}

			return(true);
		}


        /// <summary>
        /// Method loads defaults values of the extansion
        /// </summary>
        void LoadDefaults()
        {
            // Defaults are read from the "Defaults" folder under the module data directory, one
            // binary file per host.
            REXEnvironment rexEnviroment = new REXEnvironment(REXConst.ENG_DedicatedVersionName);
            string tModulePath = rexEnviroment.GetModulePath(REXEnvironment.PathType.REXENV_MODULE_DATADIR, ThisApplication.Context.Name) + "\\Defaults";
            string fileName = null;

            switch (Context.Product.Type)
            {
	            case REXInterfaceType.REX_IT_ROBOT:
                    // Robot picks metric or imperial defaults from the display name of the length
                    // unit; any name other than the five listed metric ones, including a custom or
                    // empty name, selects the imperial file.
                    switch (this.Units.DisplayName(EUnitType.UT_Length))
                    {
                        case "mm":
                        case "cm":
                        case "dm":
                        case "m":
                        case "km":
                            fileName = tModulePath + "\\RobotMetric.rxd";
                            break;

                        default:
                            fileName = tModulePath + "\\RobotImperial.rxd";
                            break;
                    }
		            break;

	            case REXInterfaceType.REX_IT_REVIT:
                    fileName = tModulePath + "\\Revit.rxd";
		            break;
            }
            
            // For a host that is neither Robot nor Revit no file name is chosen and nothing is
            // loaded.
            if (fileName != null)
            {
                // The file is opened without a guard, so a missing defaults file throws out of
                // OnCreate.
                global::System.IO.BinaryReader tFile = new global::System.IO.BinaryReader(global::System.IO.File.Open(fileName, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read));

                ((REXExtensionData)GetData()).Load(ref tFile, REXExtensionData.DataMode.REX_DM_FILE);

                // Bay names are reset after loading so that bays get the localized default name
                // instead of whatever names the file held.
                GetDataFrame3D().Bays.SetDefaultNames(Texts.Bay);

                switch (Context.Product.Type)
                {
                    // Only the Robot side needs its defaults, data and dialogs brought in line
                    // after the file load; the cast relies on OnInitialize having created a
                    // RobotExtension for this host type.
                    case REXInterfaceType.REX_IT_ROBOT:
                        ((RobotExtension)productExtension).InitializeRobotDefaults();
                        ((RobotExtension)productExtension).UpdateData();
                        ((RobotExtension)productExtension).UpdateDialogs();
                        break;

                    default:
                        break;
                }
            }
        }



		/// <summary>
		/// Select factory builder for REX general services and UI according to product type.
		/// </summary>
		void RegisterProductServices()
		{
			switch (ThisApplication.Context2.Product.Type)
			{
				case REXInterfaceType.REX_IT_ROBOT:
					ProductServiceLocator.RegisterService(new RobotUiHost(this));
					REX.DalbeLia.Resources.Dialogs.UIFactory.Factory = new REX.DalbeLia.Resources.Dialogs.UIFactoryRobot();
					break;

				case REXInterfaceType.REX_IT_REVIT:
					ProductServiceLocator.RegisterService(new RevitUiHost(this));
					REX.DalbeLia.Resources.Dialogs.UIFactory.Factory = new REX.DalbeLia.Resources.Dialogs.UIFactoryRevit();
					break;
			}
		}

		/// <summary>
		/// Called immediately after an extension is loaded into memory.
		/// </summary>
		public override void OnCreate()
		{
			base.OnCreate();
            // Defaults are loaded before the product extension's OnCreate, so the product side
            // starts from the loaded data.
            LoadDefaults();
			if (productExtension != null)
			{
				productExtension.OnCreate();
			}
		}

		/// <summary>
		/// Called at the time of conversion to create dialogs
		/// </summary>
		public override void OnCreateDialogs()
		{
			base.OnCreateDialogs();

			// Brackets, loads, documentation and calculations dialogs exist only in Robot, so the
			// dialog list and the layout differ per host.
			bool isRSA = ThisApplication.Context2.Product.Type == REXInterfaceType.REX_IT_ROBOT;

            // The order of the items here is the order of the dialogs in the layout; the group
            // name of each item must be one of the keys added in OnCreateLayout.
            dialogItems.Add(new DialogItem(new BaysCollectionDialog(this, REX.DalbeLia.Resources.Strings.Texts.BaysCollectionParams, REX.DalbeLia.Resources.Strings.Texts.GroupGeneral), "_BaysCollectionParams", "_GeneralGroup", REX.DalbeLia.Resources.Other.Images.BaysCollection()));
            dialogItems.Add(new DialogItem(new ProjectOptionsDialog(this, REX.DalbeLia.Resources.Strings.Texts.ProjectOptions, REX.DalbeLia.Resources.Strings.Texts.GroupGeneral), "_ProjectOptions", "_GeneralGroup", REX.DalbeLia.Resources.Other.Images.ProjectOptions()));

            dialogItems.Add(new DialogItem(new Geometry2DDialog(this, REX.DalbeLia.Resources.Strings.Texts.Geometry_2D, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_Geometry2D", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.Geometry2D()));
            dialogItems.Add(new DialogItem(new TrussDialog(this, REX.DalbeLia.Resources.Strings.Texts.Truss, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_Truss", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.Truss()));
            dialogItems.Add(new DialogItem(new PlateDialog(this, REX.DalbeLia.Resources.Strings.Texts.Plates, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_Slab", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.Plates()));
            dialogItems.Add(new DialogItem(new EavesAndAtticsDialog(this, REX.DalbeLia.Resources.Strings.Texts.EavesAndAttics, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_EavesAndAttics", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.EavesAndAttics()));
            if (isRSA) { dialogItems.Add(new DialogItem(new BracketsDialog(this, REX.DalbeLia.Resources.Strings.Texts.Brackets, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_Brackets", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.Brackets())); }
            dialogItems.Add(new DialogItem(new PurlinsDialog(this, REX.DalbeLia.Resources.Strings.Texts.Purlins, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_Purlins", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.Purlins()));
            dialogItems.Add(new DialogItem(new BracingsDialog(this, REX.DalbeLia.Resources.Strings.Texts.Bracings, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_Bracings", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.Bracings()));
            dialogItems.Add(new DialogItem(new OuterFrameDialog(this, REX.DalbeLia.Resources.Strings.Texts.Outer_Frame, REX.DalbeLia.Resources.Strings.Texts.GroupStructure), "_OuterFrame", "_GeometryGroup", REX.DalbeLia.Resources.Other.Images.OuterFrame()));

            if (isRSA) 
            {
                dialogItems.Add(new DialogItem(new LoadsDialog(this, REX.DalbeLia.Resources.Strings.Texts.Loads, REX.DalbeLia.Resources.Strings.Texts.GroupLoads), "_Loads", "_LoadsGroup", REX.DalbeLia.Resources.Other.Images.Loads()));

                dialogItems.Add(new DialogItem(new DocumentationDialog(this, REX.DalbeLia.Resources.Strings.Texts.Documentation, REX.DalbeLia.Resources.Strings.Texts.GroupResults), "_Documentation", "_ResultsGroup", REX.DalbeLia.Resources.Other.Images.Documentation()));
                dialogItems.Add(new DialogItem(new CalculationsDialog(this, REX.DalbeLia.Resources.Strings.Texts.Calculations_Design, REX.DalbeLia.Resources.Strings.Texts.GroupResults), "_Calculations", "_ResultsGroup", REX.DalbeLia.Resources.Other.Images.Calculations()));

            }            

            // Every dialog is initialized only after the whole list is built.
            foreach (DialogItem item in dialogItems)
            {
                item.Dialog.Initialize();
            }
		}

		/// <summary>
		/// Called at the time of conversion to create a UI layout tree for the extension clients
		/// </summary>
		public override void OnCreateLayout()
		{
			base.OnCreateLayout();

            base.System.SetCaption();


            #region Favorites

            // The second assignment ORs more flags into the first one instead of replacing it.
            base.Layout.ConstOptions = 14336L;

            base.Layout.ConstOptions |= 16451L;

            #endregion

			Dictionary<string, string> tGroups = new Dictionary<string, string>();
			tGroups.Add("_GeneralGroup", REX.DalbeLia.Resources.Strings.Texts.GroupGeneral);
			tGroups.Add("_GeometryGroup", REX.DalbeLia.Resources.Strings.Texts.GroupStructure);
			tGroups.Add("_LoadsGroup", REX.DalbeLia.Resources.Strings.Texts.GroupLoads);
			tGroups.Add("_ResultsGroup", REX.DalbeLia.Resources.Strings.Texts.GroupResults);
			
			#region Create and initialize controls
			// Groups are created on first use, so a group with no dialog, such as the loads group
			// in Revit, never appears; an unknown group name would throw on the dictionary lookup.
			foreach (DialogItem item in dialogItems)
			{
                if (base.Layout.GetItem(item.GroupName) == null)
                {
                    base.Layout.AddLayout(new REXLayoutItem(REXLayoutItem.LayoutType.REX_LT_GROUP, item.GroupName, "", tGroups[item.GroupName], 0L));
                }
			}
			#endregion

			#region Create and initialize controls
			{
                ControlPresentation d = new ControlPresentation();
				// One presentation object is shared by all dialog layout items.
				foreach (DialogItem item in dialogItems)
				{
					base.Layout.AddLayout(new REXLayoutItem(REXLayoutItem.LayoutType.REX_LT_DIALOG, item.Name, item.GroupName, item.Dialog.GetCaption(), (long)0, item.Dialog, d, item.Image));
                }
			}
			#endregion

            #region Commands
            // These print commands are hidden from the host UI for this module.
            base.UI.HideCommand("ToolStripSeparatorBPrint");
            base.UI.HideCommand("ToolStripMenuItemPrint");
            base.UI.HideCommand("toolStripSeparator7");
            base.UI.HideCommand("MenuItemPrint");
            #endregion


			if (productExtension != null)
			{
				productExtension.OnCreateLayout();
			}
		}

		/// <summary>
		/// This methods has to place initialization of all dialogs.
		/// </summary>
		public override void OnSetDialogs()
		{
			base.OnSetDialogs();
			// Only the dialog on display is set here; the cast throws if the current dialog is not
			// a MainDialogBase.
			MainDialogBase dialog = (MainDialogBase)base.Layout.Current.Dialog;
			if (dialog != null)
			{
				dialog.SetDialog();
			}

			if (productExtension != null)
			{
				productExtension.OnSetDialogs();
			}
		}

		/// <summary>
		/// Called after the actual data are loaded or null. Activation of the dialogs based on the data provided in GetDataFrame3D() method.
		/// </summary>
		public override void OnSetData()
		{
			base.OnSetData();
			MainDialogBase dialog = (MainDialogBase)base.Layout.Current.Dialog;
            if (dialog != null)
			{
                dialog.SetData();
        }

			if (productExtension != null)
			{
				productExtension.OnSetData();
			}
		}

		/// <summary>
		/// Called by the client immediately before the extension data are loaded.
		/// </summary>
		/// <returns>True if success</returns>
		public override bool OnDataLoad()
		{
			return(true);
		}

		/// <summary>
		/// Called by the client immediately after the extension data are loaded.
		/// </summary>
		/// <param name="Success">Status of the previous load.</param>
		public override void OnDataLoaded(bool Success)
		{
			// Unlike the other handlers this one has no null check, so a data load in a host
			// without a product extension throws here.
			productExtension.OnDataLoaded(Success);
			// The dialogs are set again so that they show the data just loaded.
			OnSetDialogs();
		}

		/// <summary>
		/// Called by the client immediately before the extension data are saved.
		/// </summary>
		/// <returns>True if success</returns>
		public override bool OnDataSave()
		{
		    return true;
		}


		/// <summary>
		/// Called by the client immediately after the extension data are saved.
		/// </summary>
		/// <param name="Success">Status of the previous save.</param>
		public override void OnDataSaved(bool Success)
		{
		}

		/// <summary>
		/// Called by the client when a user clearing extension data.
		/// </summary>
		/// <returns>True if success</returns>
		public override bool OnClear(out bool OutEmpty)
		{
		    // OutEmpty must be assigned before the call; without a product extension the module
		    // reports that it is not empty.
		    OutEmpty = false;
			return(productExtension == null ? true : productExtension.OnClear(out OutEmpty));
		}

		/// <summary>
		/// Called by the client when a user loading extension data from a template.
		/// </summary>
		/// <returns>True if success</returns>
		public override bool OnLoadTemplate()
		{
		    return true;
		}

		/// <summary>
		/// Called by the client when a user saving extension data to a template.
		/// </summary>
		/// <returns>True if success</returns>
		public override bool OnSaveTemplate()
		{
		    return true;
		}

		/// <summary>
		/// Called by the client in order to query whether all prerequisites to calculate extension data have been fulfilled.
		/// </summary>
		/// <returns>True if the calculation can run</returns>
		public override bool OnCanRun()
		{
			#region Preconditions
			// The calculation may run unless the product extension refuses; without one it always
			// may.
			bool tRun = true;

			if (productExtension != null)
			{
				tRun &= productExtension.OnCanRun();
			}

			return(tRun);
			#endregion
		}

		/// <summary>
		/// This method is called by the client when a user required to launch the client's calculation.
		/// </summary>
		public override void OnRun()
		{
			base.OnRun();
			try
			{
				// The running flag is cleared in the finally block, so an exception from the
				// product run does not leave the module marked as running.
				SetRunning(true);

				if (productExtension != null)
				{
					productExtension.OnRun();
				}
			}
			finally
			{
                SetRunning(false);
			}
		}

		/// <summary>
		/// Called by the client when a user asks the extension to show its results.
		/// </summary>
		public override void OnShowResults()
		{
			base.OnShowResults();

			if (productExtension != null)
			{
				productExtension.OnShowResults();
			}
		}

		/// <summary>
		/// Called by the client to determine whether an extension can be closed.
		/// </summary>
		/// <param name="CloseType">CloseType parameter</param>
		/// <returns>True if success</returns>
		public override bool OnCanClose(REXCanCloseType CloseType)
		{
			#region Preconditions
			bool tCanClose = true;

			if (productExtension != null)
			{
				// Both the product extension and the base class must agree before the extension
				// can close.
				tCanClose &= productExtension.OnCanClose(CloseType);
			}

			tCanClose &= base.OnCanClose(CloseType);

			return(tCanClose);
			#endregion
		}

		/// <summary>
		/// Called by the client when a user closes the extension.
		/// </summary>
		public override void OnClose()
		{
			base.OnClose();

			if (productExtension != null)
			{
				productExtension.OnClose();
			}
		}

		/// <summary>
		/// Called by the client when a user activates or deactivates data part.
		/// </summary>
		/// <param name="Layout">Affected layout</param>
		/// <param name="Activated">Activated or deactivated</param>
		public override void OnActivateLayout(REXLayoutItem Layout, bool Activated)
		{
			base.OnActivateLayout(Layout, Activated);
			if (Layout != null)
			{
				MainDialogBase dialog = (Layout.Dialog as MainDialogBase);
				if (dialog != null)
				{
					dialog.OnActivate(Activated);
				}
			}

			if (productExtension != null)
			{
			productExtension.OnActivateLayout(Layout, Activated);	
			}
		}

		/// <summary>
		/// Called by the client when an error in errors list is clicked
		/// </summary>
		/// <param name="ErrorArgs">Error selected</param>
		public override void OnErrorSelected(REXErrorsEventArgs ErrorArgs)
		{
			base.OnErrorSelected(ErrorArgs);
			if (productExtension != null)
			{
				productExtension.OnErrorSelected(ErrorArgs);
			}
		}

		/// <summary>
		/// Called by the client when a user changes preferences.
		/// </summary>
		public override void OnPreferencesChanged()
		{
		    // Preference changes are enclosed in the before/after calls so that parameters stay in
		    // step across the unit change done by the base and product handlers.
		    DFM.BeforeParamsChange();

			base.OnPreferencesChanged();

			if (productExtension != null)
			{
                productExtension.OnPreferencesChanged();
            }

		    DFM.AfterParamsChange();
		}

		/// <summary>
		/// Called by the client in order to get an extension's resource string based on a specified resource identifier
		/// </summary>
		/// <param name="TextId">Text identifier</param>
		/// <returns>Requested text</returns>
		public override string OnGetText(string TextId)
		{
			#region Common

			// The module description and version info always come from the common texts and cannot
			// be overridden by the product extension.
			if (TextId == "REX_ModuleDescription")
			{
				return REX.DalbeLia.Resources.Strings.Texts.REX_ModuleDescription;
			}

			if (TextId == "REX_VersionInfo")
			{
				return Texts.REX_VersionInfo;
			}

			#endregion

			#region OnGetText variant specific

			if (productExtension != null)
			{
				string tString = productExtension.OnGetText(TextId);
				// A null or empty text from the product extension falls back to the common
				// resource table, which returns null for an unknown identifier.
				if (!string.IsNullOrEmpty(tString))
				{
					return(tString);
				}
			}

			#endregion

			return Texts.ResourceManager.GetString(TextId);
		}

		/// <summary>
		/// Called by the client when a user requires an extension to perform one of its services
		/// </summary>
		/// <param name="Command">Command</param>
		/// <returns>Result of the command</returns>
		public override object OnCommand(ref REXCommand Command)
		{
			#region Preconditions
			object tReturn = null;


			if (productExtension != null)
			{
				// A null result from the product extension means the command was not handled, and
				// it is passed on to the base class.
				tReturn = productExtension.OnCommand(ref Command);
			}

			if (tReturn == null)
			{
				return base.OnCommand(ref Command);
			}

			return tReturn;
			#endregion
		}

		/// <summary>
		/// Called by the client when a user fires an event in REX.
		/// </summary>
		/// <param name="Event">Event</param>
		/// <returns>Result of the event</returns>
		public override object OnEvent(ref REXEvent Event)
		{
			#region Preconditions
			object tReturn = null;

			if (productExtension != null)
			{
				// Same fallback as for commands: a null result hands the event to the base class.
				tReturn = productExtension.OnEvent(ref Event);
			}

			if (tReturn == null)
			{
				return base.OnEvent(ref Event);
			}

			return tReturn;
			#endregion
		}

		/// <summary>
		/// Called by the client when a user requires an extension to perform one of its services
		/// </summary>
		/// <param name="Command">Command</param>
		/// <returns>Result of the command</returns>
		public override object Command(ref REXCommand Command)
		{
			return base.Command(ref Command);
		}

		/// <summary>
		/// Called by the client when a user fires an event in REX.
		/// </summary>
		/// <param name="Event">Event</param>
		/// <returns>Result of the event</returns>
		public override object Event(ref REXEvent Event)
		{
			return base.Event(ref Event);
		}

		/// <summary>
		/// Called before the interface is created.
		/// </summary>
        /// <returns>False if initialization did not success.</returns>
        public override bool Create()
        {
            bool success = base.Create();

            return success;
        }

		///  <summary>
		/// Called after the interface is created.
		/// </summary>
        public override void Setup()
        {
            base.Setup();
		}

		#endregion


        #region Main dialog

        /// <summary>
        /// Gets access to main control.
        /// </summary>
        /// <returns>Main control.</returns>
        public MainControl GetMainControl()
        {
			// The main control, form, API and settings are created lazily on first request and
			// then reused.
			if (ReferenceEquals(mainControl, null))
			{
				mainControl = new MainControl(this);
			}
			return mainControl;
		}

		/// <summary>
		/// Gets access to REXExtensionForm.
		/// </summary>
		/// <returns>Access to main form.</returns>
		public override REXExtensionForm GetForm()
		{
			if (ReferenceEquals(mainForm, null))
			{
				mainForm = new MainForm(this);
			}
			return mainForm;
		}

		/// <summary>
		/// Gets access to user control.
		/// </summary>
		/// <returns>Main control.</returns>
		public override REXExtensionControl GetControl()
		{
			return GetMainControl();
		}

		#endregion


        #region Data and results

		public DataFrame3D GetDataFrame3D()
		{
			return data.DataFrame3D;
		}

		public Results GetResultsInternal()
		{
			return results;
		}

		#endregion


		#region REXExtension implementation

		public override object GetAPI()
        {
            if (object.ReferenceEquals(extensionApi, null))
            {
                extensionApi = new ExtensionAPI(this);
            }
            return extensionApi;
        }

		public override REXResults GetResults()
		{
			return results;
		}

		public override REXData GetData()
		{
			return data;
		}

		public override REXExtensionSettings GetSettings()
		{
			if (object.ReferenceEquals(settings, null))
			{
				settings = new SettingsProvider(this);
			}
			return settings;
		}


		#endregion


        #region Mezi ve Variant
		
		internal void RefreshProductDialogs()
		{
			// Only the Revit side refreshes here; the cast relies on a RevitExtension having been
			// created for this host type, and mainForm must already exist.
			if (ThisContext.Product.Type == REXInterfaceType.REX_IT_REVIT)
			{
				((RevitExtension)productExtension).UpdateData();
				mainForm.RefreshDialogs();
			}
		}

		public bool IsRunning()
		{
			return running;
		}

		public void SetRunning(bool A)
		{
			running = A;
		}

        #endregion


        #region RSA specific methods

        internal bool HasRobotApplication()
        {
            // False in any host other than Robot, and in Robot when the Robot application is not
            // valid.
            return ThisContext.Product.Type == REXInterfaceType.REX_IT_ROBOT && RobotExtension.IsRobotApplicationValid((RobotApplication)Robot.RobotApplication);
        }


        internal bool HasRobotDialogOption()
        {
            // The host type is checked first so the cast to RobotExtension is reached only in
            // Robot.
            return ThisContext.Product.Type == REXInterfaceType.REX_IT_ROBOT && ((RobotExtension)productExtension).HasDialogOption();
        }

        #endregion
	}
}
