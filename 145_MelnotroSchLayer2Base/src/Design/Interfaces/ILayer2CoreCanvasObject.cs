/*
 * A core object extended with a point location that can be read and written.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2CoreCanvasObject : ILayer2CoreObject
{
    Point Location { set; get; }
}
