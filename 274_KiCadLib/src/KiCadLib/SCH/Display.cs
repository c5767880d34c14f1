/*
 * Abstract base holding an orientation and an origin point for subclasses.
 */
namespace KiCadLib.SCH
{
    abstract class Display
    {
        public SchOrientation Orientation { get; set; }
        public Pt Origin { get; set; }
    }
}
