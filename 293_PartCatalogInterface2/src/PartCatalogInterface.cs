/*
 * Connects COM callers to the part catalog service. The entry class hands out client objects, and
 * PartChoicesClient keeps a session id and a service URL that its setters must fill before any
 * catalog call, because each call builds a new service client from that URL and sends the session
 * id. Reads turn a component id list into request details and call one of two service queries. The
 * results are appended to the caller's list as PartChoice6 or PartChoice5 objects. Writes go
 * through PartChoiceUpserter, which turns each part choice into a change, groups the changes into
 * batches by component and sends the batches at the same time. Errors raised during the catalog
 * calls are caught and returned as a result object that holds a success flag and the exception
 * message.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;
using DXP;
using SCH;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace PartCatalogInterface2
{
    public interface IPartCatalog2Entry
    {
        object CreatePartCatalog2(RT_ClientServerInterface.IClient client);
        object CreatePartChoicesClient(RT_ClientServerInterface.IClient client);
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM callers reach this class only through IPartCatalog2Entry.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PartCatalog2Entry : IPartCatalog2Entry
    {
        public object CreatePartCatalog2(RT_ClientServerInterface.IClient client)
        {
            return new PartCatalog2();
        }

        public object CreatePartChoicesClient(RT_ClientServerInterface.IClient client)
        {
            return new PartChoicesClient();
        }
    }

    /// <summary>
    /// Enum.IsDefined is checked against these four values. A part choice type from the service
    /// that falls outside 1 to 4 is replaced by the type that GetPartChoiceType derives.
    /// </summary>
    public enum TPartChoiceType
    {
        pctAlnevio = 1,
        pctOdbcInternalId = 2,
        pctOdbcMpn = 3,
        pctUnlinkedMpn = 4
    }

    public static class Utils
    {
        /// <summary>
        /// For a DKI source, an empty part id gives pctOdbcMpn and a non-empty one gives
        /// pctOdbcInternalId. For example, DKI with "" gives 3. Any source type that is neither
        /// Alnevio nor DKI gives pctUnlinkedMpn.
        /// </summary>
        public static TPartChoiceType GetPartChoiceType(Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType partSourceType, string partId)
        {
            switch (partSourceType)
            {
                case Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType.Alnevio:
                    return TPartChoiceType.pctAlnevio;
                case Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType.DKI:
                    return string.IsNullOrEmpty(partId) ? TPartChoiceType.pctOdbcMpn : TPartChoiceType.pctOdbcInternalId;
                default:
                    return TPartChoiceType.pctUnlinkedMpn;
            }
        }
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> collection, int size)
        {
            // Float division makes a partial last chunk count as a whole one. For example, 250
            // items with size 100 gives 2.5, so i takes the values 0, 1 and 2, which yield chunks
            // of 100, 100 and 50. Each chunk enumerates the collection again through Skip and
            // Take.
            var count = (float)collection.Count() / (float)size;

            for (var i = 0; i < count; i++)
            {
                yield return collection.Skip(i * size).Take(size);
            }
        }
    }


    /// <summary>
    /// AutoDispatch exposes the class to late-bound COM callers through IDispatch, and the DispId
    /// attributes below fix the dispatch id of each method.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]

    public class PartChoicesClient : DXP.SupportService, SCH.IPartChoicesClient
    {
        /// <summary>
        /// Used as the part source name when no active source in the caller's list matches a part
        /// choice's source GUID.
        /// </summary>
        private const string ProviderName = "ODBC";
        /// <summary>
        /// Read once in the constructor, so later changes to the option do not affect an existing
        /// client.
        /// </summary>
        private bool mergeCustomOffersEnabled;

        private string sessionId = string.Empty;
        private string serviceUrl = string.Empty;

        public PartChoicesClient()
        {
            // The option must both exist and read true. A missing option leaves merging off.
            this.mergeCustomOffersEnabled = DXP.GlobalVars.InternalOptions.OptionExists("EDMS.CustomOffersMerge") && DXP.GlobalVars.InternalOptions.ReadBoolean("EDMS.CustomOffersMerge");
        }


        /// <summary>
        /// A new service client is built on every call from the current serviceUrl, so
        /// SetServiceURL must be called before any query or upsert.
        /// </summary>
        private IPartCatalogClient CreatePartCatalogClient()
        {
            return PartCatalogClientFactory.GetClient(serviceUrl, null, null);
        }

        [DispId(526457)]
        public string GetSessionID()
        {
            return sessionId;
        }

        [DispId(526440)]
        public string GetServiceURL()
        {
            return serviceUrl;
        }

        [DispId(526454)]
        public void SetSessionID(string argValue)
        {
            sessionId = argValue;
        }

        [DispId(526465)]
        public void SetServiceURL(string argValue)
        {
            serviceUrl = argValue;
        }

        [DispId(526461)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_UpsertPartChoiceList(object argPartChoiceList)
        {
            try
            {
                // RunSync blocks until every batch has been sent. The cast of the argument happens
                // inside the lambda, so a wrong list type is also caught below and reported as a
                // failed result.
                AsyncHelper.RunSync(() => PartChoiceUpserter.UpsertAsync((RT_Catalog2.IPartChoice2List)argPartChoiceList, CreatePartCatalogClient, sessionId));
                return new PartCatalog.PartChoicesClientResult(true, "");
            }
            catch (Exception e)
            {
                return new PartCatalog.PartChoicesClientResult(false, e.Message);
            }
        }

        /// <summary>
        /// Returns false when either the server manager or the enterprise vault is unavailable.
        /// Only a vault that reports the feature enables the merge path.
        /// </summary>
        private bool IsMergeCustomOffersFeatureSupported()
        {
            var manager = EDP.Utils.GetDXPServerManager();
            if (manager == null)
                return false;
            var vault = manager.GetEnterpriseVault();
            if (vault == null)
                return false;
            return vault.IsFeatureSupported("MergeCustomOffersSupport");
        }

        /// <summary>
        /// Appends one PartChoice6 for each manufacturer part of each component. Custom supplier
        /// parts become sub part choices of that entry. A null source, or a component with no
        /// manufacturer parts, adds nothing.
        /// </summary>
        private void FillPartChoiceList(IEnumerable<ComponentDynamicData> source, RT_Catalog2.IPartChoice2List destination, RT_Catalog2.IPartSourceList partSourceList)
        {
            if (source == null)
                return;
            foreach (var sourceData in source)
            {
                if (sourceData.ManufacturerParts != null)
                    foreach (var manufacturerPartData in sourceData.ManufacturerParts)
                    {
                        // The source name and type come from the caller's part source list. The
                        // type is used only when the service's own part choice type is not a known
                        // TPartChoiceType value.
                        FindPartSourceInfo(manufacturerPartData.PartSourceGuid, partSourceList, out var partSourceName, out var partSourceType);
                        var type = (int)manufacturerPartData.Type;
                        if (!Enum.IsDefined(typeof(TPartChoiceType), type))
                            type = (int)Utils.GetPartChoiceType(partSourceType, manufacturerPartData.PartId);
                        var destPartChoice = new PartCatalog.PartChoice6(
                            manufacturerPartData.PartChoiceGuid,
                            sourceData.ComponentGuid,
                            sourceData.ComponentRevisionGuid,
                            partSourceName,
                            manufacturerPartData.PartSourceGuid,
                            manufacturerPartData.PartId,
                            manufacturerPartData.ManagedPartGuid,
                            manufacturerPartData.Mpn,
                            manufacturerPartData.ManufacturerName,
                            manufacturerPartData.Description,
                            manufacturerPartData.Rank ?? 0,
                            type,
                            0);

                        if (manufacturerPartData.CustomSupplierParts != null)
                        {
                            foreach (var customSupplierPart in manufacturerPartData.CustomSupplierParts)
                            {
                                // Sub part choices that have no GUID, or whose GUID is already
                                // present, are skipped. The comparison ignores case, so "A" and
                                // "a" produce one sub choice.
                                if (string.IsNullOrEmpty(customSupplierPart.PartChoiceGuid))
                                    continue;
                                if (IsPartChoiceExists(customSupplierPart.PartChoiceGuid, destPartChoice.GetSubPartChoiceList()))
                                    continue;
                                // Only the GUID and the component GUID are carried over. All text
                                // fields are empty and both numbers are zero.
                                var subPartChoice = new PartCatalog.PartChoice2(customSupplierPart.PartChoiceGuid, sourceData.ComponentGuid, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0);
                                destPartChoice.GetSubPartChoiceList().Add(subPartChoice);
                            }
                        }
                        // The adapter wraps the COM list so that a .NET Add can be used on it.
                        Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(destination).Add(destPartChoice);
                    }
            }
        }

        /// <summary>
        /// Chooses between two service queries. The dynamic-data query is used only when the option
        /// is on and the vault supports merging, and it also returns custom supplier parts.
        /// Otherwise the plain part-choice query is used.
        /// </summary>
        private PartCatalog.PartChoice2ExtListResult GetPartChoicesByMultipleComponents(RT_Catalog2.IPartChoiceComponentIDList componentIdList, RT_Catalog2.IPartSourceList partSourceList)
        {
            var result = new PartCatalog.PartChoice2ExtListResult();
            try
            {
                // An empty id list returns the new result at once, without creating a service
                // client.
                if (componentIdList.GetCount() == 0)
                    return result;
                var client = CreatePartCatalogClient();
                var componentDetails = ConvertComponentIdList(componentIdList);
                if (mergeCustomOffersEnabled && IsMergeCustomOffersFeatureSupported())
                {
                    var options = new List<string> { "IncludeManufacturerParts", "IncludeCustomSuppliers" };
                    var componentData = AsyncHelper.RunSync(() => client.GetComponentDynamicDataAsync(sessionId, string.Empty, componentDetails, options));
                    FillPartChoiceList(componentData.Results, result.GetPartChoiceList(), partSourceList);
                }
                else
                {
                    var reposResult = AsyncHelper.RunSync(() => client.GetPartChoicesByMultipleComponentsAsync(sessionId, componentDetails));
                    ConvertPartChoices(reposResult, result.GetPartChoiceList(), partSourceList);
                }
            }
            catch (Exception e)
            {
                result.SetIsSuccess(false);
                result.SetErrorMessage(e.Message);

                // Clears any part choices added before the failure, so callers never see a partial
                // list next to an error.
                result.GetPartChoiceList().Clear();
            }
            return result;
        }

        [DispId(526478)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetPartChoicesByMultipleComponents(object argComponentIDList, object argPartSourceList)
        {
            // The casts run outside the try block of the called method, so an argument of the
            // wrong type throws to the COM caller instead of returning a failed result.
            return GetPartChoicesByMultipleComponents((RT_Catalog2.IPartChoiceComponentIDList)argComponentIDList, (RT_Catalog2.IPartSourceList)argPartSourceList);
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            // Answers true for the name "PartChoicesClient" in addition to any service names the
            // base class accepts.
            return base.SupportsServiceImpl(argServiceName) || argServiceName == "PartChoicesClient";
        }

        /// <summary>
        /// Works like FillPartChoiceList but builds PartChoice5 objects. These have no managed part
        /// GUID and no sub part choices.
        /// </summary>
        private void ConvertPartChoices(List<Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice> source, RT_Catalog2.IPartChoice2List destination, RT_Catalog2.IPartSourceList partSourceList)
        {
            foreach (var sourcePartChoice in source)
            {
                FindPartSourceInfo(sourcePartChoice.PartSourceGuid, partSourceList, out var partSourceName, out var partSourceType);
                var type = (int)sourcePartChoice.Type;
                if (!Enum.IsDefined(typeof(TPartChoiceType), type))
                    type = (int)Utils.GetPartChoiceType(partSourceType, sourcePartChoice.PartId);
                var destPartChoice = new PartCatalog.PartChoice5(
                    sourcePartChoice.Guid,
                    sourcePartChoice.ComponentGuid,
                    sourcePartChoice.ComponentRevisionGuid,
                    partSourceName,
                    sourcePartChoice.PartSourceGuid,
                    sourcePartChoice.PartId,
                    sourcePartChoice.Mpn,
                    sourcePartChoice.ManufacturerName,
                    sourcePartChoice.Description,
                    sourcePartChoice.Rank ?? 0,
                    type,
                    0);
                Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(destination).Add(destPartChoice);
            }
        }

        /// <summary>
        /// Starts from the defaults of the ODBC name and the default source type. Takes the first
        /// source that is active and whose GUID matches, ignoring case. Matching inactive sources
        /// are passed over. The name is taken even when the source's type number is not a defined
        /// PartSourceType, in which case the type stays at its default.
        /// </summary>
        private void FindPartSourceInfo(string partSourceGuid, RT_Catalog2.IPartSourceList partSourceList, out string partSourceName, out Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType partSourceType)
        {
            partSourceName = PartChoicesClient.ProviderName;
            partSourceType = default;

            if (partSourceList == null)
                return;

            var count = partSourceList.GetCount();
            for (var i = 0; i < count; i++)
            {
                var source = partSourceList.GetPartSource(i);
                if (source.GetIsActive() && string.Equals(source.GetGUID(), partSourceGuid, StringComparison.OrdinalIgnoreCase))
                {
                    partSourceName = source.GetName();
                    if (Enum.IsDefined(typeof(Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType), source.GetPartSourceType()))
                        partSourceType = (Melnotro.Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType)source.GetPartSourceType();
                    return;
                }
            }
        }

        private List<ComponentGetDetails> ConvertComponentIdList(RT_Catalog2.IPartChoiceComponentIDList componentIdList)
        {
            var result = new List<ComponentGetDetails>();
            var count = componentIdList.GetCount();
            for (var i = 0; i < count; i++)
            {
                var source = componentIdList.GetComponentID(i);
                var dest = new ComponentGetDetails
                {
                    ComponentGuid = source.GetItemGUID(),
                    RevisionGuids = string.IsNullOrEmpty(source.GetItemRevisionGUID()) ? null : new[] { source.GetItemRevisionGUID() }
                };
                result.Add(dest);
            }
            return result;
        }

        /// <summary>
        /// A linear scan comparing GUIDs without regard to case. It is used to avoid duplicate sub
        /// part choices.
        /// </summary>
        private bool IsPartChoiceExists(string partChoiceGuid, RT_Catalog2.IPartChoice2List partChoiceList)
        {
            for (var i = 0; i < Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(partChoiceList).GetCount(); i++)
            {
                if (string.Equals(partChoiceList.GetPartChoice(i).GetGUID(), partChoiceGuid, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }

    static class PartChoiceUpserter
    {
        public static async System.Threading.Tasks.Task UpsertAsync(RT_Catalog2.IPartChoice2List partChoices, Func<IPartCatalogClient> getClient, string sessionId)
        {
            var changes = partChoices.GetItems().Select(partChoice => partChoice.ToChange()).ToList();
            // With no changes the method returns before any service client is created.
            if (changes.Count == 0)
                return;

            const int maxItemCountByMessage = 100;

            var client = getClient();
            // The batches are sent concurrently with the same session id, and each batch holds at
            // most 100 changes unless one component alone has more.
            var tasks = changes.SplitPartChoiceChanges(maxItemCountByMessage).Select(group => client.UpsertPartChoicesAsync(sessionId, group)).ToList();
            var mainTask = System.Threading.Tasks.Task.WhenAll(tasks);
            try
            {
                await mainTask.ConfigureAwait(false);
            }
            catch
            {
                // Awaiting rethrows only the first inner error. Throwing the task's
                // AggregateException passes on the errors of every failed batch.
                throw mainTask.Exception;
            }
        }

        /// <summary>
        /// Groups changes by component GUID so that one component's changes never span two batches.
        /// Groups are packed in order, and the current batch is sent before a group that would push
        /// it past the limit. For example, groups of 60, 50 and 30 give batches of 60 and 80. A
        /// single group larger than the limit is kept whole.
        /// </summary>
        private static IEnumerable<IEnumerable<PartChoiceChange>> SplitPartChoiceChanges(this IEnumerable<PartChoiceChange> changes, int maxCountInGroup)
        {
            var groups = changes.GroupBy(change => change.PartChoice.ComponentGuid).ToList();
            var currentGroup = new List<PartChoiceChange>();

            IEnumerable<PartChoiceChange> Get()
            {
                // Yields a copy because the buffer is cleared and filled again for the next batch.
                var result = currentGroup.ToList();
                currentGroup.Clear();
                return result;
            }

            foreach (var group in groups)
            {
                if (currentGroup.Count + group.Count() > maxCountInGroup)
                    yield return Get();
                currentGroup.AddRange(group);
            }

            if (currentGroup.Count > 0)
                yield return Get();
        }

        public static IEnumerable<RT_Catalog2.IPartChoice2> GetItems(this RT_Catalog2.IPartChoice2List list)
        {
            // The count is read once, before the loop starts.
            var count = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(list).GetCount();
            for (var i = 0; i < count; i++)
            {
                yield return list.GetPartChoice(i);
            }
        }

        /// <summary>
        /// The revision GUID is set only for IPartChoice5 items and is null otherwise. The rank is
        /// set only for IPartChoice4 items and is 0 otherwise. The part choice type is cast by its
        /// numeric value.
        /// </summary>
        public static Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice ToDto(this RT_Catalog2.IPartChoice2 partChoice)
        {
            return new Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice
            {
                Guid = partChoice.GetGUID(),
                ComponentGuid = partChoice.GetItemGUID(),
                ComponentRevisionGuid = (partChoice as RT_Catalog2.IPartChoice5)?.GetItemRevisionGUID(),
                PartSourceGuid = partChoice.GetPartSourceGUID(),
                PartId = partChoice.GetPartID(),
                Mpn = partChoice.GetMPN(),
                ManufacturerName = partChoice.GetManufacturerName(),
                Description = partChoice.GetDescription(),
                Type = (Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoiceType)partChoice.GetPartChoiceType(),
                Rank = (partChoice as RT_Catalog2.IPartChoice4)?.GetRank() ?? 0
            };
        }

        public static PartChoiceChange ToChange(this RT_Catalog2.IPartChoice2 partChoice)
        {
            return new PartChoiceChange
            {
                PartChoice = partChoice.ToDto(),
                Action = partChoice.GetAction() == RT_Catalog2.TActionPartChoice.acCreate ? ActionPartChoice.Added : ActionPartChoice.Updated
            };
        }
    }
}
