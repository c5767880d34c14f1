/*
 * Base for per-document service providers: each provider builds a child container from its
 * technology component's container, registers itself, the document, a features provider and the
 * transmission line calculators, then resolves the shared services from it. The document services
 * interface is implemented explicitly, and each member forwards to a protected virtual that
 * subclasses override. Editors, importer, validator and info service default to null, meaning the
 * document offers that service only when a subclass supplies it. Initialize is not called by the
 * constructor, so a subclass must call it before the container, features provider or calculator
 * are used.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Implementation.TechnologyComponent;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DocumentServices;

public abstract class DocumentServicesProviderBase<TTechnologyComponent> : IStackupDocumentServicesProvider, IDisposable
    where TTechnologyComponent : StackupTechnologyComponentBase<IStackupTechnologyComponent>, IStackupTechnologyComponent
{
    public DocumentServicesProviderBase(TTechnologyComponent technologyComponent, IStackupDocumentInternal document)
    {
        TechnologyComponent = technologyComponent;
        Document = document;
    }

    protected TTechnologyComponent TechnologyComponent { get; }
    protected IStackupDocumentInternal Document { get; }
    /// <summary>
    /// Remains null until Initialize runs, so Dispose and anything resolving from it depend on
    /// Initialize having been called.
    /// </summary>
    protected IDIContainer Container { get; private set; } = null!;
    protected FeaturesProvider FeaturesProvider { get; private set; } = null!;

    public void Dispose()
    {
        // Disposing the child container releases what it owns; the technology component's parent
        // container is left to its own owner.
        Container.Dispose();
    }

    private ITransmissionLineCalculator transmissionLineCalculator = null!;

    protected virtual void Initialize()
    {
        Container = TechnologyComponent.ComponentContainer.CreateChildContainer();
        // Registration comes right after the child container is created and before any Resolve
        // call, so overrides of SetupContainer can add or replace registrations that later
        // resolves will see.
        SetupContainer();

        // Returns the single instance registered in SetupContainer, the same object exposed as
        // IFeaturesProvider.
        FeaturesProvider = Container.Resolve<FeaturesProvider>();

        // The stored calculator is resolved as the background variant; the field's declared type
        // is the plain calculator interface, which this object is assigned to.
        transmissionLineCalculator = Container.Resolve<IBackgroundTransmissionLineCalculator>();
    }

    protected virtual void SetupContainer()
    {
        Container.Configure(config =>
        {
            // Makes the provider itself resolvable, so services built by the container can reach
            // the other document services.
            config.RegisterInstance<IStackupDocumentServicesProvider>(this, LifetimePolicy.External);
            config.RegisterInstance<IStackupDocument>(Document, LifetimePolicy.External);
            // Registers the document a second time under its own declared internal interface, so
            // it resolves as both the public and the internal document type.
            config.RegisterInstance(Document, LifetimePolicy.External);

            // One instance backs both registrations, so the class and the interface resolve to the
            // same feature state.
            var featureProvider = new FeaturesProvider();
            config.RegisterInstance(featureProvider, LifetimePolicy.Singleton);
            config.RegisterInstance<IFeaturesProvider>(featureProvider, LifetimePolicy.External);

            // Both calculators are singletons within this child container, so each document gets
            // its own pair.
            config.RegisterType<ITransmissionLineCalculator, TransmissionLineCalculator>(LifetimePolicy.Singleton);
            config.RegisterType<IBackgroundTransmissionLineCalculator, BackgroundTransmissionLineCalculator>(LifetimePolicy.Singleton);
        });
    }

    protected virtual void NegotiateFeatureSet(NegotiateFeatureSetEventArgs e)
    {
    }

    protected virtual void OnFeatureSetChanged()
    {
    }

    IFeaturesProvider IStackupDocumentServicesProvider.FeaturesProvider => FeaturesProvider;

    void IStackupDocumentServicesProvider.NegotiateFeatureSet(NegotiateFeatureSetEventArgs e)
    {
        NegotiateFeatureSet(e);
    }

    void IStackupDocumentServicesProvider.OnFeatureSetChanged()
    {
        OnFeatureSetChanged();
    }

    /// <summary>
    /// Null from this and the other virtual defaults means the document has no such service until a
    /// subclass overrides the property.
    /// </summary>
    protected virtual IStackupImporter? StackupImporter => null;
    IStackupImporter? IStackupDocumentServicesProvider.StackupImporter => StackupImporter;

    protected virtual IValidatorProvider? StackupValidatorProvider => null;
    IValidatorProvider? IStackupDocumentServicesProvider.StackupValidatorProvider => StackupValidatorProvider;

    protected virtual IStackupInfoService? StackupInfoService => null;
    IStackupInfoService? IStackupDocumentServicesProvider.StackupInfoService => StackupInfoService;

    /// <summary>
    /// The one editor not optional here: it is taken from the document rather than from a subclass
    /// override.
    /// </summary>
    IStackupDocumentEditorInternal IStackupDocumentServicesProvider.DocumentEditor => Document.DocumentEditor;

    protected virtual IStackupEditorInternal? StackupEditor => null;
    IStackupEditorInternal? IStackupDocumentServicesProvider.StackupEditor => StackupEditor;

    protected virtual ILayerStackEditorInternal? StackEditor => null;
    ILayerStackEditorInternal? IStackupDocumentServicesProvider.LayerStackEditor => StackEditor;

    protected virtual ILayerEditorInternal? LayerEditor => null;
    ILayerEditorInternal? IStackupDocumentServicesProvider.LayerEditor => LayerEditor;

    protected virtual IViaSpanEditorInternal? ViaSpanEditor => null;
    IViaSpanEditorInternal? IStackupDocumentServicesProvider.ViaSpanEditor => ViaSpanEditor;

    protected virtual IDrillSpanEditorInternal? DrillSpanEditor => null;
    IDrillSpanEditorInternal? IStackupDocumentServicesProvider.DrillSpanEditor => DrillSpanEditor;

    protected virtual IImpedanceProfileEditorInternal? ImpedanceProfileEditor => null;
    IImpedanceProfileEditorInternal? IStackupDocumentServicesProvider.ImpedanceProfileEditor => ImpedanceProfileEditor;

    protected virtual ITransmissionLineEditorInternal? TransmissionLineEditor => null;
    ITransmissionLineEditorInternal? IStackupDocumentServicesProvider.TransmissionLineEditor => TransmissionLineEditor;

    protected ITransmissionLineCalculator TransmissionLineCalculator => transmissionLineCalculator;
    ITransmissionLineCalculator? IStackupDocumentServicesProvider.TransmissionLineCalculator =>
        TransmissionLineCalculator;

    protected virtual IBoardEditorInternal? BoardEditor => null;
    IBoardEditorInternal? IStackupDocumentServicesProvider.BoardEditor => BoardEditor;

    /// <summary>
    /// The null-conditional yields null when no document is set, instead of throwing.
    /// </summary>
    public IStackupIntegrationServicesProvider? IntegrationServicesProvider => Document?.IntegrationServicesProvider;

    public event EventHandler? DocumentServicesChanged;

    protected void OnDocumentServicesChanged()
    {
        // Subclasses call this after replacing a service, so listeners can fetch the changed
        // services again.
        DocumentServicesChanged?.Invoke(this, EventArgs.Empty);
    }
}
