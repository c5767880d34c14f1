/*
 * Extension methods that decide which drawing items carry external data and read or set the source
 * project of that data. AsExternalDataConsumer maps a module item to its logical object and a
 * connection item to its logical connection. A consumer whose SourceProject is null or empty
 * counts as no consumer. The two GetExternalDataConsumers overloads filter a sequence of items, or
 * the items of every page of a document, through that mapping and an optional predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using PathHelper = Melnotro.Designer.SystemDesign.Helpers.PathHelper;

namespace Melnotro.Designer.SystemDesign.ExternalData.Helpers
{
    internal static class ExternalDataConsumerHelper
    {
        internal static string GetSourceAsAbsolutePath(this IExternalDataConsumer consumer, string basePath)
        {
            // SourceProject may be relative; PathHelper resolves it against basePath.
            return PathHelper.GetAbsolutePath(basePath, consumer.Source.SourceProject);
        }

        internal static void SetSource(this IExternalDataConsumer consumer, string value)
        {
            consumer.Source.SourceProject = value;
        }

        internal static IExternalDataConsumer AsExternalDataConsumer(this DrawingDocumentItem drawingDocumentItem)
        {
            // Stays null for any item that is neither a module nor a connection item, or whose
            // logical connection does not implement IExternalDataConsumer.
            IExternalDataConsumer consumer = null;
            if (drawingDocumentItem is ModuleDocumentItem moduleItem)
                consumer = moduleItem.LogicalObject;
            else if (drawingDocumentItem is ConnectionDocumentItem connectionItem)
                consumer = GraphicConnectionHelper.GetLogicalConnection(connectionItem) as IExternalDataConsumer;

            // Both a null consumer and one with an empty source give null here, so callers and the
            // filters below skip them alike.
            return string.IsNullOrEmpty(consumer?.Source.SourceProject) ? null : consumer;
        }

        internal static IEnumerable<DrawingDocumentItem> GetExternalDataConsumers(this IEnumerable<DrawingDocumentItem> drawingDocumentItems, Func<IExternalDataConsumer, bool> predicate = null)
        {
            return drawingDocumentItems.Where(item =>
            {
                IExternalDataConsumer consumer = AsExternalDataConsumer(item);
                // A null predicate keeps every consumer. Where is lazy, so AsExternalDataConsumer
                // runs only when the result is enumerated, and it runs again on each enumeration.
                return consumer != null && (predicate == null || predicate(consumer));
            });
        }

        internal static IEnumerable<DrawingDocumentItem> GetExternalDataConsumers(this DrawingDocument drawingDocument, Func<IExternalDataConsumer, bool> predicate = null)
        {
            // Flattens the items of all pages into one sequence before filtering.
            return GetExternalDataConsumers(drawingDocument.Pages.SelectMany<DrawingDocumentPage, DrawingDocumentItem>(page => page.Items), predicate);
        }
    }
}
