namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// The primitive kind a polygon connect style is given for.
/// </summary>
public enum PolygonConnectPrimitiveType
{
    Pad,
    SMDPad,
    Smd,
    SmdPad,
    Via
}
