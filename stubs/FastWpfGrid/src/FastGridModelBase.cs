// Stand-in for the FastWpfGrid library (see the README's stand-ins table).
using System.Collections.Generic;

namespace FastWpfGrid
{
    /// <summary>A grid that shows a model: it is told to redraw when the model changes.</summary>
    public interface IFastGridView
    {
        double ActualWidth { get; }

        double ActualHeight { get; }

        void InvalidateAll();
    }

    /// <summary>What a grid shows: its size, cells, frozen columns, merged rows, selection and commands.</summary>
    public interface IFastGridModel
    {
        int RowCount { get; }

        int ColumnCount { get; }

        IFastGridCell GetCell(IFastGridView view, int row, int column);

        HashSet<int> GetFrozenColumns(IFastGridView view);

        HashSet<int> GetMergedRows(IFastGridView view);

        void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled);

        void SetSelectedCell(IFastGridCellAddress selectedCell);

        void SetSelectedCells(IFastGridCellAddress[] selectedCells);

        void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells);

        void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells);

        void AttachView(IFastGridView view);

        void DetachView(IFastGridView view);
    }

    /// <summary>
    /// The base of a grid model: it keeps the views that show it and redraws them all on
    /// InvalidateAll; nothing is frozen or merged and commands and selection do nothing until a
    /// model says otherwise.
    /// </summary>
    public abstract class FastGridModelBase : IFastGridModel
    {
        private readonly List<IFastGridView> views = new List<IFastGridView>();

        public abstract int RowCount { get; }

        public abstract int ColumnCount { get; }

        public abstract IFastGridCell GetCell(IFastGridView view, int row, int column);

        public virtual HashSet<int> GetFrozenColumns(IFastGridView view) => new HashSet<int>();

        public virtual HashSet<int> GetMergedRows(IFastGridView view) => new HashSet<int>();

        public virtual void HandleCommand(IFastGridView view, IFastGridCellAddress address, object commandParameter, ref bool handled)
        {
        }

        public virtual void SetSelectedCell(IFastGridCellAddress selectedCell)
        {
        }

        public virtual void SetSelectedCells(IFastGridCellAddress[] selectedCells)
        {
        }

        public virtual void BeginBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
        }

        public virtual void EndBatchUpdate(IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
        }

        public void AttachView(IFastGridView view)
        {
            if (!views.Contains(view))
            {
                views.Add(view);
            }
        }

        public void DetachView(IFastGridView view)
        {
            views.Remove(view);
        }

        public void InvalidateAll()
        {
            foreach (var view in views.ToArray())
            {
                view.InvalidateAll();
            }
        }
    }
}
