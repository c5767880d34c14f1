/*
 * A plain holder for the parts of one constraints editor. Every part is a settable property with
 * no default, so each stays null until assigned, and nothing here checks the parts or links them
 * to each other. DocumentModificationDecorator wraps a repository like this and decorates some of
 * its parts as they are read.
 */
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Module.Repositories;

/// <summary>
/// The repository of one constraints editor: its parts, which the container sets when it
/// activates the repository (ContainerServiceProvider).
/// </summary>
public class ConstraintManagerRepository : IRepository
{
    /// <summary>
    /// Any part may still be null when read. The decorator passes a null part on as null, so
    /// callers must allow for an unset part.
    /// </summary>
    public IBoardInformationRepository BoardInformation { get; set; }
    public IExpressionsRepository CustomExpressions { get; set; }
    public ICrossProbeRepository CrossProbe { get; set; }
    public ICrossSelectRepository CrossSelect { get; set; }
    public IScopesRepository Scopes { get; set; }
    public IClearanceDomainRepository ClearanceDomain { get; set; }
    public IPhysicalDomainRepository PhysicalDomain { get; set; }
    public IElectricalDomainRepository ElectricalDomain { get; set; }
    public IAdvancedDomainRepository AdvancedDomain { get; set; }
    public IRulesRepository Rules { get; set; }
    public ISettingsRepository Settings { get; set; }
    public IDataProviderRepository DataProvider { get; set; }
    public ISchematicDirectiveRulesRepository SchematicDirectiveRules { get; set; }
    public IConstraintSetImportExportProvider ConstraintSetImportExportProvider { get; set; }
    public IFeatureSupportInfoProvider FeatureSupportInfoProvider { get; set; }
    public IGroupsRepository Groups { get; set; }
    public IDiffPairsRepository DiffPairs { get; set; }
}
