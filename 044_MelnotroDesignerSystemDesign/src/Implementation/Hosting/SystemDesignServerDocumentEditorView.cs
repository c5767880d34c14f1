/*
 * Wraps a drawing document UI as a server document editor view, giving the UI's server form to the
 * base view and exposing the UI's actions.
 */
using System.Runtime.InteropServices;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class SystemDesignServerDocumentEditorView : DXP.ServerDocumentEditorView
{
    public SystemDesignServerDocumentEditorView(IDrawingDocumentUI ui, string argViewName, IServerDocument argOwnerDocument) : base(ui.DxpServerForm, argViewName, argOwnerDocument)
    {
        UI = ui;
    }

    public IDrawingDocumentUI UI { get; }

    public IDrawingDocumentActions Actions => UI.Actions;

    public override void SetFocus()
    {
        // Base focus handling runs first, and only then is the UI told that its document became
        // active.
        base.SetFocus();
        UI.OnDocumentActivated();
    }
}
