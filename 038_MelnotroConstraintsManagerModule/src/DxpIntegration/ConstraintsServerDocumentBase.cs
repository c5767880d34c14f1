using System;
using System.Runtime.InteropServices;
using Autofac;
using DXP;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Infrastructure;
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

/// <summary>
/// Server document around one constraints document. It owns the service container handed to
/// InitContainer (built from GetServices) and the editor view; Initialize must follow
/// InitContainer. Dispose releases the views, the constraints document and the container.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public abstract class ConstraintsServerDocumentBase : ServerDocument, IDisposable
{
    private ConstraintsDocumentEditorViewBase editorView;

    protected ConstraintsServerDocumentBase(IServerModule argServerModule, string argKind, string argFileName)
        : base(argServerModule, argKind, argFileName)
    {
    }

    public IContainer Container { get; private set; }

    public IConstraintDocument ConstraintDocument { get; private set; }

    public bool ActivatedAtLeastOnce { get; set; }

    public abstract IContainerServiceProvider[] GetServices();

    protected abstract ConstraintsDocumentEditorViewBase CreateEditorView(ConstraintsDocumentEditorForm form);

    public void InitContainer(IContainer container)
    {
        Container = container;
    }

    public IServerDocumentView GetEditorView() => editorView;

    /// <summary>
    /// Loads the constraints document from its data provider, takes its file and display names,
    /// then adds the editor view; the client hears of the document once it has its view.
    /// </summary>
    public virtual void Initialize()
    {
        if (Container == null)
        {
            throw new InvalidOperationException("Container is null");
        }

        ConstraintDocument = Container.Resolve<IConstraintDocument>();
        ConstraintDocument.Initialize(Container.Resolve<IDataProvider>(), Container.ResolveOptional<IDialogsProvider>());
        ConstraintDocument.LoadData();

        SetFileName(ConstraintDocument.DocumentFileName);
        SetDisplayName(ConstraintDocument.DocumentName);

        editorView = CreateEditorView(new ConstraintsDocumentEditorForm());
        AddView(editorView);

        GlobalVars.Client.BroadcastNotification(new DocumentNotification(36, this, null));
    }

    public virtual void Dispose()
    {
        // View 0 is removed until none remain, since each removal shifts the rest down.
        while (GetCount() > 0)
        {
            var view = GetView(0);
            RemoveView(view);
            (view as IDisposable)?.Dispose();
        }

        editorView = null;
        (ConstraintDocument as IDisposable)?.Dispose();
        ConstraintDocument = null;
        Container?.Dispose();
        Container = null;
    }
}
