using System.Collections;
using System.Windows.Input;

namespace DevExpress.Xpf.Bars {
    /// <summary>
    /// What BarHistoryItem shows and runs: the commands that undo or redo a number of actions (the
    /// parameter is the count) and the lists of actions that can be undone or redone, newest first.
    /// BarHistoryItem binds these by name.
    /// </summary>
    public interface IHistoryAdapter {
        ICommand UndoCommand { get; }
        ICommand RedoCommand { get; }
        IEnumerable UndoActions { get; }
        IEnumerable RedoActions { get; }
    }
}
