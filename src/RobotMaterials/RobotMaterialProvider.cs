using System.Collections.Generic;
using System.Windows.Media.Media3D;
using GY0js0jMSo7a0xR5Cc;
using REX.DalbeLia;
using RobotDataSync;

namespace RobotMaterials {
    /// <summary>
    /// Supplies material names from the Robot label sync singleton.
    /// </summary>
    class RobotMaterialProvider : MaterialProviderBase {
        public override string DefaultMaterial {
            get {
                return RobotLabelSync.GetInstance().GetDefaultMaterialName();
            }
        }

        public override IEnumerable<string> AllMaterials {
            get {
                return RobotLabelSync.GetInstance().GetSteelMaterialNames();
            }
        }

        /// <summary>
        /// Works only with Robot section parameters; any other implementation throws
        /// InvalidCastException.
        /// </summary>
        public override void SetMaterial(ISectionMaterialParams sectionMaterial, string material) {
            ((SectionMaterialParamsRobot)sectionMaterial).Material = material;
        }
    }
}
