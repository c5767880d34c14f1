using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Contracts.DataObjects;
using Melnotro.Designer.InteractiveProperties.DataModel;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// A view model over the selection's data objects of one type (DataObjectType). A property shows
    /// the value of the first data object and an edit is written to every one of them (a smart value
    /// worked out on each one's present value, converted to the data object's type), each inside its
    /// group-update brackets.
    /// </summary>
    public abstract class StrictlyTypedViewModel : BaseViewModel, IViewModel
    {
        private IEnumerable<IDataObject> dataObjects;

        public abstract Type DataObjectType { get; }

        [ViewGeneratorIgnore]
        public virtual string DataObjectTypeDisplayName => DataObjectType.Name;

        /// <summary>The property the panel focuses first, if any.</summary>
        [ViewGeneratorIgnore]
        public virtual string DefaultFocusedPropertyName => null;

        [ViewGeneratorIgnore]
        public IEnumerable<IDataObject> DataObjects
        {
            get => DataObjectsInternal;
            set
            {
                if (DataObjectsInternal == value)
                    return;
                DataObjectsInternal = value;
                OnPropertyChanged(nameof(DataObjects));
            }
        }

        [ViewGeneratorIgnore]
        public bool HideSingleTab { get; set; }

        [ViewGeneratorIgnore]
        public PropertiesPanelDisplayMode DisplayMode { get; set; }

        public void AddBehavior(IBehavior behavior) => AttachBehavior((BaseBehavior)behavior);

        /// <summary>The properties the panel shows: all public ones but those its view generator ignores.</summary>
        public IEnumerable<PropertyInfo> GetPropertyList() =>
            GetType().GetProperties().Where(p => !p.IsDefined(typeof(ViewGeneratorIgnoreAttribute), true));

        public override string Title => DataObjectTypeDisplayName;

        public object GetPropertyValue(string propertyName) => GetType().GetProperty(propertyName)?.GetValue(this);

        public void SetPropertyValue(string propertyName, object value) => GetType().GetProperty(propertyName)?.SetValue(this, value);

        /// <summary>Every property shows its data objects' present values again.</summary>
        public void Reload()
        {
            OnPropertyChanged(string.Empty);
            OnReload();
        }

        protected IEnumerable<IDataObject> DataObjectsInternal
        {
            get => dataObjects;
            set
            {
                if (dataObjects is not null)
                    foreach (var dataObject in dataObjects.OfType<INotifyPropertyChanged>())
                        dataObject.PropertyChanged -= OnDataObjectPropertyChanged;
                dataObjects = value;
                if (dataObjects is not null)
                    foreach (var dataObject in dataObjects.OfType<INotifyPropertyChanged>())
                        dataObject.PropertyChanged += OnDataObjectPropertyChanged;
                // Every property shows the new selection.
                OnPropertyChanged(string.Empty);
                OnReload();
            }
        }

        /// <summary>Called when the view model has been given its data objects again.</summary>
        protected virtual void OnReload()
        {
        }

        protected object GetDataObjectPropertyValue(string propertyName)
        {
            var first = DataObjectsInternal?.FirstOrDefault();
            return first?.GetType().GetProperty(propertyName)?.GetValue(first);
        }

        protected void SetDataObjectPropertyValue(string propertyName, object value)
        {
            foreach (var dataObject in DataObjectsInternal ?? Enumerable.Empty<IDataObject>())
            {
                var baseDataObject = dataObject as BaseDataObject;
                baseDataObject?.BeginGroupUpdate();
                try
                {
                    var property = dataObject.GetType().GetProperty(propertyName);
                    var objectValue = value is ISmartValue smartValue ? smartValue.Resolve(property?.GetValue(dataObject)) : value;
                    property?.SetValue(dataObject, ConvertTo(property.PropertyType, objectValue));
                }
                finally
                {
                    baseDataObject?.EndGroupUpdate();
                }
            }
        }

        // A view model may show a data object's value under its own type: an enum of the same values
        // (the unit system) or another primitive.
        private static object ConvertTo(Type type, object value)
        {
            if (value is null || type.IsInstanceOfType(value))
                return value;
            return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type);
        }

        private void OnDataObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
    }
}
