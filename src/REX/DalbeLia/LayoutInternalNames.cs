/*
 * Holds the internal name strings used to identify layout pages and their groups. Each begins with
 * an underscore, and the last four name groups rather than pages.
 */
namespace REX.DalbeLia
{
    internal class LayoutInternalNames
    {
        public const string BaysCollectionParams = "_BaysCollectionParams";
        public const string ProjectOptions = "_ProjectOptions";
        public const string Geometry2D = "_Geometry2D";
        public const string Bracings = "_Bracings";
        public const string Brackets = "_Brackets";
        public const string Calculations = "_Calculations";
        public const string ClimaticLoads = "_ClimaticLoads";
        public const string Documentation = "_Documentation";
        /// <summary>
        /// The constant name is Eaves, but its value covers both eaves and attics, so code
        /// comparing by value must use the string shown.
        /// </summary>
        public const string Eaves = "_EavesAndAttics";
        public const string Loads = "_Loads";
        public const string OuterFrame = "_OuterFrame";
        public const string Purlins = "_Purlins";
        public const string Slab = "_Slab";
        public const string Truss = "_Truss";
        /// <summary>
        /// The Group* constants are group names, as opposed to the page names above.
        /// </summary>
        public const string GroupGeneral = "_GeneralGroup";
        public const string GroupGeometry = "_GeometryGroup";
        public const string GroupLoads = "_LoadsGroup";
        public const string GroupResults = "_ResultsGroup";
    }
}
