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
}
