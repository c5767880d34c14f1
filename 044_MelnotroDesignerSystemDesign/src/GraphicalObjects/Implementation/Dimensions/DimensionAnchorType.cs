/*
 * Anchors a dimension either at a page point or to a snap.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Dimensions
{
    public enum DimensionAnchorType
    {
        PointOnPage,
        Snap
    }
}
