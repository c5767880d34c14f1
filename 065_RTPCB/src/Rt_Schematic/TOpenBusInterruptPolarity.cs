namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusInterruptPolarity type.
/// </summary>
/// <remarks>
/// ipNegative indicates that the interrupt is active at polarity low.
/// ipPositive indicates that the interrupt is active at polarity high.
/// </remarks>
public enum TOpenBusInterruptPolarity
{
	/// <summary>
	/// Negative means the interrupt is active low, and positive means it is active high.
	/// </summary>
	ipNegative = 0,
	ipPositive = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusInterruptPolarityConsts {
	/// <summary>
	/// The bounds cover only the two polarities.
	/// </summary>
	public const TOpenBusInterruptPolarity First = TOpenBusInterruptPolarity.ipNegative;
	public const TOpenBusInterruptPolarity Last = TOpenBusInterruptPolarity.ipPositive;
}
