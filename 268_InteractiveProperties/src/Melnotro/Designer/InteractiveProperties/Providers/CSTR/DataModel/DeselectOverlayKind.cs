/*
 * Overlay modes with explicit values: normal, mask and dim.
 */
namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel
{
    public enum DeselectOverlayKind
    {
        Normal = 0,
        Mask = 1,
        Dim = 2
    }
}
