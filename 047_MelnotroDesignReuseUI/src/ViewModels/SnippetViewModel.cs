using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// One model (schematic or PCB snippet) of a reuse item in the panel's tree; a local one is a
    /// file of the local snippet folders.
    /// </summary>
    public class SnippetViewModel : NotifyPropertyChangedBase
    {
        public SnippetViewModel(ISnippet snippet, bool isLocalScope)
        {
            Snippet = snippet;
            IsLocalScope = isLocalScope;
        }

        public ISnippet Snippet { get; }

        public bool IsLocalScope { get; }
    }
}
