/*
 * Registers WPF dependency properties for owner type T from a lambda that names the property. The
 * name, the property type and the owner all come from the expression instead of strings.
 * ConvertCallback adapts typed change callbacks to the untyped WPF callback. The shorter overloads
 * supply default(TProperty) as the default value, no callback, or no metadata options.
 */
using System;
using System.Linq.Expressions;
using System.Windows;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    public static class DependencyProperty<T> where T : DependencyObject
    {
        public static DependencyProperty Register<TProperty>(Expression<Func<T, TProperty>> propertyExpression)
        {
            return Register(propertyExpression, default(TProperty), null);
        }

        public static DependencyProperty Register<TProperty>(Expression<Func<T, TProperty>> propertyExpression, TProperty defaultValue)
        {
            return Register(propertyExpression, defaultValue, null);
        }
        
        public static DependencyProperty Register<TProperty>(Expression<Func<T, TProperty>> propertyExpression,
            Func<T, PropertyChangedCallback<TProperty>> propertyChangedCallbackFunc)
        {
            return Register(propertyExpression, default(TProperty), propertyChangedCallbackFunc);
        }

        /// <summary>
        /// Example: DependencyProperty&lt;MyView&gt;.Register(v =&gt; v.Count, 5, v =&gt;
        /// v.OnCountChanged) registers Count as an int on MyView with a default of 5. WPF rejects a
        /// second registration of the same name on the same owner.
        /// </summary>
        public static DependencyProperty Register<TProperty>(
            Expression<Func<T, TProperty>> propertyExpression,
            TProperty defaultValue,
            Func<T, PropertyChangedCallback<TProperty>> propertyChangedCallbackFunc,
            FrameworkPropertyMetadataOptions options = FrameworkPropertyMetadataOptions.None)
        {
            var propertyName = propertyExpression.RetrieveMemberName();

            PropertyChangedCallback propertyChangedCallback = ConvertCallback(propertyChangedCallbackFunc);

            return DependencyProperty.Register(
                propertyName,
                typeof(TProperty),
                typeof(T),
                new FrameworkPropertyMetadata(
                    defaultValue,
                    options,
                    propertyChangedCallback));
        }

        private static PropertyChangedCallback ConvertCallback<TProperty>(
            Func<T, PropertyChangedCallback<TProperty>> propertyChangedCallbackFunc)
        {
            if (propertyChangedCallbackFunc == null)
            {
                return null;
            }

            // The factory is called with the changed instance on each change, so it can return
            // that instance's own handler. A null handler is skipped.
            return (d, e) => propertyChangedCallbackFunc((T)d)?.Invoke(new DependencyPropertyChangedEventArgs<TProperty>(e));
        }
    }
}
