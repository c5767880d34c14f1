using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Plugins.RevisionAspects.Previews.Wpf.OutputJobPreview
{
    /// <summary>
    /// A row of the output job's tree: an output medium (its outputers as children) or an outputer (its
    /// description and the document it outputs), with its kind's icon.
    /// </summary>
    public class JobWrapper
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string DataSource { get; set; }
        public ImageSource ImageSource { get; set; }
        public ObservableCollection<JobWrapper> Children { get; } = new ObservableCollection<JobWrapper>();
    }
}
