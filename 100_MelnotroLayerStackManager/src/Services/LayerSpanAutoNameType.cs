/*
 * Selects which part of a layer span's auto name to produce. IStackupInfoService defaults to Full.
 */
namespace Melnotro.LayerStackManager.Services;

public enum LayerSpanAutoNameType
{
    Full = 0,
    NormalPart = 1,
    MirroredPart = 2,
    None = 3,
    Span = 4,
    PCB = 5
}
