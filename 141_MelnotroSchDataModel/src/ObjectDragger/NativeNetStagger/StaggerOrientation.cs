/*
 * Tells whether a stagger runs along the X or Y axis.
 */
namespace Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;

public enum StaggerOrientation
{
    StaggerOrientedX,
    StaggerOrientedY,
}
