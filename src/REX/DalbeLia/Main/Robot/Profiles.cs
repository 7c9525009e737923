/*
 * Keeps one shared catalogue of the label names available in a Robot project: bar sections, steel
 * materials, slab thicknesses, slab materials and nodal supports. Each catalogue is a sorted list
 * plus a default that, after Update, is a member of its list or empty. Update refills every list
 * from the project. The Provide methods only check these cached lists, so Update has to run before
 * them. For bar sections and supports, a Provide method can also create and store a missing label
 * in Robot and append its name. Support labels are also indexed by their release flags and
 * stiffness values, so a support described only by values can be matched to an existing label or
 * to a newly named one.
 */
using RobotOM;
using System.Collections.Generic;
using System;

namespace REX.DalbeLia.Main.Robot
{
    class Profiles
    {
        /// <summary>
        /// Backing field for Instance, created lazily on first access; the private constructor
        /// leaves Instance as the only way to get an object.
        /// </summary>
        static Profiles instance = null;

        static public string ItemMore { get { return Instance.itemMore; } }

        /// <summary>
        /// Filled once in the constructor from the Texts.More resource and exposed through the
        /// static ItemMore property.
        /// </summary>
        private string itemMore = "";
        private List<string> barProfiles = new List<string>();
        private string barProfilesDefault = "";
        private List<string> barMaterials = new List<string>();
        private string barMaterialsDefault = "";
        private List<string> panelThickness = new List<string>();
        private string panelThicknessDefault = "";
        private List<string> panelMaterials = new List<string>();
        private string panelMaterialsDefault = "";
        private List<string> supportTypes = new List<string>();
        private string supportTypesDefault = "";

        /// <summary>
        /// Maps a support's value description to the first label name found with those values, so
        /// lookups by description avoid rescanning Robot labels; keys compare with
        /// SupportTypeParamsCommon's own equality.
        /// </summary>
        Dictionary<SupportTypeParamsCommon, string> cachedSupportCommonRepresentation = new Dictionary<SupportTypeParamsCommon, string>();

        private Profiles()
        { 
            itemMore = REX.DalbeLia.Resources.Strings.Texts.More;
        }

        /// <summary>
        /// Rebuilds all five catalogues. Interactive and ResultsFreeze are saved, switched off
        /// while labels are read and created, and put back to their saved values at the end.
        /// </summary>
        public void Update(RobotApplication Robot)
        {
            int interactive = Robot.Interactive;
            Robot.Interactive = 0;

            RobotLabelServer labels = Robot.Project.Structure.Labels;
            bool freez = Robot.Project.Structure.ResultsFreeze;
            Robot.Project.Structure.ResultsFreeze = false;

            UpdateBarProfiles(labels);
            UpdateBarMaterials(Robot, labels);

            UpdatePanelThickness(labels);
            UpdatePanelMaterials(Robot, labels);

            UpdateSupportTypes(Robot, labels);


            Robot.Project.Structure.ResultsFreeze = freez;
            Robot.Interactive = interactive;
        }

        /// <summary>
        /// Lists nodal support labels, caches each label's value description, sorts the names and
        /// then picks a default. If the least rigid support found is not in the list, the first
        /// sorted name is used, or "" when there are no supports.
        /// </summary>
        private void UpdateSupportTypes(RobotApplication robot, RobotLabelServer labels)
        {
            supportTypes.Clear();
            cachedSupportCommonRepresentation.Clear();
            // Robot name arrays are indexed from 1 to Count inclusive.
            for (int i = 1; i <= labels.GetAvailableNames(IRobotLabelType.I_LT_NODAL_SUPPORT).Count; i++)
            {
                string labelName = labels.GetAvailableNames(IRobotLabelType.I_LT_NODAL_SUPPORT).Get(i).ToString();
                supportTypes.Add(labelName);

                SupportTypeParamsCommon commonRepr = GetSupportCommonRepresentation(robot, labelName);
                // When several labels share the same values, the one that comes first in Robot's
                // name order stays cached, not the first one after sorting.
                if (!cachedSupportCommonRepresentation.ContainsKey(commonRepr))
                {
                    cachedSupportCommonRepresentation.Add(commonRepr, labelName);
                }
            }

            supportTypes.Sort();
            supportTypesDefault = FindLeastRigidSupport(robot);
            if (!supportTypes.Contains(supportTypesDefault))
            {

                if (supportTypes.Count > 0)
                    supportTypesDefault = supportTypes[0];
                else
                    supportTypesDefault = "";
            }
        }

        /// <summary>
        /// Any nonzero Robot flag counts as Fixed; only 0 means Released. So 2 reads as Fixed and
        /// is written back as 1 by DirectionReleasingToInt.
        /// </summary>
        private SupportTypeParamsCommon.DirectionReleasing IntToDirectionReleasing(int i)
        {
            switch (i)
            {
                case 0:
                    return SupportTypeParamsCommon.DirectionReleasing.Released;
                default:
                    return SupportTypeParamsCommon.DirectionReleasing.Fixed;
            }
        }

        /// <summary>
        /// Default slab material falls through up to four candidates, each taken only if the
        /// previous one is not in the list: the project preference, the same text upper-cased, the
        /// label server's slab-material default, then the first sorted name or "".
        /// </summary>
        private void UpdatePanelMaterials(RobotApplication Robot, RobotLabelServer labels)
        {
            panelMaterials.Clear();
            for (int i = 1; i <= labels.GetAvailableNames(IRobotLabelType.I_LT_SLAB_MATERIAL).Count; i++)
                panelMaterials.Add(labels.GetAvailableNames(IRobotLabelType.I_LT_SLAB_MATERIAL).Get(i).ToString());

            panelMaterials.Sort();

            panelMaterialsDefault = Robot.Project.Preferences.Materials.GetDefault(IRobotMaterialType.I_MT_SLAB);
            if (!panelMaterials.Contains(panelMaterialsDefault))
            {
                // Example: a preference of "concrete" is not listed but "CONCRETE" is, so
                // "CONCRETE" becomes the default.
                panelMaterialsDefault = panelMaterialsDefault.ToUpper();
            }
            if (!panelMaterials.Contains(panelMaterialsDefault))
            {
                panelMaterialsDefault = labels.GetDefault(IRobotLabelType.I_LT_SLAB_MATERIAL);
            }

            if (!panelMaterials.Contains(panelMaterialsDefault))
            {
                if (panelMaterials.Count > 0)
                    panelMaterialsDefault = panelMaterials[0];
                else
                    panelMaterialsDefault = "";
            }
        }

        /// <summary>
        /// Slab thickness default is the label server's default when listed, otherwise the first
        /// sorted name, or "" for an empty list.
        /// </summary>
        private void UpdatePanelThickness(RobotLabelServer labels)
        {
            panelThickness.Clear();
            for (int i = 1; i <= labels.GetAvailableNames(IRobotLabelType.I_LT_SLAB_THICKNESS).Count; i++)
                panelThickness.Add(labels.GetAvailableNames(IRobotLabelType.I_LT_SLAB_THICKNESS).Get(i).ToString());

            panelThickness.Sort();

            panelThicknessDefault = labels.GetDefault(IRobotLabelType.I_LT_SLAB_THICKNESS);
            if (!panelThickness.Contains(panelThicknessDefault))
            {
                if (panelThickness.Count > 0)
                    panelThicknessDefault = panelThickness[0];
                else
                    panelThicknessDefault = "";
            }
        }

        /// <summary>
        /// Steel material names come from LoadSteelMaterials rather than from slab labels. The
        /// default then follows the same fallback as panel materials, whose third candidate here is
        /// the label server's slab-material default.
        /// </summary>
        private void UpdateBarMaterials(RobotApplication Robot, RobotLabelServer labels)
        {
            barMaterials.Clear();
            string[] steelMaterials = new string[1];
            Common.Robot.Tools.RobotDataManagers.LoadSteelMaterials(ref steelMaterials, Robot);

            foreach (string steelMaterial in steelMaterials)
                barMaterials.Add(steelMaterial);

            barMaterials.Sort();

            barMaterialsDefault = Robot.Project.Preferences.Materials.GetDefault(IRobotMaterialType.I_MT_STEEL);
            if (!barMaterials.Contains(barMaterialsDefault))
            {
                barMaterialsDefault = barMaterialsDefault.ToUpper();
            }
            if (!barMaterials.Contains(barMaterialsDefault))
            {
                barMaterialsDefault = labels.GetDefault(IRobotLabelType.I_LT_SLAB_MATERIAL);
            }
            if (!barMaterials.Contains(barMaterialsDefault))
            {
                if (barMaterials.Count > 0)
                    barMaterialsDefault = barMaterials[0];
                else
                    barMaterialsDefault = "";
            }
        }

        /// <summary>
        /// Only non-concrete sections are kept. A section is skipped when its label or section data
        /// can't be obtained.
        /// </summary>
        private void UpdateBarProfiles(RobotLabelServer labels)
        {
            barProfiles.Clear();
            for (int i = 1; i <= labels.GetAvailableNames(IRobotLabelType.I_LT_BAR_SECTION).Count; i++)
            {
                string sSectionName = labels.GetAvailableNames(IRobotLabelType.I_LT_BAR_SECTION).Get(i);
                // A label object is created only to read the section's IsConcrete flag; it is not
                // stored here.
                IRobotLabel oSectionLabel = labels.Create(IRobotLabelType.I_LT_BAR_SECTION, sSectionName);
                if (oSectionLabel != null)
                {
                    IRobotBarSectionData oSection = (IRobotBarSectionData)oSectionLabel.Data;
                    if (oSection != null)
                    {
                        if (!oSection.IsConcrete)
                            barProfiles.Add(sSectionName);
                    }
                }
            }

            barProfiles.Sort();

            barProfilesDefault = labels.GetDefault(IRobotLabelType.I_LT_BAR_SECTION);
            if (!barProfiles.Contains(barProfilesDefault))
            {
                if (barProfiles.Count > 0)
                    barProfilesDefault = barProfiles[0];
                else
                    barProfilesDefault = "";
            }
        }
#region Properties

        /// <summary>
        /// Lazily creates the single shared object. Its lists stay empty and its defaults "" until
        /// Update is called on it.
        /// </summary>
        static public Profiles Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Profiles();
                }
                return instance;
            }
        }

        /// <summary>
        /// The lists are returned by reference, so callers see later changes made by Update and by
        /// names appended by the Provide methods.
        /// </summary>
        public List<string> BarProfiles { get => barProfiles; }
        public string BarProfilesDefault { get => barProfilesDefault; }

        public List<string> BarMaterials { get => barMaterials; }
        public string BarMaterialsDefault { get => barMaterialsDefault; }

        public List<string> PanelThickness { get => panelThickness; }
        public string PanelThicknessDefault { get => panelThicknessDefault; }

        public List<string> PanelMaterials { get => panelMaterials; }
        public string PanelMaterialsDefault { get => panelMaterialsDefault; }

        public List<string> SupportTypes { get => supportTypes; }
        public string SupportTypesDefault { get => supportTypesDefault; }
#endregion


        /// <summary>
        /// Runs the matching Provide method for every name in each group of the set; the individual
        /// true/false results are not collected.
        /// </summary>
        internal void ProvideLabelsInRobot(RobotApplication robot, LabelsSet labelsSet)
        {
            foreach (string section in labelsSet.sections)
            {
                ProvideBarProfileInRobot(robot, section);
            }
            foreach (string sectionMaterial in labelsSet.sectionMaterials)
            {
                ProvideBarMaterialInRobot(robot, sectionMaterial);
            }
            foreach (string thicknes in labelsSet.slabThickneses)
            {
                ProvideThicknessInRobot(robot, thicknes);
            }
            foreach (string slabMaterial in labelsSet.slabMaterials)
            {
                ProvideSlabMaterialInRobot(robot, slabMaterial);
            }
            foreach (string support in labelsSet.supports)
            {
                ProvideSupportTypeInRobot(robot, support);
            }
        }

        /// <summary>
        /// Returns true when the section is already listed, already exists in Robot, or can be
        /// created there. Names added here are appended, so the list is no longer sorted until the
        /// next Update.
        /// </summary>
        internal bool ProvideBarProfileInRobot(RobotApplication robot, string barProfile)
        {
            if (barProfiles.Contains(barProfile))
                return true;

            RobotLabelServer labels = robot.Project.Structure.Labels;
            // A nonzero Exist result means Robot already has the label; the name is only added to
            // the cache.
            if (labels.Exist(IRobotLabelType.I_LT_BAR_SECTION, barProfile) != 0)
            {
                barProfiles.Add(barProfile);
                return true;
            }

            IRobotLabel label = labels.Create(IRobotLabelType.I_LT_BAR_SECTION, barProfile);

            if (label == null)
                return false;

            IRobotBarSectionData sectionData = (IRobotBarSectionData)label.Data;
            if (sectionData == null)
                return false;

            // A created section whose shape type is NONE did not resolve to a real section, so the
            // label is deleted and false is returned.
            if (sectionData.ShapeType == IRobotBarSectionShapeType.I_BSST_NONE)
            {
                labels.Delete(IRobotLabelType.I_LT_BAR_SECTION, barProfile);
                return false;
            }

            barProfiles.Add(barProfile);
            labels.Store(label);
            return true;
        }
        /// <summary>
        /// Only checks the cached support names; no label is created for a name.
        /// </summary>
        internal bool ProvideSupportTypeInRobot(RobotApplication robot, string supportType)
        {
            return supportTypes.Contains(supportType);
        }

        /// <summary>
        /// Returns the support label with the smallest GetRigidityCount below 100, and prefers
        /// Robot's default support on a tie. Example: A has 3, B has 2, default C has 2, so C is
        /// returned. If nothing scores below 100, "" is returned.
        /// </summary>
        internal string FindLeastRigidSupport(RobotApplication robot)
        {
            RobotLabelServer labels = robot.Project.Structure.Labels;
            RobotNamesArray namesArr = labels.GetAvailableNames(IRobotLabelType.I_LT_NODAL_SUPPORT);

            int minRigidity = 100;
            string leastRigidSupportName = "";
            for (int i = 1; i <= namesArr.Count; i++)
            {
                string supportName = namesArr.Get(i).ToString();
                IRobotLabel label = labels.Create(IRobotLabelType.I_LT_NODAL_SUPPORT, supportName);
                IRobotNodeSupportData supportData = label == null ? null : (IRobotNodeSupportData)label.Data;
                // A label without readable support data scores int.MaxValue, so it can never be
                // chosen.
                int rigidity = supportData == null ? int.MaxValue : GetSupportDataCommonRepresentation(supportData).GetRigidityCount();
                if (rigidity < minRigidity)
                {
                    minRigidity = rigidity;
                    leastRigidSupportName = supportName;
                }
            }

            string defaultSupportName = labels.GetDefault(IRobotLabelType.I_LT_NODAL_SUPPORT);
            IRobotLabel defSupportLabel = labels.Create(IRobotLabelType.I_LT_NODAL_SUPPORT, defaultSupportName);
            IRobotNodeSupportData defSupportData = defSupportLabel == null ? null : (IRobotNodeSupportData)defSupportLabel.Data;
            int defRigidity = defSupportData == null ? int.MaxValue : GetSupportDataCommonRepresentation(defSupportData).GetRigidityCount();
            // Using <= lets the default support replace an equally rigid one found in the loop.
            if (defRigidity <= minRigidity)
            {
                minRigidity = defRigidity;
                leastRigidSupportName = defaultSupportName;
            }

            return leastRigidSupportName;
        }

        /// <summary>
        /// Finds or creates a support label matching the given values. The cache is tried first,
        /// then every existing label is compared by value, and only then is a new label made. Found
        /// and created names are cached so the next request for the same values is answered from
        /// the cache.
        /// </summary>
        internal bool ProvideSupportTypeInRobot(RobotApplication robot, out string supportType, SupportTypeParamsCommon commonRepresentation)
        {
            supportType = FindCachedSupportWithGivenCommonRepresentation(commonRepresentation);
            if (supportType == null)
            {
                RobotLabelServer labels = robot.Project.Structure.Labels;
                RobotNamesArray namesArr = labels.GetAvailableNames(IRobotLabelType.I_LT_NODAL_SUPPORT);
                for (int i = 1; i <= namesArr.Count; i++)
                {
                    string supportName = namesArr.Get(i).ToString();
                    IRobotLabel label = labels.Create(IRobotLabelType.I_LT_NODAL_SUPPORT, supportName);
                    IRobotNodeSupportData supportData = label == null ? null : (IRobotNodeSupportData)label.Data;
                    if (GetSupportDataCommonRepresentation(supportData).Equals(commonRepresentation))
                    {
                        supportType = supportName;
                        AddCachedSupportWithGivenCommonRepresentation(commonRepresentation, supportType);
                        break;
                    }
                }

                if (supportType == null)
                {
                    string newLabelNamePrefix = REX.DalbeLia.Resources.Strings.Texts.Support;
                    // The new name is the Support resource prefix plus the smallest free index
                    // from 1. With suffixes 1 and 2 already taken, suffix 3 is used.
                    int i = 1;
                    string newLabelName = newLabelNamePrefix + i;
                    while (labels.Exist(IRobotLabelType.I_LT_NODAL_SUPPORT, newLabelName) != 0)
                    {
                        i++;
                        newLabelName = newLabelNamePrefix + i;
                    }
                    IRobotLabel label = labels.Create(IRobotLabelType.I_LT_NODAL_SUPPORT, newLabelName);
                    // False is returned when Robot gives no label or no support data; supportType
                    // is then the unused candidate name, not null.
                    if (label == null)
                        return false;
                    IRobotNodeSupportData labelData = (IRobotNodeSupportData)label.Data;
                    if (labelData == null) return false;
                    SetSupportDataFromCommonRepresentation(commonRepresentation, labelData);
                    // The label is stored in Robot before its name is appended to supportTypes and
                    // cached, so a failed creation leaves the lists unchanged.
                    labels.Store(label);
                    supportTypes.Add(newLabelName);
                    supportType = newLabelName;
                    AddCachedSupportWithGivenCommonRepresentation(commonRepresentation, supportType);
                }
            }
            return supportType != null;
        }

        /// <summary>
        /// Writes the six release flags to UX..RZ and the six values to AX..AZ (translations) and
        /// BX..BZ (rotations). This is the inverse of GetSupportDataCommonRepresentation.
        /// </summary>
        private void SetSupportDataFromCommonRepresentation(SupportTypeParamsCommon commonRepresentation, IRobotNodeSupportData labelData)
        {
            labelData.UX = DirectionReleasingToInt(commonRepresentation.relUX);
            labelData.UY = DirectionReleasingToInt(commonRepresentation.relUY);
            labelData.UZ = DirectionReleasingToInt(commonRepresentation.relUZ);
            labelData.RX = DirectionReleasingToInt(commonRepresentation.relRX);
            labelData.RY = DirectionReleasingToInt(commonRepresentation.relRY);
            labelData.RZ = DirectionReleasingToInt(commonRepresentation.relRZ);
            labelData.AX = commonRepresentation.valUX;
            labelData.AY = commonRepresentation.valUY;
            labelData.AZ = commonRepresentation.valUZ;
            labelData.BX = commonRepresentation.valRX;
            labelData.BY = commonRepresentation.valRY;
            labelData.BZ = commonRepresentation.valRZ;
        }

        /// <summary>
        /// Released becomes 0 and every other value becomes 1.
        /// </summary>
        private int DirectionReleasingToInt(SupportTypeParamsCommon.DirectionReleasing directionReleasing)
        {
            switch (directionReleasing)
            {
                case SupportTypeParamsCommon.DirectionReleasing.Released: return 0;
                default: return 1;
            }
        }

        /// <summary>
        /// Both callers reach this only after the cache lookup for the same key returned null.
        /// </summary>
        private void AddCachedSupportWithGivenCommonRepresentation(SupportTypeParamsCommon commonRepresentation, string supportType)
        {
            cachedSupportCommonRepresentation.Add(commonRepresentation, supportType);
        }

        /// <summary>
        /// Returns the cached label name for these values, or null when none is cached.
        /// </summary>
        private string FindCachedSupportWithGivenCommonRepresentation(SupportTypeParamsCommon commonRepresentation)
        {
            string supp = null;
            if (cachedSupportCommonRepresentation.TryGetValue(commonRepresentation, out supp))
                return supp;
            return null;
        }

        /// <summary>
        /// Bar materials are only checked against the list loaded by Update; nothing is created in
        /// Robot.
        /// </summary>
        internal bool ProvideBarMaterialInRobot(RobotApplication robot, string barMaterial)
        {
            return barMaterials.Contains(barMaterial);
        }

        /// <summary>
        /// Thickness names are only checked against the cached list.
        /// </summary>
        internal bool ProvideThicknessInRobot(RobotApplication robot, string thickness)
        {
            return panelThickness.Contains(thickness);
        }

        /// <summary>
        /// Slab material names are only checked against the cached list.
        /// </summary>
        internal bool ProvideSlabMaterialInRobot(RobotApplication robot, string slabMaterial)
        {
            return panelMaterials.Contains(slabMaterial);
        }

        /// <summary>
        /// Returns null when the label or its support data can't be obtained, otherwise the label's
        /// values converted to the common form.
        /// </summary>
        internal SupportTypeParamsCommon GetSupportCommonRepresentation(RobotApplication robot, string supportLabel)
        {
            IRobotLabel label = robot.Project.Structure.Labels.Create(IRobotLabelType.I_LT_NODAL_SUPPORT, supportLabel);
            IRobotNodeSupportData data = label == null ? null : (IRobotNodeSupportData)label.Data;
            return data == null ? null : GetSupportDataCommonRepresentation(data);
        }

        /// <summary>
        /// Reads the support's six flags through IntToDirectionReleasing and copies the AX..BZ
        /// values unchanged.
        /// </summary>
        private SupportTypeParamsCommon GetSupportDataCommonRepresentation(IRobotNodeSupportData data)
        {
            return new SupportTypeParamsCommon
            {
                relUX = IntToDirectionReleasing(data.UX),
                relUY = IntToDirectionReleasing(data.UY),
                relUZ = IntToDirectionReleasing(data.UZ),
                relRX = IntToDirectionReleasing(data.RX),
                relRY = IntToDirectionReleasing(data.RY),
                relRZ = IntToDirectionReleasing(data.RZ),
                valUX = data.AX,
                valUY = data.AY,
                valUZ = data.AZ,
                valRX = data.BX,
                valRY = data.BY,
                valRZ = data.BZ,
            };
        }

        /// <summary>
        /// Reads the active section databases from the application reached through DataFactory, not
        /// from a parameter, and copies their names into a new list.
        /// </summary>
        internal List<string> GetSectionsDatabases()
        {
            List<string> databases = new List<string>();
            RobotSectionDatabaseList robDbList = ((RobotApplication)DataFactory.Factory.ThisExtension.Robot.RobotApplication).Project.Preferences.SectionsActive;
            for (int i = 1; i <= robDbList.Count; i++)
                databases.Add(robDbList.Get(i));
            return databases;
        }

        /// <summary>
        /// Adds each given database to the active list unless Find reports it present; a Find
        /// result of 0 or less counts as absent.
        /// </summary>
        internal void LoadSectionsDatabases(List<string> databases)
        {
            RobotSectionDatabaseList robDbList = ((RobotApplication)DataFactory.Factory.ThisExtension.Robot.RobotApplication).Project.Preferences.SectionsActive;
            foreach (string database in databases)
            {
                if (robDbList.Find(database) <= 0)
                {
                    robDbList.Add(database);
                }
            }
        }
    }
}
