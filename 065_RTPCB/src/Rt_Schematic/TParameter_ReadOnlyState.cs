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
	eReadOnly_NameAndValue = 3,
	e12LParameter_ReadOnlyStatePhysical = 4,
	eParamRoState_ReadOnly = 5,
	eREADONLYSTATE_DONT_COPY_PARAMETER_VALUE = 6,
	TParameter_ReadOnlyState__ReadOnlyValueAndChild = 7,
	proREADONLYSTATE_SYSTEM = 8,
	eParameterReadOnlyState_Locked = 9,
	eParameter_ReadOnlyState_FormattedValue = 10,
	eParameter_ReadOnlyState_Format = 11,
	eNameAndPosition = 12,
	ePRSTATE_NOT_SET = 13,
	PARAMETER_READONLYSTATE_ISNOTACCESSIBLE = 14,
	Enabled = 15,
	// The part search plug-in's (068) name for a parameter whose name and value are read-only.
	eParameter_ReadOnlyState_NameAndValue = eReadOnly_NameAndValue,
	// Part 088's state with no declared one of the same meaning: read-only as a partition's.
	ePARAMETER_READ_ONLY_STATE_PARTITION = 16,
	// The simulation dashboard's (152) name of the locked state.
	ReadOnlyState_Locked = eParameterReadOnlyState_Locked
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TParameter_ReadOnlyStateConsts {
	/// <summary>
	/// Last is the combination of both flags.
	/// </summary>
	public const TParameter_ReadOnlyState First = TParameter_ReadOnlyState.eReadOnly_None;
	public const TParameter_ReadOnlyState Last = TParameter_ReadOnlyState.ePARAMETER_READ_ONLY_STATE_PARTITION;
}
