/*
 * Describes a layer row by order, id, name and color. It adds a settable selection flag and two
 * methods that act on selection.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart
{
    public interface ILayers
    {
        int Order { get; }

        uint LayerId { get; }

        string LayerName { get; }

        uint LayerColor { get; }

        bool IsSelected { get; set; }

        void CheckIsSelected();

        void DeselectLayer();
    }
}
