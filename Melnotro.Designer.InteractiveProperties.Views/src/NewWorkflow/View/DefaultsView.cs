using System;
using System.Windows.Controls;
using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Views.NewWorkflow.View
{
    /// <summary>
    /// The newer panel's view of one data object's defaults for a document kind. Update shows the
    /// data object's present values again; PropertyValueUpdated is raised when the data object
    /// reports a changed value.
    /// </summary>
    public class DefaultsView : UserControl
    {
        public DefaultsView(IDataObject dataObject, string documentKind)
        {
            DataObject = dataObject;
            DocumentKind = documentKind;
            DataContext = dataObject;
            if (dataObject is System.ComponentModel.INotifyPropertyChanged notifying)
                notifying.PropertyChanged += (s, e) => PropertyValueUpdated?.Invoke(this, EventArgs.Empty);
        }

        public IDataObject DataObject { get; }

        public string DocumentKind { get; }

        public event EventHandler PropertyValueUpdated;

        public void Update()
        {
            DataContext = null;
            DataContext = DataObject;
        }
    }
}
