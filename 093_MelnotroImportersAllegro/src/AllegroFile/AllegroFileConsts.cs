/*
 * Fixed text names for rectangular slot holes and circular drill holes.
 */
namespace Melnotro.Importers.Allegro.AllegroFile
{
    static class AllegroFileConsts
    {
        public const string RectangleHole = "RECTANGLE SLOT";
        public const string CircleHole = "CIRCLE_DRILL";
    }
}
