/*
 * Chooses a data template by where the item is shown: inside a TreeViewItem it gets
 * TreeItemTemplate, and anywhere else it gets HeaderItemTemplate.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core.Native;

namespace Plugins.FolderProperties.Wpf.Views
{
    public class ComponentTypeItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderItemTemplate { get; set; }

        public DataTemplate TreeItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only the container's layout or visual ancestors are searched; the item itself is
            // ignored.
            var tree = LayoutHelper.FindLayoutOrVisualParentObject<TreeViewItem>(container);
            return (tree is not null) ? TreeItemTemplate : HeaderItemTemplate;
        }
    }
}
