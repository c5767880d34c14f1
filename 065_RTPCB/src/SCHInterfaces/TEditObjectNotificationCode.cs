namespace SCHInterfaces
{
    /// <summary>
    /// Codes of the edit-object notifications the schematic editor sends its assistants
    /// (IAssistantNotification.GetState_Code). The tree names only the undo code; the assistants
    /// (part 141, NotificationIdents.kUndoRedo) must read it under the same value.
    /// </summary>
    public static class TEditObjectNotificationCode
    {
        public const int eEON_Undo = 1;
    }
}
