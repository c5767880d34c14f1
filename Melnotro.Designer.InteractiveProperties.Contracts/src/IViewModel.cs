using System;
using System.Collections.Generic;
using System.ComponentModel;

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
    }
}
