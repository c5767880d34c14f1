/*
 * Layer export modes. CopperAndDielectric follows 2 implicitly and so takes the value 3.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public enum LayersExportMode
{
    NoLayers = 0,
    AllLayers = 1,
    OuterSignalLayersOnly = 2,
    CopperAndDielectric,
    // Another version's name that part 009 reads.
    GeneralMode,
}
