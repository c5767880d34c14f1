using System.Collections;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>Where a dragged item is about to be dropped, and what the drop would do.</summary>
    public interface IDropInfo
    {
        IDragInfo DragInfo { get; }

        /// <summary>Index in <see cref="TargetCollection"/> at which dropped items are inserted.</summary>
        int InsertIndex { get; }

        RelativeInsertPosition InsertPosition { get; }

        /// <summary>The item under the pointer.</summary>
        object TargetItem { get; }

        /// <summary>The visual container (list or tree item) of <see cref="TargetItem"/>.</summary>
        UIElement VisualTargetItem { get; }

        /// <summary>The group of a grouped view the target item belongs to; null when not grouped.</summary>
        CollectionViewGroup TargetGroup { get; }

        /// <summary>The collection dropped items go into.</summary>
        IEnumerable TargetCollection { get; }

        /// <summary>The effect a drop would have; set by the handler's DragOver.</summary>
        DragDropEffects Effects { get; set; }
    }
}
