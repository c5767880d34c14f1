/*
 * Editable layer surface: name and enabled state change through methods, and the position in the
 * stack is read through a method. Notes, material, thickness, electrical values, coverlay and
 * pullback lengths, copper orientation, component placement and weight are settable properties,
 * some of them nullable.
 */
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager
{
    public interface ILayer2
    {
        void SetName(string value);

        void SetEnabled(bool value);

        int GetPositionInLayerStack();

        string Note { get; set; }

        string Comment { get; set; }

        string MaterialName { get; set; }

        LengthValue Thickness { get; set; }

        DimensionlessValue? DielectricConstant { get; set; }

        DimensionlessValue? LossTangent { get; set; }

        LengthValue? CoverlayExpansion { get; set; }

        LengthValue? PullbackDistance { get; set; }

        CopperOrientation CopperOrientation { get; set; }

        ComponentPlacement ComponentPlacement { get; set; }

        MassValue? Weight { get; set; }
    }
}
