/*
 * Keeps one shared instance of each analytics tracker and returns that same object on every
 * accessor call, so all callers record into shared tracker state. CreateBaseLogger is the
 * exception and builds a new logger on each call. Instance exposes one shared AnalyticsSch,
 * created when the type is first used.
 */
using System;
using Melnotro.Sch.Base.Performance;

namespace Melnotro.Sch.Core.Performance
{
    using RT_AnalyticsSch;

    public class AnalyticsSch : IAnalyticsSch
    {
        private readonly FeatureTracker featureTracker = new FeatureTracker();
        private readonly SelectionTracker selectionTracker = new SelectionTracker();
        private readonly DocumentTracker documentTracker = new DocumentTracker();
        /// <summary>
        /// Two separate BulkOperationTracker objects, told apart only by their name strings, keep
        /// document opening and document closing measured independently.
        /// </summary>
        private readonly BulkOperationTracker openDocumentTracker = new BulkOperationTracker("SCH.OpeningDocument");
        private readonly BulkOperationTracker closeDocumentTracker = new BulkOperationTracker("SCH.ClosingDocument");
        private readonly ScrapTracker scrapTracker = new ScrapTracker();
        private readonly SchematicUserActivitiesTracker schematicUserActivitiesTracker = new SchematicUserActivitiesTracker();

        public IFeatureTracker FeatureTracker()
        {
            return featureTracker;
        }

        public ISelectionTracker SelectionTracker()
        {
            return selectionTracker;
        }

        public IDocumentTracker DocumentTracker()
        {
            return documentTracker;
        }

        /// <summary>
        /// Not cached, so two calls with the same name give two distinct logger objects.
        /// </summary>
        public IBasicLogger CreateBaseLogger(String argName)
        {
            return new AbstractLogger(argName);
        }

        public IBulkOperationTracker OpenDocumentTracker()
        {
            return openDocumentTracker;
        }

        public IBulkOperationTracker CloseDocumentTracker()
        {
            return closeDocumentTracker;
        }

        public IScrapTracker ScrapTracker()
        {
            return scrapTracker;
        }

        public ISchematicUserActivitiesTracker SchematicUserActivitiesTracker()
        {
            return schematicUserActivitiesTracker;
        }

        public static AnalyticsSch Instance { get; } = new AnalyticsSch();
    }
}
