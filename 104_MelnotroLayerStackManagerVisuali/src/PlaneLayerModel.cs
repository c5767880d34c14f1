/*
 * Supplies a plane layer's cut-out contours: one outline per via, at the via's cap radius.
 */
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.LayerStackManager.Visualization;

internal class PlaneLayerModel : LayerModel
{
    public PlaneLayerModel(ILayer baseLayer) : base(baseLayer)
    {
    }

    protected override IList<IList<Point>> GetContoursToSubtract()
    {
        var result = new List<IList<Point>>();
        foreach (var viaModel in ViaModels)
        {
            // Plane holes use twice the via's step count, unlike the signal layer.
            result.Add(viaModel.GetTransformedContourPoints(viaModel.CapRadius, viaModel.StepCount * 2));
        }
        return result;
    }
}
