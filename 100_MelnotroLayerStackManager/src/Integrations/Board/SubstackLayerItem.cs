/*
 * Pairs a LayerId with the text displayed for that layer.
 */
namespace Melnotro.LayerStackManager.Integrations.Board;

public struct SubStackLayerItem
{
    public string DisplayName { get; set; }
    public LayerId Identity { get; set; }
}
