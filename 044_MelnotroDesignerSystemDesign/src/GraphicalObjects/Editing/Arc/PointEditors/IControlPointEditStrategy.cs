using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors
{
    /// <summary>
    /// Interface that provides strategy for arc's control point editing.
    /// The strategy may depend on current control point.
    /// </summary>
    public interface IControlPointEditStrategy
    {
        /// <summary>
        /// Edits control point in the given arc.
        /// </summary>
        /// <param name="arc">Arc which would be changed.</param>
        /// <param name="point">Point which would be used for arc creation.</param>
        void EditPoint(IArcFigure arc, Point point);
    }
}
