// Stand-in for the FastWpfGrid library (see the README's stand-ins table).
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FastWpfGrid
{
    /// <summary>
    /// The grid control over a model (its Model property): it attaches to the model it shows and
    /// keeps the sizes of its headers; a header resized by the user raises HeaderSizeChanged.
    /// </summary>
    public class FastGridControl : Control, IFastGridView
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            nameof(Model), typeof(IFastGridModel), typeof(FastGridControl), new PropertyMetadata(null, OnModelPropertyChanged));

        private readonly Dictionary<IFastGridCellAddress, int> headerSizes = new Dictionary<IFastGridCellAddress, int>();

        public IFastGridModel Model
        {
            get => (IFastGridModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }

        public event Action<object, EventArgs> ModelChanged;

        public event EventHandler<Tuple<IFastGridCellAddress, int>> HeaderSizeChanged;

        public void SetHeaderSize(IFastGridCellAddress address, int size)
        {
            headerSizes[address] = size;
            InvalidateAll();
        }

        /// <summary>A header resized to the size: kept and told to the listeners.</summary>
        protected void OnHeaderResized(IFastGridCellAddress address, int size)
        {
            headerSizes[address] = size;
            HeaderSizeChanged?.Invoke(this, Tuple.Create(address, size));
        }

        public void InvalidateAll()
        {
            InvalidateVisual();
        }

        private static void OnModelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (FastGridControl)d;
            (e.OldValue as IFastGridModel)?.DetachView(control);
            (e.NewValue as IFastGridModel)?.AttachView(control);
            control.InvalidateAll();
            control.ModelChanged?.Invoke(control, EventArgs.Empty);
        }
    }
}
