/*
 * Concrete server document that takes its stackup from the file named by the document. The file
 * goes through a file-backed integration services provider, and the document is edited in a WPF
 * editor view.
 */
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Module.Views;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public class LsmDocument : LsmDocumentBase
{
    public LsmDocument(
        RT_ClientServerInterface.IServerModule argServerModule,
        string argKind,
        string argFileName)
        : base(argServerModule, argKind, argFileName)
    {
    }
        
    protected override IStackupDocumentInternal CreateStackupDocument()
    {
        var integrationServicesProvider = new DxpStackupIntegrationServicesProvider(LsmComponent, GetFileName());
        // The `as` cast gives null if the component returns a document that is not
        // IStackupDocumentInternal.
        var document = LsmComponent.CreateStackupDocument(integrationServicesProvider) as IStackupDocumentInternal;
        return document;
    }

    /// <summary>
    /// The view name is the document kind with "View" appended. For example, kind "X" gives
    /// "XView".
    /// </summary>
    protected override LsmDocumentEditorViewBase CreateView(LsmDocumentEditorForm form) => 
        new LsmDocumentEditorView(form, GetKind() + "View", this);
}
