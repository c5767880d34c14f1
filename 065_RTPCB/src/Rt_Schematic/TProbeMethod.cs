namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TProbeMethod type.
/// </summary>
/// <remarks>
/// eProbeMethodAllNets Show all the nets of the design
/// eProbeMethodProbedNetsOnly Show only the probed nets
/// </remarks>
public enum TProbeMethod
{
	/// <summary>
	/// This chooses whether all nets of the design are shown or only the probed ones.
	/// </summary>
	eProbeMethodAllNets = 0,
	eProbeMethodProbedNetsOnly = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TProbeMethodConsts {
	public const TProbeMethod First = TProbeMethod.eProbeMethodAllNets;
	public const TProbeMethod Last = TProbeMethod.eProbeMethodProbedNetsOnly;
}
