/*
 * Lets an internal object report its bounding box as a Box2.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Core.Design;

internal interface IBoundingBox
{
    Box2 BoundingBox();
}
