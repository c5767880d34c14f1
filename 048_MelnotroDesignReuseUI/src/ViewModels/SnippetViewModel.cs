using Melnotro.Controls.Wpf;
using RT_ClientServerInterface;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// One model (schematic or PCB snippet) of a reuse item, as the panel shows it.
    /// </summary>
    public class SnippetViewModel : NotifyPropertyChangedBase
    {
        public SnippetViewModel(ISnippet snippet, IReuseItemsProvider dataProvider)
        {
            Snippet = snippet;
            DataProvider = dataProvider;
        }

        public ISnippet Snippet { get; }

        public IReuseItemsProvider DataProvider { get; }

        public TReuseModelKind Kind => Snippet.Kind;
    }
}
