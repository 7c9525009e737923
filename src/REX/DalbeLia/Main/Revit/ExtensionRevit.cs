/*
 * Turns the extension's 3D frame data into Revit structural columns and beams, and deletes the
 * elements it created before. OnCreate initializes Profiles, stops with an error when it has no
 * materials or families, and otherwise takes a host from the current selection and loads that
 * host's stored parameters. OnRun rebuilds a Structure from DataFrame3D and deletes the elements
 * recorded under the current host. It then finds or creates a level and creates one instance per
 * bar. After that it adjusts bars named in bar offsets and extends beams. The first bar created
 * becomes the new host, and the ids of all created elements are recorded under it in the objects
 * dictionary, which OnRun and OnClear use to delete them later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using REX.Common;
using Autodesk.REX.Framework;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Strings = REX.DalbeLia.Resources.Strings;
using REX.Common.Revit.Geometry;
using REX.Common.Revit.Storage;
using REX.Common.Geometry;
using Autodesk.Revit.DB.Structure;
using System.Linq;
using REX.ContentGenerator.Families;
using REX.ContentGenerator.Converters;
using REX.ContentGenerator.Dialog;
using Material = Autodesk.Revit.DB.Material;

namespace REX.DalbeLia.Main.Revit
{
	#region ExtensionRevit

	class ExtensionRevit : REXExtensionObject, IREXExtension
	{
		/// <summary>
		/// Added to the column rotation angle in RotateColumn.
		/// </summary>
		const double PI_05 = Math.PI * 0.5;
		/// <summary>
		/// Each of these four names is used twice: as the .rfa file name to load, and as the switch
		/// key that selects a boundary-condition slot in StructuralSettings.
		/// </summary>
		const String FamilyFixed = "Boundary Condition-Fixed";
		const String FamilyPinned = "Boundary Condition-Pinned";
		const String FamilyRoller = "Boundary Condition-Roller";
		const String FamilyVariable = "Boundary Condition-Variable";
		IREXProgress progress = null;
		Structure structure = null;
		Autodesk.Revit.ApplicationServices.Application app = null;
		Autodesk.Revit.DB.Document doc = null;
		Level level = null;
		/// <summary>
		/// Once set, CheckAndLoadBoundaryConditions returns true at once, so its load attempt runs
		/// only once per instance, even when that attempt failed.
		/// </summary>
		bool boundaryConditionChecked = false;
		RVTFamilyConverter rvt;
		REXContentDialogManager mng;
		REXContentDialogSettings settings;
		/// <summary>
		/// -1 means no host. GetHostIdFromSelection sets it in OnCreate and OnClear, and OnRun
		/// replaces it with the id of the first bar it creates.
		/// </summary>
		long hostid = -1;

		public ExtensionRevit(REXExtension Ext) : base(Ext)
		{
			this.progress = Ext.Progress;
			this.progress.Header = Strings.Texts.REX_ModuleDescription;
			this.structure = new Structure();
			this.app = ThisMainExtension.Revit.CommandData().Application.Application;
			// The document captured here is the one every later create, load and delete call works
			// on.
			this.doc = ThisMainExtension.Revit.ActiveDocument;
			this.rvt = new RVTFamilyConverter(ThisMainExtension.Revit.CommandData(), true);
			this.mng = new REXContentDialogManager(this.ThisContext);
			// This one settings object is registered in OnInitialize and reused by
			// ShowContentGeneratorDialog, so selections made in the dialog stay in it between
			// calls.
			this.settings = new REXContentDialogSettings()
			{
				DialogMode = EContentDialogMode.Both,
				RegionalSettings = true,
				ShowList = true,
				Progress = false,
				Caption = Strings.Texts.CGDialogTitle,
				DialogIcon = this.ThisExtension.GetIcon()
			};
		}

		internal new Extension ThisMainExtension
		{
			get
			{
				// A plain cast, so it throws InvalidCastException if the base extension is not an
				// Extension.
				return (Extension)base.ThisExtension;
			}
		}

		#region IREXExtension

		public bool OnInitialize()
		{
			this.mng.SetApplicationInstance(this.settings);
			return true;
		}

		public void OnCreateLayout()
		{
			// Live Calculation = hidden runtime button
			this.ThisMainExtension.UI.HideCommand("ToolStripMenuItemCalc");
			this.ThisMainExtension.UI.HideCommand("ToolStripButtonCalcDropDown");
			this.ThisMainExtension.UI.HideCommand("MenuItemCalculations");
		}

		public void OnCreate()
		{
			// Profiles must be initialized before its dictionaries are checked. Returning early on
			// an empty one skips host lookup, so OnRun then starts with hostid -1.
			Profiles.Instance.Initialize(ThisMainExtension);

			if (Profiles.Instance.MaterialsDict.Count < 1)
			{
				this.ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.REX_ModuleDescription, Strings.Texts.NoMaterials, null, REXErrorLevel.Error);
				return;
			}
			if (Profiles.Instance.FamiliesDict.Count < 1)
			{
				this.ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.REX_ModuleDescription, Strings.Texts.NoFamilies, null, REXErrorLevel.Error);
				return;
			}

			// Returns -1 when no selected element resolves to a beam or column instance, and then
			// nothing is loaded from a host.
			hostid = GetHostIdFromSelection();
			if (hostid >= 0)
			{
				LoadObjectsFromHost(hostid);
			}
		}

		public void OnRun()
		{
			Autodesk.Revit.DB.Element host = null;
			// These two ids are written to ELEM_CATEGORY_PARAM_MT on bars below, according to bar
			// kind and to their role in a bar offset.
			ElementId constructionIdColumn = new ElementId(-4);
			ElementId constructionIdBeam = new ElementId(-2);

			// barlist index i holds the instance made for structure.Bars[i], because exactly one
			// instance is appended per bar in order. nlist maps a node number to the barlist
			// indices of the bars that touch it.
			List<FamilyInstance> barlist = new List<FamilyInstance>();
			Dictionary<Int32, List<Int32>> nlist = new Dictionary<Int32, List<Int32>>();

			// The default families are created only when Profiles reports that they were added.
			if (Profiles.Instance.DefaultColumnFamilyAdded)
			{
				Profiles.Instance.CreateDefaultColumnFamily();
			}
			if (Profiles.Instance.DefaultBeamFamilyAdded)
			{
				Profiles.Instance.CreateDefaultBeamFamily();
			}

			DataFrame3D data = ((Extension)base.ThisExtension).DataFrame3D;
			IntermediateStructure intermediate;
			// The structure is refilled from the current DataFrame3D on each run. Errors are
			// cleared afterwards so that the finally block shows only this run's errors.
			structure.FillFromParams(data, out intermediate);
			this.ThisMainExtension.System.SystemBase.Errors.Clear();

			try
			{
				// Bars are counted twice, once for creation and once for the beam-extension loop.
				// With 10 bars, 2 offsets and 4 supports this gives 10+2+4+10 = 26 steps, and any
				// deletions are added to that below.
				this.progress.Steps = this.structure.Bars.Count +
							this.structure.BarsOffsets.Count +
							this.structure.Supports.Count +
							this.structure.Bars.Count;
				this.progress.Header = Strings.Texts.GeneratingElements;
				this.progress.Show(this.ThisExtension.GetWindowForParent());
				#region Delete objects if exists
				// Elements recorded for the previous host are deleted first, so a rerun replaces
				// the earlier model instead of adding a second copy. The entry is then removed so
				// the dictionary no longer lists deleted ids.
				if (objects.ContainsKey(hostid))
				{
					this.progress.Steps += objects[hostid].Count;
					foreach (long l in objects[hostid])
					{
						Int32 intl = (Int32)l;
						DeleteObject(intl);
						this.progress.Step();
					}
					objects.Remove(hostid);
				}
				#endregion
				// Must run before GenerateBar, because GenerateColumn and GenerateBeam place
				// instances on the level chosen here.
				SetLevel();

				bool hostset = false;
				foreach (Bar bar in this.structure.Bars)
				{
					// GenerateBar throws when a bar has no Revit section data. The catch below
					// then stops the loop, and the bars already created stay in the model.
					FamilyInstance rev_bar = GenerateBar(bar);
					// bracing - general support
					if (bar.Kind == Bar.BarKind.bracingRoof)
					{
						SetParameter(rev_bar, BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, 0);      // zero start offset
						SetParameter(rev_bar, BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, 0);      // zero end offset
						SetParameter(rev_bar, BuiltInParameter.ELEM_CATEGORY_PARAM_MT, constructionIdBeam);
					}
					// Example: bar 0 running from node 3 to node 5 adds index 0 to both nlist[3]
					// and nlist[5].
					if (!nlist.ContainsKey(bar.N0)) nlist.Add(bar.N0, new List<int>());
					if (!nlist.ContainsKey(bar.N1)) nlist.Add(bar.N1, new List<int>());
					nlist[bar.N0].Add(barlist.Count);
					nlist[bar.N1].Add(barlist.Count);
					barlist.Add(rev_bar);	// da bi na osnovu id-a lako nasao element, a tacka je u poziciji id-a u nizu

					// The first created bar becomes the host. If the structure has no bars, host
					// stays null for SetHostId and SaveToHost.
					if (!hostset)
					{
						hostset = true;
						hostid = rev_bar.Id.Value;
						host = GetElementById((long)hostid);
						objects.Add(hostid, new List<long>());
					}
					// The host's own id is also added to its list, so a later delete removes the
					// host together with the rest.
					objects[hostid].Add(rev_bar.Id.Value);
					ThisExtension.Revit.Parameters.SetHostId(host, rev_bar);
					this.progress.Step();
				}

				// BarOnTop and BarBase are used as barlist indices, and only the upper bound is
				// checked. Only instances created as beams are changed. The top bar gets end
				// elevation 3 and the column id, while the base bar gets both elevations 0 and the
				// beam id.
				foreach (BarOffset offset in this.structure.BarsOffsets)
				{
					Int32 barid = offset.BarOnTop;
					if (barid < barlist.Count)
					{
						FamilyInstance fi = barlist[barid];
						if (fi.StructuralType == StructuralType.Beam)
						{
							SetParameter(fi, BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, 0);      // zero start offset
							SetParameter(fi, BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, 3);      // c.g. end offset
							SetParameter(fi, BuiltInParameter.ELEM_CATEGORY_PARAM_MT, constructionIdColumn);
						}
					}
					barid = offset.BarBase;
					if (barid < barlist.Count)
					{
						FamilyInstance fi = barlist[barid];
						if (fi.StructuralType == StructuralType.Beam)
						{
							SetParameter(fi, BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, 0);      // zero start offset
							SetParameter(fi, BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, 0);      // zero end offset
							SetParameter(fi, BuiltInParameter.ELEM_CATEGORY_PARAM_MT, constructionIdBeam);
						}
					}
					this.progress.Step();
				}
				if (!ThisExtension.Revit.IsArchitecture)
				{
					// Supports are visited only outside Architecture. For each support whose node
					// has bars, the loop walks those bars until it reaches a column. Every support
					// advances the progress by one step, whether or not its node is found.
					foreach (Support support in this.structure.Supports)
					{
						if (nlist.ContainsKey(support.Node))
						{
							List<Int32> barids = nlist[support.Node];
							FamilyInstance fi;
							foreach (Int32 barid in barids)
							{
								fi = barlist[barid];
								if (fi.StructuralType == StructuralType.Column)
								{
									Bar bar = this.structure.Bars[barid];
									break;
								}
							}
						}
						this.progress.Step();
					}
				}
				for (Int32 i = 0; i < this.structure.Bars.Count; i++)
				{
					// This relies on barlist and structure.Bars sharing the same index. Only bars
					// whose family type is beam are extended.
					if (((SectionMaterialParamsRevit)this.structure.Bars[i].SectionMaterial).FamilyType == SectionMaterialUsageHint.beam)
					{
						FamilyInstance fi = barlist[i];
						this.ExtendBeam(fi);
					}
					this.progress.Step();
				}

				return;
			}
			catch (Exception e)
			{
				// Any exception ends generation early. Its message is queued, and the elements
				// created so far stay recorded under the new host.
				this.ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.REX_ModuleDescription, e.Message, REXErrorLevel.Error);
				return;
			}
			finally
			{
				// Runs on both return paths. It hides the progress, saves the parameters to the
				// host, then shows any queued errors once and clears them.
				this.progress.Hide();
				this.ThisExtension.Revit.Parameters.SaveToHost(host);
				if (this.ThisMainExtension.System.SystemBase.Errors.Is)
				{
					this.ThisMainExtension.System.SystemBase.Errors.Show(true, this.ThisMainExtension.MainControl());
					this.ThisMainExtension.System.SystemBase.Errors.Clear();
				}
			}
		}

		private void SetLevel()
		{
			// Picks the first level whose elevation equals the insertion height within REXGeometry
			// tolerance. If none matches, a new level is created at that height.
			level = null;
			IList<Element> levelssarr = REXGeometryRvt.FilterElements(this.ThisExtension.Revit.ActiveDocument, new Type[] { typeof(Autodesk.Revit.DB.Level) });
			// Converted with ToUI in the same way as the bar node coordinates, so the level and
			// the created points use the same units.
			double pointzref = ToUI((double)this.ThisMainExtension.DataFrame3D.ProjectOptions.InsertionPointZ);

			foreach (Element elem in levelssarr)
			{
				Autodesk.Revit.DB.Level lvl = elem as Autodesk.Revit.DB.Level;
				if (REXGeometry.IsEqual(lvl.Elevation, pointzref))
				{
					level = lvl;
					break;
				}
			}
			if (level == null)
			{
				// the are no level with Elevation value as z coordinate of insertion point - create the new one
				level = Autodesk.Revit.DB.Level.Create(this.doc, pointzref);
			}
		}

		/// <summary>
		/// Returns true when there is nothing to extend. Otherwise it returns the AND of the four
		/// SetParameter results.
		/// </summary>
		private bool ExtendBeam(FamilyInstance beam)
		{
			// extend Beam in u direction (local cs) for half of profile's height
			bool extended = true;
			double SBCW = beam.get_Parameter(BuiltInParameter.STRUCTURAL_SECTION_COMMON_WIDTH).AsDouble();
			double SSCW = beam.get_Parameter(BuiltInParameter.FAMILY_SECTION_COMMON_WIDTH).AsDouble();
			// Example: a structural width of 0.5 and a family width of 0.3 give delta 0.1, which
			// is added to both RX proxy values.
			double delta = (((double)SBCW) - SSCW) * 0.5;
			if (delta > REXGeometry.EpsilonDouble)
			{
				double prx0 = REXGeometryRvt.GetParameterDbl(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RX_AXIS_END0) + delta;
				double prx1 = REXGeometryRvt.GetParameterDbl(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RX_AXIS_END1) + delta;
				extended = SetParameter(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RX_AXIS_END0, prx0);
				extended &= SetParameter(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RX_AXIS_END1, prx1);
				// The RY proxy values are read and written back as they are.
				double pry0 = REXGeometryRvt.GetParameterDbl(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RY_AXIS_END0);
				double pry1 = REXGeometryRvt.GetParameterDbl(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RY_AXIS_END1);
				extended &= SetParameter(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RY_AXIS_END0, pry0);
				extended &= SetParameter(beam, BuiltInParameter.STRUCTURAL_BEAM_PROXY_RY_AXIS_END1, pry1);
			}
			return extended;

		}

		public bool OnClear(out bool Implemented)
		{
			// Implemented is set to true before any early return, so the caller always sees the
			// method as implemented.
			Implemented = true;
			#region delete objects if exists
			// With no host in the selection the method returns true and deletes nothing.
			hostid = GetHostIdFromSelection();
			if (hostid >= 0)
			{
				Autodesk.Revit.DB.Element host = GetElementById(hostid);
				// The host's stored parameters are loaded before objects is read, and a missing
				// host or a failed load returns false without deleting anything.
				if (host == null || !ThisExtension.Revit.Parameters.LoadFromHost(host))
				{
					return false;
				}
				if (this.objects.ContainsKey(hostid))
				{
					// Progress counts one step per recorded element. The entry is removed only
					// after every delete succeeds; on an exception the error is queued and false
					// is returned.
					this.progress.Steps = this.objects[hostid].Count;
					this.progress.Header = Strings.Texts.DeletingElements;
					this.progress.Show(this.ThisExtension.GetWindowForParent());
					try
					{
						foreach (long l in this.objects[hostid])
						{
							Int32 intl = (Int32)l;
							DeleteObject(intl);
							this.progress.Step();
						}
						this.objects.Remove(hostid);
					}
					catch (Exception e)
					{
						this.ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.REX_ModuleDescription, e.Message, REXErrorLevel.Error);
						return false;
					}
					finally
					{
						this.progress.Hide();
					}
				}
			}
			#endregion
			return true;
		}

		public void OnClose()
		{
			if (this.mng != null)
			{
				try
				{
					// Errors while disposing are swallowed so that closing is never blocked by the
					// dialog.
					this.mng.DisposeContentDialog();
				}
				catch
				{ }
			}
		}

		internal void ShowContentGeneratorDialog()
		{
			// Preselects the sections Profiles currently uses. After the dialog closes, whatever
			// is selected replaces Profiles' DB sections.
			settings.SectionDBSettings.SelectedElements.Clear();
			Profiles.Instance.DBSectionNames.ForEach(name => settings.SectionDBSettings.SelectedElements.Add(Profiles.Instance.DBSectionsDict[name]));
			settings.SectionDBSettings.Visible = true;

			mng.ShowContentDialog(settings, this.ThisMainExtension.GetWindowForParent());

			List<REXFamilyType> sections = new List<REXFamilyType>(settings.SectionDBSettings.SelectedElements);
			Profiles.Instance.InitDBSections(sections);
		}

		#endregion //IREXExtension

		#region IREXExtensionControl

		public void OnSetDialogs()
		{
			// Shows errors queued earlier, for example by OnCreate, once and then clears them.
			if (this.ThisMainExtension.System.SystemBase.Errors.Is)
			{
				this.ThisMainExtension.System.SystemBase.Errors.Show(true, this.ThisMainExtension.MainControl());
				this.ThisMainExtension.System.SystemBase.Errors.Clear();
			}
		}

		#endregion //IREXExtensionControl

		#region IREXExtensionMenu

		public void OnCreateDialogs()
		{
		}

		#endregion //IREXExtensionMenu

		#region IREXExtensionData

		public void OnSetData()
		{
		}

		public void OnShowResults()
		{
		}

		public void OnActivateLayout(REXLayoutItem LItem, bool Activate)
		{
		}

		public void OnErrorSelected(REXErrorsEventArgs e)
		{
		}

		public bool OnCanRun()
		{
			return true;
		}

		public bool OnCanClose()
		{
			return true;
		}

		public bool OnCanClose(REXCanCloseType Type)
		{
			return true;
		}

		public void OnPreferencesChanged()
		{
		}

		public string OnGetText(string Name)
		{
			return "";
		}

		public object OnCommand(ref REXCommand CommandStruct)
		{
			return null;
		}

		public object OnEvent(ref REXEvent EventStruct)
		{
			return null;
		}

		#endregion // IREXExtensionData

		#region IREXExtensionEvents

		public void OnUpdateDialogs()
		{
		}

		public bool OnDataLoad()
		{
			return true;
		}

		public void OnDataLoaded(bool Result)
		{
		}

		public bool OnDataSave()
		{
			return true;
		}

		public void OnDataSaved(bool Result)
		{
		}

		public bool OnLoadTemplate()
		{
			return true;
		}

		public bool OnSaveTemplate()
		{
			return true;
		}

		#endregion // IREXExtensionEvents

		#region Generate and create elements

		/// <summary>
		/// Generate REVIT model element - family instance that uses material name and family (type) name to get appropriate data to create.
		/// </summary>
		/// <param name="bar">Bar object with description</param>
		/// <returns>Created family instance</returns>
		private FamilyInstance GenerateBar(Bar bar)
		{
			// The family symbol is resolved in this order: an exact key in FamiliesDict; otherwise
			// a DB section symbol from the content generator, which a match on the short name can
			// still replace; and finally the default family for the bar's type.
			SectionMaterialParamsRevit rvtsm = bar.SectionMaterial as SectionMaterialParamsRevit;
			if (rvtsm == null)
				throw new Exception(Strings.Texts.SectionOrMaterialNull);
			FamilySymbol fsym = null;
			if (!Profiles.Instance.FamiliesDict.ContainsKey(rvtsm.Family))
			{
				if (Profiles.Instance.DBSectionsDict.ContainsKey(rvtsm.Family))
				{
					REXFamilyType_DBSection rexFamilyTypeDB = new REXFamilyType_DBSection(Profiles.Instance.DBSectionsDict[rvtsm.Family]);
					rexFamilyTypeDB.ElementType = EElementType.Beam;
					if (rvtsm.FamilyType == SectionMaterialUsageHint.column)
						rexFamilyTypeDB.ElementType = EElementType.Column;
					fsym = this.rvt.GetElement(rexFamilyTypeDB, ECategoryType.GenericModel) as FamilySymbol;
				}
				// ime mozda bez tacnog imena familije, vec u formatu: Generic 400x400 (457kg/m)
				// proveri da li sadrzi opisnu grupu
				if (rvtsm.Family.Contains("("))
				{
					// Example: "Generic 400x400 (457kg/m)" has "(" at index 16, so Substring(0,
					// 15) gives "Generic 400x400". The first FamiliesDict key that contains it and
					// also contains "Column" or "Beam" for the matching type is taken.
					String shortname = rvtsm.Family.Substring(0, rvtsm.Family.IndexOf("(") - 1);  // - 1 zbog razmaka pre
					if (shortname.Length > 0)
					{
						// trazi po delovima imena, shortname moze biti u proizvoljnom delu kompletnog imena
						foreach (String key in Profiles.Instance.FamiliesDict.Keys)
						{
							if (key.Contains(shortname))
							{
								if (rvtsm.FamilyType == SectionMaterialUsageHint.column && key.Contains("Column") ||
								   rvtsm.FamilyType == SectionMaterialUsageHint.beam && key.Contains("Beam"))
								{
									fsym = Profiles.Instance.FamiliesDict[key];
									break;
								}
							}
						}
					}
				}
			}
			else
			{
				fsym = Profiles.Instance.FamiliesDict[rvtsm.Family];
			}
			// The bar's Family and Material names are overwritten with the defaults, so the bar
			// data afterwards carries the names that were actually used.
			if (fsym == null)
			{
				// ni ime ni opis nisu poklapaju - default ime prema vrsti konstruktivne forme 
				rvtsm.Family = Profiles.Instance.DefaultFamilyName(rvtsm.FamilyType);
				fsym = Profiles.Instance.FamiliesDict[rvtsm.Family];
			}
			if (!Profiles.Instance.MaterialsDict.ContainsKey(rvtsm.Material))
			{
				rvtsm.Material = Profiles.Instance.DefaultMaterialName;
			}
			Material material = Profiles.Instance.MaterialsDict[rvtsm.Material];
			var start = structure.Nodes[bar.N0].Point;
			var end = structure.Nodes[bar.N1].Point;
			// Node coordinates are converted with ToUI before they are handed to Revit.
			XYZ StartPoint = new(ToUI(start.X), ToUI(start.Y), ToUI(start.Z));
			XYZ EndPoint = new(ToUI(end.X), ToUI(end.Y), ToUI(end.Z));
			switch (rvtsm.FamilyType)
			{
				case SectionMaterialUsageHint.column:
					// Columns run from N0 to N1. Beams, and any other type, get EndPoint as their
					// start, so their curve runs from N1 to N0.
					return GenerateColumn(StartPoint, EndPoint, bar.Gamma, fsym, material);
				case SectionMaterialUsageHint.beam:
					return GenerateBeam(EndPoint, StartPoint, bar.Gamma, fsym, material, bar.Releases);
				default:
					return GenerateBeam(EndPoint, StartPoint, bar.Gamma, fsym, material, bar.Releases);
			}
		}

		/// <summary>
		/// Generate column family with geometry parameters and specific structural settings.
		/// </summary>
		/// <param name="start">Start point coordinates of the column</param>
		/// <param name="end">End point coordinates of the column</param>
		/// <param name="gamma">Roatation in local coordinates</param>
		/// <param name="fsym">Family symbol that define cross section</param>
		/// <param name="material">Material of column</param>
		/// <returns></returns>
		private FamilyInstance GenerateColumn(XYZ start, XYZ end, double gamma,
							  FamilySymbol fsym, Material material)
		{
			// A symbol has to be activated before an instance of it can be placed.
			fsym.Activate();
			FamilyInstance column = doc.Create.NewFamilyInstance(start, fsym, this.level, Autodesk.Revit.DB.Structure.StructuralType.Column);
			SetParameter(column, BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, level.Id);
			// Base and top both reference the same level, and the heights are stored as offsets
			// from it. Example: a level at 3.0 with z from 3.0 to 6.0 gives base offset 0 and top
			// offset 3.0.
			SetParameter(column, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, end.Z - level.Elevation);
			SetParameter(column, BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, level.Id);
			SetParameter(column, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, start.Z - level.Elevation);
			SetParameter(column, BuiltInParameter.STRUCTURAL_FORCE_CATEGORY, new ElementId(-2));
			// Writes the material id into the first parameter whose data type is a material
			// reference.
			SetParameter(column, SpecTypeId.Reference.Material, material);
			RotateColumn(column, start, end, gamma);
			return column;
		}

		/// <summary>
		/// Generate beam family with geometry parameters and specific structural settings.
		/// </summary>
		/// <param name="start">Start point coordinates of the beam</param>
		/// <param name="end">End point coordinates of the beam</param>
		/// <param name="gamma">Roatation in local coordinates</param>
		/// <param name="fsym">Family symbol that define cross section</param>
		/// <param name="material">Material of beam</param>
		/// <param name="releases">Data object for start and end release values for beam object</param>
		/// <returns></returns>
		private FamilyInstance GenerateBeam(XYZ start, XYZ end, double gamma, FamilySymbol fsym,
							Material material, BarReleases releases)
		{
			fsym.Activate();
			FamilyInstance beam = doc.Create.
					NewFamilyInstance(start, fsym, this.level, Autodesk.Revit.DB.Structure.StructuralType.Beam);
			// The instance is placed at a point, and its location curve is then replaced by a line
			// from start to end. Line.CreateBound throws when the two points are too close
			// together.
			LocationCurve lc = beam.Location as LocationCurve;
			Autodesk.Revit.DB.Line newLine = Autodesk.Revit.DB.Line.CreateBound(start, end);
			lc.Curve = newLine;
			#region beam settings
			SetParameter(beam, BuiltInParameter.STRUCTURAL_END_RELEASE_TYPE, 3);	// user defined end release
			// Each release flag becomes 1 when true and 0 otherwise.
			SetParameter(beam, BuiltInParameter.STRUCTURAL_END_RELEASE_MX, releases.endRx == true ? 1 : 0);   // end release Mx
			SetParameter(beam, BuiltInParameter.STRUCTURAL_END_RELEASE_MY, releases.endRy == true ? 1 : 0);   // end release My
			SetParameter(beam, BuiltInParameter.STRUCTURAL_END_RELEASE_MZ, releases.endRz == true ? 1 : 0);   // end release Mz
			SetParameter(beam, BuiltInParameter.STRUCTURAL_START_RELEASE_TYPE, 3);	// user defined start release
			SetParameter(beam, BuiltInParameter.STRUCTURAL_START_RELEASE_MX, releases.beginRx == true ? 1 : 0); // start release Mx
			SetParameter(beam, BuiltInParameter.STRUCTURAL_START_RELEASE_MY, releases.beginRy == true ? 1 : 0); // start release My
			SetParameter(beam, BuiltInParameter.STRUCTURAL_START_RELEASE_MZ, releases.beginRz == true ? 1 : 0); // start release Mz
			SetParameter(beam, BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, level.Id);
			SetParameter(beam, BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION, 0);		// beam relative start offset (hz)
			SetParameter(beam, BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION, 1);		// beam relative end offset (hz)
			SetParameter(beam, SpecTypeId.Reference.Material, material);
			SetParameter(beam, BuiltInParameter.ELEM_CATEGORY_PARAM_MT, new ElementId(-3));
			#endregion
			RotateBeam(beam, start, end, gamma);
			return beam;
		}

		/// <summary>
		/// Load boundary condition families if needed from the module's Families folder.
		/// </summary>
		/// <returns></returns>
		private bool CheckAndLoadBoundaryConditions()
		{
			// Only the first call tries to load. Later calls return true even if that first
			// attempt failed.
			if (this.boundaryConditionChecked)
				return true;
			this.boundaryConditionChecked = true;

			string windir = new REXEnvironment(REXConst.ENG_DedicatedVersionName).GetModulePath(REXEnvironment.PathType.System, this.ThisExtension.ThisApplication.Context.Name);
			// The boundary-condition families are read from the Families folder under the module's
			// system path.
			string extdir = windir + "\\Families";
			StructuralSettings strSettings = StructuralSettings.GetStructuralSettings(this.ThisExtension.Revit.ActiveDocument);
			bool ok = true;
			string eMsg = "";
			try
			{
				ok = LoadBoundaryCondition(FamilyFixed, extdir, strSettings);
				ok &= LoadBoundaryCondition(FamilyPinned, extdir, strSettings);
				ok &= LoadBoundaryCondition(FamilyRoller, extdir, strSettings);
				ok &= LoadBoundaryCondition(FamilyVariable, extdir, strSettings);
			}
			catch (Exception e)
			{
				ok = false;
				eMsg = e.Message;
			}
			if (!ok)
			{
				// eMsg is empty unless an exception was caught, so a plain load failure is
				// reported with an empty detail.
				Profiles.Instance.AddError(string.Format(Strings.Texts.CannotLoadFamily, eMsg));
			}
			return ok;
		}

		private bool LoadBoundaryCondition(string name, string dir, StructuralSettings strSettings)
		{
			ElementId id = GetBoundaryCondition(name, strSettings);
			// A slot that already points to an element that still exists is left alone and counts
			// as success.
			if (id == null || this.ThisExtension.Revit.ActiveDocument.GetElement(id) == null)
			{
				string filePath = Path.Combine(dir, name + ".rfa");
				#region get symbol from path
				if (File.Exists(filePath))
				{
					// The first FamilySymbol of the loaded family is stored in the slot. The
					// method returns false when the file is missing, the load fails, or the family
					// has no symbols.
					if (!doc.LoadFamily(filePath, out Family family) || family == null)
					{
						return false;
					}
					else
					{
						ElementId symbolId;
						foreach (ElementId x in family.GetFamilySymbolIds())
						{
							symbolId = x;
							FamilySymbol symbol = family.Document.GetElement(symbolId) as FamilySymbol;
							if (symbol != null)
							{
								this.SetBoundaryCondition(name, strSettings, symbol.Id);
								return true;
							}
						}
					}
				}
				#endregion
				return false;
			}
			return true;
		}

		private ElementId GetBoundaryCondition(string name, StructuralSettings strSettings)
		{
			switch (name)
			{
				case FamilyFixed:
					return strSettings.BoundaryConditionFamilySymbolFixed;
				case FamilyPinned:
					return strSettings.BoundaryConditionFamilySymbolPinned;
				case FamilyRoller:
					return strSettings.BoundaryConditionFamilySymbolRoller;
				case FamilyVariable:
					return strSettings.BoundaryConditionFamilySymbolUserDefined;
			}
			// Unknown names give null, which LoadBoundaryCondition treats as a missing condition.
			return null;
		}

		private void SetBoundaryCondition(string name, StructuralSettings strSettings, ElementId boundaryCond)
		{
			switch (name)
			{
				case FamilyFixed:
					strSettings.BoundaryConditionFamilySymbolFixed = boundaryCond;
					break;
				case FamilyPinned:
					strSettings.BoundaryConditionFamilySymbolPinned = boundaryCond;
					break;
				case FamilyRoller:
					strSettings.BoundaryConditionFamilySymbolRoller = boundaryCond;
					break;
				case FamilyVariable:
					strSettings.BoundaryConditionFamilySymbolUserDefined = boundaryCond;
					break;
			}
		}

		/// <summary>
		/// Rotate column if the gamma angle is different from zero.
		/// </summary>
		/// <param name="column">Revit object of the column</param>
		/// <param name="start">Point defines start of the rotation axis</param>
		/// <param name="end">Point defines end of the rotation axis</param>
		/// <param name="gamma">Angle value</param>
		private void RotateColumn(FamilyInstance column, XYZ start, XYZ end, double gamma)
		{
			// PI/2 - zbog zamene osa
			gamma += PI_05;
			// Because PI_05 is added first, a gamma of 0 still rotates the column by π/2 about its
			// own axis. Rotation is skipped only when gamma equals -π/2.
			if (!REXGeometry.IsZero(gamma))
			{
				Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
				ElementTransformUtils.RotateElement(doc, column.Id, line, gamma);
			}
		}

		/// <summary>
		/// Rotate beam if the gamma angle is different from zero.
		/// </summary>
		/// <param name="beam">Revit object of the beam</param>
		/// <param name="start">Point defines start of the rotation axis</param>
		/// <param name="end">Point defines end of the rotation axis</param>
		/// <param name="gamma">Angle value</param>
		private void RotateBeam(FamilyInstance beam, XYZ start, XYZ end, double gamma)
		{
			if (!REXGeometry.IsZero(gamma))
			{
				// Vertical beams are rotated about their own axis. All other beams take gamma
				// through the bend-direction angle parameter.
				if (IsVertical(start, end))
				{
					Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
					ElementTransformUtils.RotateElement(doc, beam.Id, line, gamma);
				}
				else
				{
					SetParameter(beam, BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE, gamma);
				}
			}
		}

		private bool IsVertical(XYZ start, XYZ end)
		{
			// True only when the direction points straight up, with normalized Z ≈ 1. A beam
			// pointing straight down gives -1 and is not treated as vertical.
			return REXGeometry.IsEqual(new XYZ(end.X, end.Y, end.Z).Subtract(start).Normalize().Z, 1);
		}

		/// <summary>
		/// Set parameter that uses built-in parameter and ElementId value.
		/// </summary>
		/// <param name="argElem">Element that uses parameter</param>
		/// <param name="argBuiltInPara">Built-in parameter descriptor</param>
		/// <param name="argValue">Value of the parameter as ElementId</param>
		/// <returns>Operation result</returns>
		private static bool SetParameter(Element argElem,
					BuiltInParameter argBuiltInPara,
					ElementId argValue)
		{
			// Returns false when the parameter is missing, read-only, or not stored as an
			// ElementId. Otherwise it returns the result of Set.
			bool resultToReturn = false;
			Parameter oParam = argElem.get_Parameter(argBuiltInPara);
			if (null != oParam)
			{
				if ((!oParam.IsReadOnly) && (oParam.StorageType == StorageType.ElementId))
				{
					resultToReturn = oParam.Set(argValue);
				}
			}
			return resultToReturn;
		}

		/// <summary>
		/// Set parameter that uses built-in parameter and double value.
		/// </summary>
		/// <param name="argElem">Element that uses parameter</param>
		/// <param name="argBuiltInPara">Built-in parameter descriptor</param>
		/// <param name="argValue">Value of the parameter as double</param>
		/// <returns>Operation result</returns>
		private static bool SetParameter(Element argElem,
					BuiltInParameter argBuiltInPara,
					double argValue)
		{
			// Only Double storage is accepted here. An int argument, such as the literal 0 or 3
			// used above, binds to the int overload instead and so requires Integer storage.
			bool resultToReturn = false;
			Parameter oParam = argElem.get_Parameter(argBuiltInPara);
			if (null != oParam)
			{
				if ((!oParam.IsReadOnly) && (oParam.StorageType == StorageType.Double))
				{
					resultToReturn = oParam.Set(argValue);
				}
			}
			return resultToReturn;
		}

		/// <summary>
		/// Set parameter that uses built-in parameter and int value.
		/// </summary>
		/// <param name="argElem">Element that uses parameter</param>
		/// <param name="argBuiltInPara">Built-in parameter descriptor</param>
		/// <param name="argValue">Value of the parameter as int</param>
		/// <returns>Operation result</returns>
		private static bool SetParameter(Element argElem,
					BuiltInParameter argBuiltInPara,
					int argValue)
		{
			// Returns false when the parameter is missing, read-only, or not stored as an Integer.
			bool resultToReturn = false;
			Parameter oParam = argElem.get_Parameter(argBuiltInPara);
			if (null != oParam)
			{
				if ((!oParam.IsReadOnly) && (oParam.StorageType == StorageType.Integer))
				{
					resultToReturn = oParam.Set(argValue);
				}
			}
			return resultToReturn;
		}

		/// <summary>
		/// Set parameter that uses String name and ElementId value.
		/// </summary>
		/// <param name="argElem">Element that uses parameter</param>
		/// <param name="parName">Name of the parameter</param>
		/// <param name="argValue">Value of the parameter as ElementId</param>
		/// <returns>Operation result</returns>
		private static bool SetParameter(Element argElem,
					String parName,
					ElementId argValue)
		{
			bool result = false;
			// Names are compared without regard to case. The first writable match is set, and true
			// is returned whatever Set reports.
			foreach (Parameter param in argElem.Parameters)
			{
				if (param.IsReadOnly)
					continue;
				if (param.Definition.Name.ToLower().Equals(parName.ToLower()))
				{
					param.Set(argValue);
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Set parameter that uses String name and double value.
		/// </summary>
		/// <param name="argElem">Element that uses parameter</param>
		/// <param name="parName">Name of the parameter</param>
		/// <param name="value">Value of the parameter as double</param>
		/// <returns>Operation result</returns>
		private static bool SetParameter(Element argElem,
					String parName,
					double value)
		{
			bool result = false;
			// Same rule as the ElementId overload: the first writable parameter whose name
			// matches, compared without regard to case, is set, and the result is always true once
			// a match is found.
			foreach (Parameter param in argElem.Parameters)
			{
				if (param.IsReadOnly)
					continue;
				if (param.Definition.Name.ToLower().Equals(parName.ToLower()))
				{
					param.Set(value);
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Set parameter that uses ForgeTypeId and Material value.
		/// </summary>
		/// <param name="argElement">Element that uses parameter</param>
		/// <param name="parType">Data type of the parameter</param>
		/// <param name="mat">Value of the parameter as Material</param>
		/// <returns>Operation result</returns>
		private static bool SetParameter(Element argElement, ForgeTypeId parType, Material mat)
		{
			// Takes the first parameter whose data type equals parType, without checking whether
			// it is read-only. It returns the result of Set, or false if no parameter matches.
			System.Collections.IEnumerator paramSetEnum = argElement.Parameters.GetEnumerator();
			paramSetEnum.Reset();
			while (paramSetEnum.MoveNext())
			{
				Parameter Para = paramSetEnum.Current as Parameter;
				if (Para.Definition.GetDataType() == parType)
				{
					ElementId id = mat.Id;
					return Para.Set(id);
				}
			}
			return false;
		}
		#endregion

		#region Length units conversion
		public double ToBase(double unit)
		{
			// Converts a length from interface units to base units through the extension's Units.
			unit = base.ThisExtension.Units.BaseFromInterface(unit, EUnitType.Length);
			return unit;
		}

		public XYZ ToBase(XYZ xyz)
		{
			return new XYZ(ToBase(xyz.X), ToBase(xyz.Y), ToBase(xyz.Z));
		}

		public double ToUI(double unit)
		{

			// Converts a length through Units.Interface, passing the current product type. The XYZ
			// overloads apply this to each component.
			unit = base.ThisExtension.Units.Interface(unit, EUnitType.Length,
				base.ThisExtension.Context.Product.Type);
			return unit;
		}

		public XYZ ToUI(XYZ xyz)
		{
			return new XYZ(ToUI(xyz.X), ToUI(xyz.Y), ToUI(xyz.Z));
		}

		public double ToDisplay(double unit)
		{
			unit = base.ThisExtension.Units.Display(unit, EUnitType.Length);
			return unit;
		}

		#endregion


		#region Object references (Element)

		private long GetHostIdFromSelection()
		{
			// check if selection consist of elements that has the same host id
			UIDocument uiDoc = new UIDocument(doc);
			// Each selected element resolves to its stored host id. When that id is negative or
			// the parameter state is NotExist or Removed, the element's own id is used instead.
			// The first one that resolves to a beam or column instance wins.
			ICollection<ElementId> collectedIds = uiDoc.Selection.GetElementIds();
			var listresult = collectedIds.ToList();
			foreach (ElementId elemId in listresult)
			{
				var rvtElem = uiDoc.Document.GetElement(elemId);
				// This local hostid hides the field of the same name, so the field is set only
				// through the method's return value.
				long hostid = ThisExtension.Revit.Parameters.GetHostId(rvtElem);
				var parameterState = this.ThisExtension.Revit.Parameters.State(rvtElem);
				if (hostid < 0 || parameterState == REXParameter.ParameterState.NotExist || parameterState == REXParameter.ParameterState.Removed)
				{
					hostid = rvtElem.Id.Value;
				}
				FamilyInstance reference = this.GetElementById(hostid) as FamilyInstance;
				if (reference != null)
				{
					if (reference.StructuralType == StructuralType.Beam || reference.StructuralType == StructuralType.Column)
					{
						return hostid;
					}
				}
			}
			return -1;
		}

		private bool LoadObjectsFromHost(long id)
		{
			// Returns false when the data is not initialized, the element is not a beam or column
			// instance, or it is not tagged with this extension's name. Otherwise it returns the
			// result of LoadFromHost.
			if (this.ThisMainExtension.GetData().Mode == REXExtensionData.DataMode.NotInitialized)
				return false;
			List<Element> elems = new List<Element>();
			bool loaded = false;
			FamilyInstance rvtbar = this.GetElementById(id) as FamilyInstance;
			if (rvtbar == null)
				return false;
			if (rvtbar.StructuralType != StructuralType.Beam &&
				rvtbar.StructuralType != StructuralType.Column)
				return false;
			if (this.ThisExtension.Revit.Parameters.GetExtensionsIdFromElement(rvtbar, ref elems).Contains(
				this.ThisApplication.Context2.Extension.Name))
			{
				loaded = this.ThisExtension.Revit.Parameters.LoadFromHost(rvtbar);
			}
			return loaded;
		}

		private void DeleteObject(int objectid)
		{

			List<Element> elems = new List<Element>();
			Element rvtobj = this.GetElementById(objectid);
			// Only elements tagged with this extension's name are deleted. Recorded ids whose
			// elements are gone or no longer tagged are skipped.
			if (rvtobj != null && this.ThisExtension.Revit.Parameters.GetExtensionsIdFromElement(rvtobj, ref elems).Contains(
				this.ThisApplication.Context2.Extension.Name))
			{
				doc.Delete(rvtobj.Id);
			}
		}

		Element GetElementById(long id)
		{
			ElementId eid = new ElementId(id);
			return doc.GetElement(eid);
		}
		#endregion //Referece object

		/// <summary>
		/// Read from the current extension data on every access. It maps a host element id to the
		/// ids of the elements created under that host.
		/// </summary>
		Dictionary<Int64, List<Int64>> objects => ((Data)ThisMainExtension.GetData()).ObjectIdDict;
	}
	#endregion //ExtensionRevit
}
