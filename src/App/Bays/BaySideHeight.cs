namespace App.Bays
{
    /// <summary>
    /// Column height on one side of a bay, taken at construction and not updated later.
    /// </summary>
    internal class BaySideHeight
    {
        public double Height;

        public BaySideHeight(REX.DalbeLia.GeneralBay bay, REX.DalbeLia.GeneralBayContainer.BaySide.Side side)
        {
            // Any side other than left takes the right height.
            var isLeft = side == REX.DalbeLia.GeneralBayContainer.BaySide.Side.left;

            var height =  isLeft ? bay.Geometry2D.HCL : bay.Geometry2D.HCR;
                Height = height;
        }
    }
}
