/*
 * Implements a COM-facing simulation model cache. Most calls pass straight through to
 * DM_DocumentCache or CacheManager. Some callers pass unmanaged arrays of pointers, which are read
 * one pointer-size slot at a time. A snapshot is built from a source document's cache, keyed by
 * cache frame and model name. PasteTo then copies its records into a destination document's cache
 * and writes the returned locations back into the callers' parameters, finishing the cache update
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using static SimModelCache.ModelExtractorCallback;
using Rt_Schematic;
using SCHInterfaces;

namespace SimModelCache
{
    public class SimModelCacheImpl : Rt_AdvSim.ISimModelCache
    {
        public void GetCachedModels([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument document,
            IntPtr requestedModels, int requestedModelsNum, ref string result)
        {
            // requestedModels is an unmanaged array of UTF-16 string pointers spaced pointer-size
            // apart. On a 64-bit process, entry 2 is read at byte offset 16.
            var requestedModelNames = new List<string>(requestedModelsNum);
            for (int i = 0; i < requestedModelsNum; ++i)
            {
                var stringPtr = Marshal.ReadIntPtr(requestedModels, Marshal.SizeOf(typeof (IntPtr))*i);
                string modelName = Marshal.PtrToStringUni(stringPtr);
                requestedModelNames.Add(modelName);
            }

            // All names are looked up in one call, and the single string it returns is handed back
            // through result.
            result = DM_DocumentCache.GetCachedModels(document, requestedModelNames);
        }

        public void GetCachedModel([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argDocument,
            [In, MarshalAs(UnmanagedType.BStr)] String argRequestedModel,
            [MarshalAs(UnmanagedType.BStr)] ref String argResult)
        {
            // The single-model variant wraps the name in a one-element list and reuses the same
            // batch lookup.
            argResult = DM_DocumentCache.GetCachedModels(argDocument, new List<string> {argRequestedModel});
        }

        public void UpdateCache([In, MarshalAs(UnmanagedType.Interface)] ISch_Implementation argImplementation)
        {
            CacheManager.UpdateCache(argImplementation, false);
        }

        public void UpdateCacheOnPlacement([In, MarshalAs(UnmanagedType.Interface)] ISch_Implementation argImplementation)
        {
            // Differs from UpdateCache only in the true flag passed to CacheManager.UpdateCache.
            CacheManager.UpdateCache(argImplementation, true);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public Rt_AdvSim.ISimModelCacheSnapshot
            CreateSnapshot([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument, IntPtr argModelNameList,
                IntPtr argSourceCacheLocationList, int argModelListSize)
        {
            // Passes false here, whereas PasteTo passes true. When no cache comes back, the caller
            // gets null instead of a snapshot.
            var documentCache = CacheManager.Instance.GetDocumentCache(argDocument, false);
            if (documentCache == null) { return null; }
            return SimModelCacheSnapshot.Create(documentCache, argModelNameList, argSourceCacheLocationList,
                argModelListSize);
        }

        public void RemoveUnusedModels([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument)
        {
            CacheManager.RemoveUnusedModelsFromCache(argDocument);
        }

        public void UnloadDocumentCache([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument)
        {
            CacheManager.UnloadDocumentCache(argDocument);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool IsCacheLibrary([In, MarshalAs(UnmanagedType.BStr)] string argLocation)
        {
            return CacheManager.IsCacheLibrary(argLocation);
        }
    }

    /// <summary>
    /// Holds entity records copied from one document cache, an index of them keyed by (frame, model
    /// name), and the source document id, so PasteTo can write them into another document's cache.
    /// </summary>
    class SimModelCacheSnapshot : Rt_AdvSim.ISimModelCacheSnapshot
    {
        public List<EntityInfo> Entities { get; private set; }
        public Dictionary<Tuple<int, string>, int> EntityIndexes { get; private set; }
        public string SourceCacheId { get; private set; }

        /// <summary>
        /// Groups the parallel parameter and name arrays by (location text, lower-cased model
        /// name). For example, two parameters at location "L" named "Res" and "RES" share key ("L",
        /// "res") and end up in one two-element list.
        /// </summary>
        private static Dictionary<Tuple<string, string>, List<ISchParameter>> PrepareLocationParamList(
            IntPtr argModelNameList, IntPtr argSourceCacheLocationList, int argModelListSize)
        {
            var locationParamList = new Dictionary<Tuple<string, string>, List<ISchParameter>>();

            for (int i = 0; i < argModelListSize; ++i)
            {
                ISchParameter param =
                    Marshal.GetObjectForIUnknown(Marshal.ReadIntPtr(argSourceCacheLocationList,
                            Marshal.SizeOf(typeof (IntPtr))*i)) as
                        ISchParameter;
                // A pointer that is not an ISchParameter gives an empty location string instead of
                // throwing here.
                var location = param?.GetState_Text() ?? string.Empty;
                var modelName =
                    (Marshal.PtrToStringUni(Marshal.ReadIntPtr(argModelNameList,
                        Marshal.SizeOf(typeof (IntPtr))*i)) ?? string.Empty).ToLower();

                var key = Tuple.Create(location, modelName);

                List<ISchParameter> paramList;
                if (!locationParamList.TryGetValue(key, out paramList))
                {
                    paramList = new List<ISchParameter>();
                    locationParamList.Add(key, paramList);
                }
                paramList.Add(param);
            }

            return locationParamList;
        }

        /// <summary>
        /// Only distinct keys are visited, and each key's location is resolved to a cache frame of
        /// the source document.
        /// </summary>
        public static SimModelCacheSnapshot Create(DocumentCache source, IntPtr argModelNameList,
            IntPtr argSourceCacheLocationList, int argModelListSize)
        {
            var locationParamList =
                PrepareLocationParamList(argModelNameList, argSourceCacheLocationList, argModelListSize);

            var entityIndexes = new Dictionary<Tuple<int, string>, int>();
            var entInfoList = new List<EntityInfo>();

            foreach (var location in locationParamList.Keys)
            {
                var loc = location.Item1;
                var modelName = location.Item2;

                int frame;
                // Locations that do not resolve to a frame of this document are skipped, so their
                // models are absent from the snapshot.
                if (!CacheManager.GetCacheFrameFromLocation(loc, source.DocumentId, out frame)) { continue; }

                var key = Tuple.Create(frame, modelName);

                // Different location strings can resolve to the same frame. The check stops the
                // same frame and model pair from being collected twice.
                if (entityIndexes.ContainsKey(key)) { continue; }

                // GetEntityInfoList appends to the shared list and index passed in, rather than
                // returning new collections.
                source.GetEntityInfoList(frame, modelName, entInfoList, entityIndexes);
            }

            return new SimModelCacheSnapshot
            {
                SourceCacheId = source.DocumentId,
                Entities = entInfoList,
                EntityIndexes = entityIndexes
            };
        }

        public void PasteTo([MarshalAs(UnmanagedType.Interface)] ISch_Document argDestinationDoc, IntPtr argModelNameList,
            IntPtr argSourceCacheLocationList, int argModelListSize)
        {
            var locationParamList =
                PrepareLocationParamList(argModelNameList, argSourceCacheLocationList, argModelListSize);
            var destinationCache = CacheManager.Instance.GetDocumentCache(argDestinationDoc, true);

            try
            {
                List<string> destinationLocations;
                // Receives the keys in dictionary enumeration order and outputs
                // destinationLocations, which the loop below pairs with the same entries in that
                // order.
                destinationCache.PasteRecordsFrom(this, locationParamList.Keys, argDestinationDoc,
                    out destinationLocations);

                // Update the destination location to the model parameters returned from the DocumentCache
                foreach (var item in locationParamList.Zip(destinationLocations,
                    Tuple.Create<KeyValuePair<Tuple<string, string>, List<ISchParameter>>, string>))
                {
                    // Zip stops at the shorter sequence, so keys beyond the length of
                    // destinationLocations leave their parameters unchanged.
                    var paramUpdates = item.Item1;
                    var newLocation = item.Item2;

                    // A null or empty destination location means no new location was reported for
                    // that key, and its parameters keep their old text.
                    if (string.IsNullOrEmpty(newLocation)) { continue; }

                    var paramsToUpdate = paramUpdates.Value;

                    // Update the model parameters with the destination cache location
                    foreach (ISchParameter param in paramsToUpdate)
                    {
                        // Every parameter that shared this location and model name receives the
                        // same new location.
                        param.SetState_Text(newLocation);
                    }
                }
            }
            finally
            {
                // Runs even if pasting or a parameter update throws, so the cache manager's update
                // is always closed out once GetDocumentCache has returned.
                CacheManager.Instance.FinishUpdateDocumentCache();
            }
        }
    }
}
