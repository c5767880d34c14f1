/*
 * Base view model that adds EnsureInitialized, a lazy-initialization helper that fills a backing
 * field from a factory on first use and refuses a null factory result.
 */
using Melnotro.Controls.Wpf;
using System;
using System.Runtime.CompilerServices;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    public class ViewModelBase : NotifyPropertyChangedBase
    {
        public T EnsureInitialized<T>(ref T target, Func<T> valueFactory)
        {
            T CreateValue()
            {
                var value = valueFactory();
                if (value == null)
                {
                    throw new InvalidOperationException($"EnsureInitialized: {nameof(valueFactory)} returned null");
                }

                return value;
            }

            // The factory runs only while target is null; throwing on a null result means null is
            // never returned as an initialized value.
            return target ?? (target = CreateValue());
        }
    }
}
