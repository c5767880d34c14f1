using Melnotro.ExtensibleLibraries;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Data;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Parts;
using Melnotro.MaterialLibrary;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// A stackup document as the parts of the layer stack manager see it: the document with its
/// container, feature set, technology component, services and editor scopes.
/// </summary>
public interface IStackupDocumentInternal : IStackupDocument, IServiceClient, ILinkedObjectsProvider
{
    new bool IsReadOnly { get; }

    IDIContainer GetDocumentContainer();

    IStackupIntegrationServicesProvider IntegrationServicesProvider { get; }

    IStackupIntegrationEditor IntegrationEditor { get; }

    ObjectStateTracker DataStateTracker { get; }

    /// <summary>A data model over a copy of the document's stackup, for edits that must not touch the document.</summary>
    StackupDataModel CloneStackup();

    IFeatureSetManager FeatureSetManager { get; }

    /// <summary>The layer schema's library data source (the document's own layer types and extensions).</summary>
    IExtensibleLibraryDataSource LayerSchemaDataSource { get; }

    /// <summary>Hooks an integration sets while it runs editor calls on the document.</summary>
    DocumentAutomationScope AutomationScope { get; }

    /// <summary>Makes the document read-only (a preview).</summary>
    void SetReadOnlyMode();

    IReadOnlyDictionary<Guid, FeatureComponents> GetActualFeatureSetComponents();

    IMaterialLibrary MaterialLibrary { get; }

    IImpedanceCalculatorComponent ImpedanceCalculatorComponent { get; }

    IStackupTechnologyComponent TechnologyComponent { get; }

    event EventHandler TechnologyComponentChanged;

    /// <summary>Builds the document's layer schema again (after its material libraries changed).</summary>
    void RebuildLayerSchema();

    /// <summary>Builds the document's layer types again from its layer schema.</summary>
    void RebuildLayerTypes();

    /// <summary>The result of the document's last validation.</summary>
    IValidationResult ValidationResult { get; }

    IEntityLibrary DefaultMaterialLibrary { get; }

    IStackupDocumentServicesProvider DocumentServices { get; }

    new IStackupDocumentEditorInternal DocumentEditor { get; }

    IEditorScope BeginEditorScope(object context = null);

    bool IsLoadingNewDocumentData { get; }

    IMapper ApiToModelMapper { get; }

    void SetExternalInteractiveProcessFactory(IInteractiveProcessFactory interactiveProcessFactory);

    IInteractiveProcessFactory InteractiveProcessFactory { get; }
}
