using System;
using System.Linq;
using System.Text;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Utils.ExploreObjects;
using RT_ClientServerInterface;
using RT_GeometryMaker;
using RT_LogicalDocument;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using Rt_Comments.Interfaces;
using Rt_Schematic;
using SCHInterfaces;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    /// <summary>
    /// A base class uniting unified behavior for server-side schematic documents.
    /// </summary>
    public abstract partial class SchServerDocumentBase : HighlightedDocument, ISCHDocumentCommands, ISCH_DocumentInterface, ICommentedDocument2,
        IReleaseResources, IGeometryExporter, IUndoRedoSupport, IPreviewableDocument, IECO, ISchObjectHighlighter, ILogicalDocument,
        IServerDocumentSaveStatusSupport
    {
        #region Get State methods.
        /// <summary>
        /// Gets the state of the font selection for the reset and load font command.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="useSize">if set to <c>true</c> [use size].</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        private void GetFontSelectState(StringBuilder parameters, bool useSize, out bool enabled)
        {
            // Stays empty unless every selected object whose font can be resolved has the same
            // font name (or the same size when useSize is true).
            var commonSetting = string.Empty;
            ISelectedObjects selObjects = SchDocument.GetState_SelectedObjects();
            // An empty selection disables the command and leaves the reported value empty.
            var count = selObjects.Count();
            enabled = (count > 0);
            if (enabled)
            {
                for (var idx = 0; idx < count; idx++)
                {
                    IGraphicalObject graphObj = selObjects.At(idx);
                    // The third argument tells the check whether more than one object is being
                    // edited at once.
                    if (!ExploreObjectsImplementation.CanEditAttribute(graphObj, TObjectAttribute.eObjectAttribute_FontId, (count > 1)))
                    {
                        // Stopping here keeps whatever common value was gathered from the earlier
                        // objects. Only the enabled flag reflects the failed object.
                        enabled = false; // if one of selected object can't be updated disable command
                        break;
                    }
                    var fontString = ExploreObjectsImplementation.GetStringAttribute(graphObj, TObjectAttribute.eObjectAttribute_FontId);
                    int fontId;
                    // An object whose font string does not resolve to a font id is skipped. It
                    // neither sets nor clears the common value.
                    if (SchDataFontManager.Instance.GetFontIdFromFontProperties(fontString, out fontId))
                    {
                        var size = 0;
                        var lineWidth = 0;
                        var isSizeInPoints = false;
                        var isBold = false;
                        var isItalic = false;
                        var isUnderline = false;
                        var fontName = string.Empty;
                        // All of these outputs are filled in, but only the font name or the size
                        // is used for the comparison.
                        SchDataFontManager.Instance.GetFontSpec(
                            fontId,
                            ref size,
                            ref lineWidth,
                            ref isSizeInPoints,
                            ref isBold,
                            ref isItalic,
                            ref isUnderline,
                            ref fontName);
                        var fontPropertyToCompare = fontName;
                        // Sizes are compared as text. For example, sizes 10, 10 and 12 give "10",
                        // "10" and "12", and the mismatch on the third clears the common value.
                        if (useSize)
                        {
                            fontPropertyToCompare = size.ToString();
                        }

                        // Once the common value is cleared, every later object compares against
                        // the empty string. For sizes 10, 12, 12 the result stays empty even
                        // though the last two match.
                        if (idx > 0)
                        {
                            // The comparison ignores case, so "Arial" and "arial" count as the
                            // same font.
                            if (!string.Equals(fontPropertyToCompare, commonSetting, StringComparison.OrdinalIgnoreCase))
                            {
                                commonSetting = string.Empty;
                            }
                        }
                        else
                        {
                            // The first object seeds the common value. If its font fails to
                            // resolve, no object seeds it, so the result stays empty.
                            commonSetting = fontPropertyToCompare;
                        }
                    }
                }
            }

            // The incoming text is the command's parameter string. It is read before clearing
            // because the result is built from it.
            var caption = parameters.ToString();
            parameters.Clear();
            // The result is the original parameters with "_Value_" set to the common setting. An
            // empty value means the selection is mixed or unresolved.
            parameters.Append(ParameterUtils.SetStateParameter(caption, "_Value_", commonSetting));
        }

        /// <summary>
        /// Gets the state for the "Align objects" command
        /// </summary>
        /// <param name="view">The view on which the command affects</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the command enabled state</param>
        /// <param name="argChecked">Sets the command checked state</param>
        /// <param name="visible">Sets the command visibility state</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_AlignObjects(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Align needs at least one selected object.
            enabled = SchDocument.GetState_SelectedObjects().Count() > 0;          
            // Outside a context menu the command always shows, greyed when disabled. In a context
            // menu it shows only when it can run.
            visible = !IsContextSensitive(parameters.ToString()) || enabled;
        }

        /// <summary>
        /// Gets the state of clear command
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The command parameters</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise</param>
        /// <param name="visible">If false the command will be hidden</param>
        /// <param name="argCaption">Override the caption of the command.</param>
        /// <param name="argImage">Override the icon of the command.</param>
        public void GetState_Clear(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Clear follows the same rule as Align: enabled only with a selection, hidden in a
            // context menu when disabled.
            enabled = SchDocument.GetState_SelectedObjects().Count() > 0;
            visible = !IsContextSensitive(parameters.ToString()) || enabled;
        }

        public void GetState_Copy(IServerDocumentView view, StringBuilder parametersString, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            // Copy follows the same rule: enabled only with a selection, hidden in a context menu
            // when disabled.
            enabled = SchDocument.GetState_SelectedObjects().Count() > 0;
            visible = !IsContextSensitive(parametersString.ToString()) || enabled;
        }

        /// <summary>
        /// GEts the state of the context menu command "Copy Component to Library"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public virtual void GetState_CopyComponentToLibrary(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {            
            // Disabled and hidden here. The method is virtual, so a derived document can turn it
            // on.
            enabled = false;
            visible = false;
        }

        public void GetState_Cut(IServerDocumentView view, StringBuilder parametersString, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            // Cut uses the same selection rule as Copy.
            enabled = SchDocument.GetState_SelectedObjects().Count() > 0;
            visible = !IsContextSensitive(parametersString.ToString()) || enabled;
        }

        /// <summary>
        /// Gets the state of the Desseclect command.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>        
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_Deselect(IServerDocumentView view, StringBuilder parameters, ref bool enabled,
            ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Both enabled and visible come from the shared selection check, not from the
            // parameters directly.
            CheckSelectionState(view, parameters, out enabled, out visible);
        }

        /// <summary>
        /// Gets the state of the command for changing the sheet template.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters to populate to.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public virtual void GetState_ChangeCurrentTemplate(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            var commandParamater = parameters.ToString();
            // The parameters are parsed into a dictionary and written back as a whole at the end,
            // so keys the code does not touch are kept.
            var paramsDictionary = commandParamater.ParseParametersStateString();
            string templateSource;
            // Without a TemplateSource the parameters and the flags are left exactly as passed in.
            if (!paramsDictionary.TryGetValue("TemplateSource", out templateSource))
            {
                return;
            }

            string requestPath;
            // A request without "_Path_" asks whether the template source is usable at all, not
            // for a menu item.
            if (!paramsDictionary.TryGetValue("_Path_", out requestPath))
            {
                // Project and general templates are always offered.
                if (templateSource.EqualsIgnoreCase(TemplateSourceProject)
                    || templateSource.EqualsIgnoreCase(TemplateSourceGeneral))
                {
                    enabled = true;
                    return;
                }
                // Server templates depend on the server setting. Any other source returns leaving
                // enabled unchanged.
                if (templateSource.EqualsIgnoreCase(TemplateSourceServer))
                {
                    enabled = this.UseTemplatesFromServer();
                }
                // This early return leaves the parameter string unmodified.
                return;
            }

            // A request asks for either one item's caption (_GetItem_) or the number of items
            // (_GetCount_). _GetItem_ takes priority when both are present.
            var getCount = paramsDictionary.ContainsKey("_GetCount_");
            if (paramsDictionary.ContainsKey("_GetItem_"))
            {
                // The local list gets the general-folder caption for its last extra entry.
                if (TemplateSourceLocal.Equals(templateSource, StringComparison.OrdinalIgnoreCase))
                {
                    var localTemplateCaption = GetItemCaption(requestPath, this.templatesHolder.LocalTemplatesCount(),
                        i => this.templatesHolder.LocalTemplate(i), Resources.ChangeTemplateCaptionGeneralFolder);
                    // The caption replaces the "_GetItem_" value. For a source that is neither
                    // local nor server, the key keeps its original value.
                    paramsDictionary["_GetItem_"] = localTemplateCaption;
                }
                else if (TemplateSourceServer.Equals(templateSource, StringComparison.OrdinalIgnoreCase))
                {
                    // The server template list is locked while its count and items are read, so
                    // both come from one consistent list. The finally block always releases the
                    // lock, even if building a caption throws.
                    this.templatesHolder.ServerTemplatesLock();
                    try
                    {
                        string serverTemplateCaption = GetItemCaption(requestPath, this.templatesHolder.ServerTemplatesCount(),
                            i => this.templatesHolder.ServerTemplate(i), Resources.ChangeTemplateCaptionGeneralFolder);
                        paramsDictionary["_GetItem_"] = serverTemplateCaption;
                    }
                    finally
                    {
                         this.templatesHolder.ServerTemplatesUnLock();
                    }
                }
            }
            else if (getCount)
            {
                // A count is answered only for the top level, meaning an empty "_Path_". A
                // non-empty path returns without rewriting the parameters.
                if (!string.IsNullOrEmpty(requestPath))
                {
                    return;
                }
                // The template list is refreshed before counting, so the count and the items
                // requested afterwards reflect the current templates.
                this.RefreshTemplatesList(true);
                if (TemplateSourceLocal.Equals(templateSource, StringComparison.OrdinalIgnoreCase))
                {
                        // The "+ 3" covers the three fixed entries that GetItemCaption adds after
                        // the templates: browse, separator and manage folder. For example, 4 local
                        // templates give a count of 7.
                        paramsDictionary["_GetCount_"] = (this.templatesHolder.LocalTemplatesCount() + 3).ToString();
                }
                else if (TemplateSourceServer.Equals(templateSource, StringComparison.OrdinalIgnoreCase))
                {
                    // The server count comes from ServerTemplateFilesCount, not from the
                    // ServerTemplatesCount used for server item captions, and adds no fixed
                    // entries.
                    paramsDictionary["_GetCount_"] = this.templatesHolder.ServerTemplateFilesCount().ToString();
                }
            }
            // The StringBuilder is rewritten in place because the caller reads the answer back
            // from it.
            parameters.Clear();
            parameters.Insert(0, paramsDictionary.JoinParametersIntoString());
        }


        /// <summary>
        /// The sheet style is refreshed before the workspace size is set from it.
        /// </summary>
        protected void PrepareForDrawing()
        {
            SchDocument.Update_SheetStyle();
            SchDocument.SetVirtualWorldToWorkspaceSize();
            SchDocument.SetState_xSizeySize();
        }

        /// <summary>
        /// Maps a menu index to a caption. Indexes below itemsCount are templates, followed by
        /// three fixed entries.
        /// </summary>
        private static string GetItemCaption(string itemPath, int itemsCount, Func<int, ITemplateInfo> getTemplateFunc, String manageFolderCaption)
        {
            int index;
            // A path that is not an integer yields an empty caption.
            if (!int.TryParse(itemPath, out index))
            {
                return String.Empty;
            }

            if (index < itemsCount)
            {
                return getTemplateFunc.Invoke(index).GetTemplateCaption();
            }

            // With itemsCount 5, index "5" maps to 0 (browse), "6" to 1 (separator), "7" to 2
            // (manage folder), and "8" or more to an empty string.
            index -= itemsCount;
            switch (index)
            {
                //Browse for any template file...
                case 0:
                    // A different browse caption is shown when there are no templates to list.
                    if (itemsCount != 0)
                    {
                        return Resources.ChangeTemplateCaptionBrowse;
                    }
                    return Resources.ChangeTemplateCaptionBrowseEmpty;
                //Separator
                case 1:
                    // "-" is the item text used for a separator line.
                    return "-";
                //Manage all templates in the templates folder...
                case 2:
                    return manageFolderCaption;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Gets the state of the Change Object command.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>        
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_ChangeObject(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Always disabled and hidden in this base class.
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the Change Single Object command.
        /// </summary>
        /// <remarks>
        /// At this stage, combines Edit Properties command.
        /// </remarks>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="caption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public virtual void GetState_ChangeSingleObject(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder argImage)
        {
            // A view that is not a schematic graphical view gets no answer. All flags and the
            // caption stay as passed in.
            var graphicalViewInterface = view as ISCH_GraphicalViewInterface;
            if (null == graphicalViewInterface)
            {
                return;
            }

            var commandParamater = parameters.ToString();
            var paramsDictionary = commandParamater.ParseParametersStateString();
            string action;
            if (!paramsDictionary.TryGetValue("Action", out action))
            {
                // A missing Action is treated as empty, which takes the generic
                // component-properties caption and leaves the command disabled.
                action = string.Empty;
            }

            // A caption supplied by the caller is kept. A default caption is added only when none
            // is given.
            if (0 == caption.Length)
            {
                // StartsWith is used here, while the enabled check below uses an exact match. An
                // action that only starts with this text gets the supplier-links caption but is
                // not enabled by that branch.
                if (action.StartsWithIgnoreCase("EditComponentSupplierLinks"))
                {
                    caption.Append(Resources.SupplierLinks);
                }
                else if (action.EqualsIgnoreCase("EditProperties"))
                {
                    //Does not pops up edit dialog in other mode (~7136).
                    caption.Append(Resources.Properties);
                }
                else
                {
                    caption.Append(Resources.ComponentProperties);
                }
            }

            //Because this command has no Server and no CObjects "EditTextInPlaceOrProperties" version we should disable it otherwise call of this command throws exception.
            enabled = !IsFunctionalityLicenseLevelViewer() &&
                      (
                          (action.EqualsIgnoreCase("EditTextInPlaceOrProperties") && (SchDocument.GetState_SelectedObjects().Count() == 1 ))
                          || (action.EqualsIgnoreCase("EditComponentSupplierLinks") && !IoCProvider.Resolve<ISystemFeatures>().VaultOnlyLibraries())
                          || action.EqualsIgnoreCase("EditProperties"));

            // When no client is registered the supplier-links command stays visible. It is hidden
            // only when in-development features are accessible.
            IClient client = IoCProvider.ResolveOptional<IClient>();                       
            visible = !action.EqualsIgnoreCase("EditComponentSupplierLinks") || !(client?.GetState_AccessFeaturesInDevelopment() ?? false);
            
            // Pop up dropdown menu if there is nothing selected on the sheet.
            if (!IsContextSensitive(commandParamater))
            {
                return;
            }

            // Get enabled state from context menu objects.
            if (enabled)
            {
                if (action.EqualsIgnoreCase("EditComponentSupplierLinks"))
                {
                    string objects;
                    // With Object=Selected the current selection is checked. Otherwise the objects
                    // under the context menu are hit-tested.
                    if (paramsDictionary.TryGetValue("Object", out objects) && objects.EqualsIgnoreCase("Selected"))
                    {
                        // A selection of any size other than one returns here. Enabled and visible
                        // keep the values set above, and the closing visible = enabled is skipped.
                        if (SchDocument.GetState_SelectedObjects().Count() != 1)
                        {
                            return;
                        }
                        SafeInterfaceList schObjects = new SafeInterfaceList();
                        SchDocument.GetState_SelectedObjects().GetState(schObjects);
                        // A first item that is not an ISchComponent counts as not unmanaged, which
                        // disables the command.
                        enabled = IsUnmanagedSchComponent(schObjects.Get_ISafeInterfaceList(0) as ISchComponent);
                        if (!enabled)
                        {
                            // Returning here also skips visible = enabled. Visible keeps the value
                            // set above.
                            return;
                        }
                    }
                    else
                    {
                        enabled = HasUnmanagedContextMenuSchComponent(view);
                    }
                }
                else
                {
                    // The third argument to CountContextMenuObjects is false. The object set is
                    // the union of all the listed primitive arrays.
                    enabled = CountContextMenuObjects(graphicalViewInterface,
                        new TObjectSet(Consts.SchPrimitiveArray
                            .Union(Consts.WirPrimitiveArray)
                            .Union(Consts.LdrPrimitiveArray)
                            .Union(Consts.LibPrimitiveArray)
                            .Union(Consts.HarnessLibPrimitiveArray)
                            .Union(Consts.ElectronicsSystemDesignPrimitiveArray)
                            .ToArray()), false) > 0;
                }
            }

            // In a context menu the command is shown only when it can run.
            visible = enabled;
        }

        /// <summary>
        /// A component is unmanaged only when its vault, item and revision GUIDs are all empty. A
        /// null component is never unmanaged.
        /// </summary>
        private static bool IsUnmanagedSchComponent(ISchComponent schComponent)
        {
            return null != schComponent && schComponent.GetState_VaultGUID().Length == 0
                   && schComponent.GetState_ItemGUID().Length == 0 
                   && schComponent.GetState_RevisionGUID().Length == 0;
        }

        private bool HasUnmanagedContextMenuSchComponent(IServerDocumentView view)
        {
            ISchHitTest hitTest = this.HitTestForUnmanagedSchComponents(view);
            // A null hit test gives null from the comparison, which counts as false.
            return hitTest?.HitObjectsCount() > 0;
        }

        /// <summary>
        /// Gets the state of the Choose Component Alternate Part command.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>        
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_ChooseComponentAlternatePart(IServerDocumentView view,
            StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption,
            StringBuilder argImage)
        {
            // Always disabled and hidden in this base class.
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "Collapse RTF Link".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>        
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_CollapseRTFLink(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "Refresh RTF Link".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>        
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_RefreshRTFLink(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "Component Variant".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_ComponentVariant(IServerDocumentView view, StringBuilder parameters, ref bool enabled, 
            ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "CreateSheetFromSheetSymbol"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_CreateSheetFromSheetSymbol(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "CreateSheetSymbolFromSheet"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_CreateSheetSymbolFromSheet(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command CrossProbeChoose.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="checkedValue">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_CrossProbeChoose(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool checkedValue, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            var paramString = parameters.ToString();
            var paramsDictionary = paramString.ParseParametersStateString();
            var isContextSensitive = IsContextSensitive(paramString);
            string action;
            if (!paramsDictionary.TryGetValue("Action", out action))
            {
                action = string.Empty;
            }
            var isCrossSelect = action.EqualsIgnoreCase("CrossSelect");

            var isGraphicalView = view as ISCH_GraphicalViewInterface != null;
            // This is true only for a graphical view that has at least one parameter object under
            // the context menu. Any other view gives null, which counts as false.
            var isContextMenuObjectExists = (view as ISCH_GraphicalViewInterface)?.GetState_ContextMenuObjectsCount(TObjectId.eParameter, false) > 0;
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            // The command needs a focused project, and a device sheet project does not qualify.
            enabled = workspace?.DM_FocusedProject()!=null
                && !(workspace.DM_FocusedProject().DM_ObjectKind() == TWorkspaceObjectId.eWorkspaceDeviceSheetProject);

            // CrossSelect is further limited to a context menu on a graphical view with parameter
            // objects under it.
            if (enabled & isCrossSelect)
            {
                //21084 Change CrossSelect context menu item to "Cross Select"
                enabled = isGraphicalView && isContextMenuObjectExists && isContextSensitive;
            }

            // ToggleFastCrossSelect reports only its checked state and stays hidden and disabled
            // whatever the checks above decided. Without the server module, checked is left as
            // passed in.
            if (paramsDictionary.TryGetValue("Action", out action) && action.EqualsIgnoreCase("ToggleFastCrossSelect"))
            {
                 ISCHServerInterface serverModule = GetServerModule() as ISCHServerInterface;
                if (serverModule != null)
                {
                    checkedValue = serverModule.GetState_CanFastCrossSelect_Emit();
                }
                   
                enabled = false;
                visible = false;
                return;
            }            
            // Cross-probe items are shown only outside a context menu. Inside a context menu this
            // method always hides them, including CrossSelect.
            visible = ((!isContextSensitive) && enabled);
        }

        /// <summary>
        /// Gets the state of the context menu command "CrossReference".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_CrossReference(IServerDocumentView view, StringBuilder parameters, ref bool enabled, 
            ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }
        
        /// <summary>
        /// Gets the state of the context menu command PlaceReuseBlock.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false, the command is not visible.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceReuseBlock(IServerDocumentView view, System.Text.StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, System.Text.StringBuilder argCaption, System.Text.StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }
        
        /// <summary>
        /// Gets the state of the command PlaceSubcircuit.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false, the command is not visible.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceSubcircuit(IServerDocumentView view, System.Text.StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, System.Text.StringBuilder argCaption, System.Text.StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command DownHierarchy.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false, the command is not visible.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_DownHierarchy(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command DocumentPreferences
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_DocumentPreferences(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            string action;
            // Only the ProjectSystemParameters action is handled here. Any other action leaves all
            // flags as passed in.
            if (parameters.ToString().ParseParametersStateString().TryGetValue("Action", out action) && 
                action.EqualsIgnoreCase("ProjectSystemParameters"))
            {
                //Not provided by schematic.
                enabled = false;
                visible = false;
            }
        }

        /// <summary>
        /// Gets the state of the command Drag.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_Drag(IServerDocumentView view, StringBuilder parameters, ref bool enabled,
            ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            var paramsString = parameters.ToString();
            var paramsDictionary = paramsString.ParseParametersStateString();
            string action;
            // Dragging the selection needs at least one selected object. Every other drag action
            // is always enabled.
            if (paramsDictionary.TryGetValue("Action", out action) && action.EqualsIgnoreCase("SelectedObjects"))
            {
                enabled = SchDocument.GetState_SelectedObjects().Count() > 0;
            }
            else
            {
                enabled = true;
            }

            // Outside a context menu the command always shows. Inside one it shows only when
            // enabled.
            visible = ((!IsContextSensitive(paramsString)) || enabled);
        }

        /// <summary>
        /// Gets the state of the Filter Select command.
        /// </summary>
        /// <param name="view">The view which initiated the command.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">if set to <c>true</c> the option can be selected.</param>
        /// <param name="argChecked">if set to <c>true</c> the option if is checked.</param>
        /// <param name="visible">if set to <c>true</c> the option is visible.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="image">The image.</param>
        public void GetState_FilterSelect(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            // The caption goes through a string because the shared filter routine takes it by ref.
            // The result is copied back into the builder.
            var captionString = caption.ToString();
            Document_FilterSelect(GetFilterView(), parameters.ToString(), ref enabled, ref argChecked, ref visible,
                ref captionString);
            caption.Clear();
            caption.Append(captionString);
        }

        /// <summary>
        /// Gets the state for the "Find text" command
        /// </summary>
        /// <param name="view">The view for which to get the command state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_FindText(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Find text is always available, even on an empty sheet.
            enabled = true;
            visible = true;
        }

        public void GetState_IncrementComponentPartNumber(IServerDocumentView view,
            StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption,
            StringBuilder argImage)
        {
            // Always disabled and hidden in this base class.
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "ManageUnions".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_ManageUnions(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "MirrorSelectedSheetSymbol"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_MirrorSelectedSheetSymbol(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "MoveSelectedObjects",
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters string of the command.</param>
        /// <param name="enabled">Sets the enabled state of the command.</param>
        /// <param name="argChecked">Sets the checked state of the command.</param>
        /// <param name="visible">Sets the visibility state of the command.</param>
        /// <param name="argCaption">Sets the caption to display.</param>
        /// <param name="argImage">Sets the image to display.</param>
        public void GetState_MoveSelectedObjects(IServerDocumentView view, StringBuilder parameters, 
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            //In Melnotro schematic editor, this command works in the context menu only, 
            //so it is not available in schematic editor for the editing from toolbar and main menu in CRL open.
            enabled = false;
            // Disabled and hidden for the toolbar and the main menu as well.
            visible = false;
        }

        public virtual void GetState_NextComponentPart(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Disabled and hidden here. The method is virtual, so a derived document can turn it
            // on.
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "Open URL"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_OpenURL(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_Paste(IServerDocumentView view, StringBuilder parametersString, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            // Without a clipboard-capable server module no flag is changed.
            var client = GetServerModule() as ISchClipboard;
            if (null == client)
            {
                return;
            }
            var paramsString = parametersString.ToString();
            var parameters = paramsString.ParseParametersStateString();
            // Rubber stamp needs a graphical view, a selection, and no rubber stamp already in
            // progress.
            if (parameters.ParameterExistsAndEquals("Action", "RubberStamp"))
            {
                enabled = view is ISCH_GraphicalViewInterface
                    && (this.SchDocument.GetState_SelectedObjects().Count() > 0) && !client.InRubberStampMode();
            }
            else
            {
                // Ordinary paste is enabled whenever the clipboard module reports something to
                // paste.
                enabled = !client.NothingToPaste(this, true, false);
            }

            // In a context menu the command is hidden when disabled.
            visible = (!IsContextSensitive(paramsString) || enabled);
        }

        public void GetState_PlaceBlanket(IServerDocumentView view, StringBuilder parametersString,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceBus.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceBus(IServerDocumentView view, StringBuilder parameters, ref bool enabled,
            ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceBusEntry.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceBusEntry(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        public void GetState_PlaceCompileMask(IServerDocumentView view, StringBuilder parametersString,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public void GetState_PlaceDifferentialPair(IServerDocumentView view, StringBuilder parametersString,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "PlaceHarnessConnector".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceHarnessConnector(IServerDocumentView view, StringBuilder parameters, ref bool enabled, 
            ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceNetLabel.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceNetLabel(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceNoERC.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceNoERC(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceCrossSheetConnector.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceCrossSheetConnector(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }
        
        /// <summary>
        /// Gets the state of the command PlacePart.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="argVisible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlacePart(IServerDocumentView view, StringBuilder parameters, ref bool enabled,
            ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Only enabled is set. Visible and checked are left as the caller passed them.
            enabled = true;
        }

        /// <summary>
        /// Gets the state of the command PlacePort.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlacePort(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlacePowerPort.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlacePowerPort(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceHarnessSplice.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public virtual void GetState_PlaceHarnessSplice(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceSheetEntry.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceSheetEntry(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        public void GetState_PlaceSheetSymbol(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the command PlaceWire.
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">Whether this command can be executed or not.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_PlaceWire(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_PreviousComponentPart(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImage)
        {
            // Only enabled is set. Visibility is left to the caller. The method is virtual, so
            // derived documents can override it.
            enabled = false;
        }
        
        /// <summary>
        /// Gets the state of the context menu command "Redo"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="caption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_Redo(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, 
            ref bool visible, StringBuilder caption, StringBuilder argImage)
        {
            // The caption is always replaced, so it reports nothing to redo, redo, or cannot redo.
            caption.Clear();
            // With no undo/redo store, redo is treated as empty.
            if (null == this.UndoRedo || this.UndoRedo.RedoIsEmpty())
            {
                enabled = false;
                caption.Append(Resources.NothingToRedo);
            }
            else
            {
                // Redo is allowed only when no server process is running, that is, when the
                // process depth is 0.
                enabled = GetServerModule().GetProcessControl().GetProcessDepth() < 1;
                if (enabled)
                {
                    caption.Append(Resources.Redo);
                }
                else
                {
                    caption.Append(Resources.CannotRedo);
                }
            }
			
            // In a context menu redo is hidden unless it can run. Elsewhere it shows with its
            // explanatory caption.
            visible = !IsContextSensitive(parameters.ToString()) || enabled;
        }
        
        /// <summary>
        /// Gets the state of the context menu command "RefactorSheetSymbol"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_RefactorSheetSymbol(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "RefactorSubcirtuit".
        /// </summary>
        /// <param name="view">The view requesting the state.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="enabled">This should be set to true if this command can be executed, false otherwise.</param>
        /// <param name="argChecked">This should be set to true if the command appears checked, false otherwise.</param>
        /// <param name="visible">If set to false the command will be hidden.</param>
        /// <param name="argCaption">The command's caption.</param>
        /// <param name="argImage">The command's image.</param>
        public void GetState_RefactorSubcircuit(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "RenameSheetSymbolFileName"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_RenameSheetSymbolFileName(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Gets the state of the context menu command "ReverseSelectedSheetEntryOrder"
        /// </summary>
        /// <param name="view">The view requesting the state</param>
        /// <param name="parameters">The parameters string of the command</param>
        /// <param name="enabled">Sets the enabled state of the command</param>
        /// <param name="argChecked">Sets the checked state of the command</param>
        /// <param name="visible">Sets the visibility state of the command</param>
        /// <param name="argCaption">Sets the caption to display</param>
        /// <param name="argImage">Sets the image to display</param>
        public void GetState_ReverseSelectedSheetEntryOrder(IServerDocumentView view, StringBuilder parameters,
            ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = false;
            visible = false;
        }

        #endregion
    }
}
