/*
 * Hosts a system-design drawing as a server document. The constructor builds the editor form and
 * its view, attaches an empty drawing and registers it with the UI service. FileLoad later swaps
 * in the loaded drawing, and FileSave serializes the current one. Drawing objects are exposed
 * through interactive-property adapters, comment-thread calls go to a CommentsController, and IECO
 * calls go to an implementer created lazily on the drawing. Cross-probe requests are gathered in
 * two lists between HL_Begin and HL_End, then passed to the UI in one CrossProbe call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Selecting;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces.DrawingItemData;
using Melnotro.Designer.SystemDesign.Implementation.Commenting;
using Melnotro.Designer.SystemDesign.Implementation.UI.ServerEditorForm;
using Melnotro.Designer.SystemDesign.Implementation.UI.SystemEditor;
using Melnotro.Designer.SystemDesign.Implementation.UI.SystemEditor.Controls;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Interfaces.UI.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Common;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.InterfaceTypes;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Services;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Events;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using Rt_Comments.Interfaces;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

/// <include file='./../Documentation/Melnotro.Designer.SystemDesign.Implementation.Hosting/SystemDesignServerDocument.xml' path='docs/type[@name="Melnotro.Designer.SystemDesign.Implementation.Hosting.SystemDesignServerDocument"]' />
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class SystemDesignServerDocument : ServerDocument, ISystemDesignServerDocument, Rt_SystemDesign.ISystemDesignServerDrawingDocument, IECO, IHighlightedDocument,
    IServerDocument, IDisposable, IUndoRedoSupport, ICommentedDocument2
{
    #region Private data

    /// <summary>
    /// Kept for the lifetime of the document: it satisfies this object's imports, builds each new
    /// document context and fills the lazily created IECO implementer's imports.
    /// </summary>
    private readonly IComponentCompositionService componentCompositionService;

    /// <summary>
    /// The editor form that owns the current drawing; FileLoad replaces the drawing it holds, and
    /// Dispose sets this field to null, so no member may run after Dispose.
    /// </summary>
    private IDrawingDocumentUI drawingDocumentUi;

    /// <summary>
    /// The [Import] fields stay null until SatisfyImportsOnce runs in the constructor, so nothing
    /// may use them before that call.
    /// </summary>
    [Import] private IDataSerializationService dataSerializationService;
    [Import] private IDrawingDocumentUiService drawingDocumentUiService;
    /// <summary>
    /// NonShared creation gives this document its own adapters builder rather than one shared
    /// between documents.
    /// </summary>
    [Import(RequiredCreationPolicy = CreationPolicy.NonShared)] private IInteractivePropertiesAdaptersBuilder interactivePropertiesAdaptersBuilder;
    [Import] private IDrawingDocumentFactory drawingDocumentFactoryService;
    [Import] private RT_ProductFeatureInterfaces.ISystemFeatures systemFeatures;
    /// <summary>
    /// Counts as editable (false) when the features import is missing or does not flag view-only.
    /// </summary>
    private bool IsViewOnly => systemFeatures?.SystemLevelDesignViewOnly() ?? false;

    /// <summary>
    /// Only these two methods are reported as applicable by HL_HighlightMethod_IsApplicable.
    /// </summary>
    private readonly THighlightMethod[] supportedCrossprobeTypes =
    [
        THighlightMethod.eHighlight_Select,
        THighlightMethod.eHighlight_Zoom
    ];

    /// <summary>
    /// Both lists are filled between HL_Begin and HL_End and read as arrays by HL_Perform.
    /// </summary>
    private readonly List<HighlightMethod> highlightMethods = new List<HighlightMethod>();
    private readonly List<DrawingDocumentItem> itemsToHighlight = new List<DrawingDocumentItem>();

    /// <summary>
    /// The name passed to the editor view created in the constructor.
    /// </summary>
    private const string ViewDocEditor = "SystemDesignerDrawingEditor";

    #endregion



    /// <include file='./../Documentation/Melnotro.Designer.SystemDesign.Implementation.Hosting/SystemDesignServerDocument.xml' path='docs/type[@name="Melnotro.Designer.SystemDesign.Implementation.Hosting.SystemDesignServerDocument"]/constructor[@name="constructor!2"]' />
    public SystemDesignServerDocument(IServerModule serverModule, string kind, string fileName,
        IComponentCompositionService componentCompositionService)
        : base(serverModule, kind, fileName)
    {
        this.componentCompositionService = componentCompositionService;
        // Must run before the imported services are used below; drawingDocumentFactoryService and
        // drawingDocumentUiService would otherwise still be null.
        this.componentCompositionService.SatisfyImportsOnce(this);
        // The form and view reference each other, so the view is assigned back to the form before
        // it is added to this document.
        drawingDocumentUi = new SdServerEditorForm(this, componentCompositionService);
        var systemDesignServerDocumentEditorView = new SystemDesignServerDocumentEditorView(drawingDocumentUi, ViewDocEditor, this);
        drawingDocumentUi.EditorView = systemDesignServerDocumentEditorView;
        AddView(systemDesignServerDocumentEditorView);

        // Starts with an empty drawing so that the UI, the registration and CommentsController
        // always have a drawing, even before any file is loaded.
        var drawingDocument = drawingDocumentFactoryService.CreateEmptyDocument();
        drawingDocument.ResetCurrentPage();
        // Each drawing gets a new context built from the composition service; FileLoad repeats
        // this for the loaded drawing.
        drawingDocument.LogicalDocument.Context = new SystemDesignDocumentContext(componentCompositionService);
        drawingDocumentUi.SetDrawingDocument(drawingDocument);
        // Registration is keyed by the drawing object, so every drawing swap must unregister the
        // old one first, as FileLoad does.
        drawingDocumentUiService.RegisterDrawingDocumentUi(drawingDocumentUi.DrawingDocument, drawingDocumentUi);

        // Broadcasts a document notification to the client, with this document as the sender.
        GlobalVars.Client.BroadcastNotification(new DocumentNotification(36, this, null));

        // Exceptions reported through the drawing's message context are only logged and do not
        // propagate further.
        drawingDocument.LogicalDocument.Context.AddListener<Melnotro.Infrastructure.Commands.Messages.ExceptionOccurredMessage>(this, OnExceptionOccurred);

        // Created last, because it needs the form with a drawing already attached.
        CommentsController = new CommentsController(this, componentCompositionService, drawingDocumentUi);
    }

    public CommentsController CommentsController { get; }

    /// <summary>
    /// Logs the exception with no extra text; it does not rethrow.
    /// </summary>
    private void OnExceptionOccurred(Melnotro.Infrastructure.Commands.Messages.ExceptionOccurredMessage message)
    {
        Logger.Error(message.Exception, null);
    }

    /// <include file='./../Documentation/Melnotro.Designer.SystemDesign.Implementation.Hosting/SystemDesignServerDocument.xml' path='docs/type[@name="Melnotro.Designer.SystemDesign.Implementation.Hosting.SystemDesignServerDocument"]/finalizer[@name="finalizer"]' />
    ~SystemDesignServerDocument()
    {
    }


    /// <include file='./../Documentation/Melnotro.Designer.SystemDesign.Implementation.Hosting/SystemDesignServerDocument.xml' path='docs/type[@name="Melnotro.Designer.SystemDesign.Implementation.Hosting.SystemDesignServerDocument"]/method[@name="Dispose!IDisposable"]' />
    public void Dispose()
    {
        // Order matters: the comments controller is disposed first, then the drawing is
        // unregistered while drawingDocumentUi is still set, and only then are the references
        // cleared.
        CommentsController.Dispose();

        drawingDocumentUiService.UnregisterDrawingDocumentUi(drawingDocumentUi.DrawingDocument);

        // The null-conditionals let Dispose run when the form holds no drawing.
        drawingDocumentUi.DrawingDocument?.CommandContext.Clear();
        drawingDocumentUi.DrawingDocument?.LogicalDocument?.Context?.RemoveListener<Melnotro.Infrastructure.Commands.Messages.ExceptionOccurredMessage>(this);

        // Breaks the links between form, view, drawing and this document so that none of them
        // keeps the others alive.
        drawingDocumentUi.SetDrawingDocument(null);
        drawingDocumentUi.EditorView = null;
        drawingDocumentUi.ServerDocument = null;
        drawingDocumentUi = null;

        // Forces a full garbage collection once all references have been released.
        GC.Collect();
    }

    /// <summary>
    /// Tracks analytics - module count and connection count.
    /// </summary>
    /// <param name="loadedDocument"></param>
    private void ReportDocumentAnalytics(DrawingDocument loadedDocument)
    {
        // nameof yields only the last member name, so the values are tracked under the names
        // "ModuleCount" and "ConnectionCount".
        AnalyticsMonitorUtils.TrackFeatureValue(nameof(loadedDocument.LogicalDocument.ModuleCount),
            loadedDocument.LogicalDocument.ModuleCount);

        AnalyticsMonitorUtils.TrackFeatureValue(nameof(loadedDocument.LogicalDocument.ConnectionCount),
            loadedDocument.LogicalDocument.ConnectionCount);
    }

    protected override bool FileLoad()
    {
        var fileName = GetFileName();
        // A missing file reports failure without touching the current drawing.
        if (!Utils.FileExists(fileName))
        {
            return false;
        }

        try
        {
            // If the service returns null, an empty drawing is used, so the load still succeeds
            // with a blank document.
            var loadedDocument =
                dataSerializationService.LoadDocument(fileName, true) ?? drawingDocumentFactoryService.CreateEmptyDocument();

            loadedDocument.ResetCurrentPage();
            loadedDocument.LogicalDocument.Context = new SystemDesignDocumentContext(componentCompositionService);
            // Unregisters the old drawing before the swap; registering after SetDrawingDocument
            // keys the service to the new drawing.
            drawingDocumentUiService.UnregisterDrawingDocumentUi(drawingDocumentUi.DrawingDocument);
            drawingDocumentUi.SetDrawingDocument(loadedDocument);
            drawingDocumentUiService.RegisterDrawingDocumentUi(drawingDocumentUi.DrawingDocument, drawingDocumentUi);

            // Announces the load on the new drawing's context once it is attached to the form.
            loadedDocument.Context.SendMessage(new DocumentLoadedMessage(this, (loadedDocument)));

            // The listener added in the constructor belongs to the replaced drawing, so it is
            // added again here on the loaded drawing's context.
            loadedDocument.Context.AddListener<Melnotro.Infrastructure.Commands.Messages.ExceptionOccurredMessage>(this, OnExceptionOccurred);

            // Analytics run last, so they are only tracked when every earlier step has succeeded.
            ReportDocumentAnalytics(loadedDocument);
        }
        catch (Exception)
        {
            // On any failure the module is asked to destroy this document, and the exception is
            // then rethrown to the caller.
            GetServerModule()?.DestroyDocument(this);

            throw;
        }

        return true;
    }

    protected override bool FileSave(string argKind)
    {
        // In view-only mode, saving reports failure and writes nothing.
        if (IsViewOnly)
        {
            return false;
        }

        // The save kind sets the drawing's kind; any other string leaves the current kind
        // unchanged.
        switch (argKind)
        {
            case "Melnotro Sheet Templates":
                drawingDocumentUi.DrawingDocument.DocumentKind = DrawingDocumentKind.SheetTemplate;
                break;
            case "Melnotro Multi-board Schematic Document Templates":
                drawingDocumentUi.DrawingDocument.DocumentKind = DrawingDocumentKind.DocumentTemplate;
                break;
            case "Melnotro Multi-board Schematic":
                drawingDocumentUi.DrawingDocument.DocumentKind = DrawingDocumentKind.RegularDocument;
                break;
        }
        if (drawingDocumentUi.DrawingDocument.DocumentKind is DrawingDocumentKind.SheetTemplate or DrawingDocumentKind.DocumentTemplate)
            return false; // We don't enable saving as templates yet.

        // FileMode.Create creates the file or truncates an existing one before the drawing is
        // written.
        using (var file = new FileStream(GetFileName(), FileMode.Create, FileAccess.Write))
        {
            // Running editors are cancelled before serialization, so the saved data holds no
            // half-finished edit.
            drawingDocumentUi.Editing?.CancelRunningEditors();
            dataSerializationService.SaveDocument(drawingDocumentUi.DrawingDocument, file);
        }
        // Cleared only after SaveDocument returns; if the write throws, the drawing stays marked
        // as modified.
        drawingDocumentUi.DrawingDocument.IsModified = false;

        return true;
    }

    public ISdDocument GetData()
    {
        // Returns the logical document viewed through its ISdDocument adapter.
        return drawingDocumentUi.DrawingDocument.LogicalDocument.GetAdapter<ISdDocument>();
    }

    public Rt_SystemDesign.IDrawingPrimitive[] GetAllDrawingObjects()
    {
        // Flattens the items of every page into one array before building the adapters.
        var drawingDocumentItems = drawingDocumentUi.DrawingDocument.Pages.SelectMany(x => x.Items).ToArray();
        var adapters = interactivePropertiesAdaptersBuilder.GetAdapters(drawingDocumentUi, drawingDocumentItems);
        return adapters.ToArray();
    }

    public Rt_SystemDesign.IDrawingPrimitive[] GetSelectedDrawingObjects()
    {
        // When there is no form or editing state, an empty array is passed, so the builder gets no
        // items.
        var items = drawingDocumentUi?.Editing?.SelectedItems ?? new DrawingDocumentItem[0];
        var adapter = interactivePropertiesAdaptersBuilder.GetAdapters(drawingDocumentUi, items);
        return adapter.ToArray();
    }

    public Rt_SystemDesign.IDrawingDocument GetCurrentDocument()
    {
        // The document adapter is built from the form, so it reflects whatever drawing the form
        // holds at call time.
        return interactivePropertiesAdaptersBuilder.GetDocumentAdapter(drawingDocumentUi);
    }

    public override void SetBeingClosed(bool argValue)
    {
        base.SetBeingClosed(argValue);

        // Only closing unregisters; reopening (false) does not register again here.
        if (argValue)
        {
            drawingDocumentUiService.UnregisterDrawingDocumentUi(drawingDocumentUi.DrawingDocument);
        }
    }

    public override string SetFileName(string argFileName)
    {
        // Names ending in ".$$$" still reach the base class, but the drawing keeps its previous
        // FileName; for "Board.$$$" only the base is updated.
        if (!argFileName.EndsWith(".$$$"))
        {
            drawingDocumentUi.DrawingDocument.FileName = argFileName;
        }

        return base.SetFileName(argFileName);
    }

    public override void SetModified(bool argValue)
    {
        // View-only mode ignores attempts to mark the document modified but still allows clearing
        // the flag.
        if (argValue && IsViewOnly)
        {
            return;
        }

        base.SetModified(argValue);

        if (argValue)
        {
            // The modified date is updated through EdpHelper by file name only when the flag is
            // set, not when it is cleared.
            EdpHelper.UpdateDocumentModifiedDate(GetFileName());
        }
    }

    public string GetCommandName_Undo()
    {
        // Command names the host uses for this document's undo and redo.
        return "SystemDesigner:Undo";
    }

    public string GetCommandName_Redo()
    {
        return "SystemDesigner:Redo";
    }

    /// <summary>
    /// The comment-thread members below only forward to CommentsController and add no logic of
    /// their own.
    /// </summary>
    public void ClearCommentThreads()
    {
        CommentsController.ClearCommentThreads();
    }

    public void SetCommentThreads(ICommentThreadList argThreads)
    {
        CommentsController.SetCommentThreads(argThreads);
    }

    public void AddCommentThread(ICommentThread argThread)
    {
        CommentsController.AddCommentThread(argThread);
    }

    public void RemoveCommentThread(string argThreadId)
    {
        CommentsController.RemoveCommentThread(argThreadId);
    }

    public void UpdateCommentThread(ICommentThread argThread)
    {
        CommentsController.UpdateCommentThread(argThread);
    }

    public bool IsCommentThreadAdded(string argThreadId)
    {
        return CommentsController.IsCommentThreadAdded(argThreadId);
    }

    public void SetActiveCommentThread(string argThreadId, bool argShowPopup)
    {
        CommentsController.SetActiveCommentThread(argThreadId, argShowPopup);
    }

    public void SetActiveCommentThreadShowPopup(string argThreadId, int argX, int argY)
    {
        CommentsController.SetActiveCommentThreadShowPopup(argThreadId, argX, argY);
    }

    public void ClearActiveCommentThread()
    {
        CommentsController.ClearActiveCommentThread();
    }


    #region IECO

    /// <summary>
    /// Creates the implementer on first use and stores it on the current drawing, so each drawing
    /// loaded by FileLoad gets its own, with imports satisfied once at creation.
    /// </summary>
    private IECO EcoImplementer
    {
        get
        {
            var drawingDocument = drawingDocumentUi.DrawingDocument;
            if (drawingDocument.EcoImplementer == null)
            {
                drawingDocument.EcoImplementer = new Eco.Implementation.EcoImplementer(drawingDocument);
                componentCompositionService.SatisfyImportsOnce(drawingDocument.EcoImplementer);
            }
            return drawingDocument.EcoImplementer;
        }
    }

    public void DM_Begin()
    {
        // The DM_ members all forward unchanged to the implementer for the current drawing.
        EcoImplementer.DM_Begin();
    }

    public void DM_End()
    {
        EcoImplementer.DM_End();
    }

    public bool DM_AddObject(TECO_Mode argMode, IDMObject argReferenceObject)
    {
        return EcoImplementer.DM_AddObject(argMode, argReferenceObject);
    }

    public bool DM_RemoveObject(TECO_Mode argMode, IDMObject argObjectToRemove)
    {
        return EcoImplementer.DM_RemoveObject(argMode, argObjectToRemove);
    }

    public bool DM_AddMemberToObject(TECO_Mode argMode, IDMObject argReferenceMember, IDMObject argReferenceParent,
        IDMObject argTargetParent)
    {
        return EcoImplementer.DM_AddMemberToObject(argMode, argReferenceMember, argReferenceParent, argTargetParent);
    }

    public bool DM_RemoveMemberFromObject(TECO_Mode argMode, IDMObject argMemberObject, IDMObject argParentObject)
    {
        return EcoImplementer.DM_RemoveMemberFromObject(argMode, argMemberObject, argParentObject);
    }

    public bool DM_ChangeObject(TECO_Mode argMode, TModificationKind argKind, IDMObject argObjectToChange, IDMObject argReferenceObject, IUpdateParameterOptions argUpdateParameterOptions)
    {
        return EcoImplementer.DM_ChangeObject(argMode, argKind, argObjectToChange, argReferenceObject, argUpdateParameterOptions);
    }

    #endregion

    #region IHighlightedDocument

    public void HL_Begin()
    {
        // Starts a new cross-probe session by clearing both the methods and the items from the
        // previous one.
        highlightMethods.Clear();
        itemsToHighlight.Clear();
    }

    public void HL_End()
    {
        HL_Perform();
    }

    public void HL_Perform()
    {
        // When the form does not implement INavigable, nothing happens; the lists are not cleared
        // afterwards, so a second call probes the same items again.
        if (drawingDocumentUi is INavigable navigableDocument)
            navigableDocument.CrossProbe(itemsToHighlight.ToArray(), highlightMethods.ToArray());
    }

    public void HL_HighlightMethod_Add(THighlightMethod argHighlightMethod)
    {
        var highlightMethod = GetHighlightMethod(argHighlightMethod);
        // Duplicates are skipped, so adding Select twice leaves it in the list once.
        if (!highlightMethods.Contains(highlightMethod))
        {
            highlightMethods.Add(highlightMethod);
        }
    }

    public void HL_HighlightMethod_Remove(THighlightMethod argHighlightMethod)
    {
        var highlightMethod = GetHighlightMethod(argHighlightMethod);
        if (highlightMethods.Contains(highlightMethod))
        {
            highlightMethods.Remove(highlightMethod);
        }
    }

    private static HighlightMethod GetHighlightMethod(THighlightMethod argHighlightMethod)
    {
        // Any value other than eHighlight_Select maps to Zoom, including methods not in
        // supportedCrossprobeTypes.
        return argHighlightMethod == THighlightMethod.eHighlight_Select
            ? HighlightMethod.Select
            : HighlightMethod.Zoom;
    }

    public void HL_HighlightMethod_Clear(THighlightMethod argHighlightMethod)
    {
        // Ignores its argument and removes every method, not just the one passed in.
        highlightMethods.Clear();
    }

    public bool HL_HighlightMethod_IsApplicable(THighlightMethod argHighlightMethod)
    {
        return supportedCrossprobeTypes.Contains(argHighlightMethod);
    }

    public void HL_Register_DMObject(IDMObject argnObject)
    {
        // All the typed register methods pass through RegisterItemForHighlight, which resolves the
        // object to a drawing item.
        RegisterItemForHighlight(argnObject);
    }

    public void HL_Register_NetItem(INetItem argNetItem)
    {
        RegisterItemForHighlight(argNetItem);
    }

    public void HL_Register_Net(INet argNet)
    {
        RegisterItemForHighlight(argNet);
    }

    public void HL_Register_Bus(IBus argBus)
    {
        RegisterItemForHighlight(argBus);
    }

    public void HL_Register_Part(IPart argPart)
    {
        RegisterItemForHighlight(argPart);
    }

    public void HL_Register_Component(IComponent argComponent)
    {
        RegisterItemForHighlight(argComponent);
    }

    public void HL_Register_VHDLEntity(IVHDLEntity argVHDLEntity)
    {
        RegisterItemForHighlight(argVHDLEntity);
    }

    public void HL_Register_Area(rt_basic.TRect argnArea)
    {
    }

    public void HL_UnRegister_Object(IDMObject argnObject)
    {
        // Uses the same lookup as RegisterItemForHighlight; an object with no logical counterpart
        // is ignored.
        var logicalObject = drawingDocumentUi.DrawingDocument?.LogicalDocument
            ?.TryToGetLogicalObjectByEdpObject(argnObject);

        if (logicalObject is null) return;

        var selectedItem = drawingDocumentUi.DrawingDocument.Pages
            .SelectMany(page => page.Items)
            .OfType<ILogicalDataHolder>()
            .FirstOrDefault(i => i.LogicalObject == logicalObject);

        // Only a directly matched drawing item is removed; connection segments added for pins are
        // not found by this lookup and stay in the list.
        if (selectedItem is DrawingDocumentItem drawingDocumentItem &&
            itemsToHighlight.Contains(drawingDocumentItem))
        {
            itemsToHighlight.Remove(drawingDocumentItem);
        }
    }

    public void HL_UnRegister_AllObjects()
    {
        // Clears the items only; the highlight methods are left in place.
        itemsToHighlight.Clear();
    }

    public int HL_ObjectCount()
    {
        return 0;
    }

    public IDMObject HL_Objects(int argnIndex)
    {
        return null;
    }

    public void HL_SetHighlightedNet(INet argNet)
    {
    }

    public INet HL_GetHighlightedNet()
    {
        return null;
    }

    public IDMObject HL_GetLinkedObject(IDMObject argDMObject)
    {
        return null;
    }

    public bool HL_ChooseObjectGraphically(ref IDMObject argDMObject)
    {
        return false;
    }

    public bool HL_XProbeChooseObject(ref IDMObject argDMObject)
    {
        return false;
    }

    private void RegisterItemForHighlight(IDMObject objectForHighlight)
    {
        // Maps the external object to its logical object; null also covers a form that has no
        // drawing or logical document.
        var logicalObject = drawingDocumentUi.DrawingDocument?.LogicalDocument?.TryToGetLogicalObjectByEdpObject(objectForHighlight);

        if (logicalObject is null) return;

        // Takes the first item on any page whose logical object matches.
        var selectedItem = drawingDocumentUi.DrawingDocument.Pages
            .SelectMany(page => page.Items)
            .OfType<ILogicalDataHolder>()
            .FirstOrDefault(i => i.LogicalObject == logicalObject);

        // When the matched item is already in the list, the code goes on to the pin checks below
        // instead of stopping.
        if (selectedItem is DrawingDocumentItem drawingDocumentItem &&
            !itemsToHighlight.Contains(drawingDocumentItem))
        {
            itemsToHighlight.Add(drawingDocumentItem);
        }
        else if (logicalObject is PinPair pinPair)
        {
            // A pin pair is found through the connection group that holds both pin entries; the
            // group's selection segment is highlighted.
            var connectionEntry1 = pinPair.Pin1.GetEntry();
            var connectionEntry2 = pinPair.Pin2.GetEntry();

            var connectionSegment = drawingDocumentUi.DrawingDocument.Pages
                .SelectMany(page => page.Items)
                .OfType<ConnectionGroupDrawingDocumentItem>()
                .FirstOrDefault(i =>
                {
                    // Each candidate group's entries are copied to a list so both Contains checks
                    // use the same snapshot.
                    var entries = i.LogicalConnection.GetConnectionEntries().ToList();
                    return entries.Contains(connectionEntry1) && entries.Contains(connectionEntry2);
                })
                ?.GetConnectionSegmentForSelection();

            // A segment is added without a duplicate check, so registering the same pin pair twice
            // adds it twice.
            if (connectionSegment is not null)
                itemsToHighlight.Add(connectionSegment);
        }
        else if (logicalObject is Pin pin)
        {
            // A single pin is found through the first connection group whose module entries
            // include its entry.
            var connectionEntry = PinHelper.GetEntry(pin);

            var connectionSegment = drawingDocumentUi.DrawingDocument.Pages
                .SelectMany(page => page.Items)
                .OfType<ConnectionGroupDrawingDocumentItem>()
                .FirstOrDefault(i => i.ModuleEntries.Contains(connectionEntry))
                ?.GetConnectionSegmentForSelection();

            if (connectionSegment is not null)
                itemsToHighlight.Add(connectionSegment);
        }
    }

    #endregion
}
