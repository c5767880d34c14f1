/*
 * Extends the public document editor so that each sub-editor property is retyped to its internal
 * interface, and adds the loading of document data.
 */
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The document editor with its internal members: the sub-editors with theirs (see
/// <see cref="IStackupEntityEditorInternal"/>).
/// </summary>
public interface IStackupDocumentEditorInternal : IStackupDocumentEditor, IStackupEntityEditorInternal
{
    /// <summary>
    /// Each new property hides the base property of the same name and narrows its type.
    /// </summary>
    new IStackupEditorInternal StackupEditor { get; }

    new ILayerStackEditorInternal StackEditor { get; }

    new ILayerEditorInternal LayerEditor { get; }

    new IViaSpanEditorInternal ViaSpanEditor { get; }

    new IDrillSpanEditorInternal DrillSpanEditor { get; }

    new IImpedanceProfileEditorInternal ImpedanceProfileEditor { get; }

    new ITransmissionLineEditorInternal TransmissionLineEditor { get; }

    /// <summary>
    /// With the defaults, the data loads as an existing document and as a user edit.
    /// </summary>
    void LoadDocumentData(IStackupDocumentData stackupDocument, bool isNewDocument = false,
        LayerStackManager.Implementation.Editors.UpdateDocumentSource updateDocumentSource = LayerStackManager.Implementation.Editors.UpdateDocumentSource.UserEdit);
}
