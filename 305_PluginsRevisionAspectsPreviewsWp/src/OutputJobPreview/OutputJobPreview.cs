/*
 * Builds the output job view in code: a tree bound to the view model's JobsList, where each
 * JobWrapper shows its Name and expands into its Children through one hierarchical template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Plugins.RevisionAspects.Previews.Wpf.OutputJobPreview
{
    /// <summary>
    /// The output job aspect: the job's output media, each with its outputers (a tree).
    /// </summary>
    public class OutputJobPreview : UserControl
    {
        public OutputJobPreview(OutputJobPreviewViewModel viewModel)
        {
            DataContext = viewModel;
            // The template is keyed to JobWrapper and reused at every level, so nested items get
            // it only if they are JobWrapper instances.
            var template = new HierarchicalDataTemplate(typeof(JobWrapper)) { ItemsSource = new Binding(nameof(JobWrapper.Children)) };
            var name = new FrameworkElementFactory(typeof(TextBlock));
            name.SetBinding(TextBlock.TextProperty, new Binding(nameof(JobWrapper.Name)));
            template.VisualTree = name;
            var tree = new TreeView { ItemTemplate = template };
            tree.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(OutputJobPreviewViewModel.JobsList)));
            Content = tree;
        }
    }
}
