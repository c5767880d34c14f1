/*
 * Adapts an Alnevio search manager to the part-source interface so a host can search parts by
 * keyword, supplier part number, manufacturer part number or a list of identifiers. Each search
 * strips metadata and live-session entries from the caller's options, hands the live session to
 * the shared manager, blocks on the manager's async call, and wraps the returned manufacturer
 * parts as supplier items. Preferences are read through a delegate on every use, so the same
 * preference object feeds both the manager and each built item. The three search methods turn
 * errors into a faulted result. The identifier lookup instead splits identifiers into id and
 * part-number groups, runs up to two batch queries in parallel, and rethrows failures with timing
 * details.
 */
using Melnotro.Alnevio;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.PartSource.Melnotro.Exceptions;
using Melnotro.Edp.PartSource.Melnotro.Preferences;
using Melnotro.Edp.PartSource.Melnotro.Settings;
using Melnotro.Edp.PartSource.Melnotro.PartSource.Helpers;
using Melnotro.Edp.PartSource.Melnotro.SearchManager;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;
using PartSource.Interface;
using PartSource.Interface.Data;
using PartSource.Interface.Preference;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource;

/// <summary>
/// Search errors are reported through IsSuccess and ErrorMessage on the result, while
/// GetAllSuppliers and the identifier lookup let exceptions reach the caller.
/// </summary>
public class AlnevioPartSource : IAlnevioPartSource, global::PartSource.Interface.IPartSource
{
    /// <summary>
    /// Created once per instance and reused by every call; Prepare changes its live session before
    /// each request.
    /// </summary>
    private readonly AlnevioSearchManager searchManager;
    /// <summary>
    /// Casts the manager's preferences on each call, so later preference changes are seen, and a
    /// preference of another type throws InvalidCastException.
    /// </summary>
    private readonly Func<AlnevioPreference> getPreference;

    public static string AlnevioPartSourceGuid => AlnevioSearchManager.PartProviderInfo.Guid;

    public static string AlnevioPartSourceName => AlnevioSearchManager.PartProviderInfo.Name;

    /// <summary>
    /// Chains to the fuller constructors with the shared Alnevio client and a new settings object.
    /// </summary>
    public AlnevioPartSource(IPartSourcePreferenceManager preferenceManager, string partSourceGuid)
        : this(preferenceManager, partSourceGuid, SearchManager.Alnevio.Client)
    {
    }

    public AlnevioPartSource(
        IPartSourcePreferenceManager preferenceManager,
        string partSourceGuid,
        IAlnevioClient alnevioClient)
        : this(preferenceManager, partSourceGuid, alnevioClient, new AlnevioSettingsSingleton())
    {
    }

    public AlnevioPartSource(
        IPartSourcePreferenceManager preferenceManager,
        string partSourceGuid,
        IAlnevioClient alnevioClient,
        IAlnevioSettings alnevioSettings)
    {
        PartSourceGuid = partSourceGuid;
        // The lambda captures the manager and reads it lazily, so the constructor itself never
        // loads preferences.
        getPreference = () => (AlnevioPreference)preferenceManager.GetPreferences();
        // The same delegate is given to the search manager so it and this class read identical
        // preferences.
        searchManager = new AlnevioSearchManager(alnevioClient, getPreference, alnevioSettings);
    }

    public int PartSourceType => 1;

    public string PartSourceGuid { get; }

    public string PartSourceName => AlnevioPartSourceName;

    public IEnumerable<PartSearchResult> SearchByKeyWord(PartSearchRequest request)
    {
        // This check sits outside the try, so a failure reading preferences propagates instead of
        // becoming a faulted result. With no suppliers selected, the manager is never called.
        if (!getPreference().SelectedSuppliers.Any())
        {
            return new PartSearchResult[] { CreateEmptyPartSearchResult(request.Offset) };
        }

        // InStock is set only when the InStock bit is present in the filter flags, whatever other
        // bits are set.
        SearchRequest searchRequest = new()
        {
            SearchData = request.SearchValue,
            Offset = request.Offset,
            Size = request.PageSize,
            Options = GetOptions(request.Options),
            Metadata = MetadataHelper.TryParseMetadata(request.Options),
            InStock = (request.Filter & SearchFilterFlag.InStock) == SearchFilterFlag.InStock,
        };

        try
        {
            Prepare(request.Options);
            // Blocking on Result wraps any failure in an AggregateException, whose message ends up
            // in the faulted result.
            var result = searchManager.SearchAsync(searchRequest, CancellationToken.None).Result;

            var componentModels = result.ManufacturerParts
                .ToArray()
                .BuildModels(request.Options)
                .Select(relationshipModel => new AlnevioSupplierItem(relationshipModel, getPreference()))
                .Cast<PartItem>()
                .ToList();

            // The offset returned is the next start position, not the requested one; for example,
            // a request at offset 20 that gets 10 parts reports offset 30. TotalNumber is the
            // manager's total count across all pages.
            return new PartSearchResult[]
            {
                CreatePartSearchResult(componentModels, result.TotalFound, request.Offset + result.ManufacturerParts.Count),
            };
        }
        catch (Exception ex)
        {
            return new PartSearchResult[] { CreateFaultedPartSearchResult(ex) };
        }
    }

    public IEnumerable<PartSearchResult> SearchBySupplierPartNumber(SupplierSearchRequest request)
    {
        try
        {
            // Options below are read through this base-typed variable rather than from request
            // directly.
            global::PartSource.Interface.Data.PartSearchRequest baseRequest = request;
            var componentRequest = new GetBySpnRequest(request.SupplierName, request.SearchValue)
            {
                Options = GetOptions(baseRequest.Options),
                Metadata = MetadataHelper.TryParseMetadata(baseRequest.Options),
            };

            Prepare(baseRequest.Options);
            var result = searchManager.GetAsync(componentRequest, CancellationToken.None).Result;
            // An empty match falls through to the empty result after the try, which keeps the
            // caller's offset.
            if (result.ManufacturerParts.Any())
            {
                var componentModels = result.ManufacturerParts
                    .ToArray()
                    .BuildModels(baseRequest.Options)
                    .Select(relationshipModel => new AlnevioSupplierItem(relationshipModel, getPreference()))
                    .Cast<PartItem>()
                    .ToList();

                // No total is given for this lookup, so both the total and the offset are set to
                // the number of parts returned.
                return new PartSearchResult[] { CreatePartSearchResult(componentModels, result.ManufacturerParts.Count, result.ManufacturerParts.Count) };
            }
        }
        catch (Exception ex)
        {
            return new PartSearchResult[] { CreateFaultedPartSearchResult(ex) };
        }

        // Reached only when the lookup succeeded but found no parts.
        return new List<PartSearchResult> { CreateEmptyPartSearchResult(request.Offset) };
    }

    public IEnumerable<PartSearchResult> SearchByManufacturerPartNumber(ManufacturerSearchRequest request)
    {
        try
        {
            var searchRequest = new PartsRequest
            {
                ProviderInfo = searchManager.ProviderInfo,
                Descriptor = new PartDescriptor(request.ManufacturerName, request.SearchValue),
                Options = GetOptions(request.Options),
                Metadata = MetadataHelper.TryParseMetadata(request.Options),
            };

            Prepare(request.Options);
            PartsResult result = searchManager.GetAsync(searchRequest, CancellationToken.None).Result;

            var componentModels = result.ManufacturerParts
                .ToArray()
                .BuildModels(request.Options)
                .Select(relationshipModel => new AlnevioSupplierItem(relationshipModel, getPreference()))
                .Cast<PartItem>()
                .ToList();

            // Offset here is the count of parts returned, without the request's starting offset
            // added.
            return new PartSearchResult[] { CreatePartSearchResult(componentModels, result.TotalFound, result.ManufacturerParts.Count) };
        }
        catch (Exception ex)
        {
            return new PartSearchResult[] { CreateFaultedPartSearchResult(ex) };
        }
    }

    public List<global::Melnotro.Alnevio.Dto.Supplier> GetAllSuppliers()
    {
        // Not guarded by a try, so manager errors reach the caller.
        return searchManager.GetAllSuppliers().Select(Helpers.LegacyConverters.Convert).ToList();
    }

    public List<PartNumberSuggestion> GetPartNumberSuggestion(string partNumber)
    {
        try
        {
            // Asks for at most 10 suggestions.
            var request = new SuggestionsRequest { SearchString = partNumber, Size = 10 };
            SuggestionsResult result = searchManager.GetSuggestionsAsync(request, CancellationToken.None).Result;
            // A missing or empty suggestion list gives an empty list, while any exception gives
            // null, so callers must handle both.
            if (result.Suggestions is null || result.Suggestions.Count == 0)
            {
                return [];
            }

            return result.Suggestions.Select(Helpers.LegacyConverters.Convert).ToList();
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Removes metadata and live-session entries, turns a null result into an empty set, and
    /// collapses duplicate options.
    /// </summary>
    private static ISet<string> GetOptions(IEnumerable<string> options) =>
        new HashSet<string>(MetadataHelper.DeleteMetadata(options).DeleteLiveSession() ?? Enumerable.Empty<string>());

    private PartSearchResult CreateFaultedPartSearchResult(Exception ex)
    {
        return new PartSearchResult
        {
            PartSourceName = PartSourceName,
            PartSource = this,
            IsSuccess = false,
            ErrorMessage = ex.Message,
        };
    }

    private PartSearchResult CreateEmptyPartSearchResult(int offset)
    {
        return new PartSearchResult
        {
            PartSourceName = PartSourceName,
            PartSource = this,
            IsSuccess = true,
            PartItems = new List<PartItem>(),
            TotalNumber = 0,
            Offset = offset,
        };
    }

    private PartSearchResult CreatePartSearchResult(IEnumerable<PartItem> partItems, long total, long offset)
    {
        return new PartSearchResult
        {
            PartSourceName = PartSourceName,
            PartSource = this,
            IsSuccess = true,
            PartItems = partItems,
            TotalNumber = total,
            Offset = offset,
        };
    }

    /// <summary>
    /// Does nothing for null or empty options. Otherwise the session id is stored on the shared
    /// manager and used by the request that follows.
    /// </summary>
    private void Prepare(IReadOnlyCollection<string> options)
    {
        if (options is null || !options.Any())
        {
            return;
        }

        searchManager.SetLiveSession(options.GetLiveSessionId());
    }

    public int GetTypeOfPartChoice()
    {
        // Exposes the manager's static choice type as its integer value.
        return (int)AlnevioSearchManager.PartChoiceType;
    }

    public IEnumerable<PartItemResult> GetPartItemsByIdentifiers(
        IEnumerable<PartChoiceIdentifier> listOfIdentifier,
        List<string> options)
    {
        var partItemResults = new List<PartItemResult>();
        // Materialises the identifiers once, so a lazy sequence is not enumerated again by the
        // helper and the loop below.
        var listOfIdentifierAsList = listOfIdentifier as IList<PartChoiceIdentifier> ?? listOfIdentifier.ToList();
        var modelsList = GetSupplierItemsByMultiplePartIdentifier(listOfIdentifierAsList, options).ToList();

        // Each identifier is matched to the first fetched item, by PartId when present, otherwise
        // by part number and manufacturer ignoring case. For example, an identifier with Mpn "abc"
        // and manufacturer "m" matches an item with "ABC" and "M". Identifiers with neither key,
        // or with no match, add nothing, so the output can be shorter than the input and holds
        // only successful entries.
        foreach (var partChoiceIdentifier in listOfIdentifierAsList)
        {
            AlnevioSupplierItemWithId model = null;
            if (!string.IsNullOrEmpty(partChoiceIdentifier.PartId))
            {
                model = modelsList.FirstOrDefault(p => p.Identifier.Id == partChoiceIdentifier.PartId);
            }
            else if (!string.IsNullOrEmpty(partChoiceIdentifier.Mpn) &&
                     !string.IsNullOrEmpty(partChoiceIdentifier.ManufacturerName))
            {
                model = modelsList.FirstOrDefault(p =>
                    string.Equals(p.Identifier.Mpn, partChoiceIdentifier.Mpn, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(p.Identifier.ManufacturerName, partChoiceIdentifier.ManufacturerName, StringComparison.OrdinalIgnoreCase));
            }

            if (model != null)
            {
                partItemResults.Add(new PartItemResult
                {
                    IsSuccess = true,
                    Identifier = partChoiceIdentifier,
                    Result = model.Item,
                    PartSource = this,
                });
            }
        }

        return partItemResults;
    }

    private IEnumerable<AlnevioSupplierItemWithId> GetSupplierItemsByMultiplePartIdentifier(
        IEnumerable<PartChoiceIdentifier> listOfIdentifier,
        List<string> options)
    {
        var modelsList = new List<AlnevioSupplierItemWithId>();
        // Reuses the caller's list when possible and copies only other sequences.
        var listOfIdentifierAsList = listOfIdentifier as IList<PartChoiceIdentifier>;
        if (listOfIdentifier is not IList<PartChoiceIdentifier>)
        {
            listOfIdentifierAsList = listOfIdentifier.ToList();
        }

        var listOfManufacturerComponentId = new List<string>();
        var listOfMpn = new List<PartChoiceIdentifier>();

        // An identifier that has a PartId goes to the id group even if it also carries a part
        // number and manufacturer.
        foreach (var partChoiceIdentifier in listOfIdentifierAsList)
        {
            if (!string.IsNullOrEmpty(partChoiceIdentifier.PartId))
            {
                listOfManufacturerComponentId.Add(partChoiceIdentifier.PartId);
            }
            else if (!string.IsNullOrEmpty(partChoiceIdentifier.Mpn) &&
                     !string.IsNullOrEmpty(partChoiceIdentifier.ManufacturerName))
            {
                listOfMpn.Add(partChoiceIdentifier);
            }
        }

        // Tasks are created unstarted and then started together, so the id batch and the
        // part-number batch run concurrently. With no usable identifiers the list is empty and
        // WaitAll returns at once.
        var tasks = new List<Task<IEnumerable<AlnevioSupplierItemWithId>>>();
        if (listOfManufacturerComponentId.Any())
        {
            tasks.Add(new Task<IEnumerable<AlnevioSupplierItemWithId>>(
                () => GetPartItemByAlnevioId(listOfManufacturerComponentId, options)));
        }

        if (listOfMpn.Any())
        {
            tasks.Add(new Task<IEnumerable<AlnevioSupplierItemWithId>>(() => GetPartItemByMpn(listOfMpn, options)));
        }

        var sw = new Stopwatch();
        try
        {
            sw.Start();
            tasks.ForEach(t => t.Start());
            var taskArray = tasks.ToArray();
            // If either task fails, WaitAll throws an AggregateException after both have finished,
            // and it is turned into a LogException below.
            Task.WaitAll(taskArray);

            foreach (var task in tasks)
            {
                // Results are appended in task order, id matches first, and the lookup in
                // GetPartItemsByIdentifiers takes the first match.
                modelsList.AddRange(task.Result);
            }

            sw.Stop();
        }
        catch (AggregateException aggregateException)
        {
            sw.Stop();
            // ThrowLogException always throws, so the return below is reached only on success.
            ThrowLogException(sw, listOfIdentifier, options, aggregateException);
        }

        return modelsList;
    }

    private IEnumerable<AlnevioSupplierItemWithId> GetPartItemByAlnevioId(
        IEnumerable<string> listOfComponentId,
        List<string> options)
    {
        // Builds one batch request for all ids at once rather than one call per id.
        var batchRequest = BatchPartsRequest.CreateFromIds(searchManager.ProviderInfo, listOfComponentId);
        batchRequest.Options = GetOptions(options);
        batchRequest.Metadata = MetadataHelper.TryParseMetadata(options);

        Prepare(options);
        // Blocks inside the task and flattens every manufacturer part from all batch responses
        // into one sequence.
        IEnumerable<ManufacturerPart> components = searchManager.GetBatchAsync(batchRequest, CancellationToken.None).Result.FlattenAllManufacturerParts();
        return BuildPartItems(components, options);
    }

    private IEnumerable<AlnevioSupplierItemWithId> GetPartItemByMpn(
        IEnumerable<PartChoiceIdentifier> listOfIdentifier,
        List<string> options)
    {
        // Each identifier becomes a manufacturer and part-number descriptor in a single batch
        // request.
        var batchRequest = new BatchPartsRequest
        {
            ProviderInfo = searchManager.ProviderInfo,
            Descriptors = listOfIdentifier.Select(item => new PartDescriptor(item.ManufacturerName, item.Mpn)).ToList(),
            Options = GetOptions(options),
            Metadata = MetadataHelper.TryParseMetadata(options),
        };

        Prepare(options);
        IEnumerable<ManufacturerPart> components = searchManager.GetBatchAsync(batchRequest, CancellationToken.None).Result.FlattenAllManufacturerParts();
        return BuildPartItems(components, options);
    }

    private IEnumerable<AlnevioSupplierItemWithId> BuildPartItems(
        IEnumerable<ManufacturerPart> parts,
        List<string> options)
    {
        // The Select projection is deferred, so the supplier items and their preference read are
        // created when the caller enumerates the sequence, not inside the batch task.
        return parts
            .BuildModels(options)
            .Select(relationshipModel => new AlnevioSupplierItemWithId
            {
                Item = new AlnevioSupplierItem(relationshipModel, getPreference()),
                Identifier = PartId.FromPart(relationshipModel.ManufacturerPart),
            });
    }

    private void ThrowLogException(
        Stopwatch sw,
        IEnumerable<PartChoiceIdentifier> listOfIdentifier,
        List<string> options,
        Exception ex)
    {
        // Lists every requested identifier, not only the failed ones, separated by semicolons.
        var choices = string.Join(";", listOfIdentifier.Select(PartChoiceIdentifierToString));
        var optionsString = string.Join(";", options);
        var sb = new StringBuilder();

        sb.AppendLine($"Execution time: {sw.ElapsedMilliseconds}ms");
        sb.AppendLine("----------------------");
        sb.AppendLine($"Parts:{choices}");
        // The options line is left out when no options text is present.
        if (!string.IsNullOrEmpty(optionsString))
        {
            sb.AppendLine($"Options:{optionsString}");
        }

        sb.AppendLine("----------------------");

        // Uses the aggregate's InnerException, which is its first inner exception, as both the
        // message and the cause, with the timing and identifier details as the log text.
        throw new LogException(
            ex.InnerException?.Message,
            sb.ToString(),
            ex.InnerException);
    }

    private string PartChoiceIdentifierToString(PartChoiceIdentifier partChoice)
    {
        // A null identifier becomes an empty entry, so the joined list keeps one slot for it.
        if (partChoice == null)
        {
            return string.Empty;
        }

        var sb = new StringBuilder();
        // Each field is written as name=value followed by a comma, so a part with only an id gives
        // "PartId=p1,Mpn=,ManufacturerName=,..." with a trailing comma.
        sb.Append($"{nameof(PartChoiceIdentifier.PartId)}={partChoice.PartId},");
        sb.Append($"{nameof(PartChoiceIdentifier.Mpn)}={partChoice.Mpn},");
        sb.Append($"{nameof(PartChoiceIdentifier.ManufacturerName)}={partChoice.ManufacturerName},");
        sb.Append($"{nameof(PartChoiceIdentifier.PartSourceGuid)}={partChoice.PartSourceGuid},");
        sb.Append($"{nameof(PartChoiceIdentifier.PartChoiceGuid)}={partChoice.PartChoiceGuid},");
        sb.Append($"{nameof(PartChoiceIdentifier.PartChoiceType)}={partChoice.PartChoiceType},");

        return sb.ToString();
    }
}
