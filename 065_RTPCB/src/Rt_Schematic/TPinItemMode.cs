namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPinItemMode type.
/// </summary>
/// <remarks>
/// ePinItemMode_Default means that the item displayed in plot is the default one (NOT overrided by the current visible variant
/// ePinItemMode_Custom means that the item displayed in plot is the item modified by the current visible variant and is different from the default
/// </remarks>
public enum TPinItemMode
{
	/// <summary>
	/// Default means the variant does not override the pin item shown in the plot. Custom means the
	/// current visible variant changed it.
	/// </summary>
	ePinItemMode_Default = 0,
	ePinItemMode_Custom = 1,
	eManual = 2,
	FollowPreferences = 3,
	PinItemNormal = 4,
	eAutoPLACE = 5,
	ePinItemModeAuto = 6,
	Auto = 7
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPinItemModeConsts {
	public const TPinItemMode First = TPinItemMode.ePinItemMode_Default;
	public const TPinItemMode Last = TPinItemMode.Auto;
}
