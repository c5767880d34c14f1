namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPortIO type.
/// </summary>
/// <remarks>
/// ePortUnspecified indicates the port is unspecified.
/// ePortOutput indicates the port is connected to output.
/// ePortInput indicates the port is connected to input.
/// ePortBidirectional indicates the port is bidirectionnal (input or output).
/// </remarks>
public enum TPortIO
{
	/// <summary>
	/// Unspecified is 0. Bidirectional means the port can be either input or output.
	/// </summary>
	ePortUnspecified = 0,
	ePortOutput = 1,
	ePortInput = 2,
	ePortBidirectional = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPortIOConsts {
	public const TPortIO First = TPortIO.ePortUnspecified;
	public const TPortIO Last = TPortIO.ePortBidirectional;
}
