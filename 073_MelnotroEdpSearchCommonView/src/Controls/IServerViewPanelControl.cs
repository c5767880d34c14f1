using RT_ClientServerInterface;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    /// <summary>
    /// A host panel (a Windows Forms form) that shows a server view.
    /// </summary>
    public interface IServerViewPanelControl
    {
        IServerView ServerView { get; }
    }
}
