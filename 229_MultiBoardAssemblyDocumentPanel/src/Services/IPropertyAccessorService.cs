/*
 * Supplies typed getter and setter delegates for a data object property chosen by name.
 */
namespace MultiBoardAssembly.DocumentPanel.Services;

using System;

public interface IPropertyAccessorService
{
    Action<TDataObject, TValue> GetPropertySetter<TDataObject, TValue>(string propertyName);
    Func<TDataObject, TValue> GetPropertyGetter<TDataObject, TValue>(string propertyName);
}
