using System.Windows;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Services;
using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

/// <summary>
/// The editor view of a layer stack document: its form hosts the WPF editor that CreateView makes,
/// built from a document UI container whose dialogs the form owns. Disposing the view takes the
/// editor off the form and disposes the container.
/// </summary>
public abstract class LsmDocumentEditorViewBase : DXP.ServerDocumentEditorView
{
    private IDIContainer documentUIContainer;

    protected LsmDocumentEditorViewBase(LsmDocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument)
        : base(argForm, argViewName, argOwnerDocument)
    {
        EditorForm = argForm;
        documentUIContainer = UIHelper.CreateDocumentUIContainer(
            ((LsmDocumentBase)argOwnerDocument).StackupDocument, new WindowReference(argForm.Handle));

        var view = CreateView();
        UIContainer.SetDIContainer(view, documentUIContainer);
        argForm.WpfHost.Child = view;
    }

    protected LsmDocumentEditorForm EditorForm { get; }

    protected abstract UIElement CreateView();

    public IDIContainer GetDocumentUIContainer() => documentUIContainer;

    /// <summary>
    /// The document's integration service (the properties panel's), when one is registered.
    /// </summary>
    public IIntegrationService GetIntegrationService() => documentUIContainer?.TryResolve<IIntegrationService>();

    /// <summary>
    /// The document's views open where the navigation manager says (the start tab, sub-stack or
    /// section); their view models take it from the container when they are built.
    /// </summary>
    public void SetNavigationManager(INavigationManager navigationManager) =>
        documentUIContainer?.Configure(config => config.RegisterInstance(navigationManager, LifetimePolicy.Singleton));

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            EditorForm.WpfHost.Child = null;
            documentUIContainer?.Dispose();
            documentUIContainer = null;
        }

        base.Dispose(disposing);
    }
}
