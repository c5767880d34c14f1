/*
 * Maps one imported grid column, by field name, to one of a list of properties, with a shared
 * not-set placeholder standing for no choice. Selecting a different property raises change
 * notification and then broadcasts a GridColumnPropertyChangedMessage through the injected
 * messenger, so other listeners can react to the new mapping.
 */
using DevExpress.Mvvm;

namespace SchLibGenerationTool.Import.ViewModel
{
    [System.Diagnostics.DebuggerDisplay("{FieldName}, {SelectedProperty}")]
    public class GridColumnViewModel : ViewModelBase
    {
        private PropertyViewModel selectedProperty;

        private IMessenger Messenger { get; }

        private PropertyNotSetViewModel NotSetProperty { get; }

        public GridColumnViewModel(
            IMessenger messenger,
            string fieldName,
            IList<PropertyViewModel> properties,
            PropertyNotSetViewModel notSetProperty)
        {
            Messenger = messenger;
            FieldName = fieldName;
            Header = FieldName;
            Properties = properties;
            NotSetProperty = notSetProperty;
            selectedProperty = notSetProperty;
        }

        public string Header { get; }

        public string FieldName { get; }

        public IList<PropertyViewModel> Properties { get; }

        public PropertyViewModel SelectedProperty
        {
            get { return selectedProperty; }
            set
            {
                // Null is turned into the placeholder, so clearing a mapping behaves the same as
                // ResetProperty.
                value = value ?? NotSetProperty;

                // Selecting the current value again sends neither a notification nor a message.
                if (selectedProperty == value)
                {
                    return;
                }
                selectedProperty = value;
                RaisePropertyChanged(nameof(SelectedProperty));
                Messenger.Send(new GridColumnPropertyChangedMessage(this));
            }
        }

        /// <summary>
        /// True only when a real property, not the placeholder, is selected.
        /// </summary>
        public bool IsPropertySet => SelectedProperty != null && SelectedProperty != NotSetProperty;

        public void ResetProperty() => SelectedProperty = NotSetProperty;
    }
}
