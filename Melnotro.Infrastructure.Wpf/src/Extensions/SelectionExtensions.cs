using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Wpf.Extensions
{
    public static class SelectionExtensions
    {
        /// <summary>
        /// Runs <paramref name="updateAction"/>, which changes <paramref name="list"/>, and returns
        /// the selection to set afterwards: <paramref name="selectedItem"/> while the list still
        /// holds it (a bound list control clears its selection when the list changes under it),
        /// else the default (nothing selected).
        /// </summary>
        public static T UpdateListAndRestoreSelection<T>(this ICollection<T> list, T selectedItem, Action updateAction)
        {
            updateAction();
            return selectedItem != null && list.Contains(selectedItem) ? selectedItem : default;
        }
    }
}
