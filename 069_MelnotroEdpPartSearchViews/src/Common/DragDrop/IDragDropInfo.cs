using System.Windows.Input;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;

namespace Melnotro.Edp.PartSearch.Views
{
    /// <summary>
    /// What a drag starts from: its source and the mouse press that began it.
    /// </summary>
    public interface IDragDropInfo
    {
        DragDropSourceBase Source { get; }

        MouseButtonEventArgs EventArgs { get; }
    }
}
