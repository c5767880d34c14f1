/*
 * Supplies the text for each cell when a list of ItemWrapper rows is exported. The constructor
 * passes the data-processing handler to Initialize, and LoadData sets the column list before
 * handing over the rows. GetOptionValueByName returns the text for one row under one column
 * header.
 */
using System;
using System.Collections.Generic;
using Plugins.RevisionAspects.Previews.Wpf.Properties;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;

namespace Plugins.RevisionAspects.Previews.Wpf.HWPartPreview
{
    internal class ExportDataProvider : AbstractExportDataProvider<ItemWrapper>
    {
        public ExportDataProvider(EventHandler<DataSourceEventArgs> argEventHandlerProcessData)
        {
            Initialize(argEventHandlerProcessData);
        }

        /// <summary>
        /// The columns are loaded before ProcessData runs, so the column list is already set when
        /// the rows are processed.
        /// </summary>
        public void LoadData(IList<string> argColumns, IList<ItemWrapper> source)
        {
            LoadData(argColumns);

            ProcessData(source);
        }

        /// <summary>
        /// columnName is compared, using the current culture, with the localized grid header
        /// strings, so it must be a display header and not a property name. The RevisionModels
        /// header maps to ContentType, and any header that matches none of them gives an empty
        /// string.
        /// </summary>
        protected override string GetOptionValueByName(ItemWrapper component, string columnName)
        {
            if (string.Equals(columnName, Resources.GridColumn_Item, StringComparison.CurrentCulture))
            {
                return component.Item;
            }

            if (string.Equals(columnName, Resources.GridColumn_Revision, StringComparison.CurrentCulture))
            {
                return component.Revision;
            }

            if (string.Equals(columnName, Resources.GridColumn_State, StringComparison.CurrentCulture))
            {
                return component.State;
            }

            if (string.Equals(columnName, Resources.GridColumn_Description, StringComparison.CurrentCulture))
            {
                return component.Description;
            }

            if (string.Equals(columnName, Resources.GridColumn_Comment, StringComparison.CurrentCulture))
            {
                return component.Comment;
            }

            if (string.Equals(columnName, Resources.GridColumn_RevisionModels, StringComparison.CurrentCulture))
            {
                return component.ContentType;
            }

            if (string.Equals(columnName, Resources.GridColumn_ReleaseDate, StringComparison.CurrentCulture))
            {
                // Writes a two-digit day, the abbreviated month name, a two-digit year and 24-hour
                // time. Month names follow the current culture.
                return component.ReleaseDate.ToString("dd-MMM-yy HH:mm");
            }

            if (string.Equals(columnName, Resources.GridColumn_Vault, StringComparison.CurrentCulture))
            {
                return component.VaultHRID;
            }

            return string.Empty;
        }
    }
}
