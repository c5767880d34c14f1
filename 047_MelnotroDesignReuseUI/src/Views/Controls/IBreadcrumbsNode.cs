/*
 * Tree node for breadcrumb navigation, with a name plus collections of child nodes and
 * breadcrumbs.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.DesignReuse.UI.Views.Controls
{
    public interface IBreadcrumbsNode
    {
        string Name { get; }
        ObservableCollectionEx<IBreadcrumbsNode> Children { get; }
        ObservableCollectionEx<IBreadcrumbsNode> Breadcrumbs { get; }
    }
}
