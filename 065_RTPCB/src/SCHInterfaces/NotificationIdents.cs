namespace SCHInterfaces
{
    /// <summary>
    /// Codes of the notifications the schematic editor sends its assistants
    /// (IAssistantNotification.GetState_Code): interactive processes, placements, property, location
    /// and in-place text edits, deletes, the clipboard, undo, placed objects and edited object lists.
    /// The undo code is the one the edit-object notifications carry (TEditObjectNotificationCode).
    /// </summary>
    public static class NotificationIdents
    {
        public const int kInteractiveProcessBegin = 2;
        public const int kInteractiveProcessUpdate = 3;
        public const int kInteractiveProcessStop = 4;
        public const int kInteractiveProcessGoalAchieved = 5;
        public const int kInteractiveProcessCanceled = 6;
        public const int kInteractivePlacementBegin = 7;
        public const int kInteractivePlacementPartial = 8;
        public const int kInteractivePlacementSuccess = 9;
        public const int kInteractivePlacementAborted = 10;
        public const int kInteractivePlacementStop = 11;
        public const int kEditPropertyBegin = 12;
        public const int kEditPropertySuccess = 13;
        public const int kEditPropertyAborted = 14;
        public const int kEditPropertyStop = 15;
        public const int kEditLocationBegin = 16;
        public const int kEditLocationSuccess = 17;
        public const int kEditLocationAborted = 18;
        public const int kEditLocationStop = 19;
        public const int kEditTextInPlaceBegin = 20;
        public const int kEditTextInPlaceSuccess = 21;
        public const int kEditTextInPlaceAborted = 22;
        public const int kEditTextInPlaceStop = 23;
        public const int kDeleteBegin = 24;
        public const int kDeleteStop = 25;
        public const int kClipboardPaste = 26;
        public const int kClipboardClear = 27;
        public const int kUndoRedo = TEditObjectNotificationCode.eEON_Undo;
        public const int kObjectPlace = 28;
        public const int kEditObjectList = 29;
    }
}
