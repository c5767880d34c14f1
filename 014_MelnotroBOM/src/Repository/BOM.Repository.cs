/*
 * Declares the contracts that the BOM code reads its input through; none of them has logic of its
 * own. IBomRepositoryComponent exposes one component's identity, placement, parameters, variations
 * and alternates. IBomRepositoryOptions chooses what a read includes, and IBomRepositoryParameter
 * tags each name-value pair with the Schema enums. IBomSupplierDataProvider answers part-choice,
 * currency, supplier and catalog queries, mostly in synchronous and Task-returning pairs. ICoord,
 * ICoordPoint, IVaultRevisionInfo and IVcsDocumentRevisions carry lengths, points and revision
 * data.
 */
namespace Melnotro.BOM.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    
    using Melnotro.BOM.Catalog;
    using Melnotro.BOM.SupplyChain;

    using RT_Workspace;
    
    /// <summary>
    /// Read-only view of a component: every member is a getter, so a consumer cannot change it
    /// through this interface.
    /// </summary>
    public interface IBomRepositoryComponent
    {
        IBomRepository Repository { get; }

        int Index { get; }
        string ItemType { get; }
        string LogicalDesignator { get; }
        string PhysicalDesignator { get; }
        string PhysicalPath { get; }
        string UniqueId { get; }
        string UniqueIdName { get; }
        string UniqueIdPath { get; }
        string PartType { get; }
        string LibraryReference { get; }
        string SourceLibraryName { get; }
        string Description { get; }
        string OwnerDocumentPath { get; }
        string OwnerProjectPath { get; }
        string Variant { get; }
        string Footprint { get; }
        string Comment { get; }
        string DesignItemId { get; }
        string LibraryIdentifier { get; }

        bool IsFitted { get; }

        /// <summary>
        /// Positions and sizes come as ICoord values, so the caller chooses the unit when it reads
        /// them.
        /// </summary>
        ICoordPoint DesignatorLocation { get; }
        ICoord Height { get; }

        int SubPartCount { get; }
        string SubPartsUniqueIdNames { get; }

        int PinCount { get; }

        int ModelCount { get; }

        int ComponentKind { get; }
        int ObjectKind { get; }
        string ObjectKindString { get; }

        string VaultGuid { get; }
        string ItemGuid { get; }
        string RevisionGuid { get; }

        #region PCB Parameters

        /// <summary>
        /// A caller can test HasPcbParameters before reading the placement members below; the
        /// interface does not enforce this.
        /// </summary>
        bool HasPcbParameters { get; }
        ICoordPoint ReferenceLocation { get; }
        ICoordPoint CenterLocation { get; }
        ICoordPoint FirstPinLocation { get; }

        /// <summary>
        /// Rotation is a plain double rather than an ICoord, so it has no unit conversions.
        /// </summary>
        double Rotation { get; }

        string Layer { get; }

        #endregion

        #region Parameters

        /// <summary>
        /// Both are exposed as IEnumerable, so a caller gets no count or index and must enumerate
        /// to find a parameter by name.
        /// </summary>
        IEnumerable<IBomRepositoryParameter> Parameters { get; }

        IEnumerable<IBomRepositoryParameter> ComponentParameters { get; }

        #endregion

        #region Variations support

        bool HasVariations { get; }
        /// <summary>
        /// Each variation is a full IBomRepositoryComponent keyed by string, with its own
        /// parameters; HasVariations lets a caller skip the lookup.
        /// </summary>
        IReadOnlyDictionary<string, IBomRepositoryComponent> Variations { get; }

        #endregion

        #region Alternates support

        /// <summary>
        /// Alternates link both ways: an alternate reports IsAlternateItem and reaches its Parent,
        /// while the parent lists them in AlternateItems, the only mutable collection here.
        /// </summary>
        bool IsAlternateItem { get; }
        IBomRepositoryComponent Parent { get; }
        IList<IBomRepositoryComponent> AlternateItems { get; }

        #endregion

        /// <summary>
        /// Nullable, so a component can report no value instead of the enum's default.
        /// </summary>
        THarnessObjectType? HarnessObjectType { get; }
    }
    
    /// <summary>
    /// Unlike the component view, every member has a setter, so one options object can be adjusted
    /// before a read.
    /// </summary>
    public interface IBomRepositoryOptions
    {
        bool IncludeNotFitted { get; set; }

        bool IncludePcbParameters { get; set; }
        bool IncludeDbParameters { get; set; }
        bool IncludeDbParametersInVariations { get; set; }
        bool IncludeCloudParameters { get; set; }
        bool IncludeDocumentParameters { get; set; }

        /// <summary>
        /// The variant can be chosen by a flag or by name; how the two combine is up to the
        /// implementation.
        /// </summary>
        bool UseCurrentVariant { get; set; }
        string VariantName { get; set; }
    }

    /// <summary>
    /// Value is always a string, whatever Type says; Type and Source use the same enums as
    /// IBomParameterDefinition.
    /// </summary>
    public interface IBomRepositoryParameter
    {
        string Name { get; }
        string Value { get; }

        Schema.BomParameterType Type { get; }
        Schema.BomParameterSource Source { get; }
    }
    
    /// <summary>
    /// Batch lookups return dictionaries keyed by the requested item, each value wrapped in
    /// IResult, so a caller checks every entry. The caller's partChoiceFactory builds each
    /// IBomPartChoice.
    /// </summary>
    public interface IBomSupplierDataProvider
    {
        /// <summary>
        /// An SPN lookup yields one part choice per item, while the MPN lookup below yields a
        /// sequence per item.
        /// </summary>
        IDictionary<SpnItem, IResult<IBomPartChoice>> GetPartChoiceForSpn(IEnumerable<SpnItem> spnItems, Func<IBomPartChoice> partChoiceFactory);
        Task<IDictionary<SpnItem, IResult<IBomPartChoice>>> GetPartChoiceForSpnAsync(IEnumerable<SpnItem> spnItems, Func<IBomPartChoice> partChoiceFactory, CancellationToken cancellationToken);

        IDictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>> GetPartChoicesForMpn(IEnumerable<MpnItem> mpnItems, Func<IBomPartChoice> partChoiceFactory);
        Task<IDictionary<MpnItem, IResult<IEnumerable<IBomPartChoice>>>> GetPartChoicesForMpnAsync(IEnumerable<MpnItem> mpnItems, Func<IBomPartChoice> partChoiceFactory, CancellationToken cancellationToken);

        /// <summary>
        /// The vault lookups return a list rather than a dictionary, and their async form takes no
        /// CancellationToken.
        /// </summary>
        IReadOnlyList<GetPartChoicesResult> GetPartChoicesFromVault(string vaultGuid, IEnumerable<ComponentGetInfo> components, Func<IBomPartChoice> partChoiceFactory);
        Task<IReadOnlyList<GetPartChoicesResult>> GetPartChoicesFromVaultAsync(string vaultGuid, IEnumerable<ComponentGetInfo> components, Func<IBomPartChoice> partChoiceFactory);

        /// <summary>
        /// options defaults to null, so callers may omit it.
        /// </summary>
        IDictionary<string, IResult<IVaultRevisionInfo>> GetVaultRevisionsInfo(string vaultGuid, IEnumerable<GetRevisionInfoGuids> guids, ISet<GetRevisionInfoOption> options = null);
        Task<IDictionary<string, IResult<IVaultRevisionInfo>>> GetVaultRevisionsInfoAsync(string vaultGuid, IEnumerable<GetRevisionInfoGuids> guids, ISet<GetRevisionInfoOption> options = null);

        IEnumerable<string> AvailableCurrencies { get; }
        /// <summary>
        /// Amounts are doubles and currencies are plain strings, checkable against
        /// AvailableCurrencies.
        /// </summary>
        double ConvertCurrency(double amount, string fromCurrency, string toCurrency);

        /// <summary>
        /// Supplier lists are IContainsCollection, built for membership tests;
        /// NormalizeSupplierName accepts either a name or an alias.
        /// </summary>
        IContainsCollection<string> AllowedSuppliers { get; }
        IContainsCollection<PartSourceInfo> GetPartSources(bool refreshFromServer);
        IDictionary<string, IContainsCollection<string>> SupplierAliases { get; }
        string NormalizeSupplierName(string nameOrAlias);

        IReadOnlyList<string> GetPartCatalogCapabilities(string projectVaultGUID);
        IReadOnlyList<string> GetPartCatalogCurrentUserPermissions(string projectVaultGUID);
        IReadOnlyList<PartExtraData.IPartExtraParameterDefinition> GetAvailableParameterDefinitions(string projectVaultGUID);
        Task<QueryExtraParametersResult> QueryExtraParametersAsync(IEnumerable<string> parameterIds, IEnumerable<PartExtraData.IManufacturerPartKey> partKeys, bool getOnlyIfWasAlreadyRequested, string vaultGuid, CancellationToken cancellationToken);
    }
    
    /// <summary>
    /// Reads one length three ways: AsCoord as an int, and AsMetric and AsImperial as doubles.
    /// </summary>
    public interface ICoord
    {
        int AsCoord();

        double AsMetric();

        double AsImperial();
    }
    
    /// <summary>
    /// Each axis is its own ICoord, so each axis converts separately.
    /// </summary>
    public interface ICoordPoint
    {
        ICoord X { get; }

        ICoord Y { get; }
    }
    
    /// <summary>
    /// Every member is read-only except IsActive, so a caller can flag an entry without rebuilding
    /// it.
    /// </summary>
    public interface IVaultRevisionInfo
    {
        string VaultName { get; }

        string ItemGuid { get; }
        string ItemHrid { get; }

        string RevisionId { get; }
        string RevisionHrid { get; }
        string RevisionDescription { get; }
        string RevisionComment { get; }
        string RevisionNote { get; }

        bool IsRevisionUpToDate { get; }

        string FolderGuid { get; }
        string Folder { get; }
        
        string ComponentType { get; }

        string LifeCycleStateGuid { get; }
        string LifeCycleStateHrid { get; }
        string LifeCycleStateColor { get; }

        bool IsInitialLifeCycleState { get; }
        bool IsApplicableLifeCycleState { get; }

        IParameterList ItemParameters { get; }
        IParameterList RevisionParameters { get; }

        bool IsActive { get; set; }
    }
    
    /// <summary>
    /// One revision entry, returned by IVcsDocumentRevisions.GetRevision for a document path.
    /// </summary>
    public interface IVcsDocumentRevision
    {
        string Revision { get; }
        string UserName { get; }
        string Comment { get; }
        DateTime DateTime { get; }
    }
    
    public interface IVcsDocumentRevisions
    {
        IVcsDocumentRevision GetRevision(string documentPath);

        /// <summary>
        /// Invalidate takes no path, so it acts on the whole object rather than on one document.
        /// </summary>
        void Invalidate();
    }
}
