/*
 * Keeps the datasheet list shown for a part. The loader base supplies datasheet URLs, which become
 * items numbered from 1 and wrapped in a default collection view. Event handlers then add or drop
 * datasheets from an external data provider, and a manufacturer datasheet can be put in front.
 * After each change the view is refreshed and RefreshDisplayNames renumbers the items in view
 * order, so these handlers need OnLoaded to have created items and Items first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf.Common;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class DatasheetsViewModel : LoaderViewModelBase<IList<string>>
{
    /// <summary>
    /// Starts as the shared placeholder so that bindings begin with a non-null object.
    /// </summary>
    private ExportOperationViewModelBase exportOperation = ExportOperationViewModelBase.Empty;
    /// <summary>
    /// Backing list for Items. The handlers change this list and then refresh the view, because a
    /// plain List raises no change events.
    /// </summary>
    private IList<DatasheetItemViewModel> items;

    public DatasheetsViewModel(IList<string> urlList)
        : base(urlList)
    {
    }

    public DatasheetsViewModel(Func<Task<IList<string>>> urlListTask)
        : base(urlListTask)
    {
    }

    public ObservableCollection<DatasheetItemViewModel> SelectedItems { get; } = new();

    public ICollectionView Items { get; set; }

    public ExportOperationViewModelBase ExportOperation
    {
        get => exportOperation;
        set => Set(ref exportOperation, value);
    }

    public ICommand NavigateCommand { get; set; }

    public ICommand StartDragDropCommand { get; set; }

    protected override void OnLoaded(IList<string> result)
    {
        items = ConvertToItems(result);
        Items = CollectionViewSource.GetDefaultView(items);
        // An empty list still creates an empty view, but HasResult is false.
        HasResult = result != null && result.Any();
    }

    /// <summary>
    /// Turns each URL into an item numbered by its 1-based position, with the supplier source read
    /// from the URI; for example, the third URL gets display index 3. Each URL must be an absolute
    /// URI, since new Uri throws otherwise. Items made here are neither external nor manufacturer
    /// items.
    /// </summary>
    private List<DatasheetItemViewModel> ConvertToItems(IList<string> urls)
    {
        var allItems = new List<DatasheetItemViewModel>();

        for (var index = 0; index < urls.Count; index++)
        {
            var url = urls[index];
            var uri = new Uri(url);
            var source = DatasheetUriHelper.GetSupplierSource(uri);

            var datasheetDisplayName = DatasheetTooltipHelper.GetDatasheetDisplayName(index + 1, source);
            var tooltip = DatasheetTooltipHelper.GetTooltip(uri);
            var tempDatasheetItem = new DatasheetItemViewModel(datasheetDisplayName, uri, tooltip, source, false, false);
            allItems.Add(tempDatasheetItem);
        }
        return allItems;
    }

    /// <summary>
    /// Replaces one provider's datasheets. It first removes each external item whose source matches
    /// the provider and whose URL matches an incoming reference, both compared case-insensitively,
    /// then appends every reference as an external item.
    /// </summary>
    public void OnPartExtraDocumentReferencesAdded(object sender, DocumentReferencesAddedEventArgs e)
    {
        foreach (var reference in e.DocumentReferences)
        {
            var toRemove = items.FirstOrDefault(refer => 
                refer.IsExternal && string.Equals(refer.Source, e.ExternalDataProviderName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(refer.Uri.AbsoluteUri, reference.Url, StringComparison.OrdinalIgnoreCase));

            if (toRemove != null)
            {
                items.Remove(toRemove);
            }
        }

        foreach (var reference in e.DocumentReferences)
        {
            // The number used here is only temporary, because RefreshDisplayNames renumbers all
            // items in view order below.
            items.Add(new DatasheetItemViewModel(
                DatasheetTooltipHelper.GetDatasheetDisplayName(items.Count + 1, e.ExternalDataProviderName), 
                new Uri(reference.Url), 
                DatasheetTooltipHelper.GetTooltipBySource(e.ExternalDataProviderName), 
                e.ExternalDataProviderName, 
                true, 
                false));
        }

        HasResult = items.Any();
        // The list does not notify the view, so Refresh must run before renumbering, which walks
        // the view.
        Items.Refresh();

        RefreshDisplayNames();
    }

    /// <summary>
    /// Drops every external item, keeping URL-list and manufacturer items, then refreshes and
    /// renumbers the rest.
    /// </summary>
    public void OnPartExtraDocumentReferencesReset(object sender, EventArgs e)
    {
        foreach (var toRemove in items.Where(reference => reference.IsExternal).ToList())
        {
            items.Remove(toRemove);
        }

        HasResult = items.Any();
        Items.Refresh();
        RefreshDisplayNames();
    }

    /// <summary>
    /// Inserts the manufacturer datasheet at index 0 unless the model info is null, not approved or
    /// has no datasheet URL. It then filters the view to manufacturer, external and IsIhsMarkit
    /// items.
    /// </summary>
    public void AddManufacturerDatasheet(ModelInfo modelInfo)
    {
        if (modelInfo == null || modelInfo.CertifyLevel == CertifyLevel.NotApproved ||
            string.IsNullOrEmpty(modelInfo.DatasheetSourceUrl))
        {
            return;
        }
        
        // Always first position of Items collection
        items.Insert(0, new DatasheetItemViewModel(
            DatasheetTooltipHelper.GetDatasheetDisplayName(0, modelInfo.SourcedBy),
            new Uri(modelInfo.DatasheetSourceUrl),
            DatasheetTooltipHelper.GetTooltipBySource(modelInfo.SourcedBy),
            modelInfo.SourcedBy,
            false,
            true));

        Items.Filter = item => item is DatasheetItemViewModel { IsManufacturer: true } or DatasheetItemViewModel { IsExternal: true } or DatasheetItemViewModel { IsIhsMarkit: true };
        // Descending order on a bool puts true before false, so manufacturer items come first,
        // then external ones, then IsIhsMarkit ones.
        Items.SortDescriptions.Add(new SortDescription(nameof(DatasheetItemViewModel.IsManufacturer), ListSortDirection.Descending));
        Items.SortDescriptions.Add(new SortDescription(nameof(DatasheetItemViewModel.IsExternal), ListSortDirection.Descending));
        Items.SortDescriptions.Add(new SortDescription(nameof(DatasheetItemViewModel.IsIhsMarkit), ListSortDirection.Descending));
        Items.Refresh();

        RefreshDisplayNames();
    }

    private void RefreshDisplayNames()
    {
        // All fresh data received, so we can reset the indexes.
        var index = 1;
        // Walks the view, not the list, so numbering follows the current filter and sort. For
        // example, a manufacturer item followed by two external items become 1, 2 and 3, and items
        // hidden by the filter keep their old names.
        foreach (var item in Items.OfType<DatasheetItemViewModel>())
        {
            item.SetDisplayName(DatasheetTooltipHelper.GetDatasheetDisplayName(index, item.Source));
            index++;
        }
    }
}
