/*
 * Coerces a raw value into the type declared by property metadata. Convert first unwraps enum
 * choices and leaves assignable values untouched. Otherwise it rebuilds collections element by
 * element or hands single values to TryChangeType, which tries special-cased types, then
 * TypeDescriptor converters, then System.Convert. Null input is replaced by the default value for
 * required properties, and throwException decides whether a failure raises FormatException or
 * yields null.
 */
using Melnotro.Data.Dimensional;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Melnotro.ExtensibleLibraries
{
    public class PropertyValueConverter
    {
        /// <summary>
        /// propertyMetadata must not be null. A value whose type is already assignable to
        /// PropertyType is returned unchanged, so no copy or conversion takes place.
        /// </summary>
        public static object Convert(object value, IPropertyMetadata propertyMetadata, bool throwException = true)
        {
            if (value != null)
            {
                // An enum choice is unwrapped before the type check, so what gets stored is its
                // raw Value rather than the choice object.
                if (value is IEnumValue enumValue) { value = enumValue.Value; }
                var valueType = value.GetType();
                if (!propertyMetadata.PropertyType.IsAssignableFrom(valueType))
                {
                    // Entered only when the metadata marks a collection and the value is
                    // enumerable. Otherwise the value is converted as a single item.
                    if (propertyMetadata.IsCollection && value is IEnumerable values)
                    {
                        // A value that already implements ISet<T> or ICollection<T> of the element
                        // type is kept as it is. For example, with PropertyType int and IsSet, a
                        // HashSet<int> passes through, while a List<int> or an object[] is copied
                        // into a new HashSet<int>.
                        var collectionType = propertyMetadata.IsSet ? typeof(ISet<>).MakeGenericType(propertyMetadata.PropertyType) : typeof(ICollection<>).MakeGenericType(propertyMetadata.PropertyType);
                        if (!collectionType.IsAssignableFrom(valueType))
                        {
                            // A HashSet<T> or List<T> is created through reflection, and its Add
                            // overload is looked up by the exact element type.
                            var concreteCollectionType = propertyMetadata.IsSet ? typeof(HashSet<>).MakeGenericType(propertyMetadata.PropertyType) : typeof(List<>).MakeGenericType(propertyMetadata.PropertyType);
                            var concreteCollection = Activator.CreateInstance(concreteCollectionType);
                            var addMethod = concreteCollectionType.GetMethod("Add", new[] { propertyMetadata.PropertyType });
                            foreach (var v in values)
                            {
                                // Each element is converted recursively with the same metadata, so
                                // element-level failures follow the same throwException rule. When
                                // a set is being built, elements that become equal after
                                // conversion collapse into one.
                                var convertedV = Convert(v, propertyMetadata, throwException);
                                addMethod.Invoke(concreteCollection, new[] { convertedV });
                            }
                            value = concreteCollection;
                        }
                    }
                    else
                    {
                        if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            valueType = Nullable.GetUnderlyingType(valueType);
                            value = System.Convert.ChangeType(value, valueType);
                        }
                        // Checked again after unwrapping. The order of fallbacks is a typed
                        // conversion first, then the plain text when AllowFreeText is set, and
                        // only then the error or null.
                        if (!propertyMetadata.PropertyType.IsAssignableFrom(valueType))
                        {
                            if (TryChangeType(value, propertyMetadata, out var newValue))
                            {
                                value = newValue;
                            }
                            else if (propertyMetadata.AllowFreeText) { value = value.ToString(); }
                            else
                            {
                                if (throwException) { throw new FormatException($"Can not convert property '{propertyMetadata.DisplayName}' value '{value}' to type '{propertyMetadata.PropertyType}'"); }
                                else { value = null; }
                            }
                        }
                    }
                }
            }
            else
            {
                // A null for an optional property stays null. For a required property,
                // DefaultValue is returned as stored without being converted, and without a
                // default the call throws or returns null.
                if (!propertyMetadata.IsOptional)
                {
                    if (propertyMetadata.DefaultValue != null) { value = propertyMetadata.DefaultValue; }
                    else
                    {
                        if (throwException) { throw new FormatException($"Required property '{propertyMetadata.DisplayName}' is not set and has no default value"); }
                        else { value = null; }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// The order matters. A string target accepts any value, formatted with the invariant
        /// culture. Enums are parsed from ToString by name or number. Guid, EntityReference (from
        /// its serialization string) and DimValue are parsed from text, and DimValue is bound to
        /// the metadata's dimension when one is given. Each of these special cases returns before
        /// the generic converters run.
        /// </summary>
        private static bool TryChangeType(object value, IPropertyMetadata propertyMetadata, out object convertedValue)
        {
            var toType = propertyMetadata.PropertyType;

            if(toType == typeof(string))
            {
                convertedValue = System.Convert.ToString(value, CultureInfo.InvariantCulture);
                return true;
            }

            if (toType.IsEnum)
            {
                try
                {
                    convertedValue = Enum.Parse(toType, value.ToString());
                    return true;
                }
                catch 
                {
                    convertedValue = null;
                    return false;
                }
            }

            if(toType == typeof(Guid))
            {
                var result = Guid.TryParse(value.ToString(), out var guidValue);
                if(result) { convertedValue = guidValue; }
                else { convertedValue = null; }
                return result;
            }

            if(toType == typeof(EntityReference))
            {
                var result = EntityReference.TryParseFromSerializationString(value.ToString(), out var entityReference);
                if(result) { convertedValue = entityReference; }
                else { convertedValue = null; }
                return result;
            }

            if (toType == typeof(DimValue))
            {
                bool result;
                if (propertyMetadata.Dimension != null) { result = DimValue.TryParse(value.ToString(), propertyMetadata.Dimension.Value, out var dv); if (result){ convertedValue = dv; }else{ convertedValue = null; } }
                else 
                { 
                    result = DimValue.TryParse(value.ToString(), out var dv);
                    if (result) { convertedValue = dv; }
                    else { convertedValue = null; } 
                }
                return result;
            }

            // The source value's own converter is asked first, then the target type's converter
            // from the value's type, and then from the value's string form. Each exception is
            // swallowed so that the next route gets a chance.
            var fromTC = TypeDescriptor.GetConverter(value);
            if (fromTC != null)
            {
                if (fromTC.CanConvertTo(toType))
                {
                    try
                    {
                        convertedValue = fromTC.ConvertTo(value, toType);
                        return true;
                    }
                    catch
                    {
                        ;
                    }
                }
            }            
            var toTC = TypeDescriptor.GetConverter(toType);
            if (toTC != null)
            {
                if (toTC.CanConvertFrom(value.GetType()))
                {
                    try
                    {
                        convertedValue = toTC.ConvertFrom(value);
                        return true;
                    }
                    catch
                    {
                        ;
                    }                    
                }
                // For example, a double 3.0 bound for int has no direct converter route, but
                // Int32Converter accepts the string "3" and yields 3.
                if (toTC.CanConvertFrom(typeof(string)))
                {
                    try
                    {
                        convertedValue = toTC.ConvertFrom(value.ToString());
                        return true;
                    }
                    catch
                    {
                        ;
                    }
                }                
            }            
            // Last resort for IConvertible values, using the current culture. For example, a
            // double 3.5 bound for int fails the string route, because Int32Converter rejects
            // "3.5", and lands here, where ChangeType rounds it to 4.
            try
            {
                convertedValue = System.Convert.ChangeType(value, toType);
                return true;
            }
            catch
            {
            }
            convertedValue = null;
            return false;
        }
    }
}
