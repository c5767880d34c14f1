/*
 * Groups the constraints manager's repositories behind one object, one read-only property per
 * area. Many properties carry the DisableUndo attribute from Repositories.Attributes, while
 * scopes, the four domain repositories, rules and diff pairs carry none, so a maintainer adding a
 * property must decide which group it joins.
 */
using ConstraintsManager.Contracts.Repositories.Attributes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Repositories;

/// <summary>
/// Represents the repository structure.
/// </summary>
/// <remarks>
/// Entry point to access repositories.
/// </remarks>
public interface IRepository
{
    [DisableUndo]
    IBoardInformationRepository BoardInformation { get; }
    [DisableUndo]
    IExpressionsRepository CustomExpressions { get; }
    [DisableUndo]
    ICrossProbeRepository CrossProbe { get; }
    [DisableUndo]
    ICrossSelectRepository CrossSelect { get; }

    /// <summary>
    /// From here through Rules, six properties have no DisableUndo attribute, unlike those above
    /// and below.
    /// </summary>
    IScopesRepository Scopes { get; }
    IClearanceDomainRepository ClearanceDomain { get; }
    IPhysicalDomainRepository PhysicalDomain { get; }
    IElectricalDomainRepository ElectricalDomain { get; }
    IAdvancedDomainRepository AdvancedDomain { get; }
    IRulesRepository Rules { get; }

    [DisableUndo]
    ISettingsRepository Settings { get; }
    [DisableUndo]
    IDataProviderRepository DataProvider { get; }
    [DisableUndo]
    ISchematicDirectiveRulesRepository SchematicDirectiveRules { get; }
    [DisableUndo]
    IConstraintSetImportExportProvider ConstraintSetImportExportProvider { get; }

    [DisableUndo]
    IFeatureSupportInfoProvider FeatureSupportInfoProvider { get; }
    [DisableUndo]
    IGroupsRepository Groups { get; }
    /// <summary>
    /// Carries no DisableUndo, although Groups just above it does.
    /// </summary>
    IDiffPairsRepository DiffPairs { get; }
}
