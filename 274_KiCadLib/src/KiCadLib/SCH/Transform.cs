/*
 * Adds X and Y scale points to Display's orientation and origin.
 */
namespace KiCadLib.SCH
{
    class Transform : Display
    {
        public Pt ScaleX { get; set; }
        public Pt ScaleY { get; set; }
    }
}
