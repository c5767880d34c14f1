namespace DevExpress.Xpf.Bars.Native {
    /// <summary>The buttons BarHistoryItem makes for undo and redo: plain and split (with the list).</summary>
    public class UndoButtonItem : BarButtonItem {
    }
    public class UndoSplitButtonItem : BarSplitButtonItem {
    }
    public class RedoButtonItem : BarButtonItem {
    }
    public class RedoSplitButtonItem : BarSplitButtonItem {
    }
}
