/*
 * Shared string constants for messages with the EDMSInterface server. They cover parameter keys
 * such as Result, IsAllowed, EventType and SilentMode, the literal True/False texts, and
 * user-facing prompt and format texts.
 */
namespace Rt_EDMS;

public partial class Consts
{
	public const string cEDMSInterfaceServer						= "EDMSInterface";
	public const string cResult										= "Result";
	public const string cIsAllowed										= "IsAllowed";
	public const string cPermitIsRequired								= "PermitIsRequired";
	public const string cTrue										= "True";
	public const string cFalse										= "False";
	public const string cDocumentPath									= "DocumentPath";
	public const string cFileNames									= "FileNames";
	public const string cVCSActionCode									= "VCSActionCode";
	public const string cEventType									= "EventType";
	public const string cOnDocumentLocked								= "OnDocumentLocked";
	public const string cDateTimeFormatDef							= "dd-mmm-yy hh:nn";
	public const string cMessageText									= "MessageText";
	/// <summary>
	/// Uses three %s placeholders in order: document, user and time. It has no {0}-style braces, so
	/// string.Format would return it unchanged.
	/// </summary>
	public const string cFmtWarningDocIsLockByAt				= "Document \"%s\" is locked by %s at %s.";
	public const string cContinueRequest								= "Do you want to continue?";
	public const string cConfirmChange								= "Confirm change";
	public const string cSilentMode									= "SilentMode";
}
