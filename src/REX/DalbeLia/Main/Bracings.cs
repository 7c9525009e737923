/*
 * Builds two singletons when their types are first used, each holding image lists of bracing icons
 * whose index matches the bracing type enum value. The static members read from the single
 * instance, so every caller shares the same ImageList objects.
 */
using System.Drawing;
using System.Windows.Forms;
using ResourceImages = REX.DalbeLia.Resources.Other.Images;

namespace REX.DalbeLia.Main
{
    /// <summary>
    /// Wall bracing types with their icons in WallBracingType order; Bracing0 is the shared "none"
    /// icon. ImagesRev holds the same icons mirrored, for the left wall.
    /// </summary>
    internal class WallBracings
    {
        private static WallBracings instance = new WallBracings();

        private WallBracings()
        {
            // The order must match WallBracingType, because a type's enum value is used as its
            // image index.
            Bitmap[] icons = { ResourceImages.Bracing0, ResourceImages.Bracing1, ResourceImages.Bracing2, ResourceImages.Bracing3, ResourceImages.Bracing4,
                ResourceImages.Bracing5, ResourceImages.Bracing6, ResourceImages.Bracing7, ResourceImages.Bracing8 };
            // ImageSize is taken from the first icon and set before any image is added; ImageList
            // resizes every added image to this size.
            imageList.ImageSize = imageListRev.ImageSize = icons[0].Size;
            // White pixels are drawn transparent in both lists.
            imageList.TransparentColor = imageListRev.TransparentColor = Color.White;
            foreach (Bitmap icon in icons)
            {
                imageList.Images.Add(icon);
                // The copy is flipped, because RotateFlip changes the bitmap in place and the
                // resource icon must stay unmirrored.
                Bitmap rev = new Bitmap(icon);
                rev.RotateFlip(RotateFlipType.RotateNoneFlipX);
                imageListRev.Images.Add(rev);
            }
        }

        /// <summary>
        /// Instance field initializers run before the constructor body, so both lists exist when
        /// the constructor fills them, even though they are declared after it.
        /// </summary>
        private ImageList imageList = new ImageList();
        private ImageList imageListRev = new ImageList();

        internal const SpanBracingData.WallBracingType CrossBracingId = SpanBracingData.WallBracingType.type1;

        /// <summary>
        /// The nine icons added above give a Count of 9.
        /// </summary>
        internal static int Count { get { return instance.imageList.Images.Count; } }
        internal static ImageList Images { get { return instance.imageList; } }
        internal static ImageList ImagesRev { get { return instance.imageListRev; } }
    }

    /// <summary>
    /// Roof bracing types with their icons in RoofBracingType order.
    /// </summary>
    internal class RoofBracings
    {
        private static RoofBracings instance = new RoofBracings();

        private RoofBracings()
        {
            // Three icons are added: index 0 is the shared "none" icon, followed by Bracing9 and
            // Bracing10.
            imageList.ImageSize = ResourceImages.Bracing0.Size;
            imageList.TransparentColor = Color.White;
            imageList.Images.Add(ResourceImages.Bracing0);
            imageList.Images.Add(ResourceImages.Bracing9);
            imageList.Images.Add(ResourceImages.Bracing10);
        }

        private ImageList imageList = new ImageList();

        /// <summary>
        /// Count for this list is 3.
        /// </summary>
        internal const SpanBracingData.RoofBracingType CrossBracingId = SpanBracingData.RoofBracingType.type2;

        internal static int Count { get { return instance.imageList.Images.Count; } }
        internal static ImageList Images { get { return instance.imageList; } }
    }
}
