using System.Collections.Generic;
using System.Windows;

namespace VaultExplorer.Common.Wpf.Classes
{
    /// <summary>What a grid's event hands to its view model's command (GridEventCommand).</summary>
    public class GridCommandParameterBase
    {
        /// <summary>The row (its data) the event happened on; null when none.</summary>
        public object HitItem { get; set; }
    }

    /// <summary>
    /// A grid view's event (a context menu asked for ...): where on the screen, and whether over the
    /// column headers or the group panel.
    /// </summary>
    public class GridViewCommandParameter : GridCommandParameterBase
    {
        public Point? ScreenPosition { get; set; }

        public bool InColumnHeader { get; set; }

        public bool InGroupPanel { get; set; }

        /// <summary>Whether over a row.</summary>
        public bool InRow { get; set; }
    }

    /// <summary>A grid event that its handler may mark handled (a context menu not to open ...).</summary>
    public class GridCommandHandledParameter : GridCommandParameterBase
    {
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Rows dragged over a grid or tree: the rows, the row under them and where on it they would
    /// land, and whether the handler allows the drop.
    /// </summary>
    public class DrapDropParameters
    {
        public enum DropTargetType
        {
            None,
            InsideRow,
            AboveRow,
            BelowRow
        }

        public IList<object> DraggingRows { get; set; } = new List<object>();

        public object Target { get; set; }

        public DropTargetType DragDropTargetType { get; set; }

        public bool AllowDrop { get; set; }
    }
}
