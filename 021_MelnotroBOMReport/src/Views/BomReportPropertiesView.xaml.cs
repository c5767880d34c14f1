/*
 * User control for the report's properties panel, exposing the report view model as a dependency
 * property so XAML can bind to it.
 */
using Melnotro.BOM.Report.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.BOM.Report.Views
{
    public partial class BomReportPropertiesView : UserControl
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(BomReportViewModel), typeof(BomReportPropertiesView), new PropertyMetadata(Changed));

        private static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Typed wrapper over ViewModelProperty; XAML bindings set the dependency property directly
        /// rather than through this setter.
        /// </summary>
        public BomReportViewModel ViewModel
        {
            get { return (BomReportViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public BomReportPropertiesView()
        {
            InitializeComponent();
        }
    }
}
