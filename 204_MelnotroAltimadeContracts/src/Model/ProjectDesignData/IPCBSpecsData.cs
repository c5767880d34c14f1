/*
 * Board-level figures for a quote: order quantity, size, copper layer count, thickness, rigid-flex
 * flag, the tightest component pitch and which component has it, and the outline as PCB segments.
 */
using PCB;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IPCBSpecsData
    {
        int OrderQuantity { get; }
        int Width { get; }
        int Height { get; }
        int CopperLayerCount { get; }
        /// <summary>
        /// Colors are strings here, unlike the enums in IBoardPreferences.
        /// </summary>
        string SolderMaskColor { get; }
        string SilkScreenColor { get; }
        int BoardThickness { get; }
        bool IsRigidFlex { get; }
        int MinComponentPitch { get; }
        string MinComponentPitchComponentName { get; }
        SPolySegment[] BoardOutline { get; }
    }
}
