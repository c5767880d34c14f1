/*
 * Indexes of an arc's control points: center, the two extremes and the middle, numbered zero to
 * three.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc
{
    public static class ArcControlPointConstants
    {
        public const int CenterControlPointIndex = 0;
        public const int Extreme1ControlPointIndex = 1;
        public const int Extreme2ControlPointIndex = 2;
        public const int MiddleControlPointIndex = 3;
    }
}
