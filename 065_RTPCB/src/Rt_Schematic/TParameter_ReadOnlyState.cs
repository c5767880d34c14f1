namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TParameter_ReadOnlyState type.
/// </summary>
public enum TParameter_ReadOnlyState
{
	/// <summary>
	/// The values work as bit flags: Name is 1, Value is 2, and NameAndValue is 3, which equals 1 |
	/// 2.
	/// </summary>
	eReadOnly_None = 0,
	eReadOnly_Name = 1,
	eReadOnly_Value = 2,
	eReadOnly_NameAndValue = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TParameter_ReadOnlyStateConsts {
	/// <summary>
	/// Last is the combination of both flags.
	/// </summary>
	public const TParameter_ReadOnlyState First = TParameter_ReadOnlyState.eReadOnly_None;
	public const TParameter_ReadOnlyState Last = TParameter_ReadOnlyState.eReadOnly_NameAndValue;
}
