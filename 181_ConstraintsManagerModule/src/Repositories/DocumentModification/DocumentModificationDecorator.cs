/*
 * Hands out an IRepository in which selected parts come wrapped in document-modification
 * decorators, while CustomExpressions, CrossSelect, AdvancedDomain, DataProvider and DiffPairs
 * come straight from the inner repository. Every decorator gets the messenger. Only the scopes,
 * clearance, physical and electrical domain and rules decorators also get the undo manager. Each
 * read goes through Wrap, which compares the inner part by reference with the one it last wrapped,
 * so repeated reads return one stable decorator object.
 */
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

/// <summary>
/// The repository every consumer gets: each part that has a document-modification decorator is
/// wrapped in it (undo steps and one document-changed message per edit), the others are the
/// inner repository's own. The parts are read from the inner repository on each access, so parts
/// set on it later are seen; their decorators are made once per inner part.
/// </summary>
internal class DocumentModificationDecorator : IRepository
{
    private readonly IRepository inner;
    private readonly IMessenger messenger;
    private readonly IUndoManager undoManager;

    /// <summary>
    /// One cache per decorated part, holding the inner part last seen and its decorator. Each
    /// starts null and is filled on the first read of a non-null part.
    /// </summary>
    private Wrapped<IBoardInformationRepository> boardInformation;
    private Wrapped<ICrossProbeRepository> crossProbe;
    private Wrapped<IScopesRepository> scopes;
    private Wrapped<IClearanceDomainRepository> clearanceDomain;
    private Wrapped<IPhysicalDomainRepository> physicalDomain;
    private Wrapped<IElectricalDomainRepository> electricalDomain;
    private Wrapped<IRulesRepository> rules;
    private Wrapped<ISettingsRepository> settings;
    private Wrapped<ISchematicDirectiveRulesRepository> schematicDirectiveRules;
    private Wrapped<IConstraintSetImportExportProvider> constraintSetImportExportProvider;
    private Wrapped<IFeatureSupportInfoProvider> featureSupportInfoProvider;
    private Wrapped<IGroupsRepository> groups;

    public DocumentModificationDecorator(IRepository inner, IMessenger messenger, IUndoManager undoManager)
    {
        this.inner = inner;
        this.messenger = messenger;
        this.undoManager = undoManager;
    }

    /// <summary>The undecorated repository.</summary>
    public IRepository Inner => inner;

    /// <summary>
    /// Board information is decorated with the messenger only; it gets no undo manager.
    /// </summary>
    public IBoardInformationRepository BoardInformation =>
        Wrap(ref boardInformation, inner.BoardInformation, part => new DocumentModificationDecoratorBoardInformationRepository(part, messenger));

    /// <summary>
    /// Passed through as is, so edits made through it go to the inner part with no decorator in
    /// between.
    /// </summary>
    public IExpressionsRepository CustomExpressions => inner.CustomExpressions;

    public ICrossProbeRepository CrossProbe =>
        Wrap(ref crossProbe, inner.CrossProbe, part => new DocumentModificationDecoratorCrossProbeRepository(part, messenger));

    public ICrossSelectRepository CrossSelect => inner.CrossSelect;

    /// <summary>
    /// Scopes, the three domain repositories and rules are the parts whose decorators also receive
    /// the undo manager.
    /// </summary>
    public IScopesRepository Scopes =>
        Wrap(ref scopes, inner.Scopes, part => new DocumentModificationDecoratorScopesRepository(part, messenger, undoManager));

    public IClearanceDomainRepository ClearanceDomain =>
        Wrap(ref clearanceDomain, inner.ClearanceDomain, part => new DocumentModificationDecoratorClearanceDomainRepository(part, messenger, undoManager));

    public IPhysicalDomainRepository PhysicalDomain =>
        Wrap(ref physicalDomain, inner.PhysicalDomain, part => new DocumentModificationDecoratorPhysicalDomainRepository(part, messenger, undoManager));

    public IElectricalDomainRepository ElectricalDomain =>
        Wrap(ref electricalDomain, inner.ElectricalDomain, part => new DocumentModificationDecoratorElectricalDomainRepository(part, messenger, undoManager));

    public IAdvancedDomainRepository AdvancedDomain => inner.AdvancedDomain;

    public IRulesRepository Rules =>
        Wrap(ref rules, inner.Rules, part => new DocumentModificationDecoratorRulesRepository(part, messenger, undoManager));

    public ISettingsRepository Settings =>
        Wrap(ref settings, inner.Settings, part => new DocumentModificationDecoratorSettingsRepository(part, messenger));

    public IDataProviderRepository DataProvider => inner.DataProvider;

    public ISchematicDirectiveRulesRepository SchematicDirectiveRules =>
        Wrap(ref schematicDirectiveRules, inner.SchematicDirectiveRules, part => new DocumentModificationDecoratorSchematicDirectiveRulesRepository(part, messenger));

    public IConstraintSetImportExportProvider ConstraintSetImportExportProvider =>
        Wrap(ref constraintSetImportExportProvider, inner.ConstraintSetImportExportProvider, part => new DocumentModificationDecoratorConstraintSetImportExportProvider(part, messenger));

    public IFeatureSupportInfoProvider FeatureSupportInfoProvider =>
        Wrap(ref featureSupportInfoProvider, inner.FeatureSupportInfoProvider, part => new DocumentModificationDecoratorFeatureSupportInfoProvider(part, messenger));

    public IGroupsRepository Groups =>
        Wrap(ref groups, inner.Groups, part => new DocumentModificationDecoratorGroupsRepository(part, messenger));

    public IDiffPairsRepository DiffPairs => inner.DiffPairs;

    /// <summary>The decorator of the inner part, made again only when the inner part changes; null stays null.</summary>
    private static T Wrap<T>(ref Wrapped<T> cache, T part, System.Func<T, T> decorate) where T : class
    {
        // A null part returns null and leaves the cache as it was. If the same part object is set
        // again later, its old decorator is reused.
        if (part == null)
        {
            return null;
        }

        // Example: two reads of Rules return the same decorator. After the inner repository gets a
        // new rules object, the next read builds a fresh decorator and drops the old one.
        if (cache == null || !ReferenceEquals(cache.Part, part))
        {
            cache = new Wrapped<T>(part, decorate(part));
        }

        return cache.Decorator;
    }

    /// <summary>
    /// Pairs an inner part with its decorator so that Wrap can tell when the inner part has been
    /// swapped.
    /// </summary>
    private sealed class Wrapped<T>
    {
        public Wrapped(T part, T decorator)
        {
            Part = part;
            Decorator = decorator;
        }

        public T Part { get; }

        public T Decorator { get; }
    }
}
