namespace MultiBoardAssembly.DocumentPanel.Services;

using System;
using System.ComponentModel.Composition;

/// <summary>
/// Reads and writes a data object's public property by its name; a property that cannot be written
/// has no setter.
/// </summary>
[Export(typeof(IPropertyAccessorService))]
public class PropertyAccessorService : IPropertyAccessorService
{
    public Action<TDataObject, TValue> GetPropertySetter<TDataObject, TValue>(string propertyName)
    {
        var property = typeof(TDataObject).GetProperty(propertyName);
        return property?.CanWrite == true ? (dataObject, value) => property.SetValue(dataObject, value) : null;
    }

    public Func<TDataObject, TValue> GetPropertyGetter<TDataObject, TValue>(string propertyName)
    {
        var property = typeof(TDataObject).GetProperty(propertyName);
        return dataObject => (TValue)property.GetValue(dataObject);
    }
}
