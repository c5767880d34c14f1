using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.Services.PolygonRendering
{
    /// <summary>
    /// The control points of a region: its vertices and its edges.
    /// </summary>
    public interface IRegionControlPointIndexer
    {
        IEnumerable<ControlPointData> EnumerateControlPoints(RegionDocumentItem region);
    }
}
