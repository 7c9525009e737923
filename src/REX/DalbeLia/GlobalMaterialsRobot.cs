/*
 * Serves the default and full list of bar material names from the Robot profiles singleton, and
 * stores a chosen name on Robot section parameters.
 */
using System.Collections.Generic;
using REX.DalbeLia.Main.Robot;

namespace REX.DalbeLia {
    /// <summary>
    /// Supplies material names from the Robot profiles singleton.
    /// </summary>
    class GlobalMaterialsRobot : GlobalMaterials {
        public override string DefaultMaterial {
            get {
                return Profiles.Instance.BarMaterialsDefault;
            }
        }

        public override IEnumerable<string> AllMaterials {
            get {
                return Profiles.Instance.BarMaterials;
            }
        }

        /// <summary>
        /// The cast is unchecked, so any other ISectionMaterialParams type throws; the name is not
        /// checked against AllMaterials.
        /// </summary>
        public override void SetMaterial(ISectionMaterialParams sectionMaterial, string material) {
            ((SectionMaterialParamsRobot)sectionMaterial).Material = material;
        }
    }
}
