/*
 * WPF user control that exposes one bindable integer, PartNumber, as a dependency property and
 * otherwise only loads its XAML content.
 */
using System.Windows.Controls;
using System.Windows;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.Compare.Converters;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare
{
    /// <summary>
    /// Interaction logic for CompareItem.xaml
    /// </summary>
    public partial class CompareItem : UserControl
    {
        #region PartNumber

        /// <summary>
        /// PartNumber is registered as a dependency property so that XAML, bindings and styles can
        /// set it. When nothing assigns it, the value is 0.
        /// </summary>
        public static readonly DependencyProperty PartNumberProperty =
            DependencyProperty.Register(nameof(PartNumber), typeof(int), typeof(CompareItem), new PropertyMetadata(0));

        /// <summary>
        /// This wrapper only calls GetValue and SetValue. WPF bindings reach the dependency
        /// property directly, so any extra logic added here would be skipped when a binding sets
        /// the value.
        /// </summary>
        public int PartNumber
        {
            get => (int)GetValue(PartNumberProperty);
            set => SetValue(PartNumberProperty, value);
        }

        #endregion PartNumber

        public CompareItem()
        {
            InitializeComponent();
        }
    }
}
