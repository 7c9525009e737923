/*
 * Supplies the default material and the material names from the Revit profiles instance.
 * SetMaterial casts its parameters to SectionMaterialParamsRevit, so any other implementation
 * fails that cast.
 */
using System.Collections.Generic;

namespace REX.DalbeLia
{
    internal class GlobalMaterialsRevit : GlobalMaterials
    {
        public override string DefaultMaterial => REX.DalbeLia.Main.Revit.Profiles.Instance.DefaultMaterialName;

        public override IEnumerable<string> AllMaterials => REX.DalbeLia.Main.Revit.Profiles.Instance.MaterialNames;

        public override void SetMaterial(REX.DalbeLia.ISectionMaterialParams parameters, string material)
        {
            ((REX.DalbeLia.SectionMaterialParamsRevit) parameters).Material = material;
        }
    }
}
