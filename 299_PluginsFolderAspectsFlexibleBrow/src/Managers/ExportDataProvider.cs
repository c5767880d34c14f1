/*
 * Supplies item data for exporting the flexible browser grid; MEF exports it as a non-shared part,
 * so each import gets its own instance. Initialize must run before LoadData. It stores the search
 * request and subscribes to the search service's FinishLoading event. When the search started by
 * LoadData finishes, the items for that request go to the base class's ProcessData.
 * GetOptionValueByName turns a column caption into the cell text for one item.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Managers
{
    [Export(typeof(IFlexibleBrowserExportDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class ExportDataProvider : AbstractExportDataProvider<ItemBase>, IFlexibleBrowserExportDataService
    {
        readonly ISearchService searcher;
        private VaultSearchRequest searchRequest;

        private readonly IDictionary<string, string> captionToFieldConversionMap = ColumnNameProvider.GetCaptionToFieldNameMap();

        [ImportingConstructor]
        public ExportDataProvider(ISearchService searcher) => this.searcher = searcher;

        public void Initialize(VaultSearchRequest searchRequest, System.EventHandler<DataSourceEventArgs> processDataEventHandler)
        {
            base.Initialize(processDataEventHandler);
            this.searchRequest = searchRequest;

            // The handler does not use newData; it queries GetItems again with the request passed
            // to Initialize. Each Initialize call adds one more handler.
            searcher.FinishLoading += newData => base.ProcessData(searcher.GetItems(searchRequest).ToList());
        }

        public override async Task LoadData(IList<string> argColumns)
        {
            // The base class gets the columns before the search starts. The loaded items arrive
            // later through the FinishLoading handler set in Initialize.
            await base.LoadData(argColumns);

            await searcher.LoadDataAsync(searchRequest);
        }

        protected override string GetOptionValueByName(ItemBase component, string fieldCaption)
        {
            // A known caption maps to its field name, so the GridColumn_ItemId caption gives
            // "ItemHRID" and returns component.ItemHRID. An unknown caption is used as the field
            // name itself.
            if (!captionToFieldConversionMap.TryGetValue(fieldCaption, out var fieldName))
            {
                fieldName = fieldCaption;
            }

            switch (fieldName)
            {
                case "HRID":
                    return component.HRID;
                case "ItemHRID":
                    return component.ItemHRID;
                case "State":
                    return component.State;
                case "Comment":
                    return component.Comment;
                case "Description":
                    return component.Description;
                case "ReleaseNotes":
                    return component.ReleaseNotes;
                case "Folder":
                    return component.Folder;
                case "ReleaseDate":
                    return component.ReleaseDateText;
                case "RevisionId":
                    // The revision column is read from AllParameters and gives an empty string
                    // when the parameter is missing.
                    if (!component.AllParameters.TryGetValue("RevisionId", out var searchParameterInfo))
                    {
                        return string.Empty;
                    }

                    return searchParameterInfo.Value;
            }

            // Any other name falls back to a parameter lookup keyed by the original caption, not
            // the mapped name. For example, "Manufacturer" returns
            // AllParameters["Manufacturer"].Value, or "" if that key is absent.
            if (!component.AllParameters.TryGetValue(fieldCaption, out var info))
            {
                return string.Empty;
            }

            return info.Value;
        }
    }
}
