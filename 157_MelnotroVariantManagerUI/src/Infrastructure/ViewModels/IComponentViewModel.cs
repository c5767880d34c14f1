/*
 * Reads, writes and clears cell values addressed by a MappedValue, and resolves a MappedValue from
 * row and column data. It also lists a cell's available values and its display text. One SetValue
 * overload takes a raw value, with notify and update flags both defaulting to true; the other
 * takes a data model and a value object.
 */
using System.Collections;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Controls.Grids;

namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    public interface IComponentViewModel
    {
        bool IsGroup { get; }

        object GetValue(MappedValue cellData);

        void SetValue(MappedValue mappedValue, object value, bool notifyValueChanged = true, bool updateData = true);

        void SetValue(MappedValue mappedValue, IDataModel dataModel, IValueObject valueObject);

        void ClearValue(MappedValue mappedValue);

        MappedValue GetValue(object rowData, object colData);

        IList GetAvailableValues(MappedValue mappedValue);

        void RaisePropertyChanged(string propertyName);

        string GetDisplayValue(MappedValue mappedValue);
    }
}
