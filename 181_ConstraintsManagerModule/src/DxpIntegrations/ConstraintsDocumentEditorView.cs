/*
 * Supplies the WPF content that the base class hosts in the editor form on attach.
 */
using System.Windows;
using Melnotro.ConstraintsManager.Module.DxpIntegration;
using Autofac;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI;
using DXP;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.DxpIntegrations;

internal class ConstraintsDocumentEditorView(ConstraintsDocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument) 
    : ConstraintsDocumentEditorViewBase(argForm, argViewName, argOwnerDocument)
{
    /// <summary>
    /// If the owner isn't a ConstraintsServerDocumentBase or lacks a container, the view gets null.
    /// </summary>
    protected override UIElement CreateView() => new DocumentEditorView(
        (OwnerDocument as ConstraintsServerDocumentBase)?.Container?.Resolve<IMainViewModel>()
    );
}
