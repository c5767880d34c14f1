namespace Melnotro.LayerStackManager.UI.ViewModels.Stackup;

/// <summary>The kinds of layers the stackup view inserts (each maps to a layer type of the schema).</summary>
public enum InsertLayerTypes
{
    Signal,
    Plane,
    Core,
    Prepreg,
    SurfaceFinish,
    Coverlay,
    Adhesive,
    Stiffener,
    Plating,
    Overlay,
    SolderMask,
    Marking,
    Conductive,
    NonConductive,
    Misc
}
