/*
 * Server document, exposed to COM, that wraps an internal stackup document. Initialize must run
 * after construction. It builds the stackup document through the subclass, copies its file and
 * display names, creates the editor form and view, follows later name changes, and broadcasts a
 * notification. Saving, vault GUIDs and undo/UI service lookup all go through StackupDocument or
 * the editor view's UI container. A lazily created 3D visualizer window is kept per document.
 * Dispose releases views, the editor view, the stackup document and that window, in that order.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;
using Rt_EDesignData;
using DXP;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Composition;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.LayerStackManager.Integrations.Document;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public abstract class LsmDocumentBase : ServerDocument,
    IDisposable,
    IFreeBinaryDocument,
    ILayerStackServerDocument,
    IUndoRedoSupport
{
    private const string BinaryFileType = "BINARY";

    private LsmDocumentEditorViewBase documentEditorView;

    protected abstract IStackupDocumentInternal CreateStackupDocument();

    protected abstract LsmDocumentEditorViewBase CreateView(LsmDocumentEditorForm form);

    public LsmDocumentBase(IServerModule argServerModule, string argKind, string argFileName) : base(argServerModule, argKind, argFileName) {}

    public void Initialize()
    {
        // StackupDocument must be assigned before SetFileName runs, because the SetFileName
        // override reads StackupDocument.DocumentDataProvider.
        StackupDocument = CreateStackupDocument();
        
        SetFileName(StackupDocument.DocumentFileName);
        UpdateDisplayName(StackupDocument);

        var editorControl = new LsmDocumentEditorForm();
        documentEditorView = CreateView(editorControl);
        AddView(documentEditorView);

        // These handlers keep the server document's file name and display name in step with
        // renames made on the stackup document after initialization.
        StackupDocument.DocumentFileNameChangedEvent += (s, e) =>
        {
            SetFileName(StackupDocument.DocumentFileName);
        };

        StackupDocument.DocumentNameChangedEvent += (s, e) =>
        {
            UpdateDisplayName(StackupDocument);
        };

        GlobalVars.Client.BroadcastNotification(new DocumentNotification(36, this, null));
    }

    public bool ActivatedAtLeastOnce { get; set; }

    public virtual void Dispose()
    {
        // Always takes view 0 and removes it, so the loop ends only when no views remain. Any
        // removed view that is IDisposable is disposed.
        while (GetCount() > 0)
        {
            var view = GetView(0);
            RemoveView(view);
            (view as IDisposable)?.Dispose();
        }

        if (documentEditorView != null)
        {
            documentEditorView.Dispose();
            documentEditorView = null;
        }

        if (StackupDocument != null)
        {
            StackupDocument.Dispose();
            StackupDocument = null;
        }

        CleanupVisualizerWindow();
    }

    internal LayerStackManagerDxpModule LsmDxpModule => (LayerStackManagerDxpModule) GetServerModule();

    protected Melnotro.LayerStackManager.Component.ILayerStackManagerComponent LsmComponent => LsmDxpModule.LsmModuleComponent.LsmComponent;

    internal IStackupDocumentInternal StackupDocument { get; private set; }

    string IFreeBinaryDocument.GetVaultGUID() => StackupDocument.VaultGuid;

    string IFreeBinaryDocument.GetItemGUID() => StackupDocument.VaultItemGuid;

    string IFreeBinaryDocument.GetRevisionGUID() => StackupDocument.VaultRevisionGuid;

    void IFreeBinaryDocument.GetItems([MarshalAs(UnmanagedType.Interface), In] IInterfaceList argItems)
    {
    }

    void IFreeBinaryDocument.SetVaultGUID([MarshalAs(UnmanagedType.BStr), In] string argVaultGUID) => StackupDocument.VaultGuid = argVaultGUID;

    void IFreeBinaryDocument.SetItemGUID([MarshalAs(UnmanagedType.BStr), In] string argItemGUID) => StackupDocument.VaultItemGuid = argItemGUID;

    void IFreeBinaryDocument.SetRevisionGUID([MarshalAs(UnmanagedType.BStr), In] string argRevisionGUID) => StackupDocument.VaultRevisionGuid = argRevisionGUID;

    void IFreeBinaryDocument.SetItems([MarshalAs(UnmanagedType.Interface), In] IInterfaceList argItems)
    {
    }

    #region 3D Visualization

    private System.Windows.Window visualizerWindow;

    /// <summary>
    /// The visualizer is offered only when the 3D visualization component is present and the
    /// stackup is not Flex.
    /// </summary>
    internal bool CanShowVisualizer() =>
        LsmDxpModule.LsmModuleComponent.ThreeDVisualizationComponent != null &&
        StackupDocument.Stackup.Type != StackupType.Flex;

    internal void ShowVisualizerWindow()
    {
        // The window is created once and then reused. VisualizerWindow_Closed clears the field, so
        // the next call after the user closes it builds a new window.
        if (visualizerWindow == null)
        {
            visualizerWindow = LsmDxpModule.LsmModuleComponent.ThreeDVisualizationComponent.GetVisualizerContent(documentEditorView.GetDocumentUIContainer());
            visualizerWindow.Closed += VisualizerWindow_Closed;
        }
        // A hidden window is shown. One already visible is only brought to the front.
        if (!visualizerWindow.IsVisible)
        {
            visualizerWindow.Show();
        }
        else
        {
            visualizerWindow.Activate();
        }
    }

    #endregion

    protected IUndoRecorder GetUndoRecorder() => GetEditorView()?.GetDocumentUIContainer()?.Resolve<IUndoRecorder>();

    protected IUIService GetUiService() => GetEditorView()?.GetDocumentUIContainer()?.Resolve<IUIService>();

    private void CleanupVisualizerWindow()
    {
        if (visualizerWindow != null)
        {
            // Unhooked before Close, so the Closed that Close raises does not run
            // VisualizerWindow_Closed for a window this method closes and clears itself.
            visualizerWindow.Closed -= VisualizerWindow_Closed;
            visualizerWindow.Close();
            visualizerWindow = null;
        }
    }

    /// <summary>
    /// Runs when the user closes the window. It unhooks itself and clears the field so no closed
    /// window is reused.
    /// </summary>
    private void VisualizerWindow_Closed(object sender, EventArgs e)
    {
        if (visualizerWindow != null)
        {
            visualizerWindow.Closed -= VisualizerWindow_Closed;
            visualizerWindow = null;
        }
    }

    private void UpdateDisplayName(IStackupDocumentInternal stackupDocument)
    {
        // When Edms reports file-less editing for the file name, the display name is left
        // unchanged.
        if (!Edms.IsDocumentFileLessEditingFast(stackupDocument.DocumentFileName))
        {
            SetDisplayName(stackupDocument.DocumentName);
        }
    }

    /// <summary>
    /// If the editor view has no integration service, an empty array is returned. Without a stackup
    /// document, Guid.Empty is passed as the document id.
    /// </summary>
    public virtual ILayerStackManagerEntity[] GetSelectedEntities() => documentEditorView.GetIntegrationService()?.GetSelectedEntities(StackupDocument?.DocumentId ?? Guid.Empty) ??
                                                                new ILayerStackEntity[0];

    public LsmDocumentEditorViewBase GetEditorView() => documentEditorView;

    public string GetCommandName_Undo() => "LayerStackManager:Undo";

    public string GetCommandName_Redo() => "LayerStackManager:Redo";

    // --- ServerDocument interface methods   
        
    private bool SaveDocumentUseCommandProxy(string argKind, ICommandProxyManager commandProxy)
    {
        // Kind is compared case-insensitively, so "binary" or "Binary" also runs the plain Save
        // command. A null kind throws here.
        if (argKind.ToUpper() == BinaryFileType)
        {
            commandProxy?.ExecuteCommand("Save", null);
        }
        else
        {
            commandProxy?.ExecuteCommand("SaveToFileSilent", GetFileName());
        }
        
        // The document is marked unmodified and true is returned whatever the command did. With a
        // null proxy, no command runs at all.
        SetModified(false);
        return true;
    }

    private bool SaveDocumentWithoutUI(string argKind)
    {
        try
        {
            // Any exception from the silent save is swallowed and reported as false, and the
            // modified flag is then left as it was.
            StackupDocument.SaveSilentToFile(StackupDocumentFormats.Default);
            SetModified(false);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// A file name ending in ".$$$" marks the document as temporary. DoFileSave then saves it
    /// silently instead of through commands.
    /// </summary>
    public bool IsTemporary => StackupDocument.DocumentFileName.EndsWith(".$$$");

    public override string SetFileName(string argFileName)
    {
        base.SetFileName(argFileName);
        // Only file-backed data providers get the new name. Other providers keep their own.
        if (StackupDocument.DocumentDataProvider is IFileStackupDocumentDataProvider dataProvider)
        {
            dataProvider.SetDocumentFileName(argFileName);
        }
        return argFileName;
    }

    public override bool DoFileSave(string argKind)
    {
        if (StackupDocument != null)
        {
            var commandProxy = GetEditorView()?.GetDocumentUIContainer()?.TryResolve<ICommandProxyManager>();
            // With no command proxy in the UI container, or for a temporary document, the save
            // skips the UI commands. Otherwise it goes through the command proxy.
            return commandProxy == null || IsTemporary
                ? SaveDocumentWithoutUI(argKind)
                : SaveDocumentUseCommandProxy(argKind, commandProxy);
        }

        return false;
    }
}
