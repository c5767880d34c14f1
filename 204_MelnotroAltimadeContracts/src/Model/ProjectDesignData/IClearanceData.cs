/*
 * Minimum clearance, annular ring, insulation, solder mask and trace-width values as ints;
 * IProjectDesignData keeps one set for outer layers and one for inner layers.
 */
namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IClearanceData
    {
        int TraceToTraceClearance { get; }
        int TraceToPadClearance { get; }
        int PadToPadClearance { get; }
        int TraceToBoardEdgeClearance { get; }
        int PadAnnularRing { get; }
        int ViaAnnularRing { get; }
        int PadInnerLayerInsulation { get; }
        int ViaInnerLayerInsulation { get; }
        int SolderMaskExpansion { get; }
        int SolderMaskSliver { get; }
        int MinTraceWidth { get; }
    }
}
