using System.Collections.Generic;

namespace REX.DalbeLia {
    /// <summary>
    /// The host's material list and the way a material is written into a section.
    /// </summary>
    abstract class GlobalMaterials {
        public abstract string DefaultMaterial { get; }
        public abstract IEnumerable<string> AllMaterials { get; }
        public abstract void SetMaterial(ISectionMaterialParams sectionMaterial, string material);
    }
}
