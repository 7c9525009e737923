/*
 * Keeps one shared ImageList of truss icons, one per TrussParams.TrussType from none to type6,
 * each keyed by the enum member's name. The private constructor fills the list once, when the
 * static instance is built, and the static Count and Images properties expose it. IsTrussTrialnge
 * returns true for type5 and type6 only.
 */
using System.Drawing;
using System.Windows.Forms;
using ResourceImages = REX.DalbeLia.Resources.Other.Images;

namespace REX.DalbeLia.Main;

internal class Truss
    {
        private static Truss instance = new Truss();

        /// <summary>
        /// Field initializers run before this body, so imageList already exists here.
        /// </summary>
        private Truss()
        {
            // ImageList draws every image at this one size, which is taken from the first icon.
            imageList.ImageSize = ResourceImages.TrussIcon0.Size;
            imageList.TransparentColor = Color.White;
            // Keys are enum names such as "type3", and the order of adding gives none index 0
            // through type6 index 6.
            imageList.Images.Add(TrussParams.TrussType.none.ToString(), ResourceImages.TrussIcon0);
            imageList.Images.Add(TrussParams.TrussType.type1.ToString(), ResourceImages.TrussIcon1);
            imageList.Images.Add(TrussParams.TrussType.type2.ToString(), ResourceImages.TrussIcon2);
            imageList.Images.Add(TrussParams.TrussType.type3.ToString(), ResourceImages.TrussIcon3);
            imageList.Images.Add(TrussParams.TrussType.type4.ToString(), ResourceImages.TrussIcon4);
            imageList.Images.Add(TrussParams.TrussType.type5.ToString(), ResourceImages.TrussIcon5);
            imageList.Images.Add(TrussParams.TrussType.type6.ToString(), ResourceImages.TrussIcon6);
        }

        private ImageList imageList = new ImageList();

        public static int Count
        {
            get
            {
                return instance.imageList.Images.Count;
            }
        }

        public static ImageList Images
        {
            get
            {
                return instance.imageList;
            }
        }

        internal static bool IsTrussTrialnge(TrussParams.TrussType trussType)
        {
            switch (trussType)
            {
                case TrussParams.TrussType.none:
                case TrussParams.TrussType.type1:
                case TrussParams.TrussType.type2:
                case TrussParams.TrussType.type3:
                case TrussParams.TrussType.type4:
                    return false;
                case TrussParams.TrussType.type5:
                case TrussParams.TrussType.type6:
                    return true;
            }
            // A value outside the listed members, such as a cast integer, ends up here and counts
            // as not triangular.
            return false;
        }
    }
