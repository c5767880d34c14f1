/*
 * Code-behind for a part's supplier links, together with a small currency view model. Mouse
 * presses on a supply chain item are passed up, and a click selects the master grid row that
 * contains the detail. The context menu opens only when export is allowed and the export operation
 * is enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Grid;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.PartDetails;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
    /// <summary>
    /// Interaction logic for PartSupplierLinks.xaml
    /// </summary>
    public partial class PartSupplierLinks : UserControl
    {
        public ViewModels.PartSupplierLinksViewModel Model => this.DataContext as ViewModels.PartSupplierLinksViewModel;

        /// <summary>
        /// The preview mouse-down is forwarded to this control through BubbleUpMouseDown.
        /// </summary>
        private void SupplyChainItem_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).BubbleUpMouseDown(e, this);
        }

        private void SupplyChainItem_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The row handle comes from the enclosing detail container's master row data. When
            // there is no such container or handle, nothing is selected.
            var detailComponentControl = (sender as UIElement).FindVisualParent<DetailContentControl>();
            var rowHandle = detailComponentControl?.MasterRowData?.RowHandle?.Value;

            if (!rowHandle.HasValue)
            {
                return;
            }

            Model?.Parent.SelectRow(rowHandle.Value);
        }

        public PartSupplierLinks()
        {
            InitializeComponent();
        }

        private void SupplyChainItem_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Handled = true stops the context menu from opening. The menu is suppressed whenever
            // there is no model or export is not allowed.
            if(Model == null || !Model.ExportAllowed)
            { 
                e.Handled = true;
                return;
            }

            Model.ExportOperation?.RefreshState();

            // The export operation's state is refreshed first, and its Enabled flag decides
            // whether the menu opens at all. The other two operations are refreshed only when the
            // menu will show.
            if (!(Model.ExportOperation?.Enabled ?? false))
            {
                e.Handled = true;
                return;
            }

            Model.ExportWithParametersOperation?.RefreshState();
            Model.ExportItemToLibOperation?.RefreshState();
        }
    }
}

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public class PartSearchCurrencyViewModel : NotifyPropertyChangedBase
    {
        public static PartSearchCurrencyViewModel Create(string currencyCode)
        {
            return new PartSearchCurrencyViewModel
            {
                CurrencyCode = currencyCode
            };
        }

        /// <summary>
        /// An empty currency code displays as "None" through DisplayText.
        /// </summary>
        public static PartSearchCurrencyViewModel CreateEmpty()
        {
            return new PartSearchCurrencyViewModel
            {
                CurrencyCode = string.Empty
            };
        }


        public string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(this.CurrencyCode))
                {
                    return CurrencyCode;
                }

                return "None";
            }
        }

        public string CurrencyCode { get; private set; }
    }
}
