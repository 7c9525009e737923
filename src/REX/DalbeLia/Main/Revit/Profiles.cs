/*
 * Builds and holds, in one shared instance, the lists of structural families, materials, support
 * types and database sections, and translates names between these lists and a common form.
 * Initialize must run first, because it stores the command data and extension that the Init
 * methods and AddError use. It then fills support types, materials and families in that order. The
 * column and beam lists stay sorted because GetSectionFromCommon searches them by binary search. A
 * lookup that misses falls back to a default name; in the From-common direction it also records an
 * error on the extension.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.REX.Framework;

using REX.Common.Revit.Geometry;
using REX.ContentGenerator.Converters;
using REX.ContentGenerator.Families;
using REX.DalbeLia.Resources.Strings;

namespace REX.DalbeLia.Main.Revit
{
	public class Profiles
	{
		private const string NONE = "None";
		private const string DEFAULT_COLUMN = "Concrete Rectangle Column";
		private const string DEFAULT_BEAM = "Concrete Rectangle";

		/// <summary>
		/// Set when InitFamilies put a default name into a list without a matching family symbol;
		/// the matching Create method can then add that symbol to FamiliesDict under the name.
		/// </summary>
		private bool defaultBeamAdded = false;
		private bool defaultColumnAdded = false;

		#region Singleton
		private static Profiles instance;
		public static Profiles Instance
		{
			get
			{
				// Created on first access; the constructor only allocates empty collections, so
				// the instance holds no data until Initialize runs.
				if (instance == null)
					instance = new Profiles();
				return instance;
			}
		}
		private Profiles()
		{
			SupportTypes = new List<string>();
			MaterialsDict = new Dictionary<string, Material>();
			MaterialNames = new List<string>();
			DefaultMaterialName = NONE;
			FamiliesDict = new Dictionary<string, FamilySymbol>();
			ColumnNames = new List<string>();
			BeamNames = new List<string>();
			DBSectionsDict = new Dictionary<string, REXFamilyType_DBSection>();
			DBSectionNames = new List<string>();
        }
		#endregion

		ExternalCommandData cmdData;
		IREXRegionalSettings regSettings;
		Extension ThisMainExtension;

		internal void Initialize(Extension Ext)
		{
			ThisMainExtension = Ext;
			cmdData = ThisMainExtension.Revit.CommandData();
			regSettings = ThisMainExtension.Preferences.PreferencesBase2.RegionalSettings;
			InitSupportTypes();
			InitMaterials();
			InitFamilies();
		}

		internal void InitFamilies()
		{
			FamiliesDict.Clear();
			ColumnNames.Clear();
			BeamNames.Clear();

			// Each family type is keyed "Family:Type", so family "F" with type "T" gives "F:T".
			// Only the first type with a given key is kept, and types outside structural columns
			// and framing reach the continue and are never stored.
			foreach (Family family in REXGeometryRvt.FilterElements(cmdData.Application.ActiveUIDocument.Document, typeof(Family)))
				foreach (ElementId etyp in family.GetFamilySymbolIds())
                {
					FamilySymbol ft = family.Document.GetElement(etyp) as FamilySymbol;
					if (ft != null)
					{
						string name = ft.Family.Name + ":" + ft.Name;
						if (!FamiliesDict.ContainsKey(name))
						{
							BuiltInCategory cat = (BuiltInCategory)ft.Category.Id.Value;
							if (cat == BuiltInCategory.OST_StructuralColumns)
								ColumnNames.Add(name);
							else if (cat == BuiltInCategory.OST_StructuralFraming)
								BeamNames.Add(name);
							else continue;
							FamiliesDict.Add(name, ft);
						}
					}
				}//...foreach(Family, FamilySymbols, ft)

			// With no column types in the document, the list still gets the default name, while
			// FamiliesDict gets no entry for it.
			if (ColumnNames.Count == 0)
			{
				ColumnNames.Add(DEFAULT_COLUMN);
				defaultColumnAdded = true;
			}
			if (BeamNames.Count == 0)
			{
				BeamNames.Add(DEFAULT_BEAM);
				defaultBeamAdded = true;
			}
			// Required, because GetSectionFromCommon uses BinarySearch on both lists and that
			// gives wrong answers on unsorted data.
			ColumnNames.Sort();
			BeamNames.Sort();
		}//...InitFamilies()

		internal void InitMaterials()
		{
			MaterialsDict.Clear();
			MaterialNames.Clear();
			DefaultMaterialName = NONE;
			FilteredElementCollector collector = new FilteredElementCollector(cmdData.Application.ActiveUIDocument.Document);
			collector.OfClass(typeof(Material));
			FilteredElementIterator iterator = collector.GetElementIterator();
			iterator.Reset();
			while (iterator.MoveNext())
			{
				Material mat = iterator.Current as Material;
				StructuralAssetClass materialType = REXGeometryRvt.GetStructuralMaterialType(mat);

				// Only materials whose structural asset class is wood, metal or concrete are
				// listed; a later material with an already listed name is ignored.
				if (materialType == StructuralAssetClass.Wood || materialType == StructuralAssetClass.Metal || materialType == StructuralAssetClass.Concrete)
				{
					if (!MaterialsDict.ContainsKey(mat.Name))
					{
						MaterialsDict.Add(mat.Name, mat);
						MaterialNames.Add(mat.Name);
						// The default becomes the first metal material in collector order. Without
						// one, the first listed material of any class is used; with no materials,
						// it stays "None".
						if (DefaultMaterialName.Equals(NONE))
						{
							if (materialType == StructuralAssetClass.Metal)
							{
								DefaultMaterialName = mat.Name;
							}
						}
					}
				}
			}
			if (DefaultMaterialName.Equals(NONE) && MaterialNames.Count > 0)
				DefaultMaterialName = MaterialNames[0];
		}

		internal void InitSupportTypes()
		{
			// Order matters: indexes 0, 1 and 2 must match FixedSupportType, PinnedSupportType and
			// RollerSupportType.
			SupportTypes.Clear();
			SupportTypes.Add(Texts.Support_Fixed);
			SupportTypes.Add(Texts.Support_Pinned);
			SupportTypes.Add(Texts.Support_Roller);
		}


		internal void InitDBSections(List<REXFamilyType> families)
		{
			DBSectionNames.Clear();
			DBSectionsDict.Clear();
			foreach (REXFamilyType family in families)
			{
				REXFamilyType_DBSection fs = family as REXFamilyType_DBSection;
				if (fs != null)
				{
					// Section "S" from database "D" gives "S (D)"; on duplicates the first family
					// is kept.
					string name = fs.Parameters.GetName() + " (" + fs.Parameters.DBName + ")";
					if (!DBSectionsDict.ContainsKey(name))
					{
						DBSectionsDict.Add(name, fs);
						DBSectionNames.Add(name);
					}
				}
			}
			DBSectionNames.Sort();
		}

		internal string GetMaterialAsCommon(string matname)
		{
			Material material;
			// A known key returns the stored material's name, which equals the key because entries
			// are keyed by name.
			if (!MaterialsDict.TryGetValue(matname, out material))
				return DefaultMaterialName;
			else return material.Name;
		}

		internal string GetSectionAsCommon(string secname)
		{
			FamilySymbol fs;
			// A family key maps to its type name alone, so "F:T" gives "T". A database section key
			// maps to the section name without the database suffix, and anything else maps to the
			// default beam name.
			if (!FamiliesDict.TryGetValue(secname, out fs))
			{
				REXFamilyType_DBSection sec;
				if (!DBSectionsDict.TryGetValue(secname, out sec))
					return DefaultBeamName;
				return sec.Parameters.GetName();
			}
			else return fs.Name;
		}

		internal string GetMaterialFromCommon(string commonMatName)
		{
			// Only an exact listed name passes; otherwise the error is recorded once and the
			// default material is substituted.
			if (!MaterialsDict.ContainsKey(commonMatName))
			{
				AddError(string.Format("{0}: {1}",Texts.MaterialNotFound,commonMatName));
				return DefaultMaterialName;
			}
			return commonMatName;
		}

		internal string GetSectionFromCommon(string commonSecName, out SectionMaterialUsageHint SecHint)
		{
			// The hint stays beam unless the trimmed name is found in ColumnNames.
			SecHint = SectionMaterialUsageHint.beam;
			string name = commonSecName.Trim();
			if (BeamNames.BinarySearch(name) < 0)
			{
				if (ColumnNames.BinarySearch(name) >= 0)
				{
					SecHint = SectionMaterialUsageHint.column;
				}
				else
				{
					if (!FamiliesDict.ContainsKey(name))
					{
						// Names in neither list are matched case-insensitively against section
						// names, and the full "S (D)" key is returned with the beam hint. If that
						// also fails, an error is recorded and the default beam name is used.
						foreach (KeyValuePair<string, REXFamilyType_DBSection> f in DBSectionsDict)
						{
							if (f.Value.Parameters.GetName().ToLower().Equals(name.ToLower()))
								return f.Key;
						}
						AddError(string.Format("{0}: {1}", Texts.FamilyNotFound, commonSecName));
						name = DefaultBeamName;
					}
				}
			}
			return name;
		}

		public List<string> SupportTypes
		{
			private set;
			get;
		}
		/// <summary>
		/// Gives -1 only for a null list, which the constructor prevents; otherwise it is index 0,
		/// the fixed support.
		/// </summary>
		public int DefaultSupportType { get { return (SupportTypes == null) ? -1 : FixedSupportType; } }
		public int FixedSupportType { get { return 0; } }
		public int PinnedSupportType { get { return 1; } }
		public int RollerSupportType { get { return 2; } }

		internal Dictionary<string, Material> MaterialsDict
		{
			private set;
			get;
		}
		internal List<string> MaterialNames
		{
			private set;
			get;
		}
		internal string DefaultMaterialName
		{
			private set;
			get;
		}
		internal Dictionary<string, FamilySymbol> FamiliesDict
		{
			private set;
			get;
		}
		internal List<string> ColumnNames
		{
			private set;
			get;
		}
		internal List<string> BeamNames
		{
			private set;
			get;
		}
		internal string DefaultFamilyName(SectionMaterialUsageHint familyType)
		{
			return familyType == SectionMaterialUsageHint.column ? DefaultColumnName : DefaultBeamName;
		}

		/// <summary>
		/// The first name after sorting is the default; "None" comes back only for an empty list or
		/// an empty first entry.
		/// </summary>
		internal string DefaultColumnName { get { return (ColumnNames.Count < 1 || String.IsNullOrEmpty(ColumnNames[0])) ? NONE : ColumnNames[0]; } }
		internal string DefaultBeamName { get { return (BeamNames.Count < 1 || String.IsNullOrEmpty(BeamNames[0])) ? NONE : BeamNames[0]; } }
		internal bool DefaultColumnFamilyAdded { get { return defaultColumnAdded; } }
		internal bool DefaultBeamFamilyAdded { get { return defaultBeamAdded; } }
		/// <summary>
		/// Builds a non-tapered concrete rectangular column with h 0.3 and b 0.2 and converts it to
		/// a family symbol. The symbol is stored under the default column name, replacing any
		/// existing entry.
		/// </summary>
		internal void CreateDefaultColumnFamily()
		{
			RVTFamilyConverter familyConverter = new RVTFamilyConverter(cmdData, true);
			REXFamilyType_ParamSection rex_fam = new REXFamilyType_ParamSection();
			rex_fam.ElementType = EElementType.Column;
			rex_fam.Material = EMaterial.Concrete;
			rex_fam.Parameters.SectionType = ESectionType.Rectangle;
			rex_fam.Parameters.Tapered = false;
			rex_fam.Parameters.Dimensions.h = 0.3;
			rex_fam.Parameters.Dimensions.b = 0.2;
			rex_fam.Parameters.CalculataMainAxisAndCharacteristics();
			rex_fam.TypeName = DEFAULT_COLUMN;
			FamilySymbol fs = familyConverter.GetElement(rex_fam) as FamilySymbol;
			FamiliesDict[DEFAULT_COLUMN] = fs;
		}
		/// <summary>
		/// Mirrors CreateDefaultColumnFamily, but builds a beam and stores it under the default
		/// beam name.
		/// </summary>
		internal void CreateDefaultBeamFamily()
		{
			RVTFamilyConverter familyConverter = new RVTFamilyConverter(cmdData, true);
			REXFamilyType_ParamSection rex_fam = new REXFamilyType_ParamSection();
			rex_fam.ElementType = EElementType.Beam;
			rex_fam.Material = EMaterial.Concrete;
			rex_fam.Parameters.SectionType = ESectionType.Rectangle;
			rex_fam.Parameters.Tapered = false;
			rex_fam.Parameters.Dimensions.h = 0.3;
			rex_fam.Parameters.Dimensions.b = 0.2;
			rex_fam.Parameters.CalculataMainAxisAndCharacteristics();
			rex_fam.TypeName = DEFAULT_BEAM;
			FamilySymbol fs = familyConverter.GetElement(rex_fam) as FamilySymbol;
			FamiliesDict[DEFAULT_BEAM] = fs;
		}

		internal Dictionary<string, REXFamilyType_DBSection> DBSectionsDict
		{
			private set;
			get;
		}
		internal List<string> DBSectionNames
		{
			private set;
			get;
		}
		internal void AddError(string err)
		{
			// The text serves as both key and description and is added only when no description
			// exists for it yet, so a repeated message is recorded once.
			if (string.IsNullOrEmpty(ThisMainExtension.System.SystemBase.Errors.GetDescription(err)))
				ThisMainExtension.System.SystemBase.Errors.AddError(err, err, null);
		}
	}

}
