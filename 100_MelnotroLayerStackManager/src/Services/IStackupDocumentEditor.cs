/*
 * Gives one entry point to a stackup document. It loads a template from a URI or from document
 * data, and exposes separate editors for the stackup, stacks, layers, via and drill spans,
 * impedance profiles, transmission lines and boards.
 */
using System;

namespace Melnotro.LayerStackManager.Services;

public interface IStackupDocumentEditor : IStackupEntityEditor
{
    void LoadDocumentTemplate(Uri documentTemplateUri);

    void LoadDocumentTemplate(IStackupDocumentData documentTemplate);

    IStackupEditor StackupEditor { get; }

    ILayerStackEditor StackEditor { get; }

    ILayerEditor LayerEditor { get; }

    IViaSpanEditor ViaSpanEditor { get; }

    IDrillSpanEditor DrillSpanEditor { get; }

    IImpedanceProfileEditor ImpedanceProfileEditor { get; }

    ITransmissionLineEditor TransmissionLineEditor { get; }

    IBoardEditor BoardEditor { get; }
}
