using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>A Windows Forms control (a plug-in's header control) as a view the explorer shows.</summary>
    public class WinFormsViewAdapter : IView
    {
        public WinFormsViewAdapter(object control)
        {
            ViewContent = control;
        }

        public object ViewContent { get; }
    }
}
