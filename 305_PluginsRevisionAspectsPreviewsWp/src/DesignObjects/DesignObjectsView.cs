using System.Windows.Controls;
using System.Windows.Data;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects
{
    /// <summary>
    /// The design aspect: the revision's released documents and design snapshots (a documents view each)
    /// and the message shown in their place.
    /// </summary>
    public class DesignObjectsView : UserControl
    {
        public DesignObjectsView(DesignObjectsViewModel viewModel)
        {
            DataContext = viewModel;
            var message = new TextBlock();
            message.SetBinding(TextBlock.TextProperty, new Binding(nameof(DesignObjectsViewModel.MessagePanelText)));
            var panel = new StackPanel();
            panel.Children.Add(message);
            panel.Children.Add(new DocumentsView { DataContext = viewModel.ReleasedDocuments });
            panel.Children.Add(new DocumentsView { DataContext = viewModel.DesignSnapshots });
            Content = panel;
        }
    }
}
