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
	eConstantParameter = 4,
	eNameText = 5,
	eRegularParameter = 6,
	eTypeTemplate = 7,
	eTypeUndefined = 8,
	eTypeComponent = 9,
	PARAM_AUTO = 10,
	eParameter_NonVisible = 11,
	// Another version's date and time type (139 converts parameter types to kinds).
	eDateTimeParameter = 12,
	// The simulation dashboard's (152) names of the string type.
	eParameter_STRING = eParameterType_String,
	eParameterString = eParameterType_String,
	eParameterType_STRING = eParameterType_String
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TParameterTypeConsts {
	/// <summary>
	/// Valid types run from 0 to 3.
	/// </summary>
	public const TParameterType First = TParameterType.eParameterType_String;
	public const TParameterType Last = TParameterType.eDateTimeParameter;
}
