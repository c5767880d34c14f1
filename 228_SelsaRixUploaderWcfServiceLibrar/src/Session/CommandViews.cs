/*
 * Creates a "Takeoff" view on the server for each uploaded catalog and records each view's outcome
 * in the shared upload status list. RunCommand matches server catalogs to catalog entries in that
 * list. For each match it loads the inventory document, uses ValidateCatalogView to require a
 * single filter value, skips views the server already has, builds an ordered column list and
 * creates the view. Each status change gets the current ticks and a call to the save callback.
 * View entries still New at the end are rejected, and the command marks itself complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRix.UploaderWcfServiceLibrary;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.View;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using System.IO;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    public class CommandViews : CommandMetadata
    {
        /// <summary>
        /// Shared upload status list whose entries are updated in place. Reads and most changes
        /// happen under internalLocker, followed by saveDataStatus so the change is persisted.
        /// </summary>
        private readonly UploadDataStatus dataStatus;

        public CommandViews(
            SelsaRixWebService api,
            UploadConfiguration configuration,
            UploadDataStatus dataStatus,
            Action saveDataStatusProvider) : base(api, configuration, saveDataStatusProvider)
        {
            this.dataStatus = dataStatus;
        }

        /// <summary>
        /// Returns true only when the rows that have geometrical part numbers hold exactly one
        /// distinct non-empty value in the configured filter column. filterValue is then that
        /// value.
        /// </summary>
        private bool ValidateCatalogView(SelsaRixDocument inventoryDocument, out string filterValue)
        {
            filterValue = string.Empty;

            // Maps reference keys to their part numbers, keeping only entries that have them. A
            // null ReferenceData yields null, which is rejected below.
            var propertiesReferences = inventoryDocument.ReferenceData?
                .Where(rd => rd.Value?.GeometricalPartNumbers != null)
                .ToDictionary(rd => rd.Key, rd => rd.Value.GeometricalPartNumbers);

            if (propertiesReferences == null || propertiesReferences.Count == 0)
                return false;

            var propertyFilter = inventoryDocument.Columns.FirstOrDefault(columnPair =>
                columnPair.Value.Name.Equals(configuration.viewColumnFilter));

            // FirstOrDefault on the column dictionary returns a default pair with null key and
            // value when no column name matches, so this comparison detects a missing filter
            // column.
            if (propertyFilter.Equals(new KeyValuePair<string, Column>(null, null)))
                return false;

            var propertiesFilterValues = new List<string>();

            foreach (var row in inventoryDocument.Data)
            {
                var rowReference = row.Key;
                // Rows whose key has no part-number entry do not take part in the filter check.
                if (!propertiesReferences.TryGetValue(rowReference, out var rowProperties))
                    continue;

                // A row without the filter column gives a default pair with a null Value, which
                // the empty check below skips.
                var rowFilter = row.Value.FirstOrDefault(rowPair =>
                    propertyFilter.Key.Equals(rowPair.Key));

                var filterRowProperty = rowFilter.Value;

                if (string.IsNullOrEmpty(filterRowProperty))
                    continue;

                if (!propertiesFilterValues.Contains(filterRowProperty))
                {
                    filterValue = filterRowProperty;
                    propertiesFilterValues.Add(filterValue);
                }

                // Two distinct values already make the result false, so the scan stops early.
                if (propertiesFilterValues.Count > 1)
                    break;
            }

            // Example: filter values "A", "", "A" give one distinct value, returning true with
            // filterValue "A". Values "A", "B" stop the loop at two and return false.
            return propertiesFilterValues.Count == 1;
        }

        public override void RunCommand()
        {
            // With view generation off or no filter column name, nothing is created, but the
            // command still reports completion.
            if (!configuration.viewsGeneration ||
                string.IsNullOrEmpty(configuration.viewColumnFilter))
            {
                IsCompleted = true;
                return;
            }

            var allExistingViews = api.GetViews();

            // The default BOM view's "Quantity" column is reused in every generated view. It is
            // null if that view has no such column.
            var quantityColumn = api.GetDefaultBomView().Columns.FirstOrDefault(
                property => property.Name.Equals("Quantity"));

            List<UploadDataInfo> allDataCatalogs = new List<UploadDataInfo>();
            // Takes a snapshot of the catalog entries under the lock so the query below can run
            // without holding it.
            lock (internalLocker)
                allDataCatalogs.AddRange(
                    dataStatus.data.Where(c => c.type == DataType.Catalog));

            var catalogs = api.GetCatalogList();
            // A server catalog is processed only if some catalog entry's file name, with ".json"
            // removed, equals its name. For example, "C:\data\Chairs.json" matches catalog
            // "Chairs".
            var allCatalogs = new List<GraphNode>(catalogs);

            //Step 1
            (from catalog in allCatalogs
             where allDataCatalogs.Any(dataCatalog =>
                new FileInfo(dataCatalog.name).Name.Replace(
                    ".json", string.Empty).Equals(catalog.Name))
             select catalog).ToList().ForEach(catalog =>
             {
                 // Returning from the lambda skips only this catalog. ForEach moves to the next
                 // one, which checks the flag again, so after cancellation the remaining catalogs
                 // are skipped and their View entries stay New until Step 2 rejects them.
                 if (MetadataUploader.IsCancelled)
                     return;

                 var viewName = $"{catalog.Name} Takeoff";

                 UploadDataInfo viewData;
                 lock (internalLocker)
                 {
                     // Marking the entry InProgress here is what keeps it out of the New-state
                     // sweep in Step 2, whatever the later outcome.
                     viewData = dataStatus.data.FirstOrDefault(v =>
                        v.name.Equals(viewName) &&
                        v.type == DataType.View);
                     viewData.state = DataStatus.InProgress;
                     viewData.dateAdded = DateTime.Now.Ticks;
                     saveDataStatus?.Invoke();
                 }

                 try
                 {
                     var columns = new List<ViewColumn>();
                     var catalogDocument = api.GetInventoryDocument(catalog.Id);

                     // Without a single unambiguous filter value the view's filter cannot be
                     // built, so the entry is rejected before any column work.
                     if (!ValidateCatalogView(catalogDocument, out string filterValue))
                     {
                         lock (internalLocker)
                         {
                             viewData.state = DataStatus.Rejected;
                             viewData.toolTip = "The expected View won't be valid";
                             viewData.dateAdded = DateTime.Now.Ticks;
                             saveDataStatus?.Invoke();
                         }
                         InternalLogger.Log.Info($@"CommandViews. ImportViews(). {viewName} import was cancelled. It's not valid.");
                         return;
                     }

                     // A server view counts as existing if it has the same name or its first
                     // filter value equals this catalog's filter value. In the second case the
                     // entry is renamed to the server view's name.
                     var viewMetadata = allExistingViews?.FirstOrDefault(existingV =>
                         existingV.Name.Equals(viewName) ||
                         (existingV.Filter?.Values.FirstOrDefault()?.Equals(filterValue) ?? false));

                     if (viewMetadata != null)
                     {
                         lock (internalLocker)
                         {
                             viewData.name = viewMetadata.Name;
                             viewData.state = DataStatus.Exists;
                             viewData.toolTip = "This View already exists in the server";
                             viewData.dateAdded = DateTime.Now.Ticks;
                             saveDataStatus?.Invoke();
                         }
                         InternalLogger.Log.Info($@"CommandViews. ImportViews(). {viewName} view already exists.");
                         return;
                     }

                     var catalogColumns = catalogDocument.Columns.Select(columnPair => columnPair.Value).ToList();

                     catalogColumns.ForEach(catalogColumn =>
                     {
                         // The Quantity column goes in as the second element, just before the
                         // second catalog column is added. Columns then run first catalog column,
                         // Quantity, the rest. A catalog with one column gets no Quantity column.
                         if (columns.Count == 1)
                             columns.Add(quantityColumn);

                         columns.Add(new ViewColumn()
                         {
                             Name = catalogColumn.Name,
                             Id = catalogColumn.PropRef,
                             PropertyId = catalogColumn.PropRef,
                             Datatype = catalogColumn.DataType,
                         });
                     });

                     // FirstOrDefault yields null when no column has data type "I", and IndexOf of
                     // that null gives -1, so the view is rejected.
                     var thumbnailColumnIndex = columns.IndexOf(columns.FirstOrDefault(column =>
                         column.Datatype.Equals("I")));

                     if (thumbnailColumnIndex == -1)
                     {
                         lock (internalLocker)
                         {
                             viewData.state = DataStatus.Rejected;
                             viewData.toolTip = "There is no Thumbnail column presented in the View";
                             viewData.dateAdded = DateTime.Now.Ticks;
                             saveDataStatus?.Invoke();
                         }

                         InternalLogger.Log.Info($@"CommandViews. ImportViews(). {viewName} import was cancelled. There is no image column presented.");
                         return;
                     } 

                     var thumbnailColumn = columns[thumbnailColumnIndex];
                     // Moves the image column to index 1. Example: [Name, Quantity, Img, Price]
                     // becomes [Name, Quantity, Price] and then [Name, Img, Quantity, Price].
                     columns.RemoveAt(thumbnailColumnIndex);
                     columns.Insert(1, thumbnailColumn);

                     // The filter key is the PropertyId (the catalog column's PropRef) of the
                     // column named by viewColumnFilter, not the column name itself.
                     var propertyFilterId = columns.FirstOrDefault(column =>
                         column.Name.Equals(configuration.viewColumnFilter))?.PropertyId;

                     if (string.IsNullOrEmpty(propertyFilterId))
                     {
                         lock (internalLocker)
                         {
                             viewData.state = DataStatus.Rejected;
                             viewData.toolTip = "There is no filter column presented in the View";
                             viewData.dateAdded = DateTime.Now.Ticks;
                             saveDataStatus?.Invoke();
                         }

                         InternalLogger.Log.Info($@"CommandViews. ImportViews(). {viewName} import was cancelled. View filter is not valid.");
                         return;
                     }

                     // The filter maps that property id to the single value found by
                     // ValidateCatalogView.
                     var viewTemplate = new ViewTemplate
                     {
                         Name = viewName,
                         Filter = new Dictionary<string, string>
                         {
                             { propertyFilterId, filterValue }
                         },
                         Columns = columns,
                     };

                     var viewResult = api.CreateView(viewTemplate);

                     // Success is judged only by a non-empty Id on the returned view. A null
                     // result also counts as a failure.
                     if (!string.IsNullOrEmpty(viewResult?.Id))
                     {
                         viewData.state = DataStatus.Completed;
                         viewData.toolTip = "Success";
                     }
                     else
                     {
                         viewData.state = DataStatus.Failed;
                         viewData.toolTip = "Error message: this view can't be generated";
                         InternalLogger.Log.Warn(
                             $@"CommandViews. ImportViews(). {viewName} import was failed.");
                     }

                     lock (internalLocker)
                     {
                         viewData.dateAdded = DateTime.Now.Ticks;
                         saveDataStatus?.Invoke();
                     }
                 }
                 catch (Exception exception)
                 {
                     // Any exception while loading the document or creating the view fails only
                     // this catalog's entry, and processing moves on to the next catalog.
                     lock (internalLocker)
                     {
                         viewData.state = DataStatus.Failed;
                         viewData.toolTip = CommandMessages.CommandFailedWithMessage(exception.Message);
                         viewData.dateAdded = DateTime.Now.Ticks;
                         saveDataStatus?.Invoke();
                     }
                     InternalLogger.Log.Warn($@"CommandViews. ImportViews(). {viewName} import was failed. {exception.Message}");
                 }
             });

            //Step 2
            //Validate the remaining View rows
            var revisedDataView = new List<UploadDataInfo>();
            // View entries still New were never matched to a processed catalog in Step 1, because
            // every matched entry was set to InProgress there.
            lock (internalLocker)
                revisedDataView.AddRange(
                    dataStatus.data.Where(v => v.type == DataType.View && v.state == DataStatus.New));

            revisedDataView.ForEach(remainingDataView =>
            {
                lock (internalLocker)
                {
                    remainingDataView.state = DataStatus.Rejected;
                    remainingDataView.toolTip = "There is no catalog specified for the View";
                    remainingDataView.dateAdded = DateTime.Now.Ticks;
                    saveDataStatus?.Invoke();
                }
            });

            // Completion is reported even if some views were rejected or failed, or processing was
            // cancelled.
            IsCompleted = true;
        }

        public override void DisposeResources()
        {
            // Clearing the callback makes the null-conditional saves above do nothing for any
            // later status change.
            saveDataStatus = null;
        }

        /// <summary>
        /// Takes no action on completed document results.
        /// </summary>
        protected override void OnEventCompleted(List<SelsaRixDocument> documentResults, bool isWebSocket = true)
        {
        }
    }
}
