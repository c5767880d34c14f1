namespace DevExpress.Xpf.Bars {
    /// <summary>How BarHistoryItem shows undo or redo: a split button with the list, or a plain button.</summary>
    public enum BarHistoryItemMode {
        DropDown,
        Button,
    }
}
