/*
 * Holds undo and redo commands and action lists as bindable dependency properties, so they can be
 * supplied through bindings in markup. BarHistoryItem binds to these properties by the names
 * UndoCommand, RedoCommand, UndoActions and RedoActions, so renaming them breaks those bindings.
 * Every property starts as null. The change callbacks are empty virtual hooks, so a derived
 * adapter can react to new values.
 */
using System.Collections;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Bars {
    public class DataBoundHistoryAdapter : DXFrameworkContentElement, IHistoryAdapter {
        /// <summary>
        /// The callbacks only forward the old and new values to the virtual On*Changed methods.
        /// </summary>
        static DataBoundHistoryAdapter() {
            RedoActionsProperty = DependencyProperty.Register("RedoActions", typeof(IEnumerable), typeof(DataBoundHistoryAdapter), new
            FrameworkPropertyMetadata(null, (d, e) => ((DataBoundHistoryAdapter)d).OnRedoActionsChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue)));
            UndoCommandProperty = DependencyProperty.Register("UndoCommand", typeof(ICommand), typeof(DataBoundHistoryAdapter), new
            FrameworkPropertyMetadata(null, (d, e) => ((DataBoundHistoryAdapter)d).OnUndoCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue)));
            RedoCommandProperty = DependencyProperty.Register("RedoCommand", typeof(ICommand), typeof(DataBoundHistoryAdapter), new
            FrameworkPropertyMetadata(null, (d, e) => ((DataBoundHistoryAdapter)d).OnRedoCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue)));
            UndoActionsProperty = DependencyProperty.Register("UndoActions", typeof(IEnumerable), typeof(DataBoundHistoryAdapter), new
            FrameworkPropertyMetadata(null, (d, e) => ((DataBoundHistoryAdapter)d).OnUndoActionsChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue)));
        }
        public static readonly DependencyProperty UndoCommandProperty;
        public static readonly DependencyProperty RedoCommandProperty;
        public static readonly DependencyProperty UndoActionsProperty;
        public static readonly DependencyProperty RedoActionsProperty;
        /// <summary>
        /// BarHistoryItem runs this command with the number of actions to redo, and its plain
        /// button sends a parameter of 1.
        /// </summary>
        public ICommand RedoCommand {
            get { return (ICommand)GetValue(RedoCommandProperty); }
            set { SetValue(RedoCommandProperty, value); }
        }
        public ICommand UndoCommand {
            get { return (ICommand)GetValue(UndoCommandProperty); }
            set { SetValue(UndoCommandProperty, value); }
        }
        /// <summary>
        /// BarHistoryItem binds its redo list's ItemLinksSource to this sequence.
        /// </summary>
        public IEnumerable RedoActions {
            get { return (IEnumerable)GetValue(RedoActionsProperty); }
            set { SetValue(RedoActionsProperty, value); }
        }
        public IEnumerable UndoActions {
            get { return (IEnumerable)GetValue(UndoActionsProperty); }
            set { SetValue(UndoActionsProperty, value); }
        }
        /// <summary>
        /// Empty hooks. Changes already reach BarHistoryItem through bindings, so these methods
        /// need no code for that.
        /// </summary>
        protected internal virtual void OnRedoCommandChanged(ICommand oldValue, ICommand newValue) {
        }
        protected internal virtual void OnUndoCommandChanged(ICommand oldValue, ICommand newValue) {
        }
        protected internal virtual void OnUndoActionsChanged(IEnumerable oldValue, IEnumerable newValue) {
        }
        protected internal virtual void OnRedoActionsChanged(IEnumerable oldValue, IEnumerable newValue) {
        }
    }
}
