using System.Collections.Generic;

namespace App.Materials
{
    /// <summary>
    /// Serves materials from the Revit profile list and writes the chosen one into Revit section
    /// parameters.
    /// </summary>
    internal class RevitMaterialProvider : GY0js0jMSo7a0xR5Cc.MaterialProviderBase
    {
        public override string DefaultMaterial => REX.DalbeLia.Main.Revit.Profiles.Instance.LTOMEmqMh();

        public override IEnumerable<string> AllMaterials => REX.DalbeLia.Main.Revit.Profiles.Instance.TYanGiuNS();

        /// <summary>
        /// The cast throws InvalidCastException for any parameter type other than
        /// SectionMaterialParamsRevit.
        /// </summary>
        public override void SetMaterial(REX.DalbeLia.ISectionMaterialParams parameters, string material)
        {
            ((REX.DalbeLia.SectionMaterialParamsRevit) parameters).Material = material;
        }
    }
}
