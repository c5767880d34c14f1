namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TParameterType type.
/// </summary>
public enum TParameterType
{
	/// <summary>
	/// This value tells how to read the parameter value string, for example as an integer or a
	/// float.
	/// </summary>
	eParameterType_String = 0,
	eParameterType_Boolean = 1,
	eParameterType_Integer = 2,
	eParameterType_Float = 3,
	eTEXT = 4,
	eConstantParameter = 5,
	eNameText = 6,
	eRegularParameter = 7,
	eTypeTemplate = 8,
	eTypeUndefined = 9,
	eTypeComponent = 10,
	pmtText = 11,
	TParameterType_Text = 12,
	PARAM_AUTO = 13,
	eParameter_NonVisible = 14,
	TEXT = 15
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TParameterTypeConsts {
	/// <summary>
	/// Valid types run from 0 to 3.
	/// </summary>
	public const TParameterType First = TParameterType.eParameterType_String;
	public const TParameterType Last = TParameterType.TEXT;
}
