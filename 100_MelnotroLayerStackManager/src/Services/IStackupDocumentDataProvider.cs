/*
 * Exposes the state of the stackup document being edited: its data, file and display names, unit
 * designator, read-only and outdated flags, and metric and imperial precisions. Save takes the
 * document data to write. Three events report changes to the file name, to the name, and to data
 * changed externally.
 */
using Melnotro.Infrastructure.Interactivity;

namespace Melnotro.LayerStackManager.Services;

public interface IStackupDocumentDataProvider
{
    // Properties
    IInteractiveProcessFactory InteractiveProcessFactory { get; set; }

    /// <summary>
    /// Callers can set this and IsFeatureSetOutdated, unlike the read-only flags below.
    /// </summary>
    bool IsDataOutdated { get; set; }

    bool IsFeatureSetOutdated { get; set; }

    bool IsReadOnly { get; }

    bool CreateNewDocument { get; }

    bool IsPcbLibrary { get; }

    string DocumentFileName { get; }

    string DocumentName { get; }

    string UnitSystemDesignator { get; }

    IStackupDocumentData DocumentData { get; }

    void Save(IStackupDocumentData documentData);

    bool DocumentDataChangedExternally { get; }

    void SetPrecisions(IStackupDocument document);

    int GetMetricPrecision();

    int GetImperialPrecision();

    event EventHandler DocumentFileNameChangedEvent;

    event EventHandler DocumentNameChangedEvent;

    event EventHandler DocumentDataChangedExternallyEvent;

    bool IsStackAssigned(Guid value);

    bool ContainsRigidFlexAdvancedFeatures();
}
