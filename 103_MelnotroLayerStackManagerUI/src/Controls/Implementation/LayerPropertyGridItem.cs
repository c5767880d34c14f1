using System.ComponentModel;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.UI.Controls.Implementation
{
    /// <summary>
    /// One property of the layer shown in a layer property grid: its value is read from the grid's
    /// layer and, when edited, written back through the grid.
    /// </summary>
    public class LayerPropertyGridItem : INotifyPropertyChanged
    {
        private readonly LayerPropertyGrid grid;
        private object propertyValue;

        public LayerPropertyGridItem(LayerPropertyGrid grid, LayerId layerId, IPropertyMetadata property)
        {
            this.grid = grid;
            LayerId = layerId;
            Property = property;
            UpdateFromSource();
        }

        public LayerId LayerId { get; }

        public IPropertyMetadata Property { get; }

        public bool IsReadOnly => !grid.CanEditProperty(Property);

        public string Error => grid.GetPropertyError(Property);

        /// <summary>An edit holds the new value before the grid writes the layer.</summary>
        public object PropertyValue
        {
            get => propertyValue;
            set
            {
                if (Equals(propertyValue, value))
                    return;
                propertyValue = value;
                OnPropertyChanged(nameof(PropertyValue));
                grid.SetPropertyValue(Property, value);
            }
        }

        /// <summary>Reads the value, editability and error from the grid's layer.</summary>
        public void UpdateFromSource()
        {
            propertyValue = grid.GetPropertyValue(Property);
            OnPropertyChanged(nameof(PropertyValue));
            OnPropertyChanged(nameof(IsReadOnly));
            OnPropertyChanged(nameof(Error));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
