using System.Collections;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>What is being dragged and where it came from.</summary>
    public interface IDragInfo
    {
        /// <summary>The dragged data: one item or a collection of items.</summary>
        object Data { get; }

        /// <summary>The item the drag started on.</summary>
        object SourceItem { get; }

        /// <summary>Position of <see cref="SourceItem"/> in <see cref="SourceCollection"/>.</summary>
        int SourceIndex { get; }

        /// <summary>The collection the dragged items come from.</summary>
        IEnumerable SourceCollection { get; }
    }
}
