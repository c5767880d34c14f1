using System.Windows.Controls;

namespace Melnotro.Comments.UI.Views
{
    /// <summary>
    /// The comments panel's view, which the dialog factory builds once; its content and data
    /// context are set by whoever shows the panel.
    /// </summary>
    public class CommentsPanelView : UserControl
    {
    }
}
