using System.Collections.Generic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Helper class used to delay invalidation requests for sch document owners emitted by objects that are nested underneath
    /// them in the object hierarchy. The problem is that sch document objectids's memory is shared and for a parent to be
    /// invallidated it would be overwritten. This only happens when the document is being loaded, so caching these and invalidating
    /// in one go is viable.
    /// </summary>
    public class GraphicallyInvalidateCache
    {
        /// <summary>
        /// Counts nested Begin calls; requests are queued only while this is above zero, and the
        /// batch is flushed only when the outermost End brings it back to zero.
        /// </summary>
        private readonly SchDocument document;
        /// <summary>
        /// Created lazily on the first queued request; being a set, an owner reached from several
        /// nested objects is redrawn only once per batch.
        /// </summary>
        private HashSet<IGraphicalObject> objects;
        private int inProgressCount;

        public GraphicallyInvalidateCache(SchDocument document) 
            => this.document = document;

        /// <summary>
        /// Method to gracefully handle different contexts where the document object might not be a managed id.
        /// </summary>
        private static void InvalidateInternal(IGraphicalObject graphicalObject, ISchDocument schDocument)
        {
            graphicalObject.InvalidateBoundsRect(true);
            schDocument?.GetState_ViewNotifier()?.Notify_RedrawGrafObject(graphicalObject);
        }

        /// <summary>
        /// A model caches objects based on the current sch document with which it is built. Given that
        /// all regular documents are expected to be SchDocuments (we don't allow adding sch objects to
        /// other documents) this method is suited for invalidating caches.
        /// </summary>
        public static void GraphicallyInvalidate(IGraphicalObject graphicalObject)
        {
            // Objects in a document that is not a SchDocument, or in no document, are invalidated
            // at once, since only SchDocument keeps a cache.
            var schDocument = graphicalObject.GetOwnerDocumentExt();
            if (schDocument is SchDocument document)
                document.GetInvalidateCache().Invalidate(graphicalObject);
            else
                InvalidateInternal(graphicalObject, schDocument);
        }

        public void Invalidate(IGraphicalObject graphicalObject)
        {
            if (inProgressCount == 0)
            {
                InvalidateInternal(graphicalObject, document);
                return;
            }

            // Nested objects are not queued themselves; the request is lifted to their top-level
            // owner, and objects with no document ancestor are dropped.
            objects ??= new();
            var owner = GetOwner(graphicalObject);
            if (owner != null)
                objects.Add(owner);
        }

        /// <summary>
        /// We only cache requests for document owners.
        /// </summary>
        private IGraphicalObject GetOwner(IGraphicalObject graphicalObject)
        {
            // Walks up the container chain and returns the first object whose container is the
            // document, for example a pin inside a component yields the component.
            for (var current = graphicalObject; current != null; current = current.GetState_GraphicalContainer())
            {
                if (current.GetState_GraphicalContainer() is ISchDocument)
                    return current;
            }

            return null;
        }

        public void Begin() => inProgressCount++;

        public void End()
        {
            // An End without a matching Begin drives the count below zero, and every later request
            // would then be queued with no flush to follow.
            if (--inProgressCount != 0 || objects == null || objects.Count == 0)
                return;
            foreach (var graphicalObject in objects)
                InvalidateInternal(graphicalObject, document);
            objects.Clear();
        }
    }
}
