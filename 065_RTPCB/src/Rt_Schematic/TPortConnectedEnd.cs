namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPortConnectedEnd type.
/// </summary>
public enum TPortConnectedEnd
{
	/// <summary>
	/// The values act as flags: Origin is 1, Extremity is 2, and Both is 3, which equals 1 | 2.
	/// </summary>
	ePortConnectedEnd_None = 0,
	ePortConnectedEnd_Origin = 1,
	ePortConnectedEnd_Extremity = 2,
	ePortConnectedEnd_Both = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPortConnectedEndConsts {
	public const TPortConnectedEnd First = TPortConnectedEnd.ePortConnectedEnd_None;
	public const TPortConnectedEnd Last = TPortConnectedEnd.ePortConnectedEnd_Both;
}
