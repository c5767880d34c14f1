namespace MessagesMgr;

/// <summary>
/// What the messages manager tells the messages panel (written from 167, whose manager sends
/// them): a message added, the last one replaced (of the same class, or the last of that class,
/// as TMessageOption's two replacements), a message updated, the messages being cleared and
/// cleared.
/// </summary>
public enum TMessageNotification
{
    mnAdd,
    mnReplace,
    mnReplaceOfClass,
    mnUpdate,
    mnClear,
    mnCleared
}
