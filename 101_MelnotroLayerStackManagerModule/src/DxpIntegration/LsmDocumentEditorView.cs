/*
 * Concrete editor view whose WPF content is a new Views.LsmDocumentEditorView, hosted by the base
 * class in the given editor form for its owner document.
 */
using System.Windows;
using Melnotro.LayerStackManager.Module.Views;
using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public class LsmDocumentEditorView : LsmDocumentEditorViewBase
{
    public LsmDocumentEditorView(
        LsmDocumentEditorForm argForm,
        string argViewName,
        IServerDocument argOwnerDocument)
        : base(argForm, argViewName, argOwnerDocument)
    {
    }

    protected override UIElement CreateView() => new Views.LsmDocumentEditorView();
}
