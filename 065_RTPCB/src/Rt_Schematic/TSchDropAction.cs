namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TSchDropAction type.
/// </summary>
/// <remarks>
/// eDropAction_None  Reserved for future extensions
/// eDropAction_AskOpenOrInsertText  Pop a dialog that lets you pick open the file in a doc window, or insert the file text at the cursor position.
/// eDropAction_WarnBinaryAsText  Not used
/// eDropAction_OpenInEditor  Open the file in a document window
/// eDropAction_OpenAsText  Ignore the file extension and assumes the content is text.
/// eDropAction_Insert  Insert the file.
/// </remarks>
public enum TSchDropAction
{
	/// <summary>
	/// None is reserved, and WarnBinaryAsText is marked as not used.
	/// </summary>
	eDropAction_None = 0,
	/// <summary>
	/// This asks the user whether to open the file in a document window or insert its text at the
	/// cursor.
	/// </summary>
	eDropAction_AskOpenOrInsertText = 1,
	eDropAction_WarnBinaryAsText = 2,
	eDropAction_OpenInEditor = 3,
	/// <summary>
	/// This treats the file content as text regardless of its extension.
	/// </summary>
	eDropAction_OpenAsText = 4,
	eDropAction_Insert = 5
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TSchDropActionConsts {
	public const TSchDropAction First = TSchDropAction.eDropAction_None;
	public const TSchDropAction Last = TSchDropAction.eDropAction_Insert;
}
