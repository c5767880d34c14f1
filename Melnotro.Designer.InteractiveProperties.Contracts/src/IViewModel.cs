using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Melnotro.Designer.InteractiveProperties.Contracts.DataObjects;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// A view model of the interactive properties panel: it shows the data objects of one type
    /// that the selection gave.
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged
    {
        Type DataObjectType { get; }

        string DataObjectTypeDisplayName { get; }

        IEnumerable<IDataObject> DataObjects { get; set; }

        bool HideSingleTab { get; set; }

        PropertiesPanelDisplayMode DisplayMode { get; set; }

        void AddBehavior(IBehavior behavior);

        IEnumerable<PropertyInfo> GetPropertyList();

        void Reload();

        string Title { get; }

        object GetPropertyValue(string propertyName);

        void SetPropertyValue(string propertyName, object value);
    }
}
