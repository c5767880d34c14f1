/*
 * Declares a service that is first given a search request and a data-event handler, and then loads
 * data for the given column names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public interface IFlexibleBrowserExportDataService
    {
        void Initialize(
            VaultSearchRequest searchRequest,
            EventHandler<DataSourceEventArgs> processDataEventHandler);

        Task LoadData(IList<string> argColumns);
    }
}
