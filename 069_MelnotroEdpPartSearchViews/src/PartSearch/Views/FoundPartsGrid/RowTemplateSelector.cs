/*
 * Chooses the row template for the found-parts grid. Rows whose view model is a FoundPartViewModel
 * flagged IsLastRow get LastRowTemplate, and every other row gets null.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Views.FoundPartsGrid
{
    public class RowTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LastRowTemplate { get; set; }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The direct cast throws for items that are not RowData, while a null item falls
            // through to the null result.
            RowData rw = (RowData)item;

            if (rw != null && rw.Row is FoundPartViewModel)
            {
                if (((FoundPartViewModel)rw.Row).IsLastRow)
                {
                    return LastRowTemplate;
                }
            }
            return null;
        }
    }

}
