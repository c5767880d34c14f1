/*
 * An internal property bag that groups the layer export mode, copper export features and
 * collaboration flags.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    internal class DataExportContext_DoNotUse
    {
        public LayersExportMode LayersExportMode { get; set; }
        public BoardCopperExportFeatures CopperExportFeatures { get; set; }
        public BoardCollaborationFlags CollaborationFlags { get; set; }
    }
}
