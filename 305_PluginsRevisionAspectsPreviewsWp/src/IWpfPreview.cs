/*
 * A preview that can also supply a view through GetView.
 */
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.RevisionAspects.Classes;

namespace Plugins.RevisionAspects.Previews.Wpf;

public interface IWpfPreview: IPreview
{
    IView GetView();
}
