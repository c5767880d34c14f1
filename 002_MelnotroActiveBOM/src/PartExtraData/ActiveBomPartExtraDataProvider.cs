/*
 * Caches part extra data per vault: catalog capabilities, user permissions, parameter definitions,
 * parameter values per manufacturer part, aliases and part health-check data, taken from a
 * supplier data provider, the supply chain health-check provider or imported parameter lists.
 * UpdatePartExtraDataAsync drives the value path. It checks capability and permission, loads the
 * definitions once and picks the parts that need querying. It then writes the query results into a
 * working value cache and copies changed parts into a stored snapshot, which the read methods
 * serve. The health-check updates fetch providers, check definitions with their enabled states,
 * and per-part results; each update replaces the previous set. Locks guard the capability cache
 * and the working value cache, and the snapshot is rebuilt under the working cache's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using PartPaidDataUsageMode = Melnotro.BOM.PartExtraData.PartPaidDataUsageMode;

namespace Melnotro.ActiveBOM.PartExtraData
{
    class ActiveBomPartExtraDataProvider : Catalog.IActiveBomPartExtraDataProvider
    {
        /// <summary>
        /// Capability names are matched against the per-vault capability set, which ignores case.
        /// </summary>
        private static class CapabilityNames
        {
            public const string PartExtraParameters = nameof(PartExtraParameters);
            public const string PartChoices = nameof(PartChoices);
            public const string PartHealthChecks = nameof(PartHealthChecks);
        }
        
        private static class PermissionNames
        {
            /// <summary>
            /// Declared with PaidPartInfo, but only PaidPartInfo is checked in this class.
            /// </summary>
            public const string PartChoiceManagement = nameof(PartChoiceManagement);
            public const string PaidPartInfo = nameof(PaidPartInfo);
        }

        /// <summary>
        /// The factory is called on every access to SupplierDataProvider, so the provider it
        /// returns may change between calls.
        /// </summary>
        private readonly Func<IBomSupplierDataProvider> getSupplierDataProvider;
        private IBomSupplierDataProvider SupplierDataProvider
        {
            // Throws instead of returning null. The later "== null" checks against this property
            // therefore never see null; a missing provider surfaces as a NullReferenceException.
            get
            {
                var result = getSupplierDataProvider();
                if (result == null)
                    throw new NullReferenceException(nameof(SupplierDataProvider));

                return result;
            }
        }

        /// <summary>
        /// Returned for unknown parts, and stored in place of a null value from a query.
        /// </summary>
        public string ValueNotAvailablePlaceholderString => "N/A";

        /// <summary>
        /// Keyed by vault GUID. Only non-null capability lists are cached, so a null answer is
        /// asked for again on the next call.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> partCatalogCapabilities = new Dictionary<string, HashSet<string>>();
        /// <summary>
        /// Filled once per instance on the first non-null answer and then reused for every vault
        /// GUID.
        /// </summary>
        private IReadOnlyList<string> currentUserPermissions;

        /// <summary>
        /// Definitions fetched from the supplier. They are cached after the first successful fetch
        /// and take precedence over storedParameterDefinitions wherever both are consulted.
        /// </summary>
        private IPartExtraParameterDefinitions availableParameterDefinitions;
        /// <summary>
        /// Providers used when building imported definitions; replaced by
        /// ImportPartExtraDataProviders.
        /// </summary>
        private IPartExtraDataProviders storedProviders;
        /// <summary>
        /// The definition set the snapshot is based on. It is set by import or by UpdateStoredData
        /// when the fetched definitions differ.
        /// </summary>
        private IPartExtraParameterDefinitions storedParameterDefinitions;

        /// <summary>
        /// Struture: PartKey, Parameter definition Id -> ...
        /// </summary>
        private readonly Dictionary<IManufacturerPartKey, Dictionary<string, IPartExtraParameter>> parameterValues
            = new Dictionary<IManufacturerPartKey, Dictionary<string, IPartExtraParameter>>();

        /// <summary>
        /// The snapshot served to readers and checked by ThereIsUnloadedData. Entries are replaced
        /// as a whole, never edited.
        /// </summary>
        private readonly Dictionary<IManufacturerPartKey, IManufacturerPartExtraParameters> storedManufacturerPartExtraParameters 
            = new Dictionary<IManufacturerPartKey, IManufacturerPartExtraParameters>();

        /// <summary>
        /// Keyed by id alias. The same dictionary instance is handed to the factory whenever
        /// definitions are built.
        /// </summary>
        private readonly Dictionary<string, IParameterAliasInfo> aliases
            = new Dictionary<string, IParameterAliasInfo>();

        public ActiveBomPartExtraDataProvider(Func<IBomSupplierDataProvider> getSupplierDataProvider)
        {
            this.getSupplierDataProvider = getSupplierDataProvider;

            // Both fields are set from the factory with null inputs, so they are assigned before
            // any import or query runs.
            this.storedProviders = PartExtraDataFactory.GetPartExtraDataProviders((IEnumerable<IPartExtraDataProvider>)null);
            this.storedParameterDefinitions = PartExtraDataFactory.GetPartExtraParameterDefinitions((IEnumerable<IPartExtraParameterDefinition>)null, aliases);
        }

        private IEnumerable<string> GetPartCatalogCapabilities(string vaultGuid)
        {
            // A null or empty vault yields null, which Capability turns into false.
            if (string.IsNullOrEmpty(vaultGuid))
                return null;

            lock (partCatalogCapabilities)
            {
                // A cached set is returned as is, even if the supplier's capabilities have changed
                // since.
                if (partCatalogCapabilities.TryGetValue(vaultGuid, out var capabilyties))
                    return capabilyties;

                var names = SupplierDataProvider?.GetPartCatalogCapabilities(vaultGuid);
                if (names != null)
                {
                    // The set ignores case, so "partchoices" and "PartChoices" both match.
                    capabilyties = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
                    partCatalogCapabilities.Add(vaultGuid, capabilyties);

                    return capabilyties;
                }
            }

            return null;
        }

        /// <summary>
        /// False when capabilities are unknown for the vault, so every feature gated here stays off
        /// until the supplier returns a list.
        /// </summary>
        private bool Capability(string vaultGuid, string capabilityName)
        {
            var capabilities = GetPartCatalogCapabilities(vaultGuid);
            if (capabilities == null)
                return false;

            return capabilities.Contains(capabilityName);
        }

        private bool GetIsPartExtraParametersSupported(string vaultGuid) => Capability(vaultGuid, CapabilityNames.PartExtraParameters);
        
        private bool GetIsPartHealthChecksSupported(string vaultGuid) => Capability(vaultGuid, CapabilityNames.PartHealthChecks);

        private IReadOnlyList<string> GetPartCatalogCurrentUserPermissions(string projectVaultGUID)
        {
            // The cache ignores projectVaultGUID: after the first non-null result, other GUIDs get
            // the same list.
            if (currentUserPermissions != null)
                return currentUserPermissions;

            if (SupplierDataProvider == null)
                return null;

            currentUserPermissions = SupplierDataProvider.GetPartCatalogCurrentUserPermissions(projectVaultGUID);
            return currentUserPermissions;
        }

        private bool GetHasPaidPartInfoPermission(string projectVaultGUID)
        {
            var permissions = GetPartCatalogCurrentUserPermissions(projectVaultGUID);
            if (permissions == null)
                return false;

            // Compared ignoring case. A null list means no permission.
            return permissions.Contains(PermissionNames.PaidPartInfo, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The flag is true only on the call that fills the cache. Later calls return the cached
        /// definitions with false, and a null answer from the supplier is not cached.
        /// </summary>
        private (IPartExtraParameterDefinitions availableParameterDefinitions, bool updated) GetAvailableParameterDefinitions(string vaultGuid)
        {
            if (availableParameterDefinitions != null)
                return (availableParameterDefinitions, false);

            if (SupplierDataProvider == null)
                return (null, false);

            var definitions = SupplierDataProvider.GetAvailableParameterDefinitions(vaultGuid);
            if (definitions == null)
                return (null, false);

            // Built with the shared alias map, so aliases set later can affect lookups through
            // these definitions.
            availableParameterDefinitions = PartExtraDataFactory.GetPartExtraParameterDefinitions(definitions, aliases);
            return (availableParameterDefinitions, true);
        }

        /// <summary>
        /// Returns null for null or empty input, otherwise the parts that must be queried. Example:
        /// a part cached with ids {A, B} and a request for {A, C} is returned because C is missing,
        /// while a request for {A} skips it.
        /// </summary>
        private List<IManufacturerPartKey> GetNotLoadedPartKeys(IEnumerable<IManufacturerPartKey> partKeys, List<string> parameterIds)
        {
            if (partKeys.NullOrNothing())
                return null;

            var notLoadedParts = new List<IManufacturerPartKey>();

            lock (parameterValues)
            {
                foreach (var partKey in partKeys)
                {
                    if (!parameterValues.TryGetValue(partKey, out var loadedPartParameters))
                    {
                        notLoadedParts.Add(partKey);
                        continue;
                    }

                    // Consider as ineligable, if I have at least one parameter value which is not exist in a new request already.
                    if (parameterIds.Any(parameterId => !loadedPartParameters.ContainsKey(parameterId)))
                    {
                        notLoadedParts.Add(partKey);
                        continue;
                    }
                }
            }

            return notLoadedParts;
        }

        /// <summary>
        /// Merges query rows into the working cache and creates missing per-part and per-parameter
        /// entries. Returns true only if some string value actually changed.
        /// </summary>
        private bool UpdateParameterValues(IEnumerable<PartExtraParameterData> partExtraParameters)
        {
            bool parameterValuesChanged = false;

            lock (parameterValues)
            {
                foreach (var partExtraParameterData in partExtraParameters)
                {
                    var partKey = partExtraParameterData.PartKey;
                    var parameterId = partExtraParameterData.Id;
                    // A null value is stored as "N/A", so a later real value registers as a change
                    // and a repeated null does not.
                    var parameterValue = partExtraParameterData.StringValue ?? ValueNotAvailablePlaceholderString;

                    if (!parameterValues.TryGetValue(partKey, out var loadedPartParameters))
                    {
                        loadedPartParameters = new Dictionary<string, IPartExtraParameter>();
                        parameterValues.Add(partKey, loadedPartParameters);
                    }

                    if (!loadedPartParameters.TryGetValue(parameterId, out var partParameter))
                    {
                        // A new parameter needs a fetched definition. Rows for ids the supplier
                        // did not list make this throw, and earlier rows in the batch stay
                        // applied.
                        if (availableParameterDefinitions == null)
                            throw new NullReferenceException(nameof(availableParameterDefinitions));

                        var parameterDefinition = availableParameterDefinitions.Find(parameterId, false);
                        if (parameterDefinition == null)
                            throw new NullReferenceException("PartExtraParameterDefinition not found: " + parameterId);

                        partParameter = PartExtraDataFactory.GetPartExtraParameter(parameterDefinition);
                        loadedPartParameters.Add(parameterId, partParameter);
                    }

                    // Ordinal comparison. Only a differing value sets the changed flag.
                    if (!string.Equals(partParameter.StringValue, parameterValue))
                    {
                        partParameter.StringValue = parameterValue;
                        parameterValuesChanged = true;
                    }

                    // Document references are always overwritten and never count as a change on
                    // their own.
                    partParameter.DocumentReferences = partExtraParameterData.DocumentReferences;
                }
            }

            return parameterValuesChanged;
        }

        /// <summary>
        /// Maps field names to definitions using the first definition id that
        /// TryExtractNumberSuffix accepts for the field. Several fields can yield the same
        /// definition, and the enumerator is lazy.
        /// </summary>
        private IEnumerable<IPartExtraParameterDefinition> SelectPartExtraParameterDefinitions(IEnumerable<string> fieldNames)
        {
            if (fieldNames.NullOrNothing())
                yield break;

            // Falls back to the stored definitions while none have been fetched.
            var parameterDefinitions = (availableParameterDefinitions ?? storedParameterDefinitions);
            if (parameterDefinitions.NullOrNothing())
                yield break;

            foreach (var fieldName in fieldNames)
            {
                if (IsListContainsSuffixedValue(parameterDefinitions.Ids, fieldName, out var baseParameterString))
                    yield return parameterDefinitions.Get(baseParameterString);
            }
        }

        /// <summary>
        /// Select all parameter names, that are suitable for processing an own part extra parameters.
        /// </summary>
        public IEnumerable<string> SelectPartExtraParameterFields(IEnumerable<string> fieldNames)
        {
            if (fieldNames.NullOrNothing())
                yield break;

            // Ids are copied to a list once because they are scanned again for every field name.
            var availableParameterIds = (availableParameterDefinitions ?? storedParameterDefinitions)?.Ids.ToList();
            if (availableParameterIds.NullOrNothing())
                yield break;

            foreach (var fieldName in fieldNames)
            {
                // Yields the caller's field name, not the matched definition id, unlike
                // SelectPartExtraParameterDefinitions.
                if (IsListContainsSuffixedValue(availableParameterIds, fieldName, out var baseParameterString))
                    yield return fieldName;
            }
        }

        /// <summary>
        /// Find the first parameter from the 'baseStrings' list, that has the 'checkedString' as a suffixed.
        /// </summary>
        private bool IsListContainsSuffixedValue(IEnumerable<string> baseStrings, string checkedString, out string baseString)
        {
            // The first matching item wins, so the order of baseStrings decides which base is
            // reported.
            foreach (var item in baseStrings)
            {
                if (ParameterName.TryExtractNumberSuffix(item, checkedString) != null)
                {
                    baseString = item;
                    return true;
                }
            }

            baseString = null;
            return false;
        }

        /// <summary>
        /// The caller gets a result flag for each stage. Every early return still reports support,
        /// permission and whether the definition list was just fetched.
        /// </summary>
        public async Task<Catalog.IUpdatePartExtraDataResult> UpdatePartExtraDataAsync(IEnumerable<IManufacturerPartKey> partKeys, IEnumerable<string> parameterIds, bool forceRefresh, string vaultGuid, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // All three lookups run synchronously before the first await; permissions and
            // definitions are cached after their first success.
            var isPartExtraParametersSupported = GetIsPartExtraParametersSupported(vaultGuid);
            var hasPaidPartInfoPermission = GetHasPaidPartInfoPermission(vaultGuid);
            var availableParameters = GetAvailableParameterDefinitions(vaultGuid);

            cancellationToken.ThrowIfCancellationRequested();

            var result = new UpdatePartExtraDataResult
            {
                PartExtraParametersSupported = isPartExtraParametersSupported,
                HasPaidPartInfoPermission = hasPaidPartInfoPermission,
                AvailableParameterListUpdated = availableParameters.updated
            };

            // Without the capability nothing is queried, and the value flags stay false.
            if (!result.PartExtraParametersSupported)
                return result;

            if (availableParameters.availableParameterDefinitions.NullOrNothing())
                return result;

            // Requested field names are resolved against the fetched definitions, or the stored
            // ones if none were fetched, falling back through SelectPartExtraParameterDefinitions.
            var parameterDefinitions = SelectPartExtraParameterDefinitions(parameterIds)?.ToList();

            if (parameterDefinitions.NullOrNothing())
                return result;

            // Always use the full list, if the definition belongs to SupplyChain (i.e. "IsPaid" flag)
            var allDefinitionIds = parameterDefinitions.Any(p => p.IsPaid) ?
                availableParameters.availableParameterDefinitions.Ids.ToList() :
                availableParameters.availableParameterDefinitions.Where(p => !p.IsPaid).Select(p => p.Id).ToList();

            // forceRefresh queries all given parts. Otherwise only parts missing some id of the
            // chosen set are queried.
            var notLoadedPartKeys = forceRefresh ?
                partKeys?.ToList() :
                GetNotLoadedPartKeys(partKeys, allDefinitionIds);

            if (notLoadedPartKeys.NullOrNothing())
                return result;

            if (SupplierDataProvider == null)
                return result;

            // The negated paid-info permission is passed along, so users without it send true
            // here.
            var queryResult = await SupplierDataProvider.QueryExtraParametersAsync(allDefinitionIds, notLoadedPartKeys, !result.HasPaidPartInfoPermission, vaultGuid, cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();

            if (queryResult == null)
                return result;

            // Values must be merged before UpdateStoredData runs, because the snapshot is rebuilt
            // from the working cache.
            result.ParameterValuesUpdated = UpdateParameterValues(queryResult.Parameters);
            result.StoredDataUpdated = UpdateStoredData();

            return result;
        }

        /// <summary>
        /// Reads only the snapshot, not the working cache, so values merged but not yet stored
        /// still count as unloaded.
        /// </summary>
        public bool ThereIsUnloadedData(IEnumerable<IManufacturerPartKey> partKeys, IEnumerable<string> parameterIds)
        {
            List<string> parameterDefinitionIds = SelectPartExtraParameterDefinitions(parameterIds)?
                .Select(definition => definition.Id)
                .ToList();

            // Fields that map to no definition mean there is nothing to load.
            if (parameterDefinitionIds.NullOrNothing())
                return false;

            // Check whether some parts were not requested yet at all
            if (partKeys.Any(part => !storedManufacturerPartExtraParameters.ContainsKey(part)))
                return true;

            foreach (var part in partKeys)
            {
                // The indexer cannot miss here, since the Any check above returned for any absent
                // part. partKeys is enumerated twice.
                var partParameters = storedManufacturerPartExtraParameters[part];

                foreach (var parameterId in parameterDefinitionIds)
                {
                    if (!partParameters.TryGetParameter(parameterId, out var partParameter))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the working state into the snapshot and returns true if anything there was
        /// replaced. It does nothing until definitions have been fetched.
        /// </summary>
        private bool UpdateStoredData()
        {
            if (availableParameterDefinitions == null)
                return false;

            var storedDataChanged = false;

            lock (parameterValues)
            {
                // Update Available parameter definitions
                if (!storedParameterDefinitions.IsEqualsTo(availableParameterDefinitions))
                {
                    storedParameterDefinitions = PartExtraDataFactory.GetPartExtraParameterDefinitions(availableParameterDefinitions, aliases);
                    storedDataChanged = true;
                }

                // Update Loaded parameter values
                foreach (var parameterValue in parameterValues)
                {
                    var partKey = parameterValue.Key;
                    var partParameters = parameterValue.Value.Values.ToList();

                    // Only parts that are new or whose parameters differ are replaced. Unchanged
                    // parts keep their existing snapshot object.
                    if (!storedManufacturerPartExtraParameters.TryGetValue(partKey, out var previousStoredPartParameters) || !previousStoredPartParameters.IsEqualsParameters(partParameters))
                    {
                        // Clones are stored, so later in-place edits in the working cache do not
                        // reach readers until the next sync.
                        storedManufacturerPartExtraParameters[partKey] = PartExtraDataFactory.GetManufacturerPartExtraParameters(partKey, partParameters.Select(p => p.Clone()));
                        storedDataChanged = true;
                    }
                }
            }

            return storedDataChanged;
        }

        #region IActiveBomPartExtraDataProvider

        string Catalog.IActiveBomPartExtraDataProvider.GetParameterValue(string manufacturerName, string mpn, IPartExtraParameterDefinition definition)
        {
            // Blank manufacturer or MPN gives null, while a well-formed but unknown part gives
            // "N/A".
            if (string.IsNullOrWhiteSpace(manufacturerName) || string.IsNullOrWhiteSpace(mpn))
                return null;

            var partKey = GetManufacturerPartKey(manufacturerName, mpn);
            if (!storedManufacturerPartExtraParameters.TryGetValue(partKey, out var storedPartParameters))
                return ValueNotAvailablePlaceholderString;

            return storedPartParameters.GetValue(definition);
        }
        #endregion IActiveBomPartExtraDataProvider

        public void ImportPartExtraParameterDefinitions(IParameterList parameters)
        {
            // Definitions are built against the providers stored at this moment, so importing
            // providers first makes them available here.
            storedParameterDefinitions = PartExtraDataFactory.GetPartExtraParameterDefinitions(parameters, storedProviders, aliases);
        }

        public Melnotro.BOM.PartExtraData.IPartExtraParameter GetManufacturerPartExtraParameter(string manufacturerName, string mpn, string definitionID)
        {
            // Null when the part is not in the snapshot or lacks the definition id.
            return GetManufacturerPartExtraParameters(manufacturerName, mpn)?.TryGetParameter(definitionID, out var partExtraParameter) == true ? partExtraParameter : null;
        }

        public IManufacturerPartExtraParameters GetManufacturerPartExtraParameters(string manufacturerName, string mpn)
        {
            var partKey = GetManufacturerPartKey(manufacturerName, mpn);
            if (!storedManufacturerPartExtraParameters.TryGetValue(partKey, out var storedPartParameters))
                return null;

            return storedPartParameters;
        }

        /// <summary>
        /// The request set is built eagerly, but the filter runs lazily over the live snapshot.
        /// Results follow snapshot order, and unknown keys are skipped.
        /// </summary>
        public IEnumerable<IManufacturerPartExtraParameters> GetManufacturerPartExtraParameters(IEnumerable<IManufacturerPartKey> partKeys)
        {
            HashSet<IManufacturerPartKey> requestedKeys = new HashSet<IManufacturerPartKey>(partKeys);
            return storedManufacturerPartExtraParameters
                .Where(x => requestedKeys.Contains(x.Key))
                .Select(x => x.Value);
        }

        public IManufacturerPartExtraParameters ImportManufacturerPartExtraParameters(IParameterList parameters)
        {
            // Parsed against the stored definitions, so definitions should be imported before part
            // values.
            var manufacturerPartExtraParameters = PartExtraDataFactory.GetManufacturerPartExtraParameters(parameters, storedParameterDefinitions);
            // Dictionary.Add throws if this part key is already in the snapshot.
            storedManufacturerPartExtraParameters.Add(manufacturerPartExtraParameters.ManufacturerPartKey, manufacturerPartExtraParameters);   
            return manufacturerPartExtraParameters;
        }

        public void ImportPartExtraDataProviders(IParameterList parameters)
        {
            storedProviders = PartExtraDataFactory.GetPartExtraDataProviders(parameters);
        }

        /// <summary>
        /// Setting the same id alias again overwrites the earlier entry.
        /// </summary>
        public void SetParameterAlias(IPartExtraParameterDefinition definition, string idAlias, string nameAlias, int solutionIdx)
        {
            aliases[idAlias] = new ParameterAliasInfo()
            {
                Definition = definition,
                IdAlias = idAlias,
                NameAlias = nameAlias,
                SolutionIdx = solutionIdx
            };
        }

        public string GetParameterAlias(string parameterIdOrIdAlias)
        {
            // A matching definition's name takes precedence over any alias registered under the
            // same string.
            var foundDefinition = ParameterDefinitions.Find(parameterIdOrIdAlias, false);
            if (foundDefinition != null)
                return foundDefinition.Name;

            if (aliases.TryGetValue(parameterIdOrIdAlias, out var parameterAliasInfo))
                return parameterAliasInfo.NameAlias;

            return null;
        }
        
        public IParameterAliasInfo GetParameterAliasInfo(string parameterIdAlias)
        {
            if (!aliases.TryGetValue(parameterIdAlias, out var parameterAliasInfo))
                return null;

            return parameterAliasInfo;
        }

        public IParameterAliasInfo FindAliasInfoByAliasName(string alias)
        {
            // Matches the name alias ignoring case and returns the first match in dictionary
            // order.
            return aliases.Values.FirstOrDefault(a => string.Equals(a.NameAlias, alias, StringComparison.OrdinalIgnoreCase));
        }

        public void ClearAliases()
        {
            aliases.Clear();
        }

        #region Health checks
        
        private IPartCatalogPartHealthCheckProvider GetPartCatalogPartHealthCheckProvider(string vaultGuid)
        {
            if (string.IsNullOrEmpty(vaultGuid))
                return null;
            
            // Vault initialization has to happen before the instance lookup.
            SupplyChainEntry.EnsureVaultsInitialized();
            return SupplyChainEntry.Instance?.GetPartHealthCheckProvider(vaultGuid);
        }

        private Dictionary<string, IExtraCheck> extraChecks = null;
        public void ImportExtraChecksFromParameters(IParameterList parameters)
        {
            // Each parameter key becomes a check id with its value as level, or the default level
            // when the conversion yields null. Duplicate ids throw from ToDictionary.
            extraChecks = parameters.Select(p => CreateExtraCheck(p.Key, p.Value.ToNullableEnum<IssueLevel>() ?? default)).ToDictionary(check => check.Id);
        }

        /// <summary>
        /// Empty until checks are imported or received.
        /// </summary>
        public IEnumerable<IExtraCheck> GetExtraChecks() => extraChecks?.Values ?? Enumerable.Empty<IExtraCheck>();

        public IExtraCheck GetExtraCheck(string checkId)
        {
            if (extraChecks == null || !extraChecks.TryGetValue(checkId, out var check))
                return null;

            return check;
        }

        private IPartExtraDataProvider FromDto(HealthCheckProvider healthCheckProvider)
        {
            return PartExtraDataFactory.GetPartExtraDataProvider(
                healthCheckProvider.ProviderId,
                healthCheckProvider.Name,
                healthCheckProvider.Icon?.SvgIconUrl,
                healthCheckProvider.Icon?.PngIcon16x16Url,
                healthCheckProvider.Icon?.PngIcon32x32Url);
        }

        private IExtraCheck FromDto(PartHealthCheckDefinition definition, IssueLevel issueLevel)
        {
            // All checks built here fall in the supply-chain group. A missing name is shown as the
            // id in angle brackets, for example "<abc>".
            return new Validation.ExtraCheck(
                id: definition.HealthCheckId,
                group: Validation.BomChecks.Group.SupplyChainRelated,
                name: !string.IsNullOrEmpty(definition.Name) ? definition.Name : $"<{definition.HealthCheckId}>",
                description: definition.Description,
                defaultLevel: issueLevel,
                providerId: definition.ProviderId,
                extraDataParameterIds: definition.ExtraDataParameters,
                partPaidDataUsageMode: FromDto(definition.PartPaidDataUsageMode));
        }

        private PartPaidDataUsageMode FromDto(Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode dto)
        {
            // One-to-one mapping. Any unlisted value throws NotImplementedException; ToDto below
            // is the inverse.
            switch (dto)
            {
                case Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.FreeDataOnly: return PartPaidDataUsageMode.FreeDataOnly;
                case Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.Bypass: return PartPaidDataUsageMode.Bypass;
                case Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.Forbid: return PartPaidDataUsageMode.Forbid;
                default: throw new NotImplementedException($"{dto}");
            }
        }

        private Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode ToDto(PartPaidDataUsageMode obj)
        {
            switch (obj)
            {
                case PartPaidDataUsageMode.FreeDataOnly: return Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.FreeDataOnly;
                case PartPaidDataUsageMode.Bypass: return Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.Bypass;
                case PartPaidDataUsageMode.Forbid: return Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.Forbid;
                default: throw new NotImplementedException($"{obj}");
            }
        }

        private ManufacturerPartKey ToDto(IManufacturerPartKey partKey)
        {
            return new ManufacturerPartKey(partKey.ManufacturerName, partKey.Mpn);
        }

        private HealthCheckState ToDto(CheckIssueLevel obj)
        {
            return new HealthCheckState
            {
                HealthCheckId = obj.Check.Id,
                Enabled = obj.Level is not (null or IssueLevel.Info or IssueLevel.Off),
            };
        }
        
        private Catalog.HealthCheckResult FromDto(Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckResult healthCheckResult)
        {
            return new Catalog.HealthCheckResult
            {
                HealthCheckId = healthCheckResult.HealthCheckId,
                HealthCheckLevel = FromDto(healthCheckResult.HealthCheckLevel),
                Tag = healthCheckResult.Tag,
                Message = healthCheckResult.Message,
            };
        }

        private IssueLevel FromDto(Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel healthCheckLevel)
        {
            switch (healthCheckLevel)
            {
                case Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Debug: return IssueLevel.Info;
                case Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Information: return IssueLevel.Off;
                case Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Warning: return IssueLevel.Warning;
                case Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Error: return IssueLevel.Error;
                case Edp.SupplyChain.Contracts.PartHealthChecks.HealthCheckLevel.Critical: return IssueLevel.Critical;
                default: throw new NotImplementedException(healthCheckLevel.ToString());            
            }
        }
        
        public async Task<bool> UpdateHealthCheckProvidersAsync(string vaultGuid, bool forceRefresh, CancellationToken cancellationToken)
        {
            // Providers are fetched once and later calls return false, unless forceRefresh is set.
            if (healthCheckProviders != null && 
                !forceRefresh)
                return false;

            if (!GetIsPartHealthChecksSupported(vaultGuid))
                return false;

            var partCatalogPartHealthCheckProvider = GetPartCatalogPartHealthCheckProvider(vaultGuid);
            if (partCatalogPartHealthCheckProvider == null)
                return false;
            
            // Select is lazy. The Any call below enumerates the fetched list again and runs
            // FromDto a second time.
            var providers = (await partCatalogPartHealthCheckProvider.GetHealthCheckProvidersAsync(cancellationToken).ConfigureAwait(false))
                .Select(FromDto);

            // The provider set is replaced even when the fetch is empty, and the method then
            // returns false.
            this.healthCheckProviders = PartExtraDataFactory.GetPartExtraDataProviders(providers);
            return providers.Any();
        }

        public IPartExtraDataProvider GetHealthCheckProvider(string providerId)
        {
            return healthCheckProviders?.Find(providerId);
        }

        private async Task<IEnumerable<PartHealthCheckDefinition>> GetHealthCheckDefinitionsAsync(IPartCatalogPartHealthCheckProvider provider, CancellationToken cancellationToken)
        {
            return await provider.GetHealthCheckDefinitionsAsync(cancellationToken).ConfigureAwait(false);
        }

        private async Task<IEnumerable<HealthCheckState>> GetHealthCheckStatesAsync(IPartCatalogPartHealthCheckProvider provider, CancellationToken cancellationToken)
        {
            return await provider.GetHealthCheckStatesAsync(cancellationToken).ConfigureAwait(false);
        }
        
        public async Task<bool> UpdateHealthCheckDefinitionsAsync(string vaultGuid, bool forceRefresh, CancellationToken cancellationToken)
        {
            // Only a successful fetch sets extraChecksReceived. Importing checks from parameters
            // does not, so a later call still fetches.
            if (extraChecksReceived && !forceRefresh)
                return false;
            
            if (!GetIsPartHealthChecksSupported(vaultGuid))
                return false;

            var partCatalogPartHealthCheckProvider = GetPartCatalogPartHealthCheckProvider(vaultGuid);
            if (partCatalogPartHealthCheckProvider == null)
                return false;

            // Both requests start before either is awaited, so they run concurrently.
            var getHealthCheckDefinitionsTask = GetHealthCheckDefinitionsAsync(partCatalogPartHealthCheckProvider, cancellationToken);
            var getHealthCheckStatesTask = GetHealthCheckStatesAsync(partCatalogPartHealthCheckProvider, cancellationToken);

            await Task.WhenAll(
                getHealthCheckDefinitionsTask,
                getHealthCheckStatesTask
            ).ConfigureAwait(false);

            cancellationToken.ThrowIfCancellationRequested();
            var getHealthCheckDefinitionsResponse = await getHealthCheckDefinitionsTask;
            var healthCheckStates = await getHealthCheckStatesTask;
            
            // Duplicate check ids among the states make ToDictionary throw.
            var states = healthCheckStates.ToDictionary(state => state.HealthCheckId, state => state.Enabled);
            var checks = getHealthCheckDefinitionsResponse.Select(definition =>
            {
                var issueLevel = IssueLevel.Off;
                // Forbid keeps a check Off even when its state is enabled. Other checks get Error
                // when enabled, and Off when disabled or absent from the states.
                if (definition.PartPaidDataUsageMode == Edp.SupplyChain.Contracts.PartHealthChecks.PartPaidDataUsageMode.Forbid)
                    issueLevel = IssueLevel.Off;
                else if (states.TryGetValue(definition.HealthCheckId, out var enabled) && enabled)
                    issueLevel = IssueLevel.Error;
                
                return FromDto(definition, issueLevel);
            }).ToDictionary(check => check.Id);

            // Replaces all current checks, including any imported from parameters.
            extraChecks = checks;
            extraChecksReceived = true;
            return true;
        }

        private Dictionary<ManufacturerPartKey, List<Catalog.HealthCheckResult>> healthCheckResults;

        private bool extraChecksReceived;

        private IPartExtraDataProviders healthCheckProviders;

        /// <summary>
        /// statesOverrides must not be null, since it is projected unconditionally. The stored
        /// results are replaced as a whole, so parts from earlier requests are dropped.
        /// </summary>
        public async Task<bool> UpdatePartHealthCheckResultsAsync(IEnumerable<IManufacturerPartKey> partKeys, PartPaidDataUsageMode usageMode, IEnumerable<CheckIssueLevel> statesOverrides, string vaultGuid, CancellationToken cancellationToken)
        {
            if (partKeys.NullOrNothing())
                return false;

            if (!GetIsPartHealthChecksSupported(vaultGuid))
                return false;

            var partCatalogPartHealthCheckProvider = GetPartCatalogPartHealthCheckProvider(vaultGuid);
            if (partCatalogPartHealthCheckProvider == null)
                return false;

            var request = new GetPartHealthCheckResultsRequest
            {
                Parts = partKeys.Select(ToDto).ToList(),
                StatesOverrides = statesOverrides.Select(ToDto).ToList(),
                PartPaidDataUsageMode = ToDto(usageMode)
            };
            var response = await partCatalogPartHealthCheckProvider.GetPartHealthCheckResultsAsync(request, cancellationToken).ConfigureAwait(false);
            // Keyed by the part echoed in the response, and a duplicate part throws. A part whose
            // result list is null maps to null.
            var results = response.Results?.ToDictionary(result => result.Part,
                result => result.HealthCheckResults?.Select(FromDto).ToList()
            );

            // A response without results leaves the previous results in place and returns false.
            if (results == null)
                return false;

            healthCheckResults = results;
            return true;
        }

        public IEnumerable<Catalog.HealthCheckResult> GetManufacturerPartHealthCheckResults(string manufacturerName, string mpn)
        {
            if (healthCheckResults == null)
                return Enumerable.Empty<Catalog.HealthCheckResult>();

            // A fresh key is built from the names, so lookup depends on ManufacturerPartKey
            // equality.
            var partKey = new ManufacturerPartKey(manufacturerName, mpn);
            if (!healthCheckResults.TryGetValue(partKey, out var results))
                return Enumerable.Empty<Catalog.HealthCheckResult>();

            return results;
        }
        
        #endregion
        
        #region IPartExtraDataProvider
        /// <summary>
        /// Fetched definitions when present, otherwise the stored or imported ones.
        /// </summary>
        public IPartExtraParameterDefinitions ParameterDefinitions => availableParameterDefinitions ?? storedParameterDefinitions;

        public IManufacturerPartKey GetManufacturerPartKey(string manufacturerName, string mpn)
        {
            return PartExtraDataFactory.GetManufacturerPartKey(manufacturerName, mpn);
        }

        /// <summary>
        /// Collects the distinct non-null providers referenced by the given definitions.
        /// </summary>
        public IPartExtraDataProviders GetPartExtraDataProviders(IEnumerable<IPartExtraParameterDefinition> definitions)
        {
            return  PartExtraDataFactory.GetPartExtraDataProviders(
                definitions
                    .Select(definition => definition.Provider)
                    .Where(provider => provider != null)
                    .Distinct()
            );
        }
        #endregion IPartExtraDataProvider

        private class UpdatePartExtraDataResult : Catalog.IUpdatePartExtraDataResult
        {
            public bool PartExtraParametersSupported { get; set; }

            public bool HasPaidPartInfoPermission {  get; set; }

            public bool AvailableParameterListUpdated { get; set; }

            public bool ParameterValuesUpdated { get; set; }

            public bool StoredDataUpdated { get; set; }

            /// <summary>
            /// Only the three update flags count; support and permission flags do not.
            /// </summary>
            public bool AnyChanges => AvailableParameterListUpdated || ParameterValuesUpdated || StoredDataUpdated;

        }

        private class ParameterAliasInfo : IParameterAliasInfo
        {
            public IPartExtraParameterDefinition Definition { get; set; }
            public string IdAlias { get; set; }
            public string NameAlias { get; set; }
            public int SolutionIdx { get; set; }
        }

        /// <summary>
        /// Only id and level are set, and every other argument is default, so the name and
        /// description are empty.
        /// </summary>
        internal static IExtraCheck CreateExtraCheck(string id, IssueLevel level) => new Validation.ExtraCheck(id, Validation.BomChecks.Group.SupplyChainRelated, default, default, level, default, default, default);
    }
}
