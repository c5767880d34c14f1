namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// How a pad or via connects to a plane or polygon.
/// </summary>
public enum PlaneConnectStyle
{
    NoConnect,
    Direct,
    DirectConnect,
    Relief,
    ReliefConnect,
    RiserPouraround
}
