/*
 * Answers command-state queries for a schematic server document and runs two of those commands:
 * creating comment threads and opening component help links. Each GetState_ handler writes its
 * result into the ref flags and the caption and image builders. Many handlers simply disable and
 * hide their command. The others parse the key/value state string through ParameterUtils and
 * decide from the current view, the selection, the project or the component under the cursor.
 * GetState_CreateCommentThread (through CanCreateComment) and CreateCommentThread apply the same
 * project and server checks separately. GetState_HelpLink starts the datasheet download that
 * HelpLink later depends on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.ExploreObjects;
using Melnotro.Sch.Interfaces.Utils.DesignFit;
using RT_GeometryMaker;
using RT_LogicalDocument;
using Rt_Comments.Interfaces;
using Rt_EDMS;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;
using RT_VcsInterfaces;
using Basic;
using static Melnotro.Sch.DataModel.Utils.RtSchematicExt;
using TObjectAttribute = Rt_Schematic.TObjectAttribute;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument;

public abstract partial class SchServerDocumentBase : HighlightedDocument, ISCHDocumentCommands,
    ISCH_DocumentInterface, ICommentedDocument2, IReleaseResources, IGeometryExporter, IUndoRedoSupport,
    IPreviewableDocument, IECO, ISchObjectHighlighter, ILogicalDocument, IServerDocumentSaveStatusSupport
{
    public void GetState_RotateSelectedObjects(IServerDocumentView view, StringBuilder parametersString,
        ref bool enabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Only graphical views are handled; for any other view nothing is assigned, so the ref
        // flags keep the values the caller passed in.
        ISCH_GraphicalViewInterface? graphicalViewInterface = view as ISCH_GraphicalViewInterface;
        if (graphicalViewInterface != null)
        {
            enabled = true;

            // The parsed dictionary is checked for "ContextSensitive" equal to true; without it,
            // enabled stays true whatever is selected.
            var parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());
            var contextSensitive = ParameterUtils.ParameterExistsAndEquals(parameters, "ContextSensitive", true);
            if (contextSensitive)
            {
                // For context-sensitive commands - check their availability according to the selected object
                // type. Only Context menu commands are intended to be context-sensitive!
                enabled = CountContextMenuObjects(graphicalViewInterface,
                    new TObjectSet(Consts.SchPrimitiveArray.Union(Consts.LibPrimitiveArray).ToArray()), false) > 0;
            }
            // Hide only context-sensitive commands.
            argVisible = !contextSensitive || enabled;
        }
    }

    /// <summary>
    /// Walks every TObjectId enum value and, for each one in objectSet, adds the view's
    /// context-menu object count for that type; the flag is passed through unchanged. For example,
    /// a set holding two types with counts 1 and 0 returns 1, which enables the rotate command.
    /// </summary>
    private static int CountContextMenuObjects(ISCH_GraphicalViewInterface graphicalViewInterface,
        TObjectSet objectSet, bool includeSchematicBlockItems)
    {
        var count = 0;
        foreach (TObjectId objectType in Enum.GetValues(typeof (TObjectId)))
        {
            if (objectSet.ContainsValue(objectType))
            {
                count += graphicalViewInterface.GetState_ContextMenuObjectsCount(objectType,
                    includeSchematicBlockItems);
            }
        }
        return count;
    }


    /// <summary>
    /// Scanning is never offered by this document, whatever the view or parameters.
    /// </summary>
    public void GetState_ScanComponent(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Supported parameters:
    /// "Action":
    ///     - "AllInUnion" - together with "ContextSensitive" = True the command is enabled and visible only if
    ///     it is invoked from a pop up menu and the selected primitive belongs to a union, otherwise it is
    ///     hidden and disabled; without "ContextSensitive" the command is always enabled and visible;
    ///     - parameter is not present in the parameter string (default)- the command is always enabled
    ///     and visible;
    /// </summary>
    public void GetState_Select(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // The out parameters overwrite the caller's ref values, so the result never depends on the
        // incoming enabled or visible state.
        CheckSelectionState(view, parameters, out enabled, out visible);
    }

    /// <summary>
    /// Decides enabled and visible from the view type and the "Action" and "ContextSensitive" state
    /// parameters; the other view types report false for both.
    /// </summary>
    private void CheckSelectionState(IServerDocumentView view, StringBuilder parameters,
        out bool enabled, out bool visible)
    {
        ISCH_GraphicalViewInterface? selectedViewInterface = view as ISCH_GraphicalViewInterface;
        if (selectedViewInterface == null)
        {
            enabled = false;
            visible = false;
            return;
        }

        var parametersString = parameters.ToString();
        var parameterDictionary = ParameterUtils.ParseParametersStateString(parametersString);
        // The action is compared case-insensitively, so "allinunion" also matches; any other
        // action, or none at all, falls to the last branch and enables the command.
        if (parameterDictionary.TryGetValue("Action", out string? action) &&
            action.EqualsIgnoreCase("AllInUnion"))
        {
            // In the context-sensitive case the command starts disabled and is enabled only when a
            // popup hit test resolves to a top-level container.
            if (IsContextSensitive(parametersString))
            {
                enabled = false;
                // A null hit test means there is no object under the popup menu, which leaves the
                // command disabled.
                ISchHitTest? metainfo = selectedViewInterface.GetPopupMenuHitTest();
                if (metainfo != null)
                {
                    // The test runs on the owner top-level container of the hit object, not on the
                    // hit object itself. A nonzero union index on it enables the command.
                    IGraphicalObject? topComplex = GetOwnerTopLevelContainer(metainfo.GetTopObject());
                    if (topComplex is not null)
                    {
                        enabled = topComplex.GetState_UnionIndex() != 0;
                    }
                }
            }
            else
            {
                enabled = true;
            }

            // Hiding follows enabling here, so a context-sensitive AllInUnion entry disappears
            // from the popup instead of showing greyed out.
            visible = enabled;
        }
        else
        {
            enabled = true;
            visible = true;
        }
    }

    public void GetState_SwapSelectedSheetEntrySide(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_SynchronizeHierarchy(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Virtual, unlike most handlers here, so a derived document can report its own state; this
    /// base version disables and hides it.
    /// </summary>
    public virtual void GetState_ToggleComponentDisplayMode(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_ToggleComponentFittedInPhysicalSheet(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Also virtual; the base version keeps hidden-pin toggling disabled and hidden.
    /// </summary>
    public virtual void GetState_ToggleHiddenPins(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_ToggleIOTypeInSelectedSheetSymbol(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_ToggleSelectedSheetEntryIO(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_Undo(IServerDocumentView? view, StringBuilder parameters,
        ref bool enabled, ref bool checkedValue, ref bool visible, StringBuilder caption, StringBuilder image)
    {
        // The caption is cleared first so each branch's Append replaces any previous text instead
        // of adding to it.
        caption.Clear();
        // Provide textual state string indicating if the command can be enabled.
        if (UndoRedo == null || UndoRedo.UndoIsEmpty())
        {
            enabled = false;
            caption.Append(Resources.NothingToUndo);
        }
        else
        {
            // Undo is enabled only while the server module's process depth is below 1. A depth of
            // 1 or more keeps the command disabled and shows the CannotUndo caption.
            enabled = GetServerModule().GetProcessControl().GetProcessDepth() < 1;
            if (enabled)
            {
                caption.Append(Resources.Undo);
            }
            else
            {
                caption.Append(Resources.CannotUndo);
            }
        }
        // Hide only context-sensitive commands.
        visible = !IsContextSensitive(parameters.ToString()) || enabled;
    }

    /// <summary>
    /// Zoom commands on underlined objects are disabled and hidden; zooming to the last view
    /// is disabled while there is no last view
    /// </summary>
    public void GetState_Zoom(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // The state string is parsed once here, but IsContextSensitive later reads the raw string
        // again.
        var stateParams = ParameterUtils.ParseParametersStateString(parameters.ToString());

        // An "Object" value of "Underlined" disables and hides the command for every zoom action.
        if (ParameterUtils.ParameterExistsAndEquals(stateParams, "Object", "Underlined"))
        {
            enabled = false;
            visible = false;
        }
        else
        {
            // A "Last" action is disabled while lastViewRect still equals EmptyLastZoomRectangle.
            // In every other case enabled keeps the caller's incoming value, because this method
            // never sets it to true.
            if (ParameterUtils.ParameterExistsAndEquals(stateParams, "Action", "Last") &&
                GeometryUtils.RectangleEqualRectangle(lastViewRect, RtSchematicExt.EmptyLastZoomRectangle))
            {
                enabled = false;
            }

            visible = !IsContextSensitive(parameters.ToString()) || enabled;
        }
    }

    /// <summary>
    /// Filter examples command is disabled and hidden when working with Schematic doc
    /// </summary>
    public void GetState_FilterExamples(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Select/offset selection commands are hidden and disabled
    /// </summary>
    public void GetState_OffsetSelection(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Set line width (border width for Polygons) in pop up menu of selected objects commands
    /// </summary>
    public void GetState_LineOrBorderWidthSelect(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        //always try to find state of Line width, and if not - check Border width (first try found LINEWIDTH)
        TObjectAttribute[] attrIds = new TObjectAttribute[] {TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_BorderWidth};
        // The order of attrIds matters: an object that can edit both attributes is read through
        // line width, and border width is used only for objects that cannot edit line width.
        GetPolylineAttrSelectState(parameters, ref enabled, ref argChecked, ref visible, attrIds, SizeToString);

        // The list items are added after the state check, because that check reads "_Value_" from
        // the parameters as they arrived. The rewritten string then carries both the original
        // parameters and "_ListItems_" set to CSizeList.
        var oldParameters = parameters.ToString();
        parameters.Clear();
        parameters.Append(ParameterUtils.SetStateParameter(oldParameters, "_ListItems_", CSizeList));
    }

    /// <summary>
    /// Set line style in pop up menu of selected objects commands
    /// </summary>
    public void GetState_LineStyleSelect(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        TObjectAttribute[] attrIds = new TObjectAttribute[] { TObjectAttribute.eObjectAttribute_LineStyle };
        // Line style has a single candidate attribute, so every selected object must be able to
        // edit it or the command is disabled.
        GetPolylineAttrSelectState(parameters, ref enabled, ref argChecked, ref visible, attrIds, LineStyleToString);

        var oldParameters = parameters.ToString();
        parameters.Clear();
        // As with line width, the style list is injected only after the checked state has been
        // worked out from the original parameters.
        parameters.Append(ParameterUtils.SetStateParameter(oldParameters, "_ListItems_", CLineStyleList));
    }

    /// <summary>
    /// util method. Get default state for "Set ... in pop up menu of selected objects" commands
    /// </summary>
    /// <param name="parameters"></param>
    /// <param name="enabled"></param>
    /// <param name="check"></param>
    /// <param name="visible"></param>
    /// <param name="attrIds">list of target atributes</param>
    /// <param name="attributeToString">func for convertion 
    /// "int attribute id" to "string representation of this attribute value"</param>
    private void GetPolylineAttrSelectState(StringBuilder parameters,
        ref bool enabled, ref bool check, ref bool visible, TObjectAttribute[] attrIds,
        Func<int, string> attributeToString)
    {
        // With nothing selected the loop does not run, so the command ends disabled and hidden and
        // check keeps its incoming value.
        ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
        int selectedObjectsCount = selectedObjects.Count();
        enabled = selectedObjectsCount > 0;
        var attrValueString = string.Empty;
        for (int i = 0; i < selectedObjectsCount; i++)
        {
            IGraphicalObject graphicalObject = selectedObjects.At(i);
            // targetAttrId is read only after canEdit is true, so its default of 0 is never passed
            // to GetOrdinalAttribute.
            TObjectAttribute targetAttrId = 0;
            bool canEdit = false;

            foreach (TObjectAttribute attrId in attrIds)
            {
                // The third argument is true when more than one object is selected, so editability
                // is judged in a multi-selection context.
                if (ExploreObjectsImplementation.CanEditAttribute(graphicalObject, attrId, (selectedObjectsCount > 1)))
                {
                    canEdit = true;
                    targetAttrId = attrId;
                    break;
                }
            }

            // One object that can edit none of the listed attributes disables the whole command,
            // and the loop stops at that object.
            if (!canEdit)
            {
                enabled = false;
                break;
            }
            //attribute value for found target attribute id
            int attrVal = ExploreObjects.Instance.GetOrdinalAttribute(graphicalObject, targetAttrId);
            // Values are compared as their string forms produced by attributeToString, not as the
            // raw ordinals.
            var objAttrValueString = attributeToString(attrVal);
            // The first object seeds the common value, and any later object with a different
            // string empties it. For example, strings "A","A" keep "A", while "A","B","A" end as
            // empty.
            if (i > 0)
            {
                if (objAttrValueString != attrValueString)
                {
                    //clear for using default value
                    attrValueString = string.Empty;
                }
            }
            else
            {
                attrValueString = objAttrValueString;
            }
        }
        visible = enabled;
        if (enabled) 
        {
            var args = ParameterUtils.ParseParametersStateString(parameters.ToString());
            // The item is checked only when its "_Value_" parameter equals the common value. With
            // mixed values the common value is empty, so only an empty "_Value_" could match it.
            check = args.TryGetValue("_Value_", out string? value_value) && value_value == attrValueString;
        }
    }

    /// <summary>
    /// Start/End arrows commands have their own special cases
    /// </summary>
    public void GetState_PolylineArrowsAttributes(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Same scheme as GetPolylineAttrSelectState, but over three attributes that together form
        // the arrow setting: start shape, end shape and shape size.
        ISelectedObjects selectedObjects = SchDocument.GetState_SelectedObjects();
        int selectedObjectsCount = selectedObjects.Count();
        enabled = selectedObjectsCount > 0;
        var LinesShape1 = string.Empty;
        var LinesShape2 = string.Empty;
        var LinesShapeSize = string.Empty;
        for (int i = 0; i < selectedObjectsCount; i++)
        {
            IGraphicalObject graphicalObject = selectedObjects.At(i);
            // The && chain short-circuits, so once one attribute cannot be edited the remaining
            // ones of that object are not read, and the loop breaks below.
            if (ProcessAttribute(graphicalObject, TObjectAttribute.eObjectAttribute_StartLineShape, LineShapeToString, i == 0,
                    ref LinesShape1, ref selectedObjectsCount)
                &&
                ProcessAttribute(graphicalObject, TObjectAttribute.eObjectAttribute_EndLineShape, LineShapeToString, i == 0,
                    ref LinesShape2, ref selectedObjectsCount)
                &&
                ProcessAttribute(graphicalObject, TObjectAttribute.eObjectAttribute_LineShapeSize, SizeToString, i == 0,
                    ref LinesShapeSize, ref selectedObjectsCount))
            {
                continue;
            }

            enabled = false;
            break;
        }

        visible = enabled;
        if (enabled)
        {
            var stateParams = ParameterUtils.ParseParametersStateString(parameters.ToString());
            // Each attribute's parameter name comes from ObjectAttributeStringsFilter, indexed by
            // the enum value. The item is checked only when all three parameters exist and equal
            // the common values, so a mixed selection matches no item with non-empty values.
            argChecked = stateParams.TryGetValue(ObjectAttributeStringsFilter[(int)TObjectAttribute.eObjectAttribute_StartLineShape], out var Check) && Check == LinesShape1 &&
                         stateParams.TryGetValue(ObjectAttributeStringsFilter[(int)TObjectAttribute.eObjectAttribute_EndLineShape], out Check) && Check == LinesShape2 &&
                         stateParams.TryGetValue(ObjectAttributeStringsFilter[(int)TObjectAttribute.eObjectAttribute_LineShapeSize], out Check) && Check == LinesShapeSize;
        }
    }

    /// <summary>
    /// One attribute of one selected object, as GetPolylineAttrSelectState reads it: false when the
    /// object cannot edit it; otherwise the first object's value is kept and any other value clears it.
    /// </summary>
    private bool ProcessAttribute(IGraphicalObject graphicalObject, TObjectAttribute attrId, Func<int, string> attributeToString,
        bool isFirst, ref string attrValueString, ref int selectedObjectsCount)
    {
        // The count is passed by ref but only read here, as the multi-selection flag for
        // CanEditAttribute.
        if (!ExploreObjectsImplementation.CanEditAttribute(graphicalObject, attrId, (selectedObjectsCount > 1)))
        {
            return false;
        }
        var objAttrValueString = attributeToString(ExploreObjects.Instance.GetOrdinalAttribute(graphicalObject, attrId));
        // isFirst is true for the first selected object, which seeds the value instead of being
        // compared with it.
        if (isFirst)
        {
            attrValueString = objAttrValueString;
        }
        else if (objAttrValueString != attrValueString)
        {
            attrValueString = string.Empty;
        }
        return true;
    }

    // This handler is overriden in the client document, on the server there is nothing to be done
    public void GetState_PlaceHarnessEntry(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Harness entry placement stays disabled and hidden in this server document for every
        // view.
        enabled = false;
        visible = false;
    }

    // This handler is overriden in the client document, on the server there is nothing to be done
    public void GetState_PlaceSignalHarness(IServerDocumentView view, StringBuilder parameters,
           ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Signal harness placement is likewise disabled and hidden here for every view.
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// This handler is overridden in the client document
    /// There is a support to enable this command on schematic documents, however there was no agreement
    /// on the ways to show it.
    /// </summary>
    public void GetState_LinkDocumentToReleaseVault(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Linking to a release vault is never offered from this base class.
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Check if the release commands are available for the document.
    /// </summary>
    public virtual void GetState_ReleaseDocument(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Avoid showing the commands on the server or in dbench where they cannot function.
        enabled = false;
        // Virtual, so a derived document can enable release; this version keeps it disabled and
        // hidden.
        visible = false;
    }

    /// <summary>
    /// Check if the release commands are available for the document.
    /// </summary>
    public void GetState_ReleaseDocumentToTC2(IServerDocumentView view, StringBuilder parameters, ref bool enabled,
        ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Avoid showing the commands on the server or in dbench where they cannot function.
        enabled = false;
        // Not virtual, so the TC2 release command stays disabled and hidden for every derived
        // document as well.
        visible = false;
    }

    /// <summary>
    /// This object is additionally placeable in pin harness type document, but can be illegal depending
    /// on the loaded license. Hence the command state depends on both document and license. See subclasses for
    /// different states.
    /// </summary>
    public void GetState_PlacePredefinedHarnessConnector(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // The base state is disabled and hidden for all documents handled by this class.
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Only three command names are handled directly; any other name leaves the flags as passed in
    /// before the editability check below.
    /// </summary>
    public virtual void GetCommandState(StringBuilder commandName, StringBuilder parameters,
        IServerDocumentView context, ref bool enabled, ref bool checkedVal, ref bool visible,
        StringBuilder caption, StringBuilder image)
    {
        var commandNameString = commandName.ToString();
        string? cmdName = commandNameString;
        switch (cmdName)
        {
            case "PlaceIntegratedComponent":
                enabled = true;
                visible = true;
                break;

            case "CreateCommentThread":
                GetState_CreateCommentThread(context, parameters, ref enabled, ref checkedVal, ref visible, caption, image);
                break;

            case "PlaceParameterSet":
                enabled = false;
                visible = false;
                break;
        }
        
        // This check runs after the switch, so a read-only document disables every command not
        // listed in NonModifyingCommands, even one enabled above. Visibility is left as set.
        if (!SchDocument.GetState_IsEditable() && !NonModifyingCommands.Contains(commandNameString))
        {
            enabled = false;
        }
    }

    public void GetState_CasualTemplateFeatures(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // The template list is refreshed (argument false) each time this state is queried, and the
        // command is always reported as enabled and visible.
        RefreshTemplatesList(false);
        enabled = true;
        visible = enabled;
    }

    public void GetState_ConfigurationTemplates(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Shown only when templates come from the server; hidden rather than greyed out otherwise.
        enabled = UseTemplatesFromServer();
        visible = enabled;
    }

    public void GetState_UpdateCurrentTemplate(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        // Updating and removing both depend only on whether a template is currently selected.
        enabled = IsTemplateSelected();
        visible = enabled;
    }

    public void GetState_RemoveTemplate(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = IsTemplateSelected();
        visible = enabled;
    }

    /// <summary>
    /// Runs a chain of checks before creating or reopening a thread: view type, project, comment
    /// GUID, offline limit or server availability, saved file, version-control status and document
    /// unique id. A failed check returns without creating anything; only the unsaved and
    /// unversioned cases show a warning.
    /// </summary>
    public void CreateCommentThread(IServerDocumentView? view, StringBuilder parametersString)
    {
        bool CheckOfflineCommentsLimit(string prjGuid)
        {
            var commentService = IoCProvider.Resolve<ICommentService>();
            // Creation is allowed only while the project has fewer than 3 threads by this count;
            // for example, 2 existing threads pass and 3 trigger the limit dialog.
            return commentService.GetCommentThreadsCount(prjGuid, true) < 3;
        }

        ISCH_GraphicalViewInterface? graphicalViewInterface = view as ISCH_GraphicalViewInterface;
        if (graphicalViewInterface is null)
        {
            return;
        }

        var parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());

        // The project is looked up from the document name; a document outside any project gets no
        // comment thread.
        IProject? project = EdpExtenstions.GetProjectByDocumentPath(SchDocument.GetState_DocumentName());
        if (project is null)
        {
            return;
        }
        bool isOfflineComment;
        // The null-forgiving operator assumes a GUID is returned. This path does not check the
        // GUID for null, unlike CanCreateComment.
        var projectGuid = CommentUtils.GetCommentsProjectGUID(project, out isOfflineComment)!;

        if (parameters.TryGetValue("Source", out var source))
        {
            // Analytics are recorded for any "Source" parameter before the availability checks, so
            // they are logged even when creation later stops.
            CommentUtils.TrackPlaceCommentAnalytics(source);
        }

        if (isOfflineComment)
        {
            // Freehand comments skip the offline thread limit, because they reuse an existing
            // thread instead of creating one.
            if (!ParameterUtils.ParameterExistsAndEquals(parameters, "Kind", "Freehand") &&
                !CheckOfflineCommentsLimit(projectGuid))
            {
                CommentUtils.ShowOfflineCommentsLimitExceededDialog();
                return;
            }
        }
        else
        {
            // Projects shared with the user skip this check; others need a working server
            // connection and a comments service.
            if (!project.DM_IsSharedWithMe())
            {
                if (!EDP.Utils.CheckServerConnection() || EDP.Utils.GetDXPServerManager().GetCommentsService() is null)
                {
                    return;
                }
            }
        }

        // The file must exist on disk, because the version-control check and thread creation below
        // both work from the saved file name.
        if (!File.Exists(GetFileName()))
        {
            // doc.FileName is null or empty if we're about to create new thread for a doc from a new project
            DXP.Utils.ShowWarning(Resources.DocumentShouldBeSavedFirst, "");
            return;
        }

        // Without active online synchronization, an online comment requires the file's VCS status
        // values to include vcsCheckedIn.
        if (!project.DM_GetIsActiveOnlineSynchronization() && !isOfflineComment)
        {
            if (!VCS.GlobalVars.VcsManager.GetDocumentStatus(GetFileName()).GetValues().Contains(TVCSStatus.vcsCheckedIn))
            {
                DXP.Utils.ShowWarning(Resources.DocumentIsNotUnderVersionControl, "");
                return;
            }
        }

        // An empty unique id ends the command silently, because threads are created against this
        // id.
        string? documentUniqueId = SchDocument.GetState_UniqueId();
        if (string.IsNullOrEmpty(documentUniqueId))
        {
            return;
        }

        long elapsedMilliseconds;

        if (ParameterUtils.ParameterExistsAndEquals(parameters, "Kind", "Freehand"))
        {
            // When no ThreadId is given, the first active thread found in the document is used; if
            // there is none, the freehand request does nothing.
            if (!parameters.TryGetValue("ThreadId", out var threadId) || string.IsNullOrEmpty(threadId))
            {
                SCHInterfaces.ICommentThread? thread = CommentUtils.FindAnyActiveCommentThread(SchDocument);
                if (thread is not null)
                    threadId = thread.GetThreadId();
            }

            if (!string.IsNullOrEmpty(threadId))
            {
                SetActiveCommentThread(threadId, false);
                StartReviewProcess(projectGuid, this, threadId, parametersString);
            }

            return;
        }

        // Any active thread is cleared before a new one is created, so the new thread is the only
        // active one.
        ClearActiveCommentThread();

        ICommentThreadGraphical? commentThreadGraphical =
            DoCreateCommentThread(graphicalViewInterface, projectGuid, documentUniqueId, out elapsedMilliseconds);

        if (commentThreadGraphical is not null)
        {
            // The reported time adds the creation time from DoCreateCommentThread to the time
            // spent activating the thread. For example, 120 ms plus 30 ms records 150, under a
            // name that ends with GetKind().
            Stopwatch sw = Stopwatch.StartNew();
            SetActiveCommentThread(commentThreadGraphical.GetThreadId(), true);

            Analytics.TrackServerScopeFeature("Performance", "Comment.Place.TimeToSeePopup." + GetKind(),
                (int)(elapsedMilliseconds + sw.ElapsedMilliseconds));
        }
    }

    public void GetState_CreateCommentThread(IServerDocumentView view, StringBuilder parametersString,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
    {
        // Both flags start false, so every early return below leaves the command hidden and
        // disabled.
        enabled = visible = false;

        if (!CanCreateComment(out var project, out var dxpServerManager, out var isOfflineComment))
        {
            return;
        }

        var portal = DXP.GlobalVars.Portal;

        // Offline comments also need the offline-comments setting and use the disconnected cloud
        // icon.
        if (isOfflineComment)
        {
            if (!CommentUtils.GetIsOfflineCommentsAllowed())
            {
                return;
            }

            image.Clear();
            image.Append("CloudComment-Disconnected");
        }
        else if (project.DM_IsSharedWithMe())
        {
            // Shared projects require a logged-in portal; the icon is replaced only when
            // unavailable server actions are not being hidden.
            if (portal is null || !portal.LoggedIn())
            {
                return;
            }

            if (!CommentUtils.HideNonAvailableServerActions)
            {
                image.Clear();
                image.Append("CloudComment");
            }
        }
        else // LOCAL VAULT COMMENT
        {
            // Without a comments service, the command is hidden if an enterprise vault exists or
            // server actions are hidden. Otherwise it needs a logged-in portal and gets the
            // disconnected icon.
            if (dxpServerManager.GetCommentsService() is null)
            {
                if (dxpServerManager.GetEnterpriseVault() is not null || CommentUtils.HideNonAvailableServerActions)
                {
                    return;
                }

                if (portal is null || !portal.LoggedIn())

                {
                    return;
                }

                image.Clear();
                image.Append("CloudComment-Disconnected");
            }
            else if (dxpServerManager.GetEnterpriseVault() is null ||
                     !string.Equals(project.DM_VaultGUID(), dxpServerManager.GetEnterpriseVault().GetVaultGUID(),
                         StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            else if (!CommentUtils.HideNonAvailableServerActions)
            {
                // The icon reflects whether the workspace is currently connected.
                var commentCommand = DXP.Edms.IsConnectedToWorkspace()
                    ? "CloudComment"
                    : "CloudComment-Disconnected";
                image.Clear();
                image.Append(commentCommand);
            }
        }

        enabled = visible = true;
    }

    /// <summary>
    /// Shared precondition for the comment state: commenting must be available, and a server
    /// manager, a project and a non-empty comments project GUID must all exist. The outs are reset
    /// first, so a false result always comes with a null project and manager and offline set to
    /// false.
    /// </summary>
    private bool CanCreateComment(out IProject? project, out IEDMS_DXPServerManager? dxpServerManager,
        out bool isOfflineComment)
    {
        project = null;
        dxpServerManager = null;
        isOfflineComment = false;

        if (!IsCommentingAvailable())
        {
            return false;
        }

        dxpServerManager = EDP.Utils.GetDXPServerManager();
        if (dxpServerManager is null)
        {
            return false;
        }

        project = EdpExtenstions.GetProjectByDocumentPath(SchDocument.GetState_DocumentName());
        if (project is null)
        {
            return false;
        }

        // isOfflineComment is set by this call even when the GUID turns out empty and false is
        // returned.
        var commentsProjectGuid = CommentUtils.GetCommentsProjectGUID(project, out isOfflineComment);

        if (string.IsNullOrEmpty(commentsProjectGuid))
        {
            return false;
        }

        return true;
    }

    // Done in client document
    public void GetState_Export(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_ExportEx(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_Import(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_NetColors(IServerDocumentView view, StringBuilder parameters, ref bool enabled,
        ref bool argChecked,
        ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_SetupPreferences(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    public void GetState_UpdatePartsToLatestRevision(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
    {
        enabled = false;
        visible = false;
    }

    /// <summary>
    /// Opens either a vault datasheet or a document path taken from a component parameter; with no
    /// component at the cursor nothing happens.
    /// </summary>
    public void HelpLink(IServerDocumentView view, StringBuilder parameters)
    {
        ISch_Component? component = GetComponentAtCursor(view);
        if (component is null)
        {
            return;
        }

        var parametersString = parameters.ToString();
        // A datasheet item whose list is not yet downloaded makes this condition false, so it
        // falls through to the parameter-based branch below.
        if (IsItemDataSheet(parametersString) && DatasheetListDownloaded(component))
        {
            int index = GetIndex(parametersString);
            DatasheetVault dataSheet = GetDatasheetParams(component.GetState_ItemGUID(), index);

            // An empty datasheet entry ends the command without trying the parameter-based path.
            if (dataSheet.IsNotEmpty())
            {
                OpenFileFromVault(dataSheet);
                return;
            }
        }
        else if (GetHelpParamNamesFromParameters(parametersString, out var documentParameterName,
                     out _))
        {
            if (string.IsNullOrEmpty(documentParameterName))
            {
                return;
            }

            // The named parameter's text is trimmed and used as the navigation target; a missing
            // parameter or blank text does nothing.
            string? documentPath = component.GetState_SchParameterByName(documentParameterName)?.GetState_Text();
            if (!string.IsNullOrWhiteSpace(documentPath))
            {
                DXP.Utils.DXPNavigateTo(documentPath.Trim());
            }
        }
    }

    private static void OpenFileFromVault(DatasheetVault dataSheet)
    {
        var filesToOpen = GetOpenFileFromVaultParameters(dataSheet);

        // The built parameters are passed by ref to the workspace manager's OpenFileFromVault
        // command.
        DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenFileFromVault", ref filesToOpen, null);
    }

    /// <summary>
    /// Picks one of three item kinds from the parameters: loading placeholder, datasheet entry, or
    /// parameter-based link. visible always ends equal to enabled.
    /// </summary>
    public void GetState_HelpLink(IServerDocumentView view, StringBuilder parameters,
        ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
        StringBuilder image)
    {
        enabled = false;
        visible = false;
        ISch_Component? component = GetComponentAtCursor(view);
        if (component is null)
        {
            return;
        }

        var parametersString = parameters.ToString();

        if (IsItemLoading(parametersString))
        {
            // The loading item stays enabled only until the list is downloaded. Querying its state
            // starts the download, with argument false, when one is needed.
            enabled = IsVaultAvailableForComponent(component) && !DatasheetListDownloaded(component);
            if (enabled && DatasheetListNeedDownload(component))
                DownloadDatasheetLinksFromVault(component, false);
        }
        else if (IsItemDataSheet(parametersString))
        {
            if (DatasheetListDownloaded(component))
            {
                DatasheetVault param = GetDatasheetParams(component.GetState_ItemGUID(),
                    GetIndex(parametersString));
                // Enabled only for a non-empty entry whose file name is not the NoDatasheetsText
                // placeholder, and its caption then becomes the entry's caption.
                enabled = param.IsNotEmpty() && !string.Equals(param.FileName, Resources.NoDatasheetsText);
                if (enabled)
                {
                    caption.Clear();
                    caption.Append(param.Caption);
                }
            }
            else
            {
                // Before the download, datasheet items are enabled whenever the vault is available
                // for the component.
                if (IsVaultAvailableForComponent(component))
                {
                    enabled = true;
                }
            }
        }
        else
        {
            HandleGetStateHelpLinkFromComponentParameters(parametersString, ref enabled, caption,
                component);
        }

        visible = enabled;
    }

    /// <summary>
    /// Enabled only when the document parameter has non-blank text and, if a caption parameter is
    /// named, that parameter's text is also non-blank. The caption parameter's text then replaces
    /// the caption.
    /// </summary>
    private static void HandleGetStateHelpLinkFromComponentParameters(string parametersString,
        ref bool enabled, StringBuilder caption, ISch_Component? component)
    {
        if (!GetHelpParamNamesFromParameters(parametersString, out string? documentParameterName,
                out string? captionParameterName))
        {
            return;
        }

        if (string.IsNullOrEmpty(documentParameterName))
        {
            return;
        }

        ISch_Parameter? documentParameter = component.GetState_SchParameterByName(documentParameterName);
        if (string.IsNullOrWhiteSpace(documentParameter?.GetState_Text()))
        {
            return;
        }

        enabled = true;
        if (!string.IsNullOrEmpty(captionParameterName))
        {
            ISch_Parameter? captionParameter = component.GetState_SchParameterByName(captionParameterName);
            // A caption parameter that is named but blank or missing disables the item, even
            // though the document link itself is valid.
            enabled = !string.IsNullOrWhiteSpace(captionParameter?.GetState_Text());
            if (enabled)
            {
                caption.Clear();
                caption.Append(captionParameter?.GetState_Text());
            }
        }
    }
}
