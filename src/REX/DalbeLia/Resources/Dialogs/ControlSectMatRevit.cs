/*
 * Lets the user pick a Revit family or database section and a material from combo boxes filled
 * from the shared Profiles lists, and converts between that selection and
 * SectionMaterialParamsRevit. SetSectionMaterialParams must be called first. It fixes the family
 * type once, fills the combos for that type and maps a stored name onto an existing item or a
 * default. GetSectionMaterialParams reads the selection back with default names as fallbacks, and
 * a change in either combo raises SelectionChanged.
 */
using System;
using System.ComponentModel;
using REX.Common;
using REX.DalbeLia.Main.Revit;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal partial class ControlSectMatRevit : REXExtensionControl, ISectionMaterialParamsControl
    {
        /// <summary>
        /// Null until the first SetSectionMaterialParams call; later calls keep that first value,
        /// so the section list is built for that family type.
        /// </summary>
        private SectionMaterialUsageHint? familyType;

        public ControlSectMatRevit(REXExtension Ext)
            : base(Ext)
        {
            InitializeComponent();

            this.comboBox_Material.SelectedIndexChanged += new EventHandler(comboBox_Material_SelectedIndexChanged);
            this.comboBox_Section.SelectedIndexChanged += new EventHandler(comboBox_Section_SelectedIndexChanged);
            
        }

        private void FillCombos()
        {
            comboBox_Material.Items.Clear();
            Profiles.Instance.MaterialNames.ForEach(name => comboBox_Material.Items.Add(name));

            comboBox_Section.Items.Clear();
            // A column gets column family names; every other or unset family type gets beam names.
            // Database section names are appended in both cases.
            switch (this.familyType)
            {
                case SectionMaterialUsageHint.column:
                    Profiles.Instance.ColumnNames.ForEach(name => comboBox_Section.Items.Add(name));
                    break;
                default:
                    Profiles.Instance.BeamNames.ForEach(name => comboBox_Section.Items.Add(name));
                    break;
            }
            Profiles.Instance.DBSectionNames.ForEach(name => comboBox_Section.Items.Add(name));
        }

        private void comboBox_Section_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectionChanged(sender, e);
        }

        void comboBox_Material_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectionChanged(sender, e);
        }

        public ISectionMaterialParams GetSectionMaterialParams()
        {
            SectionMaterialParamsRevit Data = new SectionMaterialParamsRevit();
            // Value throws if no SetSectionMaterialParams call has set the family type yet.
            Data.FamilyType = this.familyType.Value;

            if (comboBox_Section.SelectedItem != null)
                Data.Family = comboBox_Section.SelectedItem.ToString();
            else
                Data.Family = Profiles.Instance.DefaultFamilyName(Data.FamilyType);

            if (comboBox_Material.SelectedItem != null)
                Data.Material = comboBox_Material.SelectedItem.ToString();
            else
                Data.Material = Profiles.Instance.DefaultMaterialName;

            return Data;
        }

        public void SetSectionMaterialParams(ISectionMaterialParams value)
        {
            SectionMaterialParamsRevit sectionMaterialParams = (SectionMaterialParamsRevit)value;

            if (!this.familyType.HasValue)
            {
                this.familyType = sectionMaterialParams.FamilyType;
            }

            this.FillCombos();

            if (sectionMaterialParams != null)
            {
                // A family name found in neither dictionary is matched loosely. For "HEA 200
                // (old)" the bracket is at index 8, so the 7 characters before the space and
                // bracket, "HEA 200", are searched for inside family names that are also combo
                // items, and the first hit in dictionary order is taken.
                if (!Profiles.Instance.FamiliesDict.ContainsKey(sectionMaterialParams.Family) &&
                    !Profiles.Instance.DBSectionsDict.ContainsKey(sectionMaterialParams.Family))
                {
                    bool found = false;
                    if (sectionMaterialParams.Family.Contains("("))
                    {
                        string temp = sectionMaterialParams.Family.Substring(0, sectionMaterialParams.Family.IndexOf("(") - 1);
                        if(temp.Length > 0)
                        {
                            string foundFamilyName = null;
                            foreach (string familyName in Profiles.Instance.FamiliesDict.Keys)
                            {
                                if (familyName.Contains(temp) && comboBox_Section.Items.Contains(familyName))
                                {
                                    foundFamilyName = familyName;
                                    break;
                                }
                            }
                            if (foundFamilyName != null)
                            {
                                comboBox_Section.SelectedItem = foundFamilyName;
                                found = true;
                            }
                        }
                    }
                    // No bracket, an empty prefix or no loose match all select the default family
                    // for the type.
                    if(!found)
                        comboBox_Section.SelectedItem = Profiles.Instance.DefaultFamilyName(sectionMaterialParams.FamilyType);
                }
                else
                    comboBox_Section.SelectedItem = sectionMaterialParams.Family;

                // A material name missing from the profile list falls back to the default
                // material.
                if (!Profiles.Instance.MaterialNames.Contains(sectionMaterialParams.Material))
                    comboBox_Material.SelectedItem = Profiles.Instance.DefaultMaterialName;
                else
                    comboBox_Material.SelectedItem = sectionMaterialParams.Material;                
            }
        }

        public event EventHandler SelectionChanged;


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadonlyMaterial
        {
            get
            {
                return !comboBox_Material.Enabled;
            }
            set
            {
                // Read-only only disables the material combo; the section combo stays usable.
                comboBox_Material.Enabled = !value;
            }
        }
    }
}
