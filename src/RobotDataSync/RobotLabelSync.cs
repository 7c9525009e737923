/*
 * Caches, for one Robot project, sorted lists of label names (non-concrete bar sections, steel
 * materials, panel thicknesses, materials and supports) along with a default for each. It also
 * finds or creates labels on request. The one shared instance comes from GetInstance, and
 * SyncLabels must run before the getters or Has checks give useful answers, because those only
 * read the lists it last filled. Support labels are also indexed by their release and stiffness
 * parameters, so TryGetSupportName can reuse a label with equal parameters or create a new
 * numbered one. Getters hand out the live lists, so anything a caller changes in them changes this
 * cache.
 */
using REX.Common;
using REX.Common.Robot;
using REX.Common.Robot.Tools;
using REX.DalbeLia;
using REX.DalbeLia.Resources.Strings;
using RobotOM;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RobotDataSync
{
    /// <summary>
    /// Lazily created singleton with no locking, so every caller shares the lists and defaults
    /// until the next SyncLabels reloads them.
    /// </summary>
    internal class RobotLabelSync
    {
        private static RobotLabelSync instance;

        /// <summary>
        /// Keys are matched by SupportTypeParamsCommon's own equality, so labels with equal
        /// parameters share one entry, which holds the name read first.
        /// </summary>
        private Dictionary<SupportTypeParamsCommon, string> supportNamesByParams = new Dictionary<SupportTypeParamsCommon, string>();

        private RobotLabelSync()
        {
            // Field initializers run before the constructor body, so this localized text replaces
            // the empty string set on the field declaration.
            this.defaultLabel = Texts.More;
        }

        public static string GetDefaultLabel()
        {
            return RobotLabelSync.GetInstance().defaultLabel;
        }

        public void SyncLabels(RobotApplication robotApp)
        {
            // Interactive is saved and switched off while labels are read, then set back to the
            // saved value at the end.
            int interactive = robotApp.Interactive;
            robotApp.Interactive = 0;
            RobotLabelServer labels = robotApp.Project.Structure.Labels;
            // ResultsFreeze gets the same save, clear and restore treatment around the loads.
            bool resultsFreeze = robotApp.Project.Structure.ResultsFreeze;
            robotApp.Project.Structure.ResultsFreeze = false;
            // Each Load method clears and refills only its own list and default, so none of them
            // depends on another's result.
            this.LoadSections(labels);
            this.LoadSteelMaterials(robotApp, labels);
            this.LoadPanelLabels(labels);
            this.LoadMaterialLabels(robotApp, labels);
            this.LoadSupportNames(robotApp, labels);
            robotApp.Project.Structure.ResultsFreeze = resultsFreeze;
            robotApp.Interactive = interactive;
        }

        private void LoadSupportNames(RobotApplication robotApp, RobotLabelServer labels)
        {
            this.supportNames.Clear();
            this.supportNamesByParams.Clear();
            // Robot name arrays are 1-based, which is why the loop runs from 1 to Count inclusive.
            RobotNamesArray availableNames = labels.GetAvailableNames(IRobotLabelType.I_LT_SUPPORT);
            for (int i = 1; i <= availableNames.Count; i++)
            {
                string text = availableNames.Get(i).ToString();
                this.supportNames.Add(text);
                SupportTypeParamsCommon supportTypeParamsCommon = this.ReadSupportParams(robotApp, text);
                // When several labels carry equal parameters, only the first name listed is kept
                // as the lookup for those parameters.
                if (!this.supportNamesByParams.ContainsKey(supportTypeParamsCommon))
                {
                    this.supportNamesByParams.Add(supportTypeParamsCommon, text);
                }
            }
            // The sort puts names in default string order, so index 0 is the fallback used when no
            // better default is found.
            this.supportNames.Sort();
            // The default is the support whose GetRigidityCount() value is lowest. If that name is not in the
            // list, the first sorted name is used, or an empty string when there are no supports.
            this.defaultSupportName = this.FindCheapestSupportName(robotApp);
            if (!this.supportNames.Contains(this.defaultSupportName))
            {
                if (this.supportNames.Count > 0)
                {
                    this.defaultSupportName = this.supportNames[0];
                    return;
                }
                this.defaultSupportName = "";
            }
        }

        /// <summary>
        /// Any nonzero Robot flag counts as Fixed and only 0 counts as Released; ToRobotReleaseFlag
        /// does the reverse, writing 0 or 1.
        /// </summary>
        private SupportTypeParamsCommon.DirectionReleasing ToDirectionReleasing(int flag)
        {
            if (flag != 0)
            {
                return SupportTypeParamsCommon.DirectionReleasing.Fixed;
            }
            return SupportTypeParamsCommon.DirectionReleasing.Released;
        }

        private void LoadMaterialLabels(RobotApplication robotApp, RobotLabelServer labels)
        {
            this.materialLabelNames.Clear();
            RobotNamesArray availableNames = labels.GetAvailableNames(IRobotLabelType.I_LT_MATERIAL);
            for (int i = 1; i <= availableNames.Count; i++)
            {
                this.materialLabelNames.Add(availableNames.Get(i).ToString());
            }
            this.materialLabelNames.Sort();
            // The default is chosen in order: the project's concrete material preference, then
            // that name in upper case (because Contains is case-sensitive), then the label
            // server's material default, then the first sorted name, then an empty string. For
            // example, a preference of "c25" with only "C25" in the list ends up as "C25".
            this.defaultMaterialLabel = robotApp.Project.Preferences.Materials.GetDefault(IRobotMaterialType.I_MT_CONCRETE);
            if (!this.materialLabelNames.Contains(this.defaultMaterialLabel))
            {
                this.defaultMaterialLabel = this.defaultMaterialLabel.ToUpper();
            }
            if (!this.materialLabelNames.Contains(this.defaultMaterialLabel))
            {
                this.defaultMaterialLabel = labels.GetDefault(IRobotLabelType.I_LT_MATERIAL);
            }
            if (!this.materialLabelNames.Contains(this.defaultMaterialLabel))
            {
                if (this.materialLabelNames.Count > 0)
                {
                    this.defaultMaterialLabel = this.materialLabelNames[0];
                    return;
                }
                this.defaultMaterialLabel = "";
            }
        }

        /// <summary>
        /// Fills panel thickness names; the default is the label server's own default if that name
        /// is listed, otherwise the first sorted name, otherwise an empty string.
        /// </summary>
        private void LoadPanelLabels(RobotLabelServer labels)
        {
            this.panelLabelNames.Clear();
            RobotNamesArray availableNames = labels.GetAvailableNames(IRobotLabelType.I_LT_PANEL_THICKNESS);
            for (int i = 1; i <= availableNames.Count; i++)
            {
                this.panelLabelNames.Add(availableNames.Get(i).ToString());
            }
            this.panelLabelNames.Sort();
            this.defaultPanelLabel = labels.GetDefault(IRobotLabelType.I_LT_PANEL_THICKNESS);
            if (!this.panelLabelNames.Contains(this.defaultPanelLabel))
            {
                if (this.panelLabelNames.Count > 0)
                {
                    this.defaultPanelLabel = this.panelLabelNames[0];
                    return;
                }
                this.defaultPanelLabel = "";
            }
        }

        private void LoadSteelMaterials(RobotApplication robotApp, RobotLabelServer labels)
        {
            this.steelMaterialNames.Clear();
            // The array is passed by reference, so the helper can replace it with one of any
            // length; every entry it leaves is copied into the list.
            string[] array = new string[1];
            RobotDataManagers.LoadSteelMaterials(ref array, robotApp);
            foreach (string item in array)
            {
                this.steelMaterialNames.Add(item);
            }
            this.steelMaterialNames.Sort();
            // Uses the same fallback order as LoadMaterialLabels, starting from the steel
            // preference; its third step still uses the general material label default.
            this.defaultMaterialName = robotApp.Project.Preferences.Materials.GetDefault(IRobotMaterialType.I_MT_STEEL);
            if (!this.steelMaterialNames.Contains(this.defaultMaterialName))
            {
                this.defaultMaterialName = this.defaultMaterialName.ToUpper();
            }
            if (!this.steelMaterialNames.Contains(this.defaultMaterialName))
            {
                this.defaultMaterialName = labels.GetDefault(IRobotLabelType.I_LT_MATERIAL);
            }
            if (!this.steelMaterialNames.Contains(this.defaultMaterialName))
            {
                if (this.steelMaterialNames.Count > 0)
                {
                    this.defaultMaterialName = this.steelMaterialNames[0];
                    return;
                }
                this.defaultMaterialName = "";
            }
        }

        private void LoadSections(RobotLabelServer labels)
        {
            this.nonConcreteSections.Clear();
            RobotNamesArray availableNames = labels.GetAvailableNames(IRobotLabelType.I_LT_BAR_SECTION);
            for (int i = 1; i <= availableNames.Count; i++)
            {
                string array = availableNames.Get(i);
                // Create builds a label object only so its data can be read; only names whose
                // section data exists and is not concrete are kept.
                IRobotLabel robotLabel = labels.Create(IRobotLabelType.I_LT_BAR_SECTION, array);
                if (robotLabel != null)
                {
                    IRobotBarSectionData robotBarSectionData = (IRobotBarSectionData)robotLabel.Data;
                    if (robotBarSectionData != null && !robotBarSectionData.IsConcrete)
                    {
                        this.nonConcreteSections.Add(array);
                    }
                }
            }
            this.nonConcreteSections.Sort();
            // The server's default section is kept only if it is a listed non-concrete section;
            // otherwise the first sorted name is used, or an empty string if none are listed.
            this.defaultSectionName = labels.GetDefault(IRobotLabelType.I_LT_BAR_SECTION);
            if (!this.nonConcreteSections.Contains(this.defaultSectionName))
            {
                if (this.nonConcreteSections.Count > 0)
                {
                    this.defaultSectionName = this.nonConcreteSections[0];
                    return;
                }
                this.defaultSectionName = "";
            }
        }

        /// <summary>
        /// The first call builds the instance; later calls return the same one, including all lists
        /// filled by earlier syncs.
        /// </summary>
        public static RobotLabelSync GetInstance()
        {
            if (RobotLabelSync.instance == null)
            {
                RobotLabelSync.instance = new RobotLabelSync();
            }
            return RobotLabelSync.instance;
        }

        private string defaultLabel = "";
        private List<string> nonConcreteSections = new List<string>();

        /// <summary>
        /// Returns the live list, which EnsureSectionLabel also appends to.
        /// </summary>
        public List<string> GetNonConcreteSections()
        {
            return this.nonConcreteSections;
        }

        private string defaultSectionName = "";
        public string GetDefaultSectionName()
        {
            return this.defaultSectionName;
        }

        private List<string> steelMaterialNames = new List<string>();
        public List<string> GetSteelMaterialNames()
        {
            return this.steelMaterialNames;
        }

        private string defaultMaterialName = "";
        public string GetDefaultMaterialName()
        {
            return this.defaultMaterialName;
        }

        private List<string> panelLabelNames = new List<string>();
        public List<string> GetPanelLabelNames()
        {
            return this.panelLabelNames;
        }

        private string defaultPanelLabel = "";
        public string GetDefaultPanelLabel()
        {
            return this.defaultPanelLabel;
        }

        private List<string> materialLabelNames = new List<string>();
        public List<string> GetMaterialLabelNames()
        {
            return this.materialLabelNames;
        }

        private string defaultMaterialLabel = "";
        public string GetDefaultMaterialLabel()
        {
            return this.defaultMaterialLabel;
        }

        private List<string> supportNames = new List<string>();
        public List<string> GetSupportNames()
        {
            return this.supportNames;
        }

        private string defaultSupportName = "";
        public string GetDefaultSupportName()
        {
            return this.defaultSupportName;
        }

        /// <summary>
        /// Only the section names can add labels to the project; the other name groups are only
        /// looked up in the lists loaded by SyncLabels.
        /// </summary>
        internal void ApplyNameSet(RobotApplication robotApp, REX.DalbeLia.LabelsSet nameSet)
        {
            foreach (string name in nameSet.sections)
            {
                this.EnsureSectionLabel(robotApp, name);
            }
            foreach (string name in nameSet.sectionMaterials)
            {
                this.HasSteelMaterial(robotApp, name);
            }
            foreach (string name in nameSet.slabThickneses)
            {
                this.HasPanelLabel(robotApp, name);
            }
            foreach (string name in nameSet.slabMaterials)
            {
                this.HasMaterialLabel(robotApp, name);
            }
            foreach (string name in nameSet.supports)
            {
                this.HasSupportName(robotApp, name);
            }
        }

        /// <summary>
        /// Returns true when the name is cached, already exists in the project, or can be created
        /// with a known shape. A name that already exists is cached without checking whether it is
        /// concrete. A new label whose shape type is unknown is deleted again and reported as
        /// false.
        /// </summary>
        internal bool EnsureSectionLabel(RobotApplication robotApp, string name)
        {
            if (this.nonConcreteSections.Contains(name))
            {
                return true;
            }
            RobotLabelServer labels = robotApp.Project.Structure.Labels;
            if (labels.Exist(IRobotLabelType.I_LT_BAR_SECTION, name) != 0)
            {
                this.nonConcreteSections.Add(name);
                return true;
            }
            IRobotLabel robotLabel = labels.Create(IRobotLabelType.I_LT_BAR_SECTION, name);
            if (robotLabel == null)
            {
                return false;
            }
            IRobotBarSectionData robotBarSectionData = (IRobotBarSectionData)robotLabel.Data;
            if (robotBarSectionData == null)
            {
                return false;
            }
            if (robotBarSectionData.ShapeType == IRobotBarSectionShapeType.I_BSST_UNKNOWN)
            {
                labels.Delete(IRobotLabelType.I_LT_BAR_SECTION, name);
                return false;
            }
            this.nonConcreteSections.Add(name);
            // The name is cached first and the label is then stored; without Store the created
            // label would not be kept in the project.
            labels.Store(robotLabel);
            return true;
        }

        /// <summary>
        /// Checks only the list filled by the last sync, not the project itself.
        /// </summary>
        internal bool HasSupportName(RobotApplication robotApp, string name)
        {
            return this.supportNames.Contains(name);
        }

        /// <summary>
        /// Scans every support label for the lowest GetRigidityCount() value. It starts at 100, so labels scoring
        /// 100 or more are never chosen from the scan. The server default then wins any tie,
        /// because the comparison is &lt;=.
        /// </summary>
        internal string FindCheapestSupportName(RobotApplication robotApp)
        {
            RobotLabelServer labels = robotApp.Project.Structure.Labels;
            RobotNamesArray availableNames = labels.GetAvailableNames(IRobotLabelType.I_LT_SUPPORT);
            int num = 100;
            string result = "";
            for (int i = 1; i <= availableNames.Count; i++)
            {
                string text = availableNames.Get(i).ToString();
                IRobotLabel robotLabel = labels.Create(IRobotLabelType.I_LT_SUPPORT, text);
                IRobotNodeSupportData supportData = (robotLabel != null) ? ((IRobotNodeSupportData)robotLabel.Data) : null;
                // Labels that cannot be created or read score int.MaxValue, so the scan never
                // picks them.
                int num2 = (supportData != null) ? this.ReadSupportData(supportData).GetRigidityCount() : int.MaxValue;
                if (num2 < num)
                {
                    num = num2;
                    result = text;
                }
            }
            string @default = labels.GetDefault(IRobotLabelType.I_LT_SUPPORT);
            IRobotLabel robotLabel2 = labels.Create(IRobotLabelType.I_LT_SUPPORT, @default);
            IRobotNodeSupportData defaultSupportData = (robotLabel2 != null) ? ((IRobotNodeSupportData)robotLabel2.Data) : null;
            int num3 = (defaultSupportData != null) ? this.ReadSupportData(defaultSupportData).GetRigidityCount() : int.MaxValue;
            if (num3 <= num)
            {
                num = num3;
                result = @default;
            }
            // If no label scores under 100 and the default does not qualify either, the result is
            // an empty string, which LoadSupportNames then replaces with the first sorted name.
            return result;
        }

        /// <summary>
        /// Looks up a name in three stages: the parameter cache, then a scan of every support label
        /// comparing read parameters with supportParams, then creation of a new label. Returns
        /// false only if the new label or its data cannot be obtained.
        /// </summary>
        internal bool TryGetSupportName(RobotApplication robotApp, out string name, SupportTypeParamsCommon supportParams)
        {
            name = this.FindCachedSupportName(supportParams);
            if (name == null)
            {
                RobotLabelServer labels = robotApp.Project.Structure.Labels;
                RobotNamesArray availableNames = labels.GetAvailableNames(IRobotLabelType.I_LT_SUPPORT);
                for (int i = 1; i <= availableNames.Count; i++)
                {
                    string text = availableNames.Get(i).ToString();
                    IRobotLabel robotLabel = labels.Create(IRobotLabelType.I_LT_SUPPORT, text);
                    IRobotNodeSupportData supportData = (robotLabel != null) ? ((IRobotNodeSupportData)robotLabel.Data) : null;
                    SupportTypeParamsCommon supportTypeParamsCommon = this.ReadSupportData(supportData);
                    // The first label whose parameters are equal wins, and it is cached so later
                    // calls with the same parameters skip the scan.
                    if (supportTypeParamsCommon.Equals(supportParams))
                    {
                        name = text;
                        this.CacheSupportName(supportParams, name);
                        break;
                    }
                }
                if (name == null)
                {
                    string text2 = Texts.Support;
                    int num = 1;
                    string text3 = text2 + num.ToString();
                    // Picks the lowest free number starting at 1; for example, with Support1 and
                    // Support2 taken, the new label gets the suffix 3 after the localized base
                    // text.
                    while (labels.Exist(IRobotLabelType.I_LT_SUPPORT, text3) != 0)
                    {
                        num++;
                        text3 = text2 + num.ToString();
                    }
                    IRobotLabel robotLabel2 = labels.Create(IRobotLabelType.I_LT_SUPPORT, text3);
                    if (robotLabel2 == null)
                    {
                        return false;
                    }
                    IRobotNodeSupportData robotNodeSupportData = (IRobotNodeSupportData)robotLabel2.Data;
                    if (robotNodeSupportData == null)
                    {
                        return false;
                    }
                    this.WriteSupportData(supportParams, robotNodeSupportData);
                    labels.Store(robotLabel2);
                    // The new name is appended to the end, so the list keeps its load-time order
                    // with created names last.
                    this.supportNames.Add(text3);
                    name = text3;
                    this.CacheSupportName(supportParams, name);
                }
            }
            return name != null;
        }

        /// <summary>
        /// Writes in the same field order that ReadSupportData reads: the six release flags go into
        /// UX to RZ, and the six values go into AX to BZ.
        /// </summary>
        private void WriteSupportData(SupportTypeParamsCommon supportParams, IRobotNodeSupportData supportData)
        {
            supportData.UX = this.ToRobotReleaseFlag(supportParams.relUX);
            supportData.UY = this.ToRobotReleaseFlag(supportParams.relUY);
            supportData.UZ = this.ToRobotReleaseFlag(supportParams.relUZ);
            supportData.RX = this.ToRobotReleaseFlag(supportParams.relRX);
            supportData.RY = this.ToRobotReleaseFlag(supportParams.relRY);
            supportData.RZ = this.ToRobotReleaseFlag(supportParams.relRZ);
            supportData.AX = supportParams.valUX;
            supportData.AY = supportParams.valUY;
            supportData.AZ = supportParams.valUZ;
            supportData.BX = supportParams.valRX;
            supportData.BY = supportParams.valRY;
            supportData.BZ = supportParams.valRZ;
        }

        /// <summary>
        /// Released maps to 0 and every other state maps to 1, matching how ToDirectionReleasing
        /// reads any nonzero flag back as Fixed.
        /// </summary>
        private int ToRobotReleaseFlag(SupportTypeParamsCommon.DirectionReleasing releasing)
        {
            SupportTypeParamsCommon.DirectionReleasing directionReleasing = releasing;
            if (directionReleasing == SupportTypeParamsCommon.DirectionReleasing.Released)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this is called only after
        /// FindCachedSupportName has returned null for the same parameters.
        /// </summary>
        private void CacheSupportName(SupportTypeParamsCommon supportParams, string name)
        {
            this.supportNamesByParams.Add(supportParams, name);
        }

        /// <summary>
        /// A miss returns null, which TryGetSupportName takes as the signal to search the project.
        /// </summary>
        private string FindCachedSupportName(SupportTypeParamsCommon supportParams)
        {
            string result = null;
            if (this.supportNamesByParams.TryGetValue(supportParams, out result))
            {
                return result;
            }
            return null;
        }

        internal bool HasSteelMaterial(RobotApplication robotApp, string name)
        {
            return this.steelMaterialNames.Contains(name);
        }

        internal bool HasPanelLabel(RobotApplication robotApp, string name)
        {
            return this.panelLabelNames.Contains(name);
        }

        internal bool HasMaterialLabel(RobotApplication robotApp, string name)
        {
            return this.materialLabelNames.Contains(name);
        }

        /// <summary>
        /// Returns null when the label cannot be created or carries no support data.
        /// </summary>
        internal SupportTypeParamsCommon ReadSupportParams(RobotApplication robotApp, string name)
        {
            RobotLabelServer labels = robotApp.Project.Structure.Labels;
            IRobotLabel robotLabel = labels.Create(IRobotLabelType.I_LT_SUPPORT, name);
            IRobotNodeSupportData supportData = (robotLabel != null) ? ((IRobotNodeSupportData)robotLabel.Data) : null;
            return (supportData != null) ? this.ReadSupportData(supportData) : null;
        }

        /// <summary>
        /// Builds a fresh parameter object from a label's data; its equality with other parameter
        /// objects drives both the cache and the scan in TryGetSupportName.
        /// </summary>
        private SupportTypeParamsCommon ReadSupportData(IRobotNodeSupportData supportData)
        {
            return new SupportTypeParamsCommon
            {
                relUX = this.ToDirectionReleasing(supportData.UX),
                relUY = this.ToDirectionReleasing(supportData.UY),
                relUZ = this.ToDirectionReleasing(supportData.UZ),
                relRX = this.ToDirectionReleasing(supportData.RX),
                relRY = this.ToDirectionReleasing(supportData.RY),
                relRZ = this.ToDirectionReleasing(supportData.RZ),
                valUX = supportData.AX,
                valUY = supportData.AY,
                valUZ = supportData.AZ,
                valRX = supportData.BX,
                valRY = supportData.BY,
                valRZ = supportData.BZ
            };
        }

        internal List<string> GetActiveSections()
        {
            List<string> list = new List<string>();
            // Reads from the Robot application obtained through the service locator, not from one
            // passed in by the caller.
            RobotApplication robotApplication = (RobotApplication)REX.DalbeLia.ProductServiceLocator.Factory().ThisExtension.Robot.RobotApplication;
            RobotSectionDatabaseList sectionsActive = robotApplication.Project.Preferences.SectionsActive;
            // The database list is 1-based, like the name arrays above.
            for (int i = 1; i <= sectionsActive.Count; i++)
            {
                list.Add(sectionsActive.Get(i));
            }
            return list;
        }

        /// <summary>
        /// Adds each section that is not already active, taking a Find result of zero or below as
        /// not found; sections already active are never removed.
        /// </summary>
        internal void SetActiveSections(List<string> sections)
        {
            RobotApplication robotApplication = (RobotApplication)REX.DalbeLia.ProductServiceLocator.Factory().ThisExtension.Robot.RobotApplication;
            RobotSectionDatabaseList sectionsActive = robotApplication.Project.Preferences.SectionsActive;
            foreach (string section in sections)
            {
                if (sectionsActive.Find(section) <= 0)
                {
                    sectionsActive.Add(section);
                }
            }
        }
    }
}
