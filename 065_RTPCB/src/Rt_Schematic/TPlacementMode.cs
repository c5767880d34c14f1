namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPlacementMode type.
/// </summary>
/// <remarks>
/// ePlacementMode_Single placement mode means one shot placement.
/// ePlacementMode_Multiple placement mode means multiple shot object placement.
/// </remarks>
public enum TPlacementMode
{
	/// <summary>
	/// Single placement places one object in one shot. Multiple placement repeats the placement.
	/// </summary>
	ePlacementMode_Single = 0,
	ePlacementMode_Multiple = 1,
	TPlacementMode_Normal = 2,
	// Another version's names (part 137): a placement by one mouse click, and the drops of a dragged
	// component, each place a single object; a tool's placement places several.
	MOUSECLICK = ePlacementMode_Single,
	pmShowHostingDocument = ePlacementMode_Single,
	EPM_NoConnect = ePlacementMode_Single,
	eSchPlacementModalMode = ePlacementMode_Single,
	PlaceMode_DragClickAndHold = ePlacementMode_Single,
	ePlacementMode_ClickingATool = ePlacementMode_Multiple,
	// Part 085's names: one object placed, and the placement that starts at the mouse cursor.
	ePlaceSingle = ePlacementMode_Single,
	eMoveToMouseCursor = TPlacementMode_Normal,
	// Part 089's name of a library object's placement.
	pmAdded = TPlacementMode_Normal,
	// Part 088's name of a layout object's interactive placement.
	ePlacementMode_InteractiveEd = TPlacementMode_Normal
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPlacementModeConsts {
	public const TPlacementMode First = TPlacementMode.ePlacementMode_Single;
	public const TPlacementMode Last = TPlacementMode.TPlacementMode_Normal;
}
