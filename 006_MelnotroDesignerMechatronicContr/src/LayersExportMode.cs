namespace Melnotro.Designer.Mechatronic.Contracts;

public enum LayersExportMode
{
    NoLayers = 0,
    AllLayers = 1,
    OuterSignalLayersOnly = 2,
    CopperAndDielectric,
}
