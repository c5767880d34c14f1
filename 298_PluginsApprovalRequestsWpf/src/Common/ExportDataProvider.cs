/*
 * Feeds approval request rows to the grid's exporter. LoadData gives the base the column captions
 * first and then processes the rows, and the base asks GetOptionValueByName for each cell's text.
 * Cells are matched by the header's resource caption, not by a field key.
 */
using System;
using System.Collections.Generic;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;
using Resources = Plugins.ApprovalRequests.Wpf.Properties.Resources;

namespace Plugins.ApprovalRequests.Wpf.Common
{
    /// <summary>
    /// The approval requests' rows as the grid's export asks for them: a cell's text by its column's
    /// caption (the grid's headers).
    /// </summary>
    internal class ExportDataProvider : AbstractExportDataProvider<ApprovalRequestsWrapper>
    {
        public ExportDataProvider(EventHandler<DataSourceEventArgs> processData)
        {
            // The given handler is passed on to the base's Initialize.
            Initialize(processData);
        }

        public void LoadData(IList<string> columns, IList<ApprovalRequestsWrapper> source)
        {
            // Columns are loaded before the rows are processed.
            LoadData(columns);
            ProcessData(source);
        }

        /// <summary>
        /// A caption that matches no column gives an empty cell, and a caption shared by two
        /// columns gets the first match. "Requested by" reads CreatedBy and "Request note" reads
        /// Description.
        /// </summary>
        protected override string GetOptionValueByName(ApprovalRequestsWrapper item, string columnName)
        {
            if (columnName == Resources.GridColumn_Folder) return item.Folder;
            if (columnName == Resources.GridColumn_Item) return item.ItemHrid;
            if (columnName == Resources.GridColumn_ItemRevision) return item.RevisionHrid;
            if (columnName == Resources.GridColumn_ProcessedAt) return item.ProcessedAt;
            if (columnName == Resources.GridColumn_ProcessedBy) return item.ProcessedBy;
            if (columnName == Resources.GridColumn_RequestedBy) return item.CreatedBy;
            if (columnName == Resources.GridColumn_RequestedAt) return item.CreatedAt;
            if (columnName == Resources.GridColumn_Status) return item.Status;
            if (columnName == Resources.GridColumn_Transition) return item.Transition;
            if (columnName == Resources.GridColumn_RequestNote) return item.Description;
            return string.Empty;
        }
    }
}
