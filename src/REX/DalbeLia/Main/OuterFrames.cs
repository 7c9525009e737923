using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ResourceImages = REX.DalbeLia.Resources.Other.Images;

namespace REX.DalbeLia.Main
{
    /// <summary>
    /// Outer (gable) frame types with their icons, keyed by the enum member's name in enum order.
    /// </summary>
    public class OuterFrames
    {
        public enum OuterFrameType { none = 0, noneTruss, type1, type2, type3, type3Truss }

        private static OuterFrames instance = new OuterFrames();

        private OuterFrames()
        {
            imageList.ImageSize = ResourceImages.OuterFrameIcon0.Size;
            imageList.TransparentColor = Color.White;
            imageList.Images.Add(OuterFrameType.none.ToString(), ResourceImages.OuterFrameIcon0);
            imageList.Images.Add(OuterFrameType.noneTruss.ToString(), ResourceImages.OuterFrameIcon1);
            imageList.Images.Add(OuterFrameType.type1.ToString(), ResourceImages.OuterFrameIcon2);
            imageList.Images.Add(OuterFrameType.type2.ToString(), ResourceImages.OuterFrameIcon3);
            imageList.Images.Add(OuterFrameType.type3.ToString(), ResourceImages.OuterFrameIcon4);
            imageList.Images.Add(OuterFrameType.type3Truss.ToString(), ResourceImages.OuterFrameIcon5);
        }

        private ImageList imageList = new ImageList();

        internal static ImageList Images
        {
            get
            {
                return instance.imageList;
            }
        }

        /// <summary>
        /// The types a bay without a truss can take, and those a bay with a truss can take (with or
        /// without the truss kept in the end frame).
        /// </summary>
        internal static IEnumerable<OuterFrameType> TypesForNonTruss { get; } = new[] { OuterFrameType.none, OuterFrameType.type1, OuterFrameType.type2, OuterFrameType.type3 };
        internal static IEnumerable<OuterFrameType> TypesForTruss { get; } = new[] { OuterFrameType.none, OuterFrameType.noneTruss, OuterFrameType.type1, OuterFrameType.type2, OuterFrameType.type3, OuterFrameType.type3Truss };

        /// <summary>
        /// Only noneTruss and type3Truss keep the bay's truss in the outer frame.
        /// </summary>
        internal static bool HasTruss(OuterFrameType type)
        {
            return type == OuterFrameType.noneTruss || type == OuterFrameType.type3Truss;
        }
    }
}
