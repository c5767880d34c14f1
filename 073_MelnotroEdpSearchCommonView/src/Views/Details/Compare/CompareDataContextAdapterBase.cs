/*
 * Base for content controls that build a comparison context from two items and put it on their
 * content's DataContext. A change to Item1, Item2 or Content calls Compare, which disposes the old
 * DataContext if it is disposable and replaces it with GetCompareContext's result, or with null
 * while either item is missing. Subclasses supply only GetCompareContext and get it called only
 * with both items non-null.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    public abstract class CompareDataContextAdapterBase<T> : ContentControl
        where T: NotifyPropertyChangedBase
    {
        #region Static
        public static readonly DependencyProperty Item1Property = DependencyProperty.Register(
            "Item1", typeof(T), typeof(CompareDataContextAdapterBase<T>), new PropertyMetadata(default(T), OnItem1Changed));

        public static readonly DependencyProperty Item2Property = DependencyProperty.Register(
            "Item2", typeof(T), typeof(CompareDataContextAdapterBase<T>), new PropertyMetadata(default(T), OnItem2Changed));

        static CompareDataContextAdapterBase()
        {
            // Adds the Compare callback to Content for this type, so newly set content gets a
            // context at once instead of waiting for an item change.
            ContentProperty.OverrideMetadata(typeof(CompareDataContextAdapterBase<T>), new FrameworkPropertyMetadata(OnContentChanged));
        }
        #endregion

        private FrameworkElement ContentElement => Content as FrameworkElement;

        #region Properties

        public T Item1
        {
            get { return (T)GetValue(Item1Property); }
            set { SetValue(Item1Property, value); }
        }

        public T Item2
        {
            get { return (T)GetValue(Item2Property); }
            set { SetValue(Item2Property, value); }
        }
        #endregion

        #region Methods

        protected abstract object GetCompareContext();

        private static void OnItem1Changed(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var o = obj as CompareDataContextAdapterBase<T>;
            o.Compare();
        }

        private static void OnItem2Changed(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var o = obj as CompareDataContextAdapterBase<T>;
            o.Compare();
        }

        private static void OnContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var o = obj as CompareDataContextAdapterBase<T>;
            o.Compare();
        }

        /// <summary>
        /// Content that is null or not a FrameworkElement has no DataContext to set. The old
        /// context is disposed before replacement, so it is released even when the new one is null.
        /// </summary>
        private void Compare()
        {
            if (ContentElement is null)
            {
                return;
            }
            (ContentElement.DataContext as IDisposable)?.Dispose();
            ContentElement.DataContext = Item1 is null || Item2 is null ?
                null : GetCompareContext();
        }
        #endregion
    }
}
