/*
 * Runs a list of value converters as one converter, feeding each result into the next: in list
 * order for Convert and in reverse for ConvertBack. Each converter must carry exactly one
 * ValueConversionAttribute. These are cached when the Converters collection changes, and
 * GetTargetType reads them to tell each converter the type its successor expects. Either direction
 * stops early on Binding.DoNothing or a NotImplementedException and returns the current value. In
 * Convert, a ValueConverterChainResult is unwrapped and can end the chain at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.Comments.UI.Utilities.Converters;

[ContentProperty("Converters")]
public class ValueConverterChain : IValueConverter
{
    /// <summary>
    /// ContentProperty makes converters written as child elements in XAML land in this collection.
    /// </summary>
    public ObservableCollection<IValueConverter> Converters { get; } = new();

    /// <summary>
    /// Maps each converter instance to its attribute. Any converter reached through GetTargetType
    /// must be present here, or the lookup throws.
    /// </summary>
    private readonly Dictionary<IValueConverter, ValueConversionAttribute> convertersAttributes;

    public ValueConverterChain()
    {
        convertersAttributes = new Dictionary<IValueConverter, ValueConversionAttribute>();
        // Subscribing in the constructor means converters added later, including from XAML, are
        // checked and cached on arrival.
        Converters.CollectionChanged += OnConvertersCollectionChanged;
    }

    object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        object convertedValue = value;
        for (int converterIndex = 0; converterIndex < Converters.Count; converterIndex++)
        {
            IValueConverter converter = Converters[converterIndex];
            // With converters A, B and C, A is asked for B's SourceType, B for C's SourceType, and
            // C for the binding's own targetType.
            Type currentTargetType = GetTargetType(converterIndex, targetType, true);
            try
            {
                convertedValue = converter.Convert(convertedValue, currentTargetType, parameter, culture);
                // The wrapper either ends the chain with its Result or passes that Result on to
                // the next converter.
                if (convertedValue is ValueConverterChainResult convertedResult)
                {
                    if (convertedResult.ConversionComplete)
                    {
                        return convertedResult.Result;
                    }
                    else
                    {
                        convertedValue = convertedResult.Result;
                    }
                }

                // DoNothing itself is returned, so the binding leaves its target unchanged.
                if (convertedValue == Binding.DoNothing)
                {
                    break;
                }
            }
            catch (NotImplementedException)
            {
                // The value produced by the converters before this one is returned.
                break;
            }
        }

        return convertedValue;
    }

    object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        object convertedValue = value;
        for (int converterIndex = Converters.Count - 1; converterIndex >= 0; converterIndex--)
        {
            IValueConverter converter = Converters[converterIndex];
            // Going backward, converter i is asked for the TargetType of converter i-1, and
            // converter 0 gets the targetType passed to ConvertBack.
            Type currentTargetType = GetTargetType(converterIndex, targetType, false);
            try
            {
                convertedValue = converter.ConvertBack(convertedValue, currentTargetType, parameter, culture);
                if (convertedValue == Binding.DoNothing)
                {
                    break;
                }
            }
            catch (NotImplementedException)
            {
                break;
            }
        }

        return convertedValue;
    }

    /// <summary>
    /// Returns resultType for the last converter going forward and for the first going backward.
    /// Otherwise it returns the neighbouring converter's attribute type, and a null neighbour
    /// throws.
    /// </summary>
    private Type GetTargetType(int converterIndex, Type resultType, bool convertForward)
    {
        IValueConverter converter = null;
        if (convertForward) // get type for next converter
        {
            if (converterIndex < Converters.Count - 1) // else use result type
            {
                converter = Converters[converterIndex + 1];
                if (converter == null)
                {
                    throw new InvalidOperationException($"Converters[{converterIndex + 1}] is null");
                }
            }
        }
        else if (converterIndex > 0) // get type for next (backward) converter
        {
            converter = Converters[converterIndex - 1];
            if (converter == null)
            {
                throw new InvalidOperationException($"Converters[{converterIndex - 1}] is null");
            }
        }

        if (converter != null)
        {
            ValueConversionAttribute attribute = convertersAttributes[converter];
            if (convertForward)
            {
                return attribute.SourceType;
            }
            else
            {
                return attribute.TargetType;
            }
        }
        else
        {
            return resultType;
        }
    }

    private void OnConvertersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        IList changedItems = null;
        if (e.Action == NotifyCollectionChangedAction.Add ||
            e.Action == NotifyCollectionChangedAction.Replace)
        {
            changedItems = e.NewItems;
        }
        else if (e.Action == NotifyCollectionChangedAction.Remove)
        {
            // Entries are keyed by instance, so removing one converter drops its cached attribute.
            foreach (IValueConverter item in e.OldItems)
            {
                convertersAttributes.Remove(item);
            }
        }
        else if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            convertersAttributes.Clear();
            // After a Reset the whole cache is rebuilt from the collection's current contents.
            changedItems = Converters;
        }

        if (changedItems != null && changedItems.Count != 0)
        {
            foreach (IValueConverter converter in changedItems)
            {
                // Passing false reads attributes declared on the converter's own class only, not
                // ones inherited from a base class.
                object[] attributes = converter.GetType().GetCustomAttributes(typeof(ValueConversionAttribute), false);
                if (attributes.Length != 1)
                {
                    throw new InvalidOperationException("All converters added to ValueConverterChain must be decorated with the ValueConversionAttribute attribute exactly once.");
                }

                // Dictionary.Add throws if the same converter instance is already cached, for
                // example when one instance is added to the list twice.
                convertersAttributes.Add(converter, attributes[0] as ValueConversionAttribute);
            }
        }
    }
}
