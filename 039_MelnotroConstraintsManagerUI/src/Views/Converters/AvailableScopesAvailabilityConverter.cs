/*
 * Picks the scopes of one ScopeType, given as the converter parameter, from a dictionary of scope
 * collections. A shared empty list is returned when the value is not such a dictionary, the
 * parameter is not a ScopeType, or the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Comparators;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class AvailableScopesAvailabilityConverter : IValueConverter
    {
        /// <summary>
        /// One list is shared by every instance and returned for all non-matching input, so adding
        /// to it would change what every binding sees.
        /// </summary>
        private static readonly List<IScopeData> EmptyData = new();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IReadOnlyDictionary<ScopeType, ObservableCollectionEx<IScopeData>> scopes && parameter is ScopeType type)
            {
                if (scopes.ContainsKey(type))
                {
                    // Layer scopes lose three named entries and the rest are sorted by Identity
                    // with AlphanumericComparator. Every other type returns the dictionary's own
                    // collection, not a copy or a sorted view.
                    if (type == ScopeType.Layer)
                    {
                        // do not include layer stacks as the available scopes in the constraint scope group
                        return scopes[type].Where(p => p.Name != "OnTopLayer" && p.Name != "OnMid" && p.Name != "OnBottomLayer").OrderBy(x => x.Identity, new AlphanumericComparator(true));
                    }

                    return scopes[type];
                }
                else
                {
                    return EmptyData;
                }
            }
            return EmptyData;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched for any edit going back.
            return Binding.DoNothing;
        }
    }
}
