namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TSchCommandType type.
/// </summary>
public enum TSchCommandType
{
	/// <summary>
	/// These identify the kind of editing command.
	/// </summary>
	eRotateSelectedObjects = 0,
	eClipboardPasteMoveObjects = 1,
	eMoveObjectsByDrag = 2,
	eAlignObjects = 3,
	eAlignObjectsToGrid = 4,
	eCreateWire = 5,
	eResizeEntryContainer = 6,
	eEditBasicEntryLocation = 7,
	eEditLocationCmd = 8,
	eComponentUpdate = 9,
	eFlipSheetSymbol = 10,
	eModifyCommand = 11,
	// Another version's names (part 137's commands), read as the command of the same meaning: a drag
	// moves objects by drag, a free edit of a location the location edit, the harness editor's changes a
	// modification.
	eCommandDrag = eMoveObjectsByDrag,
	eCommand_FreeEditing = eEditLocationCmd,
	HarnessEditorChanges = eModifyCommand
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TSchCommandTypeConsts {
	public const TSchCommandType First = TSchCommandType.eRotateSelectedObjects;
	public const TSchCommandType Last = TSchCommandType.eModifyCommand;
}
