/*
 * Sheet style: X and Y size, zone counts along each axis, and margin width.
 */
namespace Melnotro.Sch.Base.Settings
{
    #region SheetStyle structure

    public struct SheetStyle
    {
        public int XSize;
        public int YSize;

        public int XZones;
        public int YZones;

        public int MarginWidth;
    }

    #endregion
}
