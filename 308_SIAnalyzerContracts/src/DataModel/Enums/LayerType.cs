namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The kind of a layer of the board's stack as the report's layer table names it (Undefined for a
/// kind the stack gives that the analyzer does not know).
/// </summary>
public enum LayerType
{
    Undefined,
    Unknown,
    Abstract,
    Physical,
    Conductive,
    Signal,
    Plane,
    NonConductive,
    Dielectric,
    Core,
    Prepreg,
    Coverlay,
    Adhesive,
    Stiffener,
    Isolation,
    SolderMask,
    PasteMask,
    Overlay,
    Marking,
    SurfaceFinish,
    Plating,
    Foil,
    Mechanical,
    Misc,
    PELayer
}
