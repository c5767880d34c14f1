/*
 * Handles a schematic document's component commands, mouse-driven editing, engineering change
 * orders (ECO), previews and context help. The GetState_ methods report whether menu commands are
 * enabled, visible and which image they show. Mouse clicks go to the two GraphicallyModify
 * methods, which pick dragging, replicating or property editing from the AlwaysDrag preference and
 * the Ctrl and Shift keys. Context help finds the object under the cursor, then looks for a vault
 * datasheet, then a help URL, then a help topic. Datasheet links are cached per component item
 * GUID in datasheetList, which vault replies fill either synchronously or through an async
 * callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using RT_ClientServerInterface;
using Rt_Comments.Interfaces;
using Rt_EDMS;
using RT_GeometryMaker;
using RT_LogicalDocument;
using Rt_Schematic;
using RT_Workspace;
using rt_basic;
using SCH;
using SCHInterfaces;
using WindowsApi;

namespace Melnotro.Sch.Layer2Base.ServerDocument;

public abstract partial class SchServerDocumentBase :
    HighlightedDocument,
    ISCHDocumentCommands,
    ISCH_DocumentInterface,
    ICommentedDocument2,
    IReleaseResources,
    IGeometryExporter,
    IUndoRedoSupport,
    IPreviewableDocument,
    IECO,
    ISchObjectHighlighter,
    ILogicalDocument,
    IServerDocumentSaveStatusSupport
{
    /// <summary>
    /// Returns the component the current command should act on: in a library, the library's current
    /// component; otherwise the topmost component or symbol reference under the popup-menu hit
    /// test.
    /// </summary>
    private ISch_Component GetComponentAtCursor(IServerDocumentView view)
    {
        // The library path wins and ignores the view and the cursor position.
        ISchLib schLibrary = GetISchLibrary();
        if (schLibrary != null)
        {
            return schLibrary.GetState_CurrentSchComponent() as ISch_Component;
        }

        // Limits the hit test to components and symbol references; a hit of either kind that is
        // not an ISch_Component becomes null through the cast.
        var objectSet = new Rt_Schematic.TObjectSet(TObjectId.eSchComponent, TObjectId.eSymbolReference);
        return (view as ISCH_GraphicalViewInterface)
            ?.GetPopupMenuHitTest()?.GetTopObjectOfKind(ref objectSet) as ISch_Component;
    }

    /// <summary>
    /// Needs the whole parameter string to equal the source text, ignoring case; IsItemDataSheet
    /// below only needs it to appear somewhere in the string.
    /// </summary>
    private static bool IsItemLoading(string parameters)
    {
        return parameters.EqualsIgnoreCase("Source=LoadingFromVault");
    }

    private static bool IsItemDataSheet(string parameters)
    {
        return parameters.ContainsIgnoreCase("Source=HelpVaultLink");
    }

    /// <summary>
    /// Returns the Index parameter as an int, or -1 when it is missing or not numeric; for example
    /// "Index=2" gives 2 and "Index=x" gives -1.
    /// </summary>
    private static int GetIndex(string parameters)
    {
        var value = string.Empty;
        return DXP.Utils.GetParamterValue(parameters, "Index", ref value) && int.TryParse(value, out var result) ? result : -1;
    }

    /// <summary>
    /// Maps a help-link command's parameters to the names of the component parameters it reads.
    /// Source=HelpLink with Index=3 gives ComponentLink3URL and ComponentLink3Description.
    /// Source=Default gives HelpURL and leaves the second name empty. A missing Source, any other
    /// Source, or HelpLink without an Index returns false with both names empty.
    /// </summary>
    private static bool GetHelpParamNamesFromParameters(string parameters, out string param1Name, out string param2Name)
    {
        param1Name = string.Empty;
        param2Name = string.Empty;
        var source = string.Empty;
        if (!DXP.Utils.GetParamterValue(parameters, "Source", ref source))
        {
            return false;
        }

        if (source.EqualsIgnoreCase("HelpLink"))
        {
            var linkIndex = string.Empty;
            if (DXP.Utils.GetParamterValue(parameters, "Index", ref linkIndex))
            {
                param1Name = $"ComponentLink{linkIndex}URL";
                param2Name = $"ComponentLink{linkIndex}Description";
                return true;
            }
        }
        else if (source.EqualsIgnoreCase("Default"))
        {
            param1Name = "HelpURL";
            return true;
        }

        return false;
    }

    /// <summary>
    /// The base document disables and hides this library command; subclasses that support it
    /// override the virtual method.
    /// </summary>
    public virtual void GetState_CreateComponent(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Unlike its neighbours, this command is always enabled and visible and cannot be overridden.
    /// </summary>
    public void GetState_CreateLibraryFromProject(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = true;
        visible = true;
    }

    public virtual void GetState_DeleteComponentFromLibrary(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public virtual void GetState_RemoveDuplicateComponentNames(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public virtual void GetState_ChangeComponentName(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public virtual void GetState_MoveComponentToLibrary(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public virtual void GetState_ModelManager(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public virtual void GetState_UpdateComponentsFromLibraryEditor(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Always enabled and visible; only the toolbar image changes with the filter state.
    /// </summary>
    public void GetState_SelectionFilter(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder image)
    {
        // The filter counts as active as soon as one selection object kind is switched off; it
        // returns false when every kind is enabled or there are none.
        bool IsFilterEnabled()
        {
            var schSelectionFilter = SchDocument.GetState_SelectionFilter();
            var stateSelectionObjectsCount = schSelectionFilter.GetState_SelectionObjectsCount();
            for (var i = 0; i < stateSelectionObjectsCount; i++)
            {
                if (!schSelectionFilter.GetState_SelectionObjects(i).GetState_Enabled())
                {
                    return true;
                }
            }

            return false;
        }

        enabled = true;
        visible = true;
        image.Append(IsFilterEnabled() ? "SelFilterActive" : "SelFilter");
    }

    public virtual void GetState_ConfigurePinSwapper(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Treats a null parameter string as empty and returns true only when ContextSensitive equals
    /// "True", ignoring case; a missing value or "False" gives false.
    /// </summary>
    protected static bool IsContextSensitive(string parameters)
    {
        var paramValueString = Melnotro.Edp.Classes.StringParameters.ParameterUtils.GetParamValueString(parameters ?? string.Empty, "ContextSensitive");
        return !string.IsNullOrEmpty(paramValueString) && paramValueString.EqualsIgnoreCase(bool.TrueString);
    }

    /// <summary>
    /// GetKeyState reports a pressed key by setting the high-order bit of its result, so masking
    /// with 0x8000 tests whether Ctrl is held at the moment of the call.
    /// </summary>
    private static bool ControlKeyDown()
    {
        return Convert.ToBoolean(DXP.WindowsAPI.GetKeyState(0x11) & 0x8000);
    }

    private static bool ShiftKeyDown()
    {
        return Convert.ToBoolean(DXP.WindowsAPI.GetKeyState(0x10) & 0x8000);
    }

    /// <summary>
    /// Edits a single clicked object. The guards return early, before the redraw steps at the end,
    /// when the document is not editable, nothing was hit, the object is disabled, or the hit is
    /// the document itself.
    /// </summary>
    private void GraphicallyModifyObject(TLocation location, ISCH_GraphicalViewInterface view, IGraphicalObject hitObject, bool hitOnHandle = false)
    {
        // Moves the object by editing its location after the user confirms moving a locked object.
        // The cursor is placed on the click point first and put back at its old position if
        // EditLocation returns false.
        void NormalDragging()
        {
            if (!ConfirmUserMovingLockedObject(hitObject))
            {
                return;
            }

            var tLocation = view.GetState_Cursor();
            view.SetState_PhysicalCursorXY(location.X, location.Y);
            MoveCursorForPreferences(hitObject, view);
            if (!view.ObjectEditor().EditLocation(hitObject, view, true) && (view.ObjectEditor() != null))
            {
                view.SetState_PhysicalCursorXY(tLocation.X, tLocation.Y);
            }
        }

        if (!SchDocument.GetState_IsEditable())
        {
            return;
        }

        if (hitObject == null)
        {
            return;
        }

        if (hitObject.GetState_Disabled())
        {
            return;
        }

        if (hitObject == SchDocument)
        {
            return;
        }

        // AlwaysDrag swaps Ctrl and a plain click: with it set, a plain click starts an
        // ObjectDragger drag and Ctrl moves the object by location edit; without it, the reverse.
        // Shift replicates the object in both modes.
        if (Preferences.Instance.Get_AlwaysDrag())
        {
            if (ControlKeyDown())
            {
                NormalDragging();
            }
            else if (ShiftKeyDown())
            {
                QuickReplicateSingleObject(this, view, hitObject);
            }
            else if ((hitObject.GetState_Selection() && hitOnHandle) || hitObject.GetState_ObjectId() == TObjectId.eSheet)
            {
                view.ObjectEditor().EditProperty(hitObject, view, location);
            }
            else
            {
                new ObjectDragger(SchDocument.ServerDocument(), (IServerDocumentView)view).DragSingleItem();
            }
        }
        else if (ControlKeyDown())
        {
            new ObjectDragger(SchDocument.ServerDocument(), (IServerDocumentView)view).DragSingleItem();
        }
        else if (ShiftKeyDown())
        {
            QuickReplicateSingleObject(this, view, hitObject);
        }
        else if (hitObject.GetState_Selection() || hitObject.GetState_ObjectId() == TObjectId.eSheet)
        {
            view.ObjectEditor().EditProperty(hitObject, view, location);
        }
        else
        {
            NormalDragging();
        }

        // Runs after every branch that passes the guards, so the object's size is recalculated,
        // drawing is enabled again and the object is repainted.
        hitObject.SetState_xSizeySize();
        hitObject.SetEnableDraw(true);
        hitObject.GraphicallyInvalidate();
    }

    /// <summary>
    /// Handles a click on a selection, with the same key scheme as GraphicallyModifyObject:
    /// AlwaysDrag makes a plain click drag the selection and Ctrl use clipboard dragging; without
    /// AlwaysDrag those two are swapped. Shift always replicates the selection.
    /// </summary>
    private void GraphicallyModifySelectedObjects(TLocation location, ISCH_GraphicalViewInterface view)
    {
        if (!SchDocument.GetState_IsEditable())
        {
            return;
        }

        if (Preferences.Instance.Get_AlwaysDrag())
        {
            if (ControlKeyDown())
            {
                ClipboardDragging(location, this, view);
            }
            else if (ShiftKeyDown())
            {
                QuickReplicateSelectedObjects(this, view);
            }
            else
            {
                new ObjectDragger(SchDocument.ServerDocument(), (IServerDocumentView)view).SelectionDrag(false, false);
            }
        }
        else if (ControlKeyDown())
        {
            new ObjectDragger(SchDocument.ServerDocument(), (IServerDocumentView)view).SelectionDrag(false, false);
        }
        else if (ShiftKeyDown())
        {
            QuickReplicateSelectedObjects(this, view);
        }
        else
        {
            ClipboardDragging(location, this, view);
        }
    }

    public bool SupportReleaseResources()
    {
        return true;
    }

    /// <summary>
    /// Unregisters the view notification handler, when one is set, from the global client, then
    /// disposes the mini-viewer manager if there is one.
    /// </summary>
    public void ReleaseResources(bool argForceRelease)
    {
        if (viewHandler != null)
        {
            DXP.GlobalVars.Client?.UnregisterNotificationHandler(viewHandler);
        }

        MiniViewerManager?.Dispose();
    }

    /// <summary>
    /// Command name strings that the undo and redo support reports for this document type.
    /// </summary>
    public string GetCommandName_Undo()
    {
        return "Sch:Undo";
    }

    public string GetCommandName_Redo()
    {
        return "Sch:Redo";
    }

    private static ISchDocument GetOwnerDocument(IBasicContainer container)
    {
        return container?.GetOwnerDocumentExt();
    }

    /// <summary>
    /// Walks up the container chain from the given object and stops below any splitter or template,
    /// so an object inside one of those resolves to the container just under it. For example, in a
    /// chain A → B → template, the result is B. Returns null when the object has no owner document,
    /// or when the top found is not a graphical object.
    /// </summary>
    private static IGraphicalObject GetOwnerTopLevelContainer(IBasicContainer container)
    {
        if (GetOwnerDocument(container) == null)
        {
            return null;
        }

        var topContainer = container;
        var stopObjectIds = new HashSet<TObjectId>
        {
            TObjectId.eSchSplitter,
            TObjectId.eTemplate
        };
        while (topContainer.GetState_Container() != null)
        {
            if (stopObjectIds.Contains(topContainer.GetState_Container().GetState_ObjectId()))
            {
                break;
            }

            topContainer = topContainer.GetState_Container();
        }

        return topContainer as IGraphicalObject;
    }

    /// <summary>
    /// Designator, Comment and Description are matched by name, ignoring case;
    /// HasSelectedObjectsForClear treats such parameters as not clearable.
    /// </summary>
    private static bool IsNotClearableParam(ISchParameter param)
    {
        var stateName = param.GetState_Name();
        return string.Equals(stateName, "Designator", StringComparison.OrdinalIgnoreCase)
               || string.Equals(stateName, "Comment", StringComparison.OrdinalIgnoreCase)
               || string.Equals(stateName, "Description", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns true as soon as one selected object can be cleared. That object must have a
    /// container, allow deletion, and not be a protected parameter. Components count only when
    /// their container is a library. For example, a selection of only schematic components, or only
    /// Designator field parameters, gives false, while one selected wire gives true.
    /// </summary>
    private bool HasSelectedObjectsForClear()
    {
        var stateSelectedObjects = SchDocument.GetState_SelectedObjects();
        if (stateSelectedObjects != null)
        {
            var selectedCount = stateSelectedObjects.Count();
            for (var i = 0; i < selectedCount; i++)
            {
                var graphicalObject = stateSelectedObjects.At(i);
                var stateContainer = graphicalObject.GetState_Container();
                if (stateContainer != null && graphicalObject.CanDelete())
                {
                    // A parameter is protected only when its name is protected and it is either a
                    // field object of its container or sits directly in a library.
                    if (!(
                            graphicalObject is ISchParameter schParameter
                            && IsNotClearableParam(schParameter)
                            && (stateContainer.ContainsAsFieldObject((IBasicContainer)schParameter) || stateContainer is ISchLib)
                            ))
                    {
                        if (graphicalObject.GetState_ObjectId() != TObjectId.eSchComponent)
                        {
                            return true;
                        }

                        if (stateContainer is ISchLib)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Renders the whole document into a metafile painter and returns the painter's geometry. Error
    /// markers, comments and the workspace are turned off so only the drawing is exported.
    /// </summary>
    public IGeometryOperationList ExportGeometry()
    {
        var schPainter = PainterFactory.Instance.CreateMetafilePainter();

        try
        {
            schPainter.SetState_DisplayErrors(false);
            schPainter.SetState_DrawComments(false);
            schPainter.SetState_DrawWorkspace(false);
            schPainter.SetState_HorizontalSysFontId(SchDocument.GetState_SystemFont());
            var fontManager = GlobalVars.SchServer.GetState_FontManager();

            // These are default values that GetFontSpec overwrites with the system font's
            // settings.
            var fSize = 10;
            var fRot = 0;
            var fUnderlined = false;
            var fItalic = false;
            var fBold = false;
            var fStrikeOut = false;
            var fName = string.Empty;

            fontManager.GetFontSpec(SchDocument.GetState_SystemFont(), ref fSize, ref fRot, ref fUnderlined, ref fItalic, ref fBold, ref fStrikeOut, ref fName);
            // The vertical system font is the horizontal one's spec with the rotation forced to
            // 90, so vertical text keeps the same face, size and style.
            schPainter.SetState_VerticalSysFontId(fontManager.GetFontID(fSize, 90, fUnderlined, fItalic, fBold, fStrikeOut, fName));

            var schRect = SchDocument.GetState_OwnBoundingRectangle();
            // Orders the corners so Left ≤ Right and Top ≤ Bottom whatever the order of the
            // bounding rectangle's corner points.
            var virtualRect = new TRect
            {
                Left = Math.Min(schRect.x1, schRect.x2),
                Right = Math.Max(schRect.x1, schRect.x2),
                Top = Math.Min(schRect.y1, schRect.y2),
                Bottom = Math.Max(schRect.y1, schRect.y2)
            };

            schPainter.Export_ToScreen_Show(SchDocument, false, false, false);
            schPainter.SetVirtualRectOnRect(virtualRect, schRect.x1, schRect.y1, schRect.x2, schRect.y2);

            return ((IGeometryExporter)schPainter).ExportGeometry();
        }
        finally
        {
            // The painter is disposed in finally, so it is released even when the export throws.
            schPainter.DoDispose();
        }
    }

    /// <summary>
    /// Climbs to the outermost graphical container and repaints it once, so a change to a nested
    /// object also redraws whatever owns it.
    /// </summary>
    protected static void InvalidateContainer(IGraphicalObject graphicalObject)
    {
        var topObject = graphicalObject;
        
        while (topObject.GetState_GraphicalContainer() != null)
        {
            topObject = topObject.GetState_GraphicalContainer();
        }

        topObject.GraphicallyInvalidate();
    }
    
    /// <summary>
    /// Each ECO member forwards unchanged to the object returned by GetECO, which is looked up on
    /// every call; DM_Begin and DM_End enclose a batch of the add, remove and change calls between
    /// them.
    /// </summary>
    public void DM_Begin()
    {
        GetECO().DM_Begin();
    }

    public void DM_End()
    {
        GetECO().DM_End();
    }

    public bool DM_AddObject(TECO_Mode mode, IDMObject referenceObject)
    {
        return GetECO().DM_AddObject(mode, referenceObject);
    }

    public bool DM_RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
    {
        return GetECO().DM_RemoveObject(mode, objectToRemove);
    }

    public bool DM_AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent, IDMObject targetParent)
    {
        return GetECO().DM_AddMemberToObject(mode, referenceMember, referenceParent, targetParent);
    }

    public bool DM_RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
    {
        return GetECO().DM_RemoveMemberFromObject(mode, memberObject, parentObject);
    }

    public bool DM_ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange, IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
    {
        return GetECO().DM_ChangeObject(mode, kind, objectToChange, referenceObject, updateParameterOptions);
    }

    /// <summary>
    /// Draws the first graphical view into a preview image at full sheet size. It returns false,
    /// before any drawing is set up, when the document has no graphical view.
    /// </summary>
    public bool GenerateDocumentPreview(IPreviewImage previewImage)
    {
        var graphicalView = GetFirstGraphicalView();
        if (graphicalView == null)
        {
            return false;
        }

        var stateSheetSizeX = SchDocument.GetState_SheetSizeX();
        var stateSheetSizeY = SchDocument.GetState_SheetSizeY();
        var sheetWidthMm = EDP.Utils.CoordToMMs(stateSheetSizeX);
        var sheetHeightMm = EDP.Utils.CoordToMMs(stateSheetSizeY);
        // The drawing size is in hundredths of a millimetre; for example a 297 mm wide sheet gives
        // 29700.
        var drawingWidth = (int)Math.Round(sheetWidthMm * 100.0);
        var drawingHeight = (int)Math.Round(sheetHeightMm * 100.0);
        var deviceContext = previewImage.InitializeFullsizeDrawing(drawingWidth, drawingHeight);
        try
        {
            // Converts the sheet size to device pixels using the device's pixels per millimetre;
            // for example 1920 pixels across 480 mm is 4 px/mm, so 297 mm gives 1188 px.
            var x = (int)Math.Round(sheetWidthMm * WinApi.GetDeviceCaps(deviceContext, WinApi.HORZRES) / (double)WinApi.GetDeviceCaps(deviceContext, WinApi.HORZSIZE));
            var y = (int)Math.Round(sheetHeightMm * WinApi.GetDeviceCaps(deviceContext, WinApi.VERTRES) / (double)WinApi.GetDeviceCaps(deviceContext, WinApi.VERTSIZE));
            // The anisotropic window is in millimetres. The negative viewport height with its
            // origin at y flips the Y axis, so sheet Y grows upward and the sheet's bottom edge
            // maps to the image's bottom.
            WinApi.SetMapMode(deviceContext, (int)tagMapMode.MM_ANISOTROPIC);
            WinApi.SetWindowExtEx(deviceContext, (int)Math.Round(sheetWidthMm), (int)Math.Round(sheetHeightMm));
            WinApi.SetWindowOrgEx(deviceContext, 0, 0);
            WinApi.SetViewportExtEx(deviceContext, x, -y);
            WinApi.SetViewportOrgEx(deviceContext, 0, y);
            MetafileUtils.PresentView(deviceContext, graphicalView, SchDocument.GetState_OwnBoundingRectangle());
        }
        finally
        {
            // The drawing is always finalized once it has been initialized, even if presenting the
            // view throws.
            previewImage.FinalizeFullsizeDrawing();
        }

        return true;
    }

    /// <summary>
    /// Reports a template as selected whenever the document holds a non-empty template file name;
    /// the file itself is not checked.
    /// </summary>
    private bool IsTemplateSelected()
    {
        return !string.IsNullOrEmpty(SchDocument.GetState_TemplateFileName());
    }

    public virtual void GetState_SavePartToServer(IServerDocumentView view, StringBuilder parameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImage)
    {
        argEnabled = false;
        argVisible = false;
    }

    /// <summary>
    /// The MarshalAs attributes fix the COM layout: strings as wide-character buffers and the flags
    /// as Win32 BOOL. The base class disables and hides the command.
    /// </summary>
    public virtual void GetState_SavePartToWorkspace(
        [In] [MarshalAs(UnmanagedType.Interface)] IServerDocumentView view,
        [MarshalAs(UnmanagedType.LPWStr)] StringBuilder parameters,
        [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
        [MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
        [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
        [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption,
        [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImage)
    {
        argEnabled = false;
        argVisible = false;
    }

    /// <summary>
    /// Returns false at once for a component without a vault GUID; otherwise it returns true only
    /// if an installed vault with that GUID is found. The lookup result is wrapped so it is
    /// released when the method returns.
    /// </summary>
    private static bool IsVaultAvailableForComponent(ISch_Component schComponent)
    {
        var stateVaultGUID = schComponent.GetState_VaultGUID();
        if (string.IsNullOrEmpty(stateVaultGUID))
        {
            return false;
        }

        var vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();
        using var comWrapperExt = new ComWrapperExt<IEDMS_Vault>(vaultManager?.GetInstalledVaultByGUID(stateVaultGUID), vaultManager);
        return comWrapperExt.Value != null;
    }

    /// <summary>
    /// Finds the argIndex-th cached datasheet entry, counting from 0, for the given component item.
    /// For example, with entries for items A, B, A, A, asking for A at index 1 returns a copy of
    /// the third entry with Result set. A negative index, an empty GUID or no such entry gives a
    /// new default DatasheetVault.
    /// </summary>
    private DatasheetVault GetDatasheetParams(string componentItemGUID, int argIndex)
    {
        if (argIndex < 0 || string.IsNullOrEmpty(componentItemGUID))
        {
            return new DatasheetVault();
        }

        var matchIndex = -1;
        foreach (var datasheet in datasheetList)
        {
            if (string.Equals(datasheet.ComponentItemGUID, componentItemGUID))
            {
                matchIndex++;
                if (matchIndex == argIndex)
                {
                    return new DatasheetVault(datasheet) { Result = true };
                }
            }
        }

        return new DatasheetVault();
    }

    /// <summary>
    /// Removes only the first entry for the item, so any later entries for the same GUID stay in
    /// the list.
    /// </summary>
    private void RemoveDatasheetEntryFromList(string componentItemGUID)
    {
        var datasheetForDelete = datasheetList.FirstOrDefault(element => string.Equals(element.ComponentItemGUID, componentItemGUID));
        if (datasheetForDelete != null)
        {
            datasheetList.Remove(datasheetForDelete);
        }
    }

    /// <summary>
    /// Records that the vault returned no links for the item, using an entry whose fields all hold
    /// the no-datasheets text and whose Result is true. TryGetDatasheetFromVault rejects it by that
    /// FileName.
    /// </summary>
    private void ReplaceWaitingDatasheetEntryWithEmptyOne(string componentItemGUID)
    {
        RemoveDatasheetEntryFromList(componentItemGUID);
        var datasheetVault = new DatasheetVault(componentItemGUID, Resources.NoDatasheetsText, Resources.NoDatasheetsText, Resources.NoDatasheetsText, Resources.NoDatasheetsText)
        {
            Result = true
        };
        datasheetList.Add(datasheetVault);
    }

    /// <summary>
    /// Adds an entry holding only the item GUID while the async request is pending; Result is not
    /// set here.
    /// </summary>
    private void AddWaitingDatasheetEntry(string componentItemGUID)
    {
        var item = new DatasheetVault
        {
            ComponentItemGUID = componentItemGUID
        };
        datasheetList.Add(item);
    }

    /// <summary>
    /// Merges a vault links reply into datasheetList. A reply that is not an item-links result, or
    /// that reports failure, returns false and leaves the list unchanged.
    /// </summary>
    private bool AddDataSheetsToLocalList(IEDM_AsyncResult argResult)
    {
        if (argResult is not IULB_ItemLinksResult { } iulbLinksResult || !iulbLinksResult.GetResult().GetSuccess())
        {
            return false;
        }

        var items = iulbLinksResult.GetItemLinks().GetEnumerable<IULB_ItemLink>();
        // For an empty reply, the item GUID stored on the request context by
        // DownloadDatasheetLinksFromVault identifies which waiting entry to replace.
        if (!items.Any())
        {
            var componentItemGUID = argResult.GetContext().GetParameter("ComponentItemGUID", string.Empty);
            ReplaceWaitingDatasheetEntryWithEmptyOne(componentItemGUID);
        }

        foreach (var item in items)
        {
            var caption = item.GetParameterByName("Caption");
            var fileName = item.GetParameterByName("FileName");
            var parentItemGUID = item.GetParentItemGUID();
            // Each link first drops the first entry currently held for its parent item, then adds
            // a new one only when both caption and file name are present; a link missing either
            // leaves nothing added for it.
            RemoveDatasheetEntryFromList(parentItemGUID);
            if (!string.IsNullOrEmpty(caption) && !string.IsNullOrEmpty(fileName))
            {
                var datasheetVault = new DatasheetVault(parentItemGUID, caption, item.GetChildVaultGUID(), item.GetChildItemGUID(), fileName)
                {
                    Result = true
                };
                datasheetList.Add(datasheetVault);
            }
        }

        return true;
    }

    /// <summary>
    /// Callback for the async links request. It refreshes the popup actions after the merge whether
    /// or not the merge succeeded, and skips the refresh when no client or GUI manager is
    /// available.
    /// </summary>
    private void HandleGetItemLinksResult(IEDM_AsyncResult argResult)
    {
        AddDataSheetsToLocalList(argResult);

        var client = IoCProvider.ResolveOptional<IClient>();
        if (client == null)
        {
            return;
        }

        using var comWrapperExt = new ComWrapperExt<IGUIManager>(client.GetGUIManager(), client);
        var guiManager = comWrapperExt.Value;
        if (guiManager == null)
        {
            return;
        }

        guiManager.UpdateActionsForCurrentTreeAsPopup();
    }

    /// <summary>
    /// Starts a links request for the component's item when its vault GUID resolves to a vault, and
    /// otherwise does nothing. The item GUID is stored on the request context so the reply handler
    /// can read it back.
    /// </summary>
    private void DownloadDatasheetLinksFromVault(ISch_Component schComponent, bool waitForResult)
    {
        var stateVaultGUID = schComponent.GetState_VaultGUID();
        if (string.IsNullOrEmpty(stateVaultGUID) || !VaultUtils.TryGetVaultByGuid(stateVaultGUID, out var vault, out _))
        {
            return;
        }

        using (new ComWrapper<IEDMS_Vault>(vault))
        {
            using var asyncContext = new ComWrapperExt<IEDM_AsyncContext>(vault.CreateAsyncContext(), vault);
            var stateItemGUID = schComponent.GetState_ItemGUID();
            asyncContext.Value.SetParameter("ComponentItemGUID", stateItemGUID);
            if (waitForResult)
            {
                // The synchronous path fills datasheetList before this method returns. The
                // asynchronous path returns at once and fills the list later in
                // HandleGetItemLinksResult.
                SynchronousDownloadDatasheetLinksFromVault(vault, asyncContext, stateItemGUID);
            }
            else
            {
                AsynchronousDownloadDatasheetLinksFromVault(vault, asyncContext, stateItemGUID);
            }
        }
    }

    /// <summary>Asks the vault for the item's links and waits for them.</summary>
    private void SynchronousDownloadDatasheetLinksFromVault(IEDMS_Vault vault, ComWrapperExt<IEDM_AsyncContext> context, string itemGUID)
    {
        AddDataSheetsToLocalList(vault.GetItemLinks(itemGUID, TEDMS_VaultFlags.eVF_SOAP, null, context.Value));
    }

    /// <summary>
    /// Marks the item as waiting and asks the vault for its links; the answer fills the list and
    /// refreshes the popup actions.
    /// </summary>
    private void AsynchronousDownloadDatasheetLinksFromVault(IEDMS_Vault vault, ComWrapperExt<IEDM_AsyncContext> context, string itemGUID)
    {
        AddWaitingDatasheetEntry(itemGUID);
        vault.GetItemLinks(itemGUID, TEDMS_VaultFlags.eVF_SOAP | TEDMS_VaultFlags.eVF_AsyncComms,
            new Melnotro.Edp.Classes.Utils.AsyncCallbackDxp(result => HandleGetItemLinksResult((IEDM_AsyncResult)result)), context.Value);
    }

    /// <summary>
    /// Both checks require the component to have a vault GUID and an item GUID, and both look only
    /// at the first cached entry for the item.
    /// </summary>
    private bool DatasheetListDownloaded(ISch_Component schComponent)
    {
        return !string.IsNullOrEmpty(schComponent.GetState_VaultGUID()) && !string.IsNullOrEmpty(schComponent.GetState_ItemGUID()) && GetDatasheetParams(schComponent.GetState_ItemGUID(), 0).IsNotEmpty();
    }

    private bool DatasheetListNeedDownload(ISch_Component schComponent)
    {
        return
            !string.IsNullOrEmpty(schComponent.GetState_VaultGUID())
            && !string.IsNullOrEmpty(schComponent.GetState_ItemGUID())
            && !GetDatasheetParams(schComponent.GetState_ItemGUID(), 0).Result;
    }

    /// <summary>
    /// Builds the pipe-separated name=value string used to open the datasheet file from the vault,
    /// for example VaultGUID=…|ItemGUID=…|FileName=…|Caption=….
    /// </summary>
    private static string GetOpenFileFromVaultParameters(DatasheetVault argDatasheet)
    {
        return "VaultGUID=" + argDatasheet.VaultGUID + "|ItemGUID=" + argDatasheet.ItemGUID + "|FileName=" + argDatasheet.FileName + "|Caption=" + argDatasheet.Caption;
    }

    /// <summary>
    /// Succeeds only for a component whose vault is installed. It downloads the links synchronously
    /// when the cache needs it, then returns the first cached entry unless that entry is empty or
    /// is the no-datasheets placeholder.
    /// </summary>
    private bool TryGetDatasheetFromVault(IGraphicalObject hitObject, out DatasheetVault datasheet)
    {
        if (hitObject is ISch_Component schComponent && IsVaultAvailableForComponent(schComponent))
        {
            if (DatasheetListNeedDownload(schComponent))
            {
                DownloadDatasheetLinksFromVault(schComponent, true);
            }

            if (DatasheetListDownloaded(schComponent))
            {
                datasheet = GetDatasheetParams(schComponent.GetState_ItemGUID(), 0);
                return datasheet.IsNotEmpty() && !string.Equals(datasheet.FileName, Resources.NoDatasheetsText);
            }
        }

        datasheet = null;
        return false;
    }

    /// <summary>
    /// Hit-tests at the cursor of the first graphical view, preferring the highest-priority object
    /// or its owning component; it returns null when there is no graphical view.
    /// </summary>
    private IGraphicalObject GetHitObject()
    {
        using var comWrapperExt = new ComWrapperExt<ISCH_GraphicalViewInterface>(GetFirstGraphicalView(), this);
        if (comWrapperExt.Value == null)
        {
            return null;
        }

        var location = new TLocation
        {
            X = comWrapperExt.Value.GetState_CursorX(),
            Y = comWrapperExt.Value.GetState_CursorY()
        };

        var schAccessibleHitTest = CreateAccessibleHitTest(location);
        return schAccessibleHitTest.GetHighestPriorityObjectOrOwnerComponent();
    }

    /// <summary>
    /// Resolves help for the object under the cursor in this order: a vault datasheet, then a
    /// HelpURL parameter, then ComponentLink1URL, then the object's own help topic appended to the
    /// base topic. Datasheet results and URL results start with different control characters, so
    /// they differ from plain topic names.
    /// </summary>
    public override string GetContextHelpTopicName()
    {
        var topicName = base.GetContextHelpTopicName();
        var hitObject = GetHitObject();
        if (hitObject != null)
        {
            if (TryGetDatasheetFromVault(hitObject, out var datasheet))
            {
                return "\u0002" + GetOpenFileFromVaultParameters(datasheet);
            }

            var helpUrl = string.Empty;
            var parameterByName = hitObject.GetState_ParameterByName("HelpURL");
            if (parameterByName == null)
            {
                // Builds "ComponentLink1URL", the same name GetHelpParamNamesFromParameters
                // produces for Index=1.
                var param1Name = string.Format("ComponentLink{0}URL", "1");
                parameterByName = hitObject.GetState_ParameterByName(param1Name);
            }

            if (parameterByName != null)
            {
                helpUrl = parameterByName.GetState_Text();
            }

            // An empty parameter text is treated like a missing parameter and falls back to the
            // topic name.
            if (string.IsNullOrEmpty(helpUrl))
            {
                topicName = topicName + "." + hitObject.GetState_ContextHelpTopicName();
            }
            else
            {
                topicName = "\u0001" + helpUrl;
            }
        }
        else
        {
            // With nothing under the cursor, only template documents (extension .SCHDOT, ignoring
            // case) get a more specific topic; other documents keep the base topic.
            var extension = ".SCHDOT";
            var documentExtension = Path.GetExtension(GetDocumentName());
            if (string.Equals(extension, documentExtension, StringComparison.OrdinalIgnoreCase))
            {
                topicName = topicName + "." + Resources.TemplateText;
            }
        }

        return topicName;
    }

    /// <summary>
    /// Clear a highlighted object
    /// </summary>
    public void ClearHighlighting()
    {
        // Does nothing when there is no mini-viewer manager or it holds no viewer.
        MiniViewerManager?.Value?.DisableHotTrack();
    }

    /// <summary>
    /// Highlight any object on the document.
    /// </summary>
    /// <param name="dmObject">The object to be highlighted</param>
    public void BrowseObjectOnDocument(IDMObject dmObject)
    {
        MiniViewerManager?.Value?.BrowseToObject(dmObject);
    }
}
