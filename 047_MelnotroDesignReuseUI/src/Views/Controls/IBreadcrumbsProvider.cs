/*
 * Breadcrumb source exposing a display name, the active node, a node-selection command and the
 * provider's connection type.
 */
using Melnotro.DesignReuse.Contracts.Enums;
using System.Windows.Input;

namespace Melnotro.DesignReuse.UI.Views.Controls
{
    public interface IBreadcrumbsProvider
    {
        string DisplayName { get; }
        IBreadcrumbsNode ActiveNode { get; }
        ICommand SelectNodeCommand { get; }
        ConnectionType ProviderConnectionType { get; }
    }
}
