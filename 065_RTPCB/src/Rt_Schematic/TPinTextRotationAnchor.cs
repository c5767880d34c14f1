namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPinTextRotationAnchor type.
/// </summary>
/// <remarks>
/// raPin indicates that pin text are relatively rotate with the pin
/// raComponent indicates that pin text are relatively rotate with the component, altering the relative placement between text and pin depending on the current pin orientation.
/// </remarks>
public enum TPinTextRotationAnchor
{
	/// <summary>
	/// With raPin, pin text keeps its placement relative to the pin. With raComponent, that
	/// placement changes with the pin's orientation.
	/// </summary>
	raPin = 0,
	raComponent = 1,
	eFixed = 2,
	PinRotationAnchorOppEnd = 3,
	PinRotationAnchorPinBase = 4,
	tsaPinSymbol = 5,
	eRotateByAutoPosition = 6,
	ATOM_PIN_TEXT_ROT_ANCHOR_ORIGIN = 7,
	ATOM_PIN_TEXT_ROT_ANCHOR_ENDPOINT = 8,
	ePinTextRotationAnchorRootFollowsItem = 9
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPinTextRotationAnchorConsts {
	public const TPinTextRotationAnchor First = TPinTextRotationAnchor.raPin;
	public const TPinTextRotationAnchor Last = TPinTextRotationAnchor.ePinTextRotationAnchorRootFollowsItem;
}
