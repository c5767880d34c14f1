/*
 * Builds the modal report window around a BOM output generator and creates its view model from the
 * same generator. It also defines a grid column that adds a bindable Binding and a readable
 * ActualWidth. OkCommand sets a true dialog result, which closes the window and makes ShowDialog
 * return true.
 */
using System;
using System.Windows.Input;
using Melnotro.BOM.Output;
using Melnotro.BOM.Report.ViewModels;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;

namespace Melnotro.BOM.Report.Views
{
    public partial class BomReportWindow
    {
        public IBomOutputGenerator Generator { get; }

        public BomReportViewModel ViewModel { get; }

        public ICommand OkCommand { get; }

        public BomReportWindow(IBomOutputGenerator generator)
        {
            Generator = generator;
            ViewModel = new BomReportViewModel(generator);
            OkCommand = new DelegateCommand(() => DialogResult = true);
            InitializeComponent();
        }
    }

    /// <summary>
    /// Grid column whose Binding can be set through a dependency property and whose header width is
    /// mirrored into ActualWidth for bindings.
    /// </summary>
    internal class GridColumnEx : GridColumn
    {
        public static readonly System.Windows.DependencyProperty BindingProperty = System.Windows.DependencyProperty.Register(nameof(Binding), typeof(System.Windows.Data.Binding), typeof(GridColumnEx), new System.Windows.PropertyMetadata(Binding_Changed));
        public static readonly System.Windows.DependencyProperty ActualWidthProperty = System.Windows.DependencyProperty.Register(nameof(ActualWidth), typeof(double), typeof(GridColumnEx), new System.Windows.PropertyMetadata(0d));

        public System.Windows.Data.Binding Binding
        {
            get { return (System.Windows.Data.Binding)GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        public double ActualWidth
        {
            get { return (double)GetValue(ActualWidthProperty); }
            set { SetValue(ActualWidthProperty, value); }
        }

        /// <summary>
        /// A NullReferenceException from the base check is treated as not draggable instead of
        /// propagating out of the grid's drag handling.
        /// </summary>
        protected override bool CanStartDragSingleColumn
        {
            get
            {
                try
                {
                    return base.CanStartDragSingleColumn;
                }
                catch (NullReferenceException)
                {
                    return false;
                }
            }
        }

        protected override void OnActualHeaderWidthChanged()
        {
            base.OnActualHeaderWidthChanged();
            // Copies the inherited width into the new property after each header width change;
            // base is needed because this class's ActualWidth hides the inherited one.
            ActualWidth = base.ActualWidth;
        }

        /// <summary>
        /// Forwards the new value to GridColumn's own Binding property, so setting BindingProperty
        /// from XAML binds the column.
        /// </summary>
        private static void Binding_Changed(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((GridColumn)d).Binding = (System.Windows.Data.BindingBase)e.NewValue;
        }
    }
}
