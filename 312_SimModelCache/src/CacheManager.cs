/*
 * Singleton that keeps one DocumentCache per schematic document and offers static wrappers to
 * update, prune and unload those caches. The schematic server and its robot manager are resolved
 * lazily on first use. Edits to a cache parameter are bracketed by broadcast begin and end modify
 * messages, and a single field records which parameter is being modified in between. Cache
 * location strings are split on the backslash into prefix, document id, frame number and model
 * name; dependency names are just frame number and name.
 */
using System;
using System.Collections.Generic;

namespace SimModelCache
{
    public class CacheManager
    {
        public static CacheManager Instance { get; } = new CacheManager();

        /// <summary>
        /// Message ids passed to RobotManager.SendMessage when a cache parameter starts and
        /// finishes being modified.
        /// </summary>
        private const ushort BeginModifyMessageId = 2;
        private const ushort EndModifyMessageId = 3;

        /// <summary>
        /// Entries are added only by GetDocumentCache and removed only by UnloadCache.
        /// </summary>
        private Dictionary<Rt_Schematic.ISch_Document, DocumentCache> docCacheList = new Dictionary<Rt_Schematic.ISch_Document, DocumentCache>();

        internal Rt_Schematic.ISch_ServerInterface SchServer
        {
            get
            {
                // Looked up by the module name "SCH" and then kept. If the lookup or cast gives
                // null, it is tried again on the next access.
                return schServer ?? (schServer = DXP.GlobalVars.Client.GetServerModuleByName("SCH") as Rt_Schematic.ISch_ServerInterface);
            }
        }

        internal SCHInterfaces.IRobotManager RobotManager
        {
            get
            {
                // Null when the server does not implement IRobotManager. Callers use ?. so the
                // modify messages are then skipped.
                return robotManager ?? (robotManager = SchServer as SCHInterfaces.IRobotManager);
            }
        }

        /// <summary>
        /// Walks only the first-level parameters of the implementation and returns the first whose
        /// name matches CacheLocationParamName ignoring case. Returns null if impl is null or
        /// nothing matches. The iterator is destroyed in the finally block even if the walk throws.
        /// </summary>
        public static Rt_Schematic.ISch_Parameter GetCacheLocationParam(Rt_Schematic.ISch_Implementation impl)
        {
            Rt_Schematic.ISch_Parameter cacheLocParam = null;
            if (impl != null)
            {
                Rt_Schematic.ISch_Iterator iter = impl.SchIterator_Create();
                try
                {
                    Rt_Schematic.TObjectSet set = new Rt_Schematic.TObjectSet(new Rt_Schematic.TObjectId[] { Rt_Schematic.TObjectId.eParameter });
                    iter?.AddFilter_ObjectSet(ref set);
                    iter?.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                    cacheLocParam = iter?.FirstSchObject() as Rt_Schematic.ISch_Parameter;
                    while (cacheLocParam != null)
                    {
                        if (string.Equals(cacheLocParam.GetState_Name(), Consts.CacheLocationParamName, StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                        cacheLocParam = iter.NextSchObject() as Rt_Schematic.ISch_Parameter;
                    }
                }
                finally
                {
                    impl.SchIterator_Destroy(ref iter);
                }
            }
            return cacheLocParam;
        }

        /// <summary>
        /// Non-null only between StartUpdateDocumentCache and FinishUpdateDocumentCache.
        /// </summary>
        private Rt_Schematic.ISch_Parameter updatingCacheParam;
        private Rt_Schematic.ISch_ServerInterface schServer;
        private SCHInterfaces.IRobotManager robotManager;

        public CacheManager()
        {
        }

        public static bool IsCacheLibrary(string name)
        {
            return name?.StartsWith(Consts.CacheLocationPrefix + Consts.CacheLocationSplitSymbol) == true;
        }

        /// <summary>
        /// The trailing separator keeps id "12" from matching a location that belongs to document
        /// "123".
        /// </summary>
        public static bool IsDocumentCacheLibrary(string name, string documentId)
        {
            return name?.StartsWith(Consts.CacheLocationPrefix + Consts.CacheLocationSplitSymbol + documentId + Consts.CacheLocationSplitSymbol) == true;
        }

        /// <summary>
        /// Parses the cacheLocation and returns true if the cache location targets to cache for the current document
        /// </summary>
        /// <param name="cacheLocation">Whole cache location</param>
        /// <param name="documentId">Current document id</param>
        /// <param name="frameNumber">Reference to save cache frame number</param>
        public static bool GetCacheFrameFromLocation(string cacheLocation, string documentId, out int frameNumber)
        {
            // For "document_sim_cache\ABC\5\m" and documentId "ABC" this returns true with frame
            // 5. Only parts 1 and 2 are checked.
            frameNumber = -1;

            var parts = cacheLocation.Split(Consts.CacheLocationSplitSymbol);
            if (parts.Length < 3)
            {
                return false;
            }
            if (parts[1] != documentId)
            {
                return false;
            }
            return int.TryParse(parts[2], out frameNumber);
        }

        /// <summary>
        /// Splits at the first separator only: "5\R1" gives frame "5" and name "R1". With no
        /// separator, frameNumber is empty, the name is the whole string because splitPos + 1 is 0,
        /// and the result is false.
        /// </summary>
        public static bool ParseCacheDependencyLocation(string dependencyName, out string name, out string frameNumber)
        {
            int splitPos = dependencyName.IndexOf(Consts.CacheLocationSplitSymbol);
            frameNumber = splitPos != -1 ? dependencyName.Substring(0, splitPos) : string.Empty;
            name = dependencyName.Substring(splitPos + 1);
            return splitPos != -1;
        }

        public static bool ParseCacheDependencyLocation(string dependencyName, out string name, out int frameNumber)
        {
            frameNumber = -1;
            if (!ParseCacheDependencyLocation(dependencyName, out name, out string numberStr))
            {
                return false;
            }
            // If the frame part is not numeric, TryParse returns false and sets frameNumber to 0,
            // not -1.
            return int.TryParse(numberStr, out frameNumber);
        }

        /// <summary>
        /// Updates cache for the document
        /// </summary>
        /// <param name="impl">Implementation with SIM Model description</param>
        /// <param name="ignoreNotLoadedLibraries">Skip libraries in not loaded state (avoids freeze, if there is a problem with library opening)</param>
        public static void UpdateCache(Rt_Schematic.ISch_Implementation impl, bool ignoreNotLoadedLibraries)
        {
            Instance.Update(impl, ignoreNotLoadedLibraries);
        }

        public static void RemoveUnusedModelsFromCache(Rt_Schematic.ISch_Document doc)
        {
            Instance.RemoveUnusedModels(doc);
        }



        public static void UnloadDocumentCache(Rt_Schematic.ISch_Document argDocument)
        {
            Instance.UnloadCache(argDocument);
        }

        /// <summary>
        /// A cache that is not yet registered is built from the document and stored only if
        /// creation was requested or it has content. Otherwise an unregistered instance is
        /// returned, so the next call builds it again.
        /// </summary>
        internal DocumentCache GetDocumentCache(Rt_Schematic.ISch_Document doc, bool createIfNotExists)
        {
            docCacheList.TryGetValue(doc, out DocumentCache cache);
            if (cache == null)
            {
                cache = new DocumentCache(doc);
                if (createIfNotExists || !cache.IsEmpty)
                {
                    docCacheList.Add(doc, cache);
                }
            }
            return cache;
        }

        /// <summary>
        /// Only the first parameter is recorded and announced. Later calls are ignored until the
        /// finish call clears the field.
        /// </summary>
        internal void StartUpdateDocumentCache(Rt_Schematic.ISch_Parameter param)
        {
            if (updatingCacheParam == null)
            {
                updatingCacheParam = param;
                RobotManager?.SendMessage(updatingCacheParam, Rt_Schematic.Consts.c_BroadCast, BeginModifyMessageId, Rt_Schematic.Consts.c_NoEventData);
            }
        }

        internal void FinishUpdateDocumentCache()
        {
            if (updatingCacheParam != null)
            {
                RobotManager?.SendMessage(updatingCacheParam, Rt_Schematic.Consts.c_BroadCast, EndModifyMessageId, Rt_Schematic.Consts.c_NoEventData);
                updatingCacheParam = null;
            }
        }

        /// <summary>
        /// Does nothing when impl or its owner document is null. The finally block sends the
        /// end-modify message even if DocumentCache.Update throws.
        /// </summary>
        private void Update(Rt_Schematic.ISch_Implementation impl, bool ignoreNotLoadedLibraries)
        {
            var doc = impl?.GetState_OwnerSchDocument();

            if (doc != null)
            {
                var docCache = GetDocumentCache(doc, true);
                try
                {
                    if (docCache == null)
                    {
                        return;
                    }
                    docCache.Update(impl, ignoreNotLoadedLibraries);
                }
                finally
                {
                    FinishUpdateDocumentCache();
                }
            }
        }

        private void RemoveUnusedModels(Rt_Schematic.ISch_Document doc)
        {
            // Passing false means an empty cache is not registered just to prune it.
            GetDocumentCache(doc, false)?.RemoveUnusedModels(doc);
        }

        private void UnloadCache(Rt_Schematic.ISch_Document argDocument)
        {
            // Drops only the in-memory cache; the document's parameter keeps its XML.
            docCacheList.Remove(argDocument);
        }
    }
}
