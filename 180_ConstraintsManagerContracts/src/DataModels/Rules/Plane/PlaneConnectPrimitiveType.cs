namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// The kind of primitive an advanced power-plane connect style is for (181's plane connect
/// mapping writes pads as the host's pad kind, everything else as vias).
/// </summary>
public enum PlaneConnectPrimitiveType
{
    Pad,
    Via
}
