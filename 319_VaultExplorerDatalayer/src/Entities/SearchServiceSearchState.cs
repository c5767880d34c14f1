/*
 * Holds the progress of one vault search: the request, the expected total, the loaded items, a
 * revision list and the parameter types seen so far. LoadedCount follows Items. IsRetrievingData
 * reads false once the request's cancellation is signalled, whatever the flag holds.
 * UpdateParameterTypes and UpdateRevisions merge new data into the existing collections rather
 * than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VaultExplorer.Datalayer.Services;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace VaultExplorer.Datalayer.Entities
{
    public class SearchServiceSearchState
    {
        /// <summary>
        /// Volatile, so a thread reading IsRetrievingData sees the most recent value written by
        /// another thread.
        /// </summary>
        private volatile bool isRetrievingData;

        public SearchServiceSearchState(VaultSearchRequest request, int totalAmount)
        {
            Request = request;
            TotalAmount = totalAmount;
            Items = new List<ItemBase>();
            ParameterTypes = new Dictionary<string, string>();
        }

        public List<ItemBase> Revisions { get; set; } = new();

        public VaultSearchRequest Request { get; }

        public IList<ItemBase> Items { get; set; }

        public IDictionary<string, string> ParameterTypes { get; set; }

        public IDictionary<string, string> FullParameterNamesCache { get; set; }

        public int LoadedCount => Items?.Count ?? 0;

        public int TotalAmount { get; }

        public bool IsRetrievingData
        {
            get => isRetrievingData && !Request.Cancellation.IsCancellationRequested;
            set => isRetrievingData = value;
        }

        public bool LastRequestCancelled { get; internal set; }

        /// <summary>
        /// The first type seen for a key is kept and later ones are ignored. Keys that
        /// VaultServiceRuleDecoder does not display, and keys in IgnoredParameters, are skipped. A
        /// null Items does nothing.
        /// </summary>
        public void UpdateParameterTypes()
        {
            if (Items == null)
            {
                return;
            }

            IList<string> excludedParameters = Request.IgnoredParameters ?? new List<string>();
            IEnumerable<KeyValuePair<string, SearchParameterInfo>> parameters = Items
                                                                                .SelectMany(
                                                                                            x =>
                                                                                                x
                                                                                                    .AllParameters);
            foreach (KeyValuePair<string, SearchParameterInfo> parameter in parameters)
            {
                if (VaultServiceRuleDecoder.IsDisplayed(parameter.Key)
                    && !ParameterTypes.ContainsKey(parameter.Key)
                    && !excludedParameters.Contains(parameter.Key))
                {
                    ParameterTypes.Add(parameter.Key, parameter.Value.Type);
                }
            }
        }

        /// <summary>
        /// Incoming revisions replace loaded ones with the same RevisionGuid, and the replacement
        /// moves to the end. With loaded [A(g1), C(g3)] and incoming [A2(g1), B(g2)], Revisions
        /// becomes [C, A2, B]. Matching uses a snapshot taken before the loop, so two incoming
        /// revisions with the same GUID are both added.
        /// </summary>
        public void UpdateRevisions(List<ItemBase> revisions)
        {
            List<ItemBase> alreadyLoaded = Revisions.ToList();
            foreach (ItemBase revision in revisions)
            {
                ItemBase baseComponent = alreadyLoaded.FirstOrDefault(
                                                                 x => revision.RevisionGuid == x.RevisionGuid);
                if (baseComponent != null)
                {
                    Revisions.Remove(baseComponent);
                }

                Revisions.Add(revision);
            }
        }
    }
}
