/*
 * Builds properties adapters for the current and previous selection, reusing cached adapters per
 * document and drawing-object Id. Each call creates a fresh document adapter and has its imports
 * satisfied. Only newly built adapters are composed and cached, and a cache hit refreshes the
 * entry's timestamp. A one-shot timer, re-armed at the end of each run, wakes every two minutes
 * and drops entries unused for three minutes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using Melnotro.DesignFlow.Server.RT_Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries.Geometry.Note;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries.Graphical.Note;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;
using Melnotro.Infrastructure.Composition;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
    using NoteDocumentItem = Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note.NoteDocumentItem;
    
    [Export(typeof(IInteractivePropertiesAdaptersBuilder))]
    public class InteractivePropertiesAdaptersBuilder : IInteractivePropertiesAdaptersBuilder
    {
        /// <summary>
        /// DateTime holds the last use: it is set at creation and reset on every cache hit in
        /// GetAdapters.
        /// </summary>
        private class AdapterCacheItem
        {
            public AdapterCacheItem(DrawingObjectAdapter adapter)
            {
                Adapter = adapter;
                DateTime = DateTime.Now;
            }

            public DrawingObjectAdapter Adapter { get; }

            public DateTime DateTime { get; set; }
        }

        /// <summary>
        /// With cleanups two minutes apart, an entry unused for three minutes disappears within
        /// about five minutes of its last use.
        /// </summary>
        private const int AdapterLifetimeInMinutes = 3;
        /// <summary>
        /// Keyed by document, then by drawing-object Id. Cleanup removes entries by the adapter's
        /// GetIdentity(), so that value must equal the Id used when adding. Document keys
        /// themselves are never removed.
        /// </summary>
        private readonly ConcurrentDictionary<DrawingDocument, ConcurrentDictionary<int, AdapterCacheItem>> docToAdaptersCache = 
            new ConcurrentDictionary<DrawingDocument, ConcurrentDictionary<int, AdapterCacheItem>>();
        private readonly IComponentCompositionService componentCompositionService;

        private readonly Timer cleanUpTimer;
        private readonly TimeSpan timeout = new TimeSpan(0, 0, 2, 0);

        [ImportingConstructor]
        public  InteractivePropertiesAdaptersBuilder(
            [Import] IComponentCompositionService componentCompositionService)
        {
            Contract.Requires<NullReferenceException>(componentCompositionService != null);

            this.componentCompositionService = componentCompositionService;

            // A single first run after two minutes; the infinite period means CleanUpCache re-arms
            // the timer itself, so cleanup runs never overlap.
            cleanUpTimer = new Timer(CleanUpCache, null, timeout, Timeout.InfiniteTimeSpan);
        }

        private void CleanUpCache(object state)
        {
            DateTime removeTime = DateTime.Now;
            foreach (ConcurrentDictionary<int, AdapterCacheItem> adapterCache in docToAdaptersCache.Values)
            {
                List<AdapterCacheItem> itemAdaptersToRemove = new List<AdapterCacheItem>();
                foreach (AdapterCacheItem item in adapterCache.Values)
                {
                    // Entries whose last use is at or before now minus three minutes expire.
                    if (item.DateTime <= removeTime.AddMinutes(-AdapterLifetimeInMinutes))
                    {
                        itemAdaptersToRemove.Add(item);
                    }
                }

                foreach (AdapterCacheItem itemAdapter in itemAdaptersToRemove)
                {
                    adapterCache.TryRemove(itemAdapter.Adapter.GetIdentity(), out _);
                }
            }

            // Re-arms the timer for another single run two minutes later.
            cleanUpTimer.Change(timeout, Timeout.InfiniteTimeSpan);
        }

        public IList<IDrawingPrimitive> GetAdapters(IDrawingDocumentUI ui, DrawingDocumentItem[] selectedItems)
        {
            // Without an old selection, only the current selection is adapted.
            return GetAdapters(ui, selectedItems, null);
        }

        public IList<IDrawingPrimitive> GetAdapters(IDrawingDocumentUI ui, DrawingDocumentItem[] selectedItems,
            DrawingDocumentItem[] oldSelectedItems)
        {
            List<IDrawingPrimitive> drawingObjectAdapters = new List<IDrawingPrimitive>();

            // Without a UI there is no document to adapt, so the result is an empty list.
            if (ui == null)
            {
                return drawingObjectAdapters;
            }

            List<DrawingObject> drawingObjects = new List<DrawingObject>();

            if (!CollectionHelper.IsNullOrEmpty(selectedItems))
            {
                drawingObjects.AddRange(selectedItems);
            }

            if (!CollectionHelper.IsNullOrEmpty(oldSelectedItems))
            {
                // Old selections are adapted too, but they end up with IsSelected false.
                drawingObjects.AddRange(oldSelectedItems);
            }

            // Newly built adapters get this call's document adapter, while cached ones keep the
            // one they were created with.
            DrawingDocumentAdapter documentAdapter = new DrawingDocumentAdapter(ui.ServerDocument, ui.DrawingDocument);
            componentCompositionService.SatisfyImportsOnce(documentAdapter);

           

            // Distinct drops items that appear in both the new and the old selection.
            foreach (DrawingObject drawingObject in drawingObjects.Distinct())
            {
                DrawingObject currentDrawingObject = drawingObject;
                // Linked property items stand for their parent; a parent that is null or has no
                // document is skipped.
                if (drawingObject is LinkedPropertyDocumentItem)
                {
                    currentDrawingObject = ((LinkedPropertyDocumentItem) currentDrawingObject).Parent;
                    if (currentDrawingObject?.Document == null)
                    {
                        continue;
                    }
                }

                bool createNewAdapter = true;
                // Objects without a document bypass the cache and get a new adapter on each call.
                if (currentDrawingObject.Document != null)
                {
                    if (docToAdaptersCache.TryGetValue(currentDrawingObject.Document, out ConcurrentDictionary<int, AdapterCacheItem> docAdapters) &&
                        docAdapters.TryGetValue(currentDrawingObject.Id, out AdapterCacheItem adapterCacheItem))
                    {
                        adapterCacheItem.DateTime = DateTime.Now;

                        DrawingObjectAdapter adapter = adapterCacheItem.Adapter;
                        // A cached adapter is reused only while its model is still on a page.
                        createNewAdapter = adapter.Model.Page == null;

                        if (!createNewAdapter)
                        {
                            // IsSelected is tested against the original item, not its resolved
                            // parent, and is reset on each call.
                            adapter.IsSelected = selectedItems?.Contains(drawingObject) ?? false;

                            drawingObjectAdapters.Add(adapter);
                        }
                    }
                }
                
                if (createNewAdapter)
                {
                    DrawingObjectAdapter drawingObjectAdapter =
                        DrawingObjectAdapterFactory.GetGraphicalObjectAdapter(currentDrawingObject, documentAdapter);

                    if (drawingObjectAdapter != null)
                    {
                        // Imports are satisfied only once, for new adapters; cached ones are not
                        // re-composed.
                        componentCompositionService.SatisfyImportsOnce(drawingObjectAdapter);

                        drawingObjectAdapter.IsSelected = selectedItems?.Contains(drawingObject) ?? false;

                        if (currentDrawingObject.Document != null)
                        {
                            // TryAdd keeps any entry already under this Id, such as one whose
                            // model left its page. In that case the new adapter is returned but
                            // not cached.
                            docToAdaptersCache.GetOrAdd(currentDrawingObject.Document, key => new ConcurrentDictionary<int, AdapterCacheItem>()).TryAdd(currentDrawingObject.Id, new AdapterCacheItem(drawingObjectAdapter));
                        }

                        drawingObjectAdapters.Add(drawingObjectAdapter);
                    }
                }
            }

            // Two linked items with the same parent add the same adapter twice: the first creates
            // and caches it, and the second hits the cache. This Distinct removes the repeat.
            return drawingObjectAdapters.Distinct().ToList();
        }

        /// <summary>
        /// Builds a new, uncached document adapter on each call, and ui must not be null.
        /// </summary>
        public IDrawingDocument GetDocumentAdapter(IDrawingDocumentUI ui)
        {
            DrawingDocumentAdapter documentAdapter = new DrawingDocumentAdapter(ui.ServerDocument, ui.DrawingDocument);
            componentCompositionService.SatisfyImportsOnce(documentAdapter);
            return documentAdapter;
        }
    }
}
