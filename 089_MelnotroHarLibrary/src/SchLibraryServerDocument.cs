/*
 * Implements the server document for a schematic symbol library. It loads and saves the library
 * file and handles library-editor commands: component navigation, renaming, creation, deletion,
 * copying or moving between libraries, parts, display modes, pins, IEEE symbols and reports. Each
 * command's enabled, visible and caption state is reported through a matching GetState_ method.
 * All work goes through the SchLibrary view of the document model and its current component.
 * Whole-library reads and writes are bracketed by TransferComponentsPrimitivesBackFromEditor and
 * TransferComponentsPrimitivesToEditor, and single-component edits by BEGINMODIFY and ENDMODIFY
 * broadcasts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Har.Base;
using Melnotro.Har.Library.Properties;
using Melnotro.Har.LibraryInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.CommandTypes;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Artist.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Library;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.ObjectSelector;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Compatibility;
using Melnotro.Sch.Layer2Base.PrintDoc;
using DXP;
using PI;
using PR;
using Rt_Schematic;
using Rt_Supplier;
using RT_Workspace;
using rt_basic;
using RT_AnalyticsSch;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using RT_SchDataModel;
using RT_SupplierManager;
using Melnotro.Har.LibraryInterfaces.Compatibility;
using Melnotro.Dxp.Classes;
using Melnotro.Sch.DataModel.SchClipboard;
using Melnotro.Sch.DataModel.Utils.ManufacturerPartView;

using RT_SupplyChain;
using RT_SafeInterfaceList;
using SchServer;
using SCHInterfaces;
using RT_Workspace.DragDrop;
using Melnotro.Edp.Classes.Utils.Assert;
using DXP.GenericRegistration.Interfaces;
using Melnotro.Sch.Base.Utils.Environment;
using Rt_EDesignData;
using Add_VC_FileToolsManager;
using Melnotro.Har.Serializer.FileFormat;
using Melnotro.Sch.Base.Utils.Trace;
using RT_EdmsDragDrop;
using RT_FileToolsInterface;
using RT_Library;
using Rt_EDMS;
using Consts = Rt_Schematic.Consts;

namespace Melnotro.Har.Library
{
    /// <summary>
    /// Besides the library editor, the class serves supplier drag-drop targets through
    /// ISupplierLinkDocument and ISupplyChainSupplierLinkDocument, and vault item data through
    /// IFreeBinaryDocument. The vault members read and write GUIDs on the library, and on its
    /// component when it holds exactly one. Subclasses can change the component type through
    /// LibraryComponentType and LibraryComponentTypeSet, and the file format through
    /// LoadLibraryFile and SaveLibraryFile.
    /// </summary>
    public class SchLibraryServerDocument : HarnessServerDocumentBase, ISCHLibrary_DocumentInterface, ISCH_DocumentInterface, ISupplierLinkDocument, ISupplyChainSupplierLinkDocument, IFreeBinaryDocument
    {
        #region Properties

        /// <summary>
        /// Format text that the base class shows for this document type, read from the library
        /// resources.
        /// </summary>
        protected override string LoadFormatDescription => Resources.ServerDocumentFileDescriptionLibraryExt;

        /// <summary>
        /// Typed view of the base document model. The as cast yields null when the model does not
        /// implement ISchLib, which InvalidLibraryEditorOperation checks before most commands use
        /// it. Every access re-reads SchDocument, so there is no cached copy to keep in step.
        /// </summary>
        public ISchLib SchLibrary => SchDocument as ISchLib;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Sets both mode flags on the library before any view is created. Single-component mode
        /// holds for a fileless file model. Simple design mode holds in that case and also for any
        /// fileless-editing document, so single-component mode implies simple design mode. Many
        /// GetState_ handlers below hide commands in simple design mode.
        /// </summary>
        public SchLibraryServerDocument(IServerModule serverModule, Melnotro.Sch.Interfaces.Compilation.IHarnessChangesWatcher harnessChangesWatcher, RT_SchDataModel.IHarnessCoreHelper harnessHelper, Melnotro.Sch.Base.Settings.TemplatesHolder templatesHolder, string kind, string fileName, TObjectId schDocumentId = TObjectId.eSchLib)
            : base(serverModule, harnessChangesWatcher, harnessHelper, templatesHolder, kind, fileName, schDocumentId)
        {
            //FileLess editing fileless document is also fileless component.
            bool isSingleComponentMode = Melnotro.Sch.DataModel.Utils.EdmsUtils.IsFileLessFileModel(fileName);
            SchLibrary.SetState_IsSingleComponentMode(isSingleComponentMode);

            bool isSimpleDesignMode = isSingleComponentMode || DXP.Edms.IsDocumentFileLessEditing(fileName);
            SchLibrary.SetState_IsSimpleDesignMode(isSimpleDesignMode);

            // The panel view is added before the document-created notification is sent and before
            // drawing is prepared. GetLibraryPanel later finds it by scanning views for
            // ISCHLibraryPanel_ViewInterface, and the component navigation, selection and copy
            // commands depend on that.
            IServerDocumentView librarayPanelView = harnessHelper.CreateHarnessLibraryPanelView(this);
            AddView(librarayPanelView);
            SendDocumentCreatedNotification();
            PrepareForDrawing();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The editor view is built by the harness helper from the same model cast to
        /// ISch_Document. The as cast to IServerDocumentViewWithWidgets yields null if the helper
        /// returns another view type.
        /// </summary>
        protected override IServerDocumentViewWithWidgets CreateEditorView()
        {
            return HarnessHelper.CreateHarnessLibraryDocumentView(this, SchDocument as ISch_Document) as IServerDocumentViewWithWidgets;
        }

        /// <summary>
        /// Adds a part to the current component. The BEGINMODIFY/ENDMODIFY pair is sent in
        /// try/finally, so listeners receive the end message even if adding the part throws.
        /// Afterwards the editor zooms to the fixed empty-component rectangle. GetCommandState
        /// disables and hides this command.
        /// </summary>
        public override void AddComponentPart(IServerDocumentView view, StringBuilder parameters)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            RobotManager.SendMessage(SchLibrary.GetState_CurrentSchComponent(), Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, null);
            try
            {
                SchLibrary.SetState_CurrentSchComponentAddPart();
            }
            finally
            {
                RobotManager.SendMessage(SchLibrary.GetState_CurrentSchComponent(), Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, null);
            }

            SchLibrary.GetState_ViewNotifier().Notify_ZoomOnRectangle(RtSchematicExt.EmptyComponentZoomRectangle);
        }

        /// <summary>
        /// Renames the current component. With both Name and NewName given, it works without
        /// dialogs: the component called Name becomes current, and the rename is dropped if NewName
        /// is taken. Otherwise the user is prompted, starting from the current library reference
        /// with a 255-character limit, and a name owned by another component is refused with an
        /// error.
        /// </summary>
        public override void ChangeComponentName(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());

            string currentName;
            // A missing Name leaves currentName null, which sends control into the interactive
            // branch below even when NewName is present.
            parameters.TryGetValue("Name", out currentName);

            string newName;
            if (!parameters.TryGetValue("NewName", out newName) || string.IsNullOrEmpty(currentName))
            {
                newName = SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
                if (!SchDataModel.Instance.Helper.GetShortTextProperties_GetShortString(ref newName,
                                                                               "Rename Component",
                                                                               "Design Item ID",
                                                                               255,
                                                                               TUpperLowerCase.upperLowerCase))
                {
                    return;
                }

                // Keeping the same name is allowed here: the lookup returns the current component
                // itself, which the second test lets through, so confirming an unchanged name
                // simply writes it again.
                SCHInterfaces.ISchComponent existingComponent = SchLibrary.GetState_ComponentByLibRef(newName);
                if (existingComponent != null && existingComponent != SchLibrary.GetState_CurrentSchComponent())
                {
                    Utils.ShowError("Component Library Ref [" + newName + "] is already used", string.Empty);
                    return;
                }
            }
            else
            {
                SetCurrentComponentTo(currentName);
                // In the silent branch, any existing component called NewName blocks the rename,
                // including the current one. Renaming to the same name is therefore a no-op with
                // no message.
                if (SchLibrary.GetState_ComponentByLibRef(newName) != null)
                {
                    return;
                }
            }

            // The modify broadcasts bracket only the name change. They are sent for the component
            // that is current after SetCurrentComponentTo above.
            RobotManager.SendMessage(SchLibrary.GetState_CurrentSchComponent(), Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, null);
            try
            {
                SchLibrary.GetState_CurrentSchComponent().SetState_LibReference(newName);
            }
            finally
            {
                RobotManager.SendMessage(SchLibrary.GetState_CurrentSchComponent(), Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, null);
            }
        }

        /// <summary>
        /// Does nothing; GetState_ChangeCurrentTemplate sets visible to false for this command.
        /// </summary>
        public override void ChangeCurrentTemplate(IServerDocumentView view, StringBuilder parametersStr)
        {
        }

        /// <summary>
        /// Dispatches on parameters. A RunComponentDialog key, with any value, opens the part
        /// editor in the library panel. Action=EditComponentSupplierLinks, compared ordinally and
        /// case-sensitively, edits the supplier links of the current component. Anything else goes
        /// to the base handler. GetState_ChangeSingleObject tests the same keys but requires
        /// RunComponentDialog to equal true and compares Action ignoring case.
        /// </summary>
        public override void ChangeSingleObject(IServerDocumentView view, StringBuilder parametersStr)
        {
            // is it from the double-click on Library or from the Library? Need to know, because there is in Schematic Editor the same command, but should be done completely differently
            Dictionary<string, string> paramsDict = ParameterUtils.ParseParametersStateString(parametersStr.ToString());

            if (paramsDict.ContainsKey("RunComponentDialog"))
            {
                GetLibraryPanel().EditPart();
            }
            else if (paramsDict.TryGetValue("Action", out var action) && string.Equals(action, "EditComponentSupplierLinks"))
            {
                // Supplier-link editing works on the library model, so the editor's primitives are
                // transferred back first and handed back afterwards. A full update then redraws
                // any change.
                SchLibrary.TransferComponentsPrimitivesBackFromEditor();
                ISchComponent component = SchLibrary.GetState_CurrentSchComponent();
                EditComponentSupplierLinks(component as ISupplierLinksOwner);
                SchLibrary.TransferComponentsPrimitivesToEditor();
                SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
            }
            else
            {
                base.ChangeSingleObject(view, parametersStr);
            }
        }

        /// <summary>
        /// Runs the library rule checker over the whole library. The checker is set up from the
        /// command string when SetState_FromParameters accepts it, otherwise from the user through
        /// Import_FromUser; if both fail, nothing runs. The outcome is appended to the caller's
        /// StringBuilder as |Result=True or |Result=False, so a scripted caller can read it back.
        /// </summary>
        public override void ComponentRuleCheck(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            // The using block disposes the ComWrapper, releasing the checker after the run.
            // Primitives are transferred back before the checker reads the library and are
            // returned in finally, even if the run throws.
            using (ComWrapper<ISch_LibraryRuleChecker> ruleChecker = new ComWrapper<ISch_LibraryRuleChecker>(SchDataModel.Instance.Helper.SchLib_LibraryRuleChecker_Create(SchLibrary as ISch_Lib)))
            {
                bool runValue = false;
                SchLibrary.TransferComponentsPrimitivesBackFromEditor();
                try
                {
                    if (ruleChecker.Value.SetState_FromParameters(parametersStr.ToString()) || ruleChecker.Value.Import_FromUser())
                    {
                        ruleChecker.Value.Run();
                        runValue = true;
                    }

                    // bool.ToString gives True or False with a capital first letter, and that is
                    // the text that lands after Result=.
                    string result = runValue.ToString();
                    parametersStr.Append($"|Result={result}");

                }
                finally
                {
                    SchLibrary.TransferComponentsPrimitivesToEditor();
                }
            }
        }

        /// <summary>
        /// A null parameters builder becomes an empty string, so CreateNewComponent finds no Name
        /// and opens the naming dialog. If the user cancels, no component is made, but the zoom
        /// still runs.
        /// </summary>
        public override void CreateComponent(IServerDocumentView view, StringBuilder parameters)
        {
            string newComponentDetails = parameters != null ? parameters.ToString() : null;
            if (newComponentDetails == null)
                newComponentDetails = string.Empty;
            CreateNewComponent(newComponentDetails);
            SchLibrary.GetState_ViewNotifier().Notify_ZoomOnRectangle(RtSchematicExt.EmptyComponentZoomRectangle);
        }

        /// <summary>
        /// Deletes the current component, or the one named by Name, after a yes/no confirmation
        /// unless a NoDialog key is present. A library holding exactly one component is left
        /// untouched. The component's registration is cancelled only after navigation has made some
        /// other component current. If no other component could be made current, nothing is
        /// removed.
        /// </summary>
        public override void DeleteComponentFromLibrary(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            // parametersStr may be null. MoveComponentToLibrary and ComponentDisplayMode_Remove
            // pass null, which parses as an empty set, so those callers get the confirmation
            // dialog.
            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr?.ToString() ?? string.Empty);

            string newComponentName;
            if (parameters.TryGetValue("Name", out newComponentName))
            {
                // A Name that matches no component leaves the current component unchanged, so the
                // deletion then applies to whatever was current.
                SetCurrentComponentTo(newComponentName);
            }

            bool noDialog = parameters.ContainsKey("NoDialog");
            if (!noDialog)
            {
                if (!Utils.ConfirmNoYes($"Delete component [{SchLibrary.GetState_CurrentSchComponent().GetState_LibReference()}] \n From Library [{Path.GetFileNameWithoutExtension(GetFileName())}]"))
                {
                    return;
                }
            }

            // A local function rather than a stored value: it counts the top-level components of
            // LibraryComponentTypeSet at the time of the call. A count of 1 means only the
            // component about to be deleted remains.
            bool LibraryIsEmpty() => SchLibrary.GetObjects<ISchComponent>(TLookupDepth.ldeChild, LibraryComponentTypeSet()).Count() == 1;

            if (LibraryIsEmpty())
            {
                return;
            }

            // Captured before navigation so each following test can see whether the current
            // component has moved off it. Next is tried first; Previous, First and Last run only
            // while the earlier steps have left this same component current.
            ISchComponent schComponent = SchLibrary.GetState_CurrentSchComponent();

            if (SchLibrary.GetState_CurrentSchComponent() == schComponent)
            {
                NextComponentLibraryEditor(view, null);
            }
            if (SchLibrary.GetState_CurrentSchComponent() == schComponent)
            {
                PreviousComponentLibraryEditor(view, null);
            }

            if (SchLibrary.GetState_CurrentSchComponent() == schComponent)
            {
                FirstComponentLibraryEditor(view, null);
            }

            if (SchLibrary.GetState_CurrentSchComponent() == schComponent)
            {
                LastComponentLibraryEditor(view, null);
            }

            // This final test turns a failed navigation into a silent no-op. After the
            // registration is cancelled, the view is auto-zoomed on the component that is now
            // current.
            if (SchLibrary.GetState_CurrentSchComponent() != schComponent)
            {
                SchLibrary.CancelComponentLibraryRegistration(schComponent);
                view.PerformAutoZoom();
            }
        }

        /// <summary>
        /// Navigation is delegated to the library panel. The view is optional: FileLoad calls the
        /// First variant with null, DeleteComponentFromLibrary passes through whatever view it
        /// received, and only a non-null view is auto-zoomed.
        /// </summary>
        public override void NextComponentLibraryEditor(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            GetLibraryPanel().GetNextComponent();

            if (view != null)
            {
                view.PerformAutoZoom();
            }
        }

        /// <summary>
        /// Same pattern as NextComponentLibraryEditor, moving to the previous component in the
        /// panel.
        /// </summary>
        public override void PreviousComponentLibraryEditor(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            GetLibraryPanel().GetPrevComponent();

            if (view != null)
            {
                view.PerformAutoZoom();
            }
        }

        /// <summary>
        /// FileLoad calls this with null arguments, so a freshly loaded library opens on its first
        /// component; the null view skips the auto-zoom.
        /// </summary>
        public override void FirstComponentLibraryEditor(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            GetLibraryPanel().GetFirstComponent();

            if (view != null)
            {
                view.PerformAutoZoom();
            }
        }

        /// <summary>
        /// Same pattern, moving to the last component; DeleteComponentFromLibrary uses it as its
        /// final fallback.
        /// </summary>
        public override void LastComponentLibraryEditor(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            GetLibraryPanel().GetLastComponent();

            if (view != null)
            {
                view.PerformAutoZoom();
            }
        }

        /// <summary>
        /// Empty handler; the command has no effect on this document.
        /// </summary>
        public override void LibraryDocumentDescription(IServerDocumentView view, StringBuilder parametersStr)
        {
        }

        /// <summary>
        /// The base handler runs first. Then the data-model helper's library model-manager call
        /// runs for this library, cast to ISch_Lib.
        /// </summary>
        public override void ModelManager(IServerDocumentView view, StringBuilder parametersStr)
        {
            base.ModelManager(view, parametersStr);

            SchDataModel.Instance.Helper.SchLibraryDocument_ModelManager(SchLibrary as ISch_Lib);
        }

        /// <summary>
        /// Moves the current component to another open library chosen by the user. It refuses a
        /// destination with the same document name (compared ignoring case). It replicates the
        /// current component, registers the copy in the destination and makes it current there,
        /// then deletes the original here. That delete passes null parameters, so the user is asked
        /// again and may keep the original. It also does nothing when this library has one
        /// component, leaving the component in both libraries.
        /// </summary>
        public override void MoveComponentToLibrary(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            string kind = this.GetKind();
            string fileName = GetFileName();
            string chosenPath = SchDataModel.Instance.Helper.ChooseDocument(kind, fileName, true, TChooseDocumentMode.eChooseDocument_AllOpen, Resources.DestinationLibraryString);

            var client = IoCProvider.ResolveOptional<IClient>();
            // An empty path, meaning nothing was chosen, or a missing client ends the command
            // silently. So does a chosen document that is not a library interface.
            if (!string.IsNullOrEmpty(chosenPath) && client != null)
            {
                ISCHLibrary_DocumentInterface library = client.GetDocumentByPath(chosenPath) as ISCHLibrary_DocumentInterface;
                if (library != null)
                {
                    if (!string.Equals(SchLibrary.GetState_DocumentName(), library.GetDocumentName(), StringComparison.OrdinalIgnoreCase))
                    {
                        // The replica is taken between the two transfers, so it includes the
                        // primitives currently held by the editor.
                        SchLibrary.TransferComponentsPrimitivesBackFromEditor();
                        ISchComponent addedComponent = SchLibrary.GetState_CurrentSchComponent().I_Replicate_ForgetOriginal() as ISchComponent;
                        SchLibrary.TransferComponentsPrimitivesToEditor();
                        if (addedComponent == null)
                        {
                            return;
                        }

                        ISchLib schlib = library.GetSchLib();
                        schlib.RegisterComponentWithComponentLibrary(addedComponent);
                        // The destination's current component and view are updated only when the
                        // destination is not empty after registration.
                        if (!schlib.LibIsEmpty())
                        {
                            library.SetCurrentComponentTo(addedComponent.GetState_LibReference());
                            schlib.GetState_ViewNotifier().Notify_FullUpdate();
                        }
                        DeleteComponentFromLibrary(view, null);
                    }
                    else
                    {
                        Utils.ShowError("Destination library is the same as source.", string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every component selected in the library panel to another open library. Selection
        /// entries whose names match no component here are skipped. Each copy passes through
        /// NameUniquelyInLibrary before it is registered, and this library is not changed. Nothing
        /// happens when no destination is chosen or the panel has no selection.
        /// </summary>
        public override void CopyComponentToLibrary(IServerDocumentView argView, StringBuilder argParameters)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            string kind = this.GetKind();
            string fileName = GetFileName();
            string chosenPath = SchDataModel.Instance.Helper.ChooseDocument(kind, fileName, false, TChooseDocumentMode.eChooseDocument_AllOpen, Resources.DestinationLibraryString);

            ISCHLibrary_DocumentInterface LibraryDoc = GetLibraryByDocumentPath(chosenPath);
            if (LibraryDoc == null)
            {
                return;
            }

            if (GetLibraryPanel().GetState_SelectedComponentsCount() == 0)
            {
                return;
            }

            List<ISchComponent> componentsToCopy = new List<ISchComponent>();

            SchLibrary.TransferComponentsPrimitivesBackFromEditor();
            try
            {
                // The selection count is read again inside the try, and each selected name is
                // looked up by library reference. Replication happens while primitives are
                // transferred back, so the copies carry edits still held in the editor.
                int sel_count = GetLibraryPanel().GetState_SelectedComponentsCount();
                for (int i = 0; i < sel_count; i++)
                {
                    string comp = GetLibraryPanel().GetSelectedComponentByPosition(i);
                    ISchComponent originalComponent = SchLibrary.GetState_ComponentByLibRef(comp);
                    /* Test for null since there might be selected components from several scheme */
                    if (originalComponent != null)
                    {
                        componentsToCopy.Add(originalComponent.I_Replicate_ForgetOriginal() as ISchComponent);
                    }
                }
            }
            finally
            {
                SchLibrary.TransferComponentsPrimitivesToEditor();
            }

            if (!(componentsToCopy.Count > 0))
            {
                return;
            }

            var library = LibraryDoc.GetISchLibrary();

            foreach(ISchComponent component in componentsToCopy)
            {
                library.NameUniquelyInLibrary(component);
                library.RegisterComponentWithComponentLibrary(component);
            }

            if (!library.LibIsEmpty())
            {
                // The destination is switched to the source's current library reference. If that
                // copy was renamed on registration, SetCurrentComponentTo finds no match and
                // leaves the destination's current component as it was.
                LibraryDoc.SetCurrentComponentTo(SchLibrary.GetState_CurrentSchComponent().GetState_LibReference());
                library.GetState_ViewNotifier().Notify_FullUpdate();
            }
        }

        /// <summary>
        /// Maps the Symbol parameter, compared ignoring case, to a TIeeeSymbol and places it
        /// interactively. Most names are the enum name without its e prefix, but some differ:
        /// AndGate maps to eAnd, OrGate to eOr, XorGate to eXor, GroupBinary to eGroupBin and
        /// OpenOutput to eOpenCircuitOutput. An unknown name, a missing Symbol key or a view that
        /// is not a graphical view does nothing. GetCommandState disables and hides this command.
        /// </summary>
        public override void PlaceIEEESymbol(IServerDocumentView view, StringBuilder parametersStr)
        {
            bool StringEqual(string strA, string strB) => string.Equals(strA, strB, StringComparison.OrdinalIgnoreCase);

            if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
            {
                return;
            }

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());
            if (!parameters.TryGetValue("Symbol", out string symbolFriendlyName))
            {
                return;
            }

            if (StringEqual(symbolFriendlyName, "ActiveLowInput"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eActiveLowInput);
            }
            else if (StringEqual(symbolFriendlyName, "ActiveLowOutput"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eActiveLowOutput);
            }
            else if (StringEqual(symbolFriendlyName, "AnalogSignalIn"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eAnalogSignalIn);
            }
            else if (StringEqual(symbolFriendlyName, "AndGate"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eAnd);
            }
            else if (StringEqual(symbolFriendlyName, "Clock"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eClock);
            }
            else if (StringEqual(symbolFriendlyName, "Delay"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eDelay);
            }
            else if (StringEqual(symbolFriendlyName, "DigitalSignalIn"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eDigitalSignalIn);
            }
            else if (StringEqual(symbolFriendlyName, "Dot"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eDot);
            }
            else if (StringEqual(symbolFriendlyName, "GreaterEqual"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eGreaterEqual);
            }
            else if (StringEqual(symbolFriendlyName, "GroupBinary"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eGroupBin);
            }
            else if (StringEqual(symbolFriendlyName, "GroupLine"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eGroupLine);
            }
            else if (StringEqual(symbolFriendlyName, "HighCurrent"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eHighCurrent);
            }
            else if (StringEqual(symbolFriendlyName, "Hiz"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eHiz);
            }
            else if (StringEqual(symbolFriendlyName, "InputOutput"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eInputOutput);
            }
            else if (StringEqual(symbolFriendlyName, "Invertor"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eInvertor);
            }
            else if (StringEqual(symbolFriendlyName, "LessEqual"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eLessEqual);
            }
            else if (StringEqual(symbolFriendlyName, "NotLogicConnection"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eNotLogicConnection);
            }
            else if (StringEqual(symbolFriendlyName, "OpenCollectorPullUp"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eOpenCollectorPullUp);
            }
            else if (StringEqual(symbolFriendlyName, "OpenCollector"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eOpenCollector);
            }
            else if (StringEqual(symbolFriendlyName, "OpenEmitterPullUp"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eOpenEmitterPullUp);
            }
            else if (StringEqual(symbolFriendlyName, "OpenEmitter"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eOpenEmitter);
            }
            else if (StringEqual(symbolFriendlyName, "OrGate"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eOr);
            }
            else if (StringEqual(symbolFriendlyName, "PiSymbol"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.ePiSymbol);
            }
            else if (StringEqual(symbolFriendlyName, "PostponedOutput"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.ePostPonedOutput);
            }
            else if (StringEqual(symbolFriendlyName, "Pulse"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.ePulse);
            }
            else if (StringEqual(symbolFriendlyName, "RightLeftSignalFlow"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eRightLeftSignalFlow);
            }
            else if (StringEqual(symbolFriendlyName, "Schmitt"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eSchmitt);
            }
            else if (StringEqual(symbolFriendlyName, "ShiftLeft"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eShiftLeft);
            }
            else if (StringEqual(symbolFriendlyName, "ShiftRight"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eShiftRight);
            }
            else if (StringEqual(symbolFriendlyName, "Sigma"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eSigma);
            }
            else if (StringEqual(symbolFriendlyName, "XorGate"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eXor);
            }
            else if (StringEqual(symbolFriendlyName, "OpenOutput"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eOpenCircuitOutput);
            }
            else if (StringEqual(symbolFriendlyName, "LeftRightSignalFlow"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eLeftRightSignalFlow);
            }
            else if (StringEqual(symbolFriendlyName, "BidirectionalSignalFlow"))
            {
                PlaceSpecificIEEESymbol(parametersStr, graphicalViewInterface, TIeeeSymbol.eBidirectionalSignalFlow);
            }
        }

        /// <summary>
        /// Starts interactive placement of a pin into the library through the view's object editor.
        /// The placed object is returned through the ref argument, which this method ignores.
        /// GetCommandState disables and hides the command, as it does for AddComponentPart and
        /// PlaceIEEESymbol.
        /// </summary>
        public override void PlacePin(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
            {
                return;
            }

            SCHInterfaces.IGraphicalObject dummyPlacedObject = null;
            graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.ePin, parametersStr, true, TPlacementMode.pmAdded, SchLibrary, graphicalViewInterface, ref dummyPlacedObject, null, 0.0);
        }

        /// <summary>
        /// Empty handler; the command has no effect on a library.
        /// </summary>
        public override void PlaceCompileMask(IServerDocumentView argView, StringBuilder argParameters)
        {
        }

        /// <summary>
        /// Empty handler; placing a note has no effect on a library.
        /// </summary>
        public override void PlaceNote(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Moves the current part id up by one with no range check here. GetState_NextComponentPart
        /// enables the command only while the current part id is below part count minus one.
        /// Example: with a part count of 3, the command is enabled at part id 1 and moves to 2,
        /// after which it is disabled.
        /// </summary>
        public override void NextComponentPart(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            int partId = SchLibrary.GetState_CurrentSchComponentPartId();
            SchLibrary.SetState_CurrentSchComponentPartId(partId + 1);
            SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
            view.PerformAutoZoom();
        }

        /// <summary>
        /// Moves the part id down by one. GetState_PreviousComponentPart enables the command only
        /// while the current part id is above 1, so from part 2 it goes to 1 and then stops.
        /// </summary>
        public override void PreviousComponentPart(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            int partId = SchLibrary.GetState_CurrentSchComponentPartId();
            SchLibrary.SetState_CurrentSchComponentPartId(partId - 1);
            SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
            view.PerformAutoZoom();
        }

        /// <summary>
        /// Handles only Action=GenerateWMF; any other print request returns without doing anything.
        /// Each top-level component is made current in turn and its metafiles are generated, so the
        /// last component listed remains current afterwards.
        /// </summary>
        public override void PrintDocument(IServerDocumentView view, StringBuilder parametersStr)
        {
            var parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());
            if (!ParameterUtils.ParameterExistsAndEquals(parameters, "Action", "GenerateWMF"))
            {
                return;
            }

            var selectedComponents = SchLibrary.GetObjects<ISchComponent>(TLookupDepth.ldeChild, LibraryComponentTypeSet());

            foreach (ISchComponent schComponent in selectedComponents)
            {
                SchLibrary.SetState_CurrentSchComponent(schComponent);
                DoGenerateWMFForCurrentComponent(view);
            }
        }

        /// <summary>
        /// Delegates to the library panel, which deletes whatever parts or components are selected
        /// there. The null-conditional call skips the work when no panel view is attached.
        /// </summary>
        public override void RemoveComponentPart(IServerDocumentView argView, StringBuilder argParameters)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }
            GetLibraryPanel()?.DeleteSelectedPartsOrComponents();
        }

        /// <summary>
        /// Removes, after a confirmation, every component whose library reference repeats an
        /// earlier one, ignoring case. The first component with a given name in list order is kept.
        /// Example: R1, r1, C1, R1 keeps R1 and C1, removes the other two, and the report ends with
        /// Total Components Removed : 2. The report is written next to the library with extension
        /// rep and opened only when something was removed; otherwise an info message is shown.
        /// </summary>
        public override void RemoveDuplicateComponentNames(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            if (!Utils.ConfirmNoYes("Confirm remove duplicates?"))
            {
                return;
            }

            // The server module must implement ISCHServerInterface, or the command stops here. Its
            // InitProcess call pairs with ResetProcess after the removals.
            ISCHServerInterface server = this.GetServerModule() as ISCHServerInterface;
            if (server == null)
            {
                return;
            }

            server.InitProcess();

            // create a report file name
            var reportFile = Path.ChangeExtension(GetFileName(), "rep");
            // Only the header lines and the final total are written; the names of removed
            // components are not listed.
            var reportFileLines = new List<string>
            {
                "Removed Duplicate Components",
                "----------------------------",
                string.Empty
            };

            Melnotro.Edp.Classes.Utils.SafeInterfaceList components = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            SchLibrary.GetComponentsList(components);

            Utils.PercentInit("Removing Duplicates", components.GetCount_ISafeInterfaceList());
            var visitedComponents = new List<ISchComponent>();
            var duplicateComponents = new List<ISchComponent>();
            // Each component is compared against every kept one, so the scan is quadratic in the
            // number of components. The percent bar advances once per component.
            foreach (var schComponent in components.GetItems<ISchComponent>())
            {
                Utils.PercentUpdate();
                // have we seen this component already?
                if (visitedComponents.Any(visitedComponent => String.Equals(visitedComponent.GetState_LibReference(), schComponent.GetState_LibReference(), StringComparison.OrdinalIgnoreCase)))
                {
                    // Duplicates are collected first and removed after the scan, so the list is
                    // not changed while it is being enumerated.
                    duplicateComponents.Add(schComponent);
                }
                else
                {
                    visitedComponents.Add(schComponent);
                }
            }

            // delete unwanted duplicates
            duplicateComponents.ForEach(componentToRemove => SchLibrary.RemoveComponent(componentToRemove));

            Utils.PercentFinish();

            reportFileLines.Add(string.Empty);
            reportFileLines.Add($"Total Components Removed : {duplicateComponents.Count}");

            server.ResetProcess();
            if (duplicateComponents.Count > 0)
            {
                File.WriteAllLines(reportFile, reportFileLines);
                RtClientExt.RunReportEditorWithFile(reportFile);
            }
            else
            {
                Utils.ShowInfo("No duplicate components.", string.Empty);
            }
        }


        /// <summary>
        /// Writes a text report for the current component: its name and part count, then for each
        /// part and display mode the pin count, the visible pins and the hidden pins. Each pin is
        /// written as separate lines: an indent, its name padded to 15, its designator padded to
        /// 15, its electrical type and a blank line. FileName defaults to the document name with
        /// extension cmp. A given Show value must equal True exactly, or the report is not opened.
        /// The file is added to the project and opened only when the client reports that it exists.
        /// </summary>
        public override void ReportComponent(IServerDocumentView view, StringBuilder parametersStr)
        {
            // Created before the guard; an invalid library returns before anything is written.
            List<string> reportFileLines = new List<string>();

            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            SCHInterfaces.ISCHServerInterface server = this.GetServerModule() as SCHInterfaces.ISCHServerInterface;

            if (server == null)
            {
                return;
            }

            var component = SchLibrary.GetState_CurrentSchComponent();

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());
            string fileName;
            if (!parameters.TryGetValue("FileName", out fileName))
            {
                fileName = Path.ChangeExtension(GetDocumentName(), "cmp");
            }

            bool showReport = true;
            string showReportValue;
            if (parameters.TryGetValue("Show", out showReportValue))
            {
                showReport = string.Equals(showReportValue, "True");
            }

            server.InitProcess();

            reportFileLines.Add("Component Name : " + component.GetState_LibReference());
            reportFileLines.Add(string.Empty);
            reportFileLines.Add($"Part Count : {component.GetState_PartCount()}");
            reportFileLines.Add(string.Empty);

            List<ISchPin> pins = new List<ISchPin>();

            // The outer loop runs part index j from 0 to part count minus 1, and the inner loop
            // runs each display mode i. The pins gathered for one pair are cleared at the end of
            // the inner body, so counts do not accumulate.
            for (int j = 0; j < component.GetState_PartCount(); j++)
            {
                for (int i = 0; i < component.GetState_DisplayModeCount(); i++)
                {
                    for (int p = 0; p < component.GetState_PinsForPartId_ForMode_Count(j, (byte)i); p++)
                    {
                        pins.Add(component.GetState_Pins_Pin(p));
                    }

                    reportFileLines.Add("Part : " + component.FullPartDesignator(j));
                    reportFileLines.Add($"     Pins - ({i.GetStateStringDisplayMode(component.GetState_CustomDisplayModeName((byte)i))}) : {pins.Count}");
                    pins.ForEach(schPin =>
                    {
                        // Null entries and objects that are not pins are skipped in both passes.
                        // Visible pins are listed here, and hidden pins under the Hidden Pins
                        // heading below.
                        if (schPin == null || schPin.GetState_ObjectId() != TObjectId.ePin || schPin.GetState_IsHidden()) return;
                        reportFileLines.Add("          ");
                        reportFileLines.Add(schPin.GetState_Name().PadRight(15));
                        reportFileLines.Add(schPin.GetState_Designator().PadRight(15));
                        reportFileLines.Add(Consts.ElectricalStrings[schPin.GetState_Electrical()]);
                        reportFileLines.Add(string.Empty);
                    });

                    reportFileLines.Add("          Hidden Pins : ");
                    pins.ForEach(schPin =>
                    {
                        if (schPin == null || schPin.GetState_ObjectId() != TObjectId.ePin || !schPin.GetState_IsHidden()) return;
                        reportFileLines.Add("          ");
                        reportFileLines.Add(schPin.GetState_Name().PadRight(15));
                        reportFileLines.Add(schPin.GetState_Designator().PadRight(15));
                        reportFileLines.Add(Consts.ElectricalStrings[schPin.GetState_Electrical()]);
                        reportFileLines.Add(string.Empty);
                    });

                    reportFileLines.Add(string.Empty);

                    pins.Clear();
                }
            }

            // File.WriteAllLines overwrites an existing file of the same name.
            File.WriteAllLines(fileName, reportFileLines);
            RtClientExt.AddReportToProject(fileName);

            var client = IoCProvider.ResolveOptional<IClient>();
            if (client != null && client.GetClientAPI().ExistSpecific(fileName) && showReport)
            {
                RtClientExt.RunReportEditorWithFile(fileName);
            }
            server.ResetProcess();
        }

        /// <summary>
        /// Produces two files for the whole library: a CSV table with one row per library reference
        /// and alias, and a rep listing of names and descriptions. Components are sorted by library
        /// reference in ordinal, case-sensitive order, so B sorts before a. A first pass over all
        /// components fixes the CSV columns and a second writes the rows. FileName sets the CSV
        /// path, defaulting to the document name with extension csv. Show works as in
        /// ReportComponent.
        /// </summary>
        public override void ReportComponentLibrary(IServerDocumentView argView, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            SCHInterfaces.ISCHServerInterface server = this.GetServerModule() as SCHInterfaces.ISCHServerInterface;

            if (server == null)
            {
                return;
            }

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());
            string fileName;
            if (!parameters.TryGetValue("FileName", out fileName))
            {
                fileName = Path.ChangeExtension(GetDocumentName(), "csv");
            }

            bool showReport = true;
            string showReportValue;
            if (parameters.TryGetValue("Show", out showReportValue))
            {
                showReport = string.Equals(showReportValue, "True");
            }

            List<string> reportFileLines = new List<string>();

            server.InitProcess();
            Melnotro.Edp.Classes.Utils.SafeInterfaceList componentList = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            SchLibrary.GetComponentsList(componentList);
            List<ISchComponent> schComponents = new List<ISchComponent>(componentList.GetItems<ISchComponent>());
            schComponents.Sort((schComponent1, schComponent2) => string.CompareOrdinal(schComponent1.GetState_LibReference(), schComponent2.GetState_LibReference()));

            // pcbModelCount ends as the largest number of PCBLIB implementations on any component,
            // which sets how many FOOTPRINT columns every row gets.
            int pcbModelCount = 0;
            List<string> paramNames = new List<string>();
            foreach (ISchComponent schComponent in schComponents)
            {
                CollectInfoAboutComponent(paramNames, schComponent, ref pcbModelCount);
            }

            WriteCSVHeader(reportFileLines, paramNames, pcbModelCount);

            foreach (ISchComponent schComponent in schComponents)
            {
                DumpComponentToCSV(reportFileLines, schComponent, paramNames, pcbModelCount);
            }

            File.WriteAllLines(fileName, reportFileLines);
            RtClientExt.AddReportToProject(fileName);

            var client = IoCProvider.ResolveOptional<IClient>();
            if (client != null && client.GetClientAPI().ExistSpecific(fileName) && showReport)
            {
                RtClientExt.RunReportEditorWithFile(fileName);
            }

            // The rep path is derived from the CSV path chosen above, not from the document name.
            // Example: FileName=out.csv gives out.rep.
            fileName = Path.ChangeExtension(fileName, "rep");

            reportFileLines.Clear();

            WriteReportHeader(reportFileLines, schComponents.Count);
            foreach (ISchComponent schComponent in schComponents)
            {
                DumpComponentToRPT(reportFileLines, schComponent);
            }
            File.WriteAllLines(fileName, reportFileLines);
            RtClientExt.AddReportToProject(fileName);

            // The client resolved for the CSV step is reused, and the rep file is opened under the
            // same Show and existence rules.
            if (client != null && client.GetClientAPI().ExistSpecific(fileName) && showReport)
            {
                RtClientExt.RunReportEditorWithFile(fileName);
            }

            server.ResetProcess();
        }

        /// <summary>
        /// Builds the header row: LIBRARYREFERENCE, then FOOTPRINT0 to FOOTPRINT(pcbModelCount-1),
        /// then each collected parameter name in upper case, then SHEETPART, DESIGNATOR and
        /// DESCRIPTION, every field in double quotes. Example: pcbModelCount 2 and names Value and
        /// Package give LIBRARYREFERENCE, FOOTPRINT0, FOOTPRINT1, VALUE, PACKAGE, SHEETPART,
        /// DESIGNATOR, DESCRIPTION. This column order must match the cells written by
        /// DumpComponentToCSV.
        /// </summary>
        private void WriteCSVHeader(List<string> lines, List<string> paramNames, int pcbModelCount)
        {
            StringBuilder sb = new StringBuilder("\"LIBRARYREFERENCE\"");
            for (int i = 0; i < pcbModelCount; i++)
            {
                sb.Append($",\"FOOTPRINT{i}\"");
            }

            foreach (string paramName in paramNames)
            {
                sb.Append($",\"{paramName.ToUpper()}\"");
            }

            sb.Append(",\"SHEETPART\",\"DESIGNATOR\",\"DESCRIPTION\"");
            lines.Add(sb.ToString());
        }

        /// <summary>
        /// Writes one row per name. i = -1 selects the component's own library reference, and 0 to
        /// alias count minus 1 select each alias. A component with two aliases therefore yields
        /// three rows whose other cells are identical. Each value is placed between double quotes
        /// as it stands.
        /// </summary>
        private void DumpComponentToCSV(List<string> lines, ISchComponent schComponent, List<string> paramNames, int pcbModelCount)
        {
            for (int i = -1; i < schComponent.GetState_AliasCount(); i++)
            {
                string libRef = i == -1 ? schComponent.GetState_LibReference() : schComponent.GetState_AliasAt(i);

                StringBuilder sb = new StringBuilder("\"" + libRef + "\"");

                Melnotro.Edp.Classes.Utils.SafeInterfaceList pCBImplementations = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
                schComponent.GetState_ImplementationsByModelType(pCBImplementations, "PCBLIB");

                foreach (IImplementation implementation in pCBImplementations.GetItems<IImplementation>())
                {
                    sb.Append($",\"{implementation.GetState_ModelName()}\"");
                }

                // Pads the footprint cells to the shared column count. Example: one PCBLIB model
                // with pcbModelCount 3 runs j = 2 and 3, adding two empty cells, so the row has
                // three footprint cells like every other row.
                for (int j = pCBImplementations.GetCount_ISafeInterfaceList() + 1; j <= pcbModelCount; j++)
                {
                    sb.Append($",\"\"");
                }

                foreach (string paramName in paramNames)
                {
                    // Each collected name is looked up on this component. A missing parameter
                    // gives an empty quoted cell, so the column stays aligned.
                    ISchParameter parameter = schComponent.GetState_ParameterByName(paramName);
                    if (parameter != null)
                    {
                        sb.Append($",\"{parameter.GetState_Text()}\"");
                    }
                    else
                    {
                        sb.Append($",\"\"");
                    }
                }

                sb.Append($",\"{schComponent.GetState_SheetPartFileName()}\"");
                sb.Append($",\"{schComponent.GetState_Designator().GetState_Text()}\"");
                sb.Append($",\"{schComponent.GetState_ComponentDescription()}\"");

                lines.Add(sb.ToString());
            }
        }

        /// <summary>
        /// Accumulates across calls. It appends the name of every direct child parameter of the
        /// component to paramNames, in the order found and without removing repeats. It raises
        /// pcbModelCount to this component's PCBLIB implementation count when that count is larger.
        /// Being internal static, it uses no instance state.
        /// </summary>
        internal static void CollectInfoAboutComponent(List<string> paramNames, ISchComponent schComponent, ref int pcbModelCount)
        {
            IEnumerable<ISchParameter> parameters = schComponent.GetObjects<ISchParameter>(TLookupDepth.ldeChild, TObjectId.eParameter);
            foreach (ISchParameter schParameter in parameters)
            {
                paramNames.Add(schParameter.GetState_Name());
            }

            Melnotro.Edp.Classes.Utils.SafeInterfaceList pCBImplementations = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            schComponent.GetState_ImplementationsByModelType(pCBImplementations, "PCBLIB");

            if (pcbModelCount < pCBImplementations.GetCount_ISafeInterfaceList())
            {
                pcbModelCount = pCBImplementations.GetCount_ISafeInterfaceList();
            }
        }

        /// <summary>
        /// The first line names the CSV file as this library's file name with extension csv, taken
        /// from GetFileName; that need not match a FileName parameter given to
        /// ReportComponentLibrary. The heading pads Name to 20 characters to line up with
        /// DumpComponentToRPT, followed by a 100-character dashed rule.
        /// </summary>
        private void WriteReportHeader(List<string> lines, int componentsCount)
        {
            lines.Add("CSV text has been written to file : " + Path.ChangeExtension(Path.GetFileName(GetFileName()), "csv"));
            lines.Add(string.Empty);
            lines.Add($"Library Component Count : {componentsCount}");
            lines.Add(string.Empty);
            lines.Add("Name".PadRight(20) + "Description");
            lines.Add(new string('-', 100));
            lines.Add(string.Empty);
        }

        /// <summary>
        /// Writes one line per library reference and per alias: the name padded to 20 characters,
        /// then the component description. Names of 20 characters or more are not cut, so the
        /// description follows them directly.
        /// </summary>
        private void DumpComponentToRPT(List<string> lines, ISchComponent schComponent)
        {
            for (int i = -1; i < schComponent.GetState_AliasCount(); i++)
            {
                string libRef = i == -1 ? schComponent.GetState_LibReference() : schComponent.GetState_AliasAt(i);
                lines.Add(libRef.PadRight(20) + schComponent.GetState_ComponentDescription());
            }
        }

        /// <summary>
        /// Dispatches on Action, ignoring case: Add, Remove, Next, Previous, Rename, or ModeN to
        /// jump to display mode N. Without an Action nothing changes, but a full view update is
        /// still sent.
        /// </summary>
        public override void ToggleComponentDisplayMode(IServerDocumentView view, StringBuilder parametersStr)
        {
            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());

            string action;
            if (parameters.TryGetValue("Action", out action))
            {
                if (string.Equals(action, "Add", StringComparison.OrdinalIgnoreCase))
                {
                    ComponentDisplayMode_Add(view);
                }
                else if (string.Equals(action, "Remove", StringComparison.OrdinalIgnoreCase))
                {
                    ComponentDisplayMode_Remove(view);
                }
                else if (string.Equals(action, "Next", StringComparison.OrdinalIgnoreCase))
                {
                    ComponentDisplayMode_ToggleNext(view);
                }
                else if (string.Equals(action, "Previous", StringComparison.OrdinalIgnoreCase))
                {
                    ComponentDisplayMode_TogglePrevious(view);
                }
                else if (string.Equals(action, "Rename", StringComparison.OrdinalIgnoreCase))
                {
                    ComponentDisplayMode_Rename(view);
                }
                else
                {
                    string mode = "Mode";
                    // The number is read from after the first four characters, wherever Mode was
                    // found, so it parses only when Action starts with Mode. Example: Mode2 gives
                    // 2, while XMode2 gives e2, which fails to parse, so nothing happens.
                    if (action.IndexOf(mode, StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        action = action.Substring(mode.Length);
                        int displayMode;
                        if (int.TryParse(action, out displayMode))
                        {
                            ComponentDisplayMode_ToggleSpecific(view, displayMode);
                        }
                    }
                }
            }

            //This command is also executed when menu Tools is opened, but we should update
            //toolbars too for changes to take effect (i.e. update checked states).
            SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
        }

        /// <summary>
        /// Flips the library's show-hidden-pins flag between the two transfers and marks the
        /// document modified. It then refreshes environment variables and invalidates the drawing
        /// before the auto-zoom. GetState_ToggleHiddenPins reports this same flag as the checked
        /// state.
        /// </summary>
        public override void ToggleHiddenPins(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            SchLibrary.TransferComponentsPrimitivesBackFromEditor();
            SchLibrary.SetState_ShowHiddenPins(!SchLibrary.GetState_ShowHiddenPins());
            SchLibrary.TransferComponentsPrimitivesToEditor();
            this.SetModified(true);
            SchLibrary.UpdateEnvironmentVariables();
            SchLibrary.GraphicallyInvalidate();
            view.PerformAutoZoom();
        }

        /// <summary>
        /// Replaces the caller's parameters with FileName set to this document's name and LibRef
        /// set to the current component. It then calls the base handler while primitives are
        /// transferred back, returning them in finally whatever the base does.
        /// </summary>
        public override void UpdatePartFromLibraryEditor(IServerDocumentView view, StringBuilder parametersStr)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            SchLibrary.TransferComponentsPrimitivesBackFromEditor();
            try
            {
                var currentComponentLibraryName = SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
                StringBuilder updateParameters = new StringBuilder("FileName = " + GetDocumentName() + " | LibRef = " + currentComponentLibraryName);
                base.UpdatePartFromLibraryEditor(view, updateParameters);
            }
            finally
            {
                SchLibrary.TransferComponentsPrimitivesToEditor();
            }
        }

        /// <summary>
        /// Pushes a library component into every open schematic document that uses the same library
        /// reference. FileName defaults to this file and LibRef to the current component; if either
        /// ends up empty, the command ends. The source component is replicated and its source
        /// library name is set to the file name without path or extension. It then passes through
        /// ConvertLibraryData_OldToNew, SetCommentToLibRefIfNecessary and ResetUniqueIds before
        /// being applied to matching components. A message reports the counts, or that nothing was
        /// updated.
        /// </summary>
        public override void UpdateComponentsFromLibraryEditor(IServerDocumentView view, StringBuilder parametersStr)
        {
            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());
            string sourceLibraryName;
            if (!parameters.TryGetValue("FileName", out sourceLibraryName))
            {
                sourceLibraryName = this.GetFileName();
            }

            string newLibraryReference;
            if (!parameters.TryGetValue("LibRef", out newLibraryReference))
            {
                newLibraryReference = SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
            }

            if (string.IsNullOrEmpty(sourceLibraryName) || string.IsNullOrEmpty(newLibraryReference))
            {
                return;
            }

            IClient client = IoCProvider.ResolveOptional<IClient>();
            if (client == null)
            {
                return;
            }

            // The search finds only libraries open in this server module whose file name matches
            // FileName exactly. A library that is not open yields null, and the command ends
            // without a message.
            SCHInterfaces.ISchComponent newComponent = FindComponentInAnyLibrary(newLibraryReference, sourceLibraryName);
            if (newComponent == null)
            {
                return;
            }
            newComponent.SetState_SourceLibraryName(Path.GetFileNameWithoutExtension(sourceLibraryName));

            newComponent.ConvertLibraryData_OldToNew();
            newComponent.SetCommentToLibRefIfNecessary();
            newComponent.ResetUniqueIds();

            var updatedComponentCount = 0;
            var updatedDocumentCount = 0;

            // Only documents of kind SCH open in the client are visited. A document adds to the
            // document count only when at least one of its components matched.
            var openSchematicDocuments = client.GetOpenDocuments("SCH");
            foreach (var openSchematicDocumentPath in openSchematicDocuments)
            {
                RT_ClientServerInterface.IServerDocument openSchematicDocument = client.GetDocumentByPath(openSchematicDocumentPath);
                if (openSchematicDocument != null)
                {
                    UpdatePartsInSchSheet(openSchematicDocument, newComponent, ref updatedComponentCount, ref updatedDocumentCount);
                }
            }

            // Example message: two matching components in one schematic give Updated 2 components,
            // then a new line and In 1 Schematic Documents.
            Utils.ShowInfo(updatedComponentCount > 0 ? $"Updated {updatedComponentCount} components {Environment.NewLine} In {updatedDocumentCount} Schematic Documents" : "No components were updated", string.Empty);
        }

        /// <summary>
        /// Returns a replica of the first component whose library reference matches, ignoring case,
        /// in the open document whose file name equals newLibraryName by ordinal comparison. If
        /// that component is current in its library, its primitives are transferred back before
        /// replication and returned afterwards, so the copy includes changes held in the editor.
        /// Other components are replicated directly.
        /// </summary>
        private ISchComponent FindComponentInAnyLibrary(string newLibraryReference, string newLibraryName)
        {
            // use server to find already opened documents
            IServerDocument FindOpenedSchDocumentGivenAddress(string path)
            {
                var serverModule = GetServerModule();
                int documentCount = serverModule.GetDocumentCount();
                for (int i = 0; i < documentCount; i++)
                {
                    var doc = serverModule.GetDocuments(i);
                    if (string.Equals(doc.GetFileName(), path))
                    {
                        return doc;
                    }
                }

                return null;
            }

            // The matching document must also implement ISCH_DocumentInterface; a match of another
            // type gives null.
            var doc = FindOpenedSchDocumentGivenAddress(newLibraryName) as ISCH_DocumentInterface;
            if (doc == null)
            {
                return null;
            }

            var components = doc.GetSchLib()
                .GetObjects<ISchComponent>(TLookupDepth.ldeChild, LibraryComponentTypeSet());

            foreach (var component in components)
            {
                if (String.Equals(component.GetState_LibReference(), newLibraryReference, StringComparison.OrdinalIgnoreCase))
                {
                    var library = doc.GetSchLib();
                    if (component == library.GetState_CurrentSchComponent())
                    {
                        library.TransferComponentsPrimitivesBackFromEditor();
                    }
                    var newComponent = component.I_Replicate_ForgetOriginal() as ISchComponent;
                    if (component == library.GetState_CurrentSchComponent())
                    {
                        library.TransferComponentsPrimitivesToEditor();
                    }
                    return newComponent;
                }
            }

            return null;
        }

        /// <summary>
        /// Updates each top-level component in the target schematic whose library reference
        /// matches, ignoring case. With the new-router feature on, one command manager is created
        /// on the first match with a single modify transaction, committed by UpdateSchData and
        /// StoreChanges after all matches. With the feature off, commandManager stays null and
        /// UpdatePart receives null. updatedComponentCount rises once per match, and
        /// updatedDocumentCount once per document with any match.
        /// </summary>
        private void UpdatePartsInSchSheet(RT_ClientServerInterface.IServerDocument targetDocument, ISchComponent libraryComponent, ref int updatedComponentCount, ref int updatedDocumentCount)
        {
            var isch = targetDocument as ISCH_DocumentInterface;
            if (isch == null)
            {
                return;
            }

            ISchCommandManagerExt commandManager = null;
            bool doUndo = false;

            // The feature flag is read once per document, so all components in one sheet are
            // updated the same way.
            bool useNewAdvancedRouter = IoCProvider.Resolve<ISchematicFeatures>().UseNewRouter();

            var components = isch.GetIData().GetObjects<ISchComponent>(TLookupDepth.ldeChild, LibraryComponentTypeSet());
            foreach (var component in components)
            {
                if (string.Equals(component.GetState_LibReference(), libraryComponent.GetState_LibReference(), StringComparison.OrdinalIgnoreCase))
                {
                    if (commandManager == null && useNewAdvancedRouter)
                    {
                        commandManager = IoCProvider.Resolve<Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>().CreateCommandManager(string.Empty, GetDocumentName(), useNewAdvancedRouter) as ISchCommandManagerExt;
                        commandManager.BeginTransaction(TSchCommandType.eModifyCommand);
                    }

                    // doUndo only records that this document had a match; it feeds the document
                    // counter below.
                    doUndo = true;
                    updatedComponentCount++;
                    UpdatePart(libraryComponent, component, commandManager);
                }
            }

            if (commandManager != null)
            {
                commandManager.UpdateSchData();
                commandManager.StoreChanges();
            }

            if (doUndo)
            {
                updatedDocumentCount++;
            }
        }

        /// <summary>
        /// Invalidates the component's drawing both before and after the change. The full update
        /// from the library component runs between BEGINMODIFY and ENDMODIFY broadcasts, and the
        /// end message is sent even if the update throws.
        /// </summary>
        private void UpdatePart(ISchComponent libraryComponent, ISchComponent schComponent, ISchCommandManagerExt commandManager)
        {
            schComponent.GraphicallyInvalidate();

            RobotManager.SendMessage(schComponent, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);
            try
            {
                schComponent.UpdatePartFromReferenceFull(libraryComponent, null, commandManager);
            }
            finally
            {
                RobotManager.SendMessage(schComponent, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
            }

            schComponent.GraphicallyInvalidate();
        }

        /// <summary>
        /// After the base redo, the display name is refreshed, because in single-component mode it
        /// shows the current component's library reference, which the redone step may have changed.
        /// </summary>
        public override void Redo(IServerDocumentView view, StringBuilder parametersStr)
        {
            base.Redo(view, parametersStr);
            UpdateDocumentDisplayName();
        }

        /// <summary>
        /// Same as Redo: refreshes the single-component display name after the base undo.
        /// </summary>
        public override void Undo(IServerDocumentView view, StringBuilder parametersStr)
        {
            base.Undo(view, parametersStr);
            UpdateDocumentDisplayName();
        }

        /// <summary>
        /// Forwards the command and its parameters unchanged through the message router as
        /// PinSwapper:ConfigurePinSwapper; this document does no pin-swapper work itself.
        /// </summary>
        public override void ConfigurePinSwapper(IServerDocumentView view, StringBuilder parametersStr)
        {
            Utils.MessageRouterSendCommandToModule("PinSwapper:ConfigurePinSwapper", parametersStr, view);
        }

        /// <summary>
        /// Empty handler; GetState_SavePartToServer still enables the command outside simple design
        /// mode.
        /// </summary>
        public override void SavePartToServer(IServerDocumentView argView, StringBuilder argParameters)
        {

        }

        /// <summary>
        /// Empty handler; the attributes only control COM marshalling of the arguments.
        /// </summary>
        public override void SavePartToWorkspace([In, MarshalAs(UnmanagedType.Interface)]IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)]StringBuilder argParameters)
        {

        }

        /// <summary>
        /// Hands the release of this library file to the release manager of the EDesignData server
        /// module, which can rewrite parametersStr through the ref argument. errorMsg is not set
        /// here. Without a client, false is returned before anything else runs. A full view update
        /// follows each release attempt.
        /// </summary>
        public override bool ReleaseDocument(string parametersStr, ref string errorMsg)
        {
            var client = IoCProvider.ResolveOptional<IClient>();

            if (client == null)
            {
                return false;
            }

            bool lResult = false;

            // ComWrapperExt releases the module interface when the using block ends, right after
            // the release call.
            using (var edesignMgr = new ComWrapperExt<IEDesignDataInterface>(client.GetServerModuleByName("EDesignData") as IEDesignDataInterface, client) )
            {
                lResult = edesignMgr.Value.GetState_ReleaseManager().ReleaseLibraryExt(GetFileName(), ref parametersStr);
            }

            SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();

            return lResult;
        }

        /// <summary>
        /// Works in two modes. RunSilent=True (case ignored) with VaultGUID, FolderGUID, ItemGUID
        /// and RevisionGUID all present writes the item and revision GUIDs to the library's only
        /// component. It then writes the vault and folder GUIDs to the library and clears the
        /// life-cycle and naming-scheme GUIDs. It fails with an error message when the library does
        /// not hold exactly one component, and fails without one when a GUID is missing. Otherwise
        /// the interactive LinkToVault runs. Success marks the document modified.
        /// </summary>
        public override bool LinkDocumentToReleaseVault(string parametersStr, ref string errorMsg)
        {
            bool success = false;

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr);
            string runSilent;
            if (parameters.TryGetValue("RunSilent", out runSilent) && string.Equals("True", runSilent, StringComparison.OrdinalIgnoreCase))
            {
                string vaultGUID;
                string folderGUID;
                string itemGUID;
                string revisionGUID;
                if (parameters.TryGetValue("VaultGUID", out vaultGUID)
                    && parameters.TryGetValue("FolderGUID", out folderGUID)
                    && parameters.TryGetValue("ItemGUID", out itemGUID)
                    && parameters.TryGetValue("RevisionGUID", out revisionGUID))
                {
                    var firstComponent = GetFirstComponentWhenThereIsOnlyOne();
                    if (firstComponent != null)
                    {
                        firstComponent.SetState_SymbolItemGUID(itemGUID);
                        firstComponent.SetState_SymbolRevisionGUID(revisionGUID);
                        success = true;
                    }
                    else
                    {
                        errorMsg = "Invalid parameters specified for RunSilent mode";
                    }

                    // Library-level GUIDs are written only after the component has taken the item
                    // GUIDs, so a failure leaves the library unchanged.
                    if (success)
                    {
                        SchLibrary.SetState_ReleaseVaultGUID(vaultGUID);
                        SchLibrary.SetState_FolderGUID(folderGUID);
                        SchLibrary.SetState_LifeCycleDefinitionGUID(string.Empty);
                        SchLibrary.SetState_RevisionNamingSchemeGUID(string.Empty);
                        SchLibrary.UpdateVaultNameFromGUID();
                        this.SetModified(true);
                    }
                }
            }
            else
            {
                // Just run link to server dialog and set modified flag
                if (SchLibrary.LinkToVault())
                {
                    SchLibrary.UpdateVaultNameFromGUID();
                    this.SetModified(true);
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// The four harness placement commands are enabled and visible in the library; the checked
        /// state, caption and image are left as passed in.
        /// </summary>
        public override void GetState_PlaceHarnessCable(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }

        public override void GetState_PlaceHarnessWire(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder argImage)
        {
            visible = true;
            enabled = true;
        }

        public override void GetState_PlaceHarnessShield(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }

        public override void GetState_PlaceHarnessTwist(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }

        /// <summary>
        /// Renaming is hidden and disabled only in single-component mode; the handlers that follow
        /// use the wider simple design mode.
        /// </summary>
        public override void GetState_ChangeComponentName(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSingleComponentMode();
            visible = enabled;
        }

        /// <summary>
        /// Each of these handlers hides and disables its command in simple design mode, which the
        /// constructor sets for fileless editing and for single-component documents.
        /// </summary>
        public override void GetState_CreateComponent(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_DeleteComponentFromLibrary(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_RemoveDuplicateComponentNames(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_MoveComponentToLibrary(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_ModelManager(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_UpdateComponentsFromLibraryEditor(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        /// <summary>
        /// Only visibility is set; enabled keeps its incoming value, and ChangeCurrentTemplate
        /// itself does nothing.
        /// </summary>
        public override void GetState_ChangeCurrentTemplate(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            visible = false;
        }

        /// <summary>
        /// Mirrors ChangeSingleObject. RunComponentDialog=true enables and shows the component
        /// dialog. EditComponentSupplierLinks is offered only when libraries are not vault-only and
        /// the document is not in simple design mode. Other requests go to the base state handler.
        /// </summary>
        public override void GetState_ChangeSingleObject(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());

            if (parameters.TryGetValue("RunComponentDialog", out var runComponentDialog) && string.Equals(runComponentDialog, "true", StringComparison.OrdinalIgnoreCase))
            {
                enabled = true;
                visible = true;
            }
            else if (parameters.TryGetValue("Action", out var action) && string.Equals(action, "EditComponentSupplierLinks", StringComparison.OrdinalIgnoreCase))
            {
                enabled = !IoCProvider.Resolve<ISystemFeatures>().VaultOnlyLibraries() && !IsSimpleDesignMode();
                visible = enabled;
            }
            else
            {
                base.GetState_ChangeSingleObject(view, parametersStr, ref enabled, ref isChecked, ref visible, caption, image);
            }
        }

        /// <summary>
        /// Enabled while another part follows: the current part id must be below part count minus
        /// one. visible uses a non-short-circuit OR, so the command shows whenever the request is
        /// not context-sensitive, and in context menus only when enabled.
        /// </summary>
        public override void GetState_NextComponentPart(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            ISchComponent component = SchLibrary.GetState_CurrentSchComponent();
            enabled = !InvalidLibraryEditorOperation() && ((component.GetState_CurrentPartID() < (component.GetState_PartCount() - 1)));
            visible = !IsContextSensitive(parametersStr.ToString()) | enabled;
        }

        /// <summary>
        /// Enabled while the current part id is above 1. Visibility follows the same rule as in
        /// GetState_NextComponentPart.
        /// </summary>
        public override void GetState_PreviousComponentPart(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            ISchComponent component = SchLibrary.GetState_CurrentSchComponent(); 
            enabled = !InvalidLibraryEditorOperation() && (component.GetState_CurrentPartID() > 1);
            visible = !IsContextSensitive(parametersStr.ToString()) | enabled;
        }

        /// <summary>
        /// Sets state per Action, and returns with nothing changed when there is no current
        /// component. Next is disabled on the last display mode, and Previous and Rename on mode 0.
        /// For ModeN, visible holds while N is at most display mode count plus 1, and checked marks
        /// the current mode. Add and Remove keep the incoming state.
        /// </summary>
        public override void GetState_ToggleComponentDisplayMode(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            ISchComponent component = SchLibrary.GetState_CurrentSchComponent(); 
            if (component == null)
            {
                return;
            }

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());
            string action;
            if (parameters.TryGetValue("Action", out action))
            {
                if (string.Equals(action, "Next", StringComparison.OrdinalIgnoreCase))
                {
                    enabled = !(component.GetState_DisplayMode() == component.GetState_DisplayModeCount() - 1);
                }
                else if (string.Equals(action, "Previous", StringComparison.OrdinalIgnoreCase))
                {
                    enabled = !(component.GetState_DisplayMode() == 0);
                }
                else if (string.Equals(action, "Rename", StringComparison.OrdinalIgnoreCase))
                {
                    enabled = !(component.GetState_DisplayMode() == 0);
                }
                else
                {
                    string mode = "Mode";
                    if (action.IndexOf(mode, StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        action = action.Substring(mode.Length);
                        int displayMode;
                        if (int.TryParse(action, out displayMode))
                        {
                            visible = (displayMode <= component.GetState_DisplayModeCount() + 1);
                            isChecked = (displayMode == component.GetState_DisplayMode());
                            string modeString = displayMode.GetStateStringDisplayMode(component.GetState_CustomDisplayModeName((byte)displayMode));
                            // Shortens a mode name longer than 255 characters for the caption.
                            // captionLen walks back from index 255 to a space and falls back to
                            // 255 when it finds none. The text before index captionLen minus 1 is
                            // trimmed and _ is appended. Example: a 300-character name whose last
                            // space at or before 255 is at index 240 gives its first 239
                            // characters, trimmed, plus _. Shorter names leave the caption as the
                            // caller supplied it.
                            if (modeString.Length > 255)
                            { //Cut the caption at the last space within 255 chars. Indicate stripping with "_".
                                int captionLen = 255;
                                while (captionLen > 0 && modeString[captionLen] != ' ')
                                {
                                    captionLen--;
                                }
                                if (captionLen == 0) captionLen = 255; //No space, cut at the maximum length.
                                caption.Clear();
                                caption.Append(modeString.Substring(0, captionLen - 1).Trim());
                                caption.Append("_");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checked mark shows the library's show-hidden-pins flag, which ToggleHiddenPins
        /// flips.
        /// </summary>
        public override void GetState_ToggleHiddenPins(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
            isChecked = SchLibrary.GetState_ShowHiddenPins();
        }

        /// <summary>
        /// Enabled only with at least one component selected in the library panel; visibility
        /// follows the context-sensitive rule used by the part commands.
        /// </summary>
        public override void GetState_CopyComponentToLibrary(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !InvalidLibraryEditorOperation() && (GetLibraryPanel().GetState_SelectedComponentsCount() > 0);
            visible = !IsContextSensitive(parametersStr.ToString()) | enabled;
        }

        /// <summary>
        /// True when every selected object's id is in Consts.LibPrimitiveArray, and also when
        /// nothing is selected; the first other object returns false. Virtual, so subclasses can
        /// change the test.
        /// </summary>
        protected virtual bool IsOnlyLibPrimitivesSelected()
        {
            Melnotro.Edp.Classes.Utils.SafeInterfaceList selObjs = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            SchLibrary.GetState_SelectedObjects().GetState(selObjs);
            foreach (var selObj in selObjs.GetItems<IGraphicalObject>())
            {
                if (!Consts.LibPrimitiveArray.Contains(selObj.GetState_ObjectId()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Virtual hook over the clipboard's own test, so subclasses can accept other object kinds
        /// when pasting.
        /// </summary>
        protected virtual bool CheckClipboardContainsOnlyLibraryObjects(ISchClipboard schClipboard)
        {
            return schClipboard.ContainsOnlyLibraryObjects();
        }

        /// <summary>
        /// Can only narrow the base result: if the base disables paste, nothing else is checked.
        /// RubberStamp is allowed only when the selection holds library primitives alone. Other
        /// pastes need the clipboard to hold only library objects. When the server module is not an
        /// ISchClipboard, the base result stands.
        /// </summary>
        public override void GetState_Paste(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            base.GetState_Paste(view, parametersStr, ref enabled, ref isChecked, ref visible, caption, image);
            if (!enabled)
            {
                return;
            }

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());

            string action;
            if (parameters.TryGetValue("Action", out action) && string.Equals(action, "RubberStamp", StringComparison.OrdinalIgnoreCase))
            {
                enabled = IsOnlyLibPrimitivesSelected();
            }
            else
            {
                ISchClipboard schClipboard = this.GetServerModule() as ISchClipboard;
                if (schClipboard != null)
                {
                    enabled = CheckClipboardContainsOnlyLibraryObjects(schClipboard);
                }
            }
        }

        public override void GetState_ConfigurePinSwapper(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_SavePartToServer(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        public override void GetState_SavePartToWorkspace(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = !IsSimpleDesignMode();
            visible = enabled;
        }

        /// <summary>
        /// Enabled only when the library has a release vault GUID, and disabled for a focused
        /// fileless-editing document. The caption becomes Release To followed by the vault's HRID
        /// when that vault is installed. When it is not, a not-available text appears and the
        /// command is disabled. Without a workspace or a vault manager the method returns early and
        /// the caption is left unchanged.
        /// </summary>
        public override void GetState_ReleaseDocument(IServerDocumentView view, StringBuilder parametersStr, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            visible = true;
            enabled = !(SchLibrary.GetState_ReleasevaultGUID() == string.Empty);

            IWorkspace ws = IoCProvider.ResolveOptional<IWorkspace>();
            if (ws == null)
            {
                return;
            }

            IDocument doc = ws.DM_FocusedDocument();
            // The focused document is consulted only while release is otherwise enabled; a
            // fileless-editing document hides and disables the command.
            if (enabled && doc != null)
            {
                visible = !doc.DM_IsDocumentFileLessEditing();
                enabled = visible;
                if (!enabled)
                {
                    return;
                }
            }

            string label = "Release To server...";
            if (SchLibrary?.GetState_ReleasevaultGUID() != string.Empty)
            {
                IEDMS_VaultManager vaultManager = IoCProvider.ResolveOptional<IEDMS_VaultManager>();

                if (vaultManager == null)
                {
                    return;
                }

                IEDMS_Vault vaultByGUID = vaultManager.GetInstalledVaultByGUID(SchLibrary.GetState_ReleasevaultGUID());

                if (vaultByGUID != null)
                {
                    label = "Release To " + vaultByGUID.GetHRID() + "...";
                }
                else
                {
                    label = "Release Not Available (Unknown server)";
                    enabled = false;
                }
            }

            // Change the caption to display the hrID for that given GUID
            caption.Clear();
            caption.Append(label);

        }

        /// <summary>
        /// Runs for every command. AddComponentPart, PlacePin and PlaceIEEESymbol are disabled and
        /// hidden, and any command is disabled when the document is not editable. All other flags
        /// are left as received, and the base implementation is not called from here.
        /// </summary>
        public override void GetCommandState(StringBuilder commandName, StringBuilder parameters, IServerDocumentView context, ref bool enabled, ref bool checkedVal, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            string commandValue = commandName.ToString();
            if (commandValue == "AddComponentPart" || commandValue == "PlacePin" || commandValue == "PlaceIEEESymbol")
            {
                enabled = false;
                visible = false;
            }
            if (!SchDocument.GetState_IsEditable())
            {
                enabled = false;
            }
        }

        /// <summary>
        /// Returns null, so no IECO object is provided for this document.
        /// </summary>
        protected override IECO GetECO()
        {
            return null;
        }

        public override int GetLocalWindowKind()
        {
            return 2;
        }

        /// <summary>
        /// Set current library component to the library component defined by <c>componentName</c>.
        /// </summary>
        /// <param name="componentName"></param>
        public void SetCurrentComponentTo(string componentName)
        {
            if (string.IsNullOrEmpty(componentName))
            {
                return;
            }
            // A null or empty name, or a name matching no component, leaves the current component
            // unchanged and reports nothing, so callers cannot tell whether the switch happened.
            SCHInterfaces.ISchComponent schComponent = SchLibrary.GetState_ComponentByLibRef(componentName);
            if (schComponent != null)
            {
                SchLibrary.SetState_CurrentSchComponent(schComponent);
            }
        }

        /// <summary>
        /// Loads the library. When the document name is not a rooted path to an existing file, it
        /// starts the library with one new component named Component_1 instead. Loading runs with
        /// the in-file-load flag set and between SYSTEMINVALID and SYSTEMVALID broadcasts, both
        /// undone in finally. Afterwards it refreshes views, clears zoom memory, records load
        /// success and clears vault revisions on fileless clones. It then empties the panel
        /// selection, opens the first component and sets the display name from the fileless model
        /// name.
        /// </summary>
        protected override bool FileLoad()
        {
            bool loaded = false;
            string fileName = GetDocumentName();
            SchLibrary.SetState_DocumentName(fileName);
            SchLibrary.SetState_InFileLoad(true);
            RobotManager.SendMessage(Consts.c_FromSystem, Consts.c_BroadCast, SchEventId.SCH_EV_SYSTEMINVALID, Consts.c_NoEventData);
            try
            {
                if (PathHelper.IsPathRooted(fileName) && File.Exists(fileName))
                {
                    // loaded stays false on the new-document path, so SetState_SuccessfullyLoaded
                    // records false for a library created here.
                    loaded = LoadLibraryFile(SchLibrary, fileName);
                }
                else
                {
                    CreateNewComponent("Name=Component_1");
                }

                // A file that loads but holds no component, such as an empty server document, also
                // gets Component_1, so the editor has a component to show.
                if (SchLibrary.LibIsEmpty())
                {
                    //New document, or empty server document
                    CreateNewComponent("Name=Component_1");
                }
            }
            finally
            {
                RobotManager.SendMessage(Consts.c_FromSystem, Consts.c_BroadCast, SchEventId.SCH_EV_SYSTEMVALID, Consts.c_NoEventData);
                SchLibrary.SetState_InFileLoad(false);
            }
            PrepareForDrawing();

            SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
            ILibraryViewNotifier libNotifier = SchLibrary.GetState_ViewNotifier() as ILibraryViewNotifier;
            if (libNotifier != null)
            {
                libNotifier.Notify_ClearZoomingInfo();
            }
            SchLibrary.SetState_SuccessfullyLoaded(loaded);

            // Only documents whose fileless-editing info marks them as a clone have their
            // components' item and revision GUIDs cleared; a null info object skips this step.
            if (DXP.Edms.GetDocumentFileLessEditingInfo(fileName)?.IsClone == true)
            {
                ResetComponentsRevisions();
            }

            GetLibraryPanel().ClearSelection();

            //Clicking on SCHLIB in the Project tree will populate the SCHLIB Docuemnt Editor with the first encountered component.
            this.FirstComponentLibraryEditor(null, null);

            string modelName = SchDataModel.Instance.Helper.EDMS_EDPUtilities_GetModelDisplayNameFromFlagFilesFileLessEditing(fileName);
            SetDisplayName(modelName);

            return loaded;
        }

        /// <summary>
        /// Binary serializer with file format V5; virtual, so subclasses can load another format.
        /// </summary>
        protected virtual bool LoadLibraryFile(SCHInterfaces.ISchLib library, string documentName)
        {
            return SaveLoadUtilsBase.LoadLibraryFile(library, documentName, TSerializerType.eSerializeBinary, TFileFormatVersion.FFV_V5, true);
        }

        /// <summary>
        /// The editor's primitives are transferred back before serialising, so the saved file
        /// contains edits still held in the editor. They are returned in finally even if saving
        /// throws. The kind argument is not used.
        /// </summary>
        protected override bool FileSave(string kind)
        {
            bool saved = false;
            string fileName = GetDocumentName();
            SchLibrary.TransferComponentsPrimitivesBackFromEditor();
            try
            {
                saved = SaveLibraryFile(SchLibrary, fileName);
            }
            finally
            {
                SchLibrary.TransferComponentsPrimitivesToEditor();
            }
            return saved;
        }

        /// <summary>
        /// Uses the same serializer type and format version as LoadLibraryFile; virtual for
        /// subclasses.
        /// </summary>
        protected virtual bool SaveLibraryFile(SCHInterfaces.ISchLib library, string documentName)
        {
            return SaveLoadUtilsBase.SaveLibraryFile(library, documentName, TSerializerType.eSerializeBinary, TFileFormatVersion.FFV_V5, true);
        }

        /// <summary>
        /// Both mode helpers treat a missing library as false, so the GetState_ handlers that use
        /// them enable their commands when the model is not a library.
        /// </summary>
        private bool IsSimpleDesignMode()
        {
            return SchLibrary?.GetState_IsSimpleDesignMode() ?? false;
        }

        private bool IsSingleComponentMode()
        {
            return SchLibrary?.GetState_IsSingleComponentMode() ?? false;
        }

        /// <summary>
        /// Only in single-component mode is the document shown under its current component's
        /// library reference; otherwise the display name is left alone.
        /// </summary>
        private void UpdateDocumentDisplayName()
        {
            if (!IsSingleComponentMode()) { return; }

            if (SchLibrary?.GetState_CurrentSchComponent() != null)
            {
                SetDisplayName(SchLibrary.GetState_CurrentSchComponent().GetState_LibReference());
            }
        }

        /// <summary>
        /// Common wrapper for supplier drops on the current component. It calls PreProcess, then
        /// transfers primitives back in finally, so the transfer happens even when PreProcess
        /// throws. It then sends BEGINMODIFY and runs the action. A finally block sends ENDMODIFY,
        /// transfers primitives to the editor and calls PostProcess, with the zoom redraw in its
        /// own finally. The component is read once before the broadcasts, so both messages go to
        /// the same object even if the action changes the current component.
        /// </summary>
        private void ModifyCurrentSchComponentAction(Action action)
        {
            try
            {
                GetServerModule().GetProcessControl().PreProcess(null, null);
            }
            finally
            {
                SchLibrary.TransferComponentsPrimitivesBackFromEditor();
            }

            var component = SchLibrary.GetState_CurrentSchComponent();

            RobotManager.SendMessage(component, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);
            try
            {
                action();
            }
            finally
            {
                RobotManager.SendMessage(component, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
                SchLibrary.TransferComponentsPrimitivesToEditor();
                try
                {
                    GetServerModule().GetProcessControl().PostProcess(null, null);
                }
                finally
                {
                    SchLibrary.GetState_ViewNotifier().Notify_ZoomRedraw();
                }
            }
        }

        /// <summary>
        /// Create new library component and register it with library.
        /// </summary>
        /// <param name="parametersStr">An optional set of parameters that can be used to set the new component's properties.
        /// Expects a string in format {key=value}[|{key=value}]*, could be null or empty. Supported keys and expected value types:
        /// {"Name", string}, {"Description", string}, {"Designator", string}.</param>
        private void CreateNewComponent(string parametersStr)
        {
            // Local helper for the permanent-defaults path. It removes every direct child of the
            // replicated template that is a spatial object other than a parameter or designator,
            // so the new component keeps those two but no drawn primitives.
            void RemovePrimitives(ISchComponent schComponent)
            {
                var removeFromMaster = IteratorHelper.SpatialObjectsExcept(TObjectId.eParameter, TObjectId.eDesignator);
                var objectList = schComponent.GetObjects<IBasicContainer>(TLookupDepth.ldeChild, removeFromMaster);

                foreach (var obj in objectList)
                {
                    schComponent.RemoveContainedObject(obj);
                }
            }

            // A Name passed in is used as given, with no uniqueness check.
            // ImportSchComponentFromSourceRelationship makes its names unique first, and FileLoad
            // uses Component_1 only on a library with no components.
            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(parametersStr);
            string name;
            // Without a Name, the user picks one. The proposal is Component_ followed by the
            // library's new-component counter, raised until the name is free. Example: counter 1
            // with Component_1 and Component_2 taken proposes Component_3 and leaves the counter
            // at 3. The user's entry is trimmed. A taken name shows an error and the loop proposes
            // again, while cancelling returns with nothing created.
            if (!parameters.TryGetValue("Name", out name))
            {
                bool tryAgain = true;
                while (tryAgain)
                {
                    name = "Component_" + SchLibrary.GetState_NewComponentCount();
                    SCHInterfaces.ISchComponent schComponent = SchLibrary.GetState_ComponentByLibRef(name);
                    while (schComponent != null)
                    {
                        SchLibrary.SetState_NewComponentCount(SchLibrary.GetState_NewComponentCount() + 1);
                        name = "Component_" + SchLibrary.GetState_NewComponentCount();
                        schComponent = SchLibrary.GetState_ComponentByLibRef(name);
                    }

                    if (!SchDataModel.Instance.Helper.GetShortTextProperties_GetShortString(ref name,
                                                                                  "New Component",
                                                                                  "Design Item ID",
                                                                                  255,
                                                                                  TUpperLowerCase.upperLowerCase))
                    {
                        return;
                    }
                    name = name.Trim();
                    schComponent = SchLibrary.GetState_ComponentByLibRef(name);
                    tryAgain = schComponent != null;
                    if (tryAgain)
                    {
                        Utils.ShowError("Name already used!", string.Empty);
                    }
                }
            }

            // GetGlobalObject supplies the global object for the component type in the library's
            // unit system. With permanent default primitives, the component is a replica of it
            // with primitives stripped. Otherwise it is a new object that copies only the comment
            // and designator display attributes.
            SCHInterfaces.ISchComponent newComponent = ObjectsFactory.Instance.GetGlobalObject(this.LibraryComponentType(), SchLibrary.GetState_UnitSystem(), 0) as SCHInterfaces.ISchComponent;

            SCHInterfaces.ISchComponent component;
            if (Preferences.Instance.Get_DefaultPrimsPermanent())
            {
                component = newComponent.I_Replicate_ForgetOriginal() as SCHInterfaces.ISchComponent;
                RemovePrimitives(component);
            }
            else
            {
                component = ObjectsFactory.Instance.CreateObjectById(this.LibraryComponentType(), 0) as SCHInterfaces.ISchComponent;
                newComponent.GetState_Comment().CopyTo_DisplayAttributes(component.GetState_Comment());
                newComponent.GetState_Designator().CopyTo_DisplayAttributes(component.GetState_Designator());
            }

            component.SetState_PartCount_CheckValidity(2);
            component.SetState_LibReference(name);

            string designatorValue;
            if (parameters.TryGetValue("Designator", out designatorValue))
            {
                component.GetState_Designator().SetState_Text(designatorValue);
            }

            string descriptionValue;
            if (parameters.TryGetValue("Description", out descriptionValue))
            {
                component.SetState_ComponentDescription(descriptionValue);
            }

            // For fileless-editing documents and fileless file models, the comment text is set to
            // the library reference.
            if (SchLibrary.ServerDocumentBasic() != null)
            {
                var fileName = SchLibrary.ServerDocumentBasic().GetFileName();
                if (DXP.Edms.IsDocumentFileLessEditing(fileName) || EdmsUtils.IsFileLessFileModel(fileName))
                {
                    component.GetState_Comment().SetState_Text(component.GetState_LibReference());
                }
            }

            // Once a name is settled, registration, making the component current and a full update
            // follow, so the new component is what the editor shows when this returns.
            SchLibrary.RegisterComponentWithComponentLibrary(component);
            SchLibrary.SetState_CurrentSchComponent(component);
            SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
        }

        /// <summary>
        /// Adds a display mode to the current component between modify broadcasts. The component is
        /// fetched once, so both broadcasts name the same object.
        /// </summary>
        private void ComponentDisplayMode_Add(IServerDocumentView view)
        {
            if (InvalidLibraryEditorOperation()) { return; }

            IGraphicalObject component = SchLibrary.GetState_CurrentSchComponent();
            RobotManager.SendMessage(component, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, null);
            try
            {
                SchLibrary.SetState_CurrentSchComponentAddDisplayMode(); 
            }
            finally
            {
                RobotManager.SendMessage(component, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, null);
            }
        }

        /// <summary>
        /// With more than one display mode, asks before removing the current mode. With a single
        /// mode, it deletes the whole component through DeleteComponentFromLibrary, which asks its
        /// own confirmation and does nothing when the library has only one component.
        /// </summary>
        private void ComponentDisplayMode_Remove(IServerDocumentView view)
        {
            if (InvalidLibraryEditorOperation()) { return; }

            ISchComponent currentComponent = SchLibrary.GetState_CurrentSchComponent();

            // remove the display mode, if there is more than one, otherwise remove the entire component
            if (currentComponent.GetState_DisplayModeCount() > 1)
            {
                // Confirm remove display mode
                byte currentDisplayModde = currentComponent.GetState_DisplayMode();
                if (Utils.ConfirmNoYes($"Delete display mode {((int)currentDisplayModde).GetStateStringDisplayMode(currentComponent.GetState_CustomDisplayModeName(currentDisplayModde))} in component {currentComponent.GetState_LibReference()} ?'"))
                {
                    RobotManager.SendMessage(currentComponent, Consts.c_BroadCast, 
                        SchEventId.SCH_EV_BEGINMODIFY, null);
                    try
                    {
                        SchLibrary.SetState_CurrentSchComponentRemoveDisplayMode();
                    }
                    finally
                    {
                        RobotManager.SendMessage(currentComponent, Consts.c_BroadCast,
                        SchEventId.SCH_EV_ENDMODIFY, null);
                    }
                }
            }
            else
            {
                this.DeleteComponentFromLibrary(view, null);
            }
        }

        /// <summary>
        /// Steps the display mode up by one as a byte and marks the document modified.
        /// GetState_ToggleComponentDisplayMode disables Next on the last mode. The byte cast wraps,
        /// so 255 plus 1 becomes 0.
        /// </summary>
        private void ComponentDisplayMode_ToggleNext(IServerDocumentView view)
        {
            if (InvalidLibraryEditorOperation()) { return; }

            byte currentDisplayMode = SchLibrary.GetState_CurrentSchComponentDisplayMode();
            SchLibrary.SetState_CurrentSchComponentDisplayMode((byte)(currentDisplayMode + 1));
            this.SetModified(true);
            view.PerformAutoZoom();
        }

        /// <summary>
        /// Steps the display mode down by one. Previous is disabled at mode 0, where the byte cast
        /// would wrap to 255.
        /// </summary>
        private void ComponentDisplayMode_TogglePrevious(IServerDocumentView view)
        {
            if (InvalidLibraryEditorOperation()) { return; }

            byte currentDisplayMode = SchLibrary.GetState_CurrentSchComponentDisplayMode();
            SchLibrary.SetState_CurrentSchComponentDisplayMode((byte)(currentDisplayMode - 1));
            this.SetModified(true);
            view.PerformAutoZoom();
        }

        /// <summary>
        /// Acts only when the component has more than one display mode. It offers the current
        /// mode's name, custom or default, for editing, and a cancelled dialog ends the command
        /// with nothing changed.
        /// </summary>
        private void ComponentDisplayMode_Rename(IServerDocumentView view)
        {
            if (InvalidLibraryEditorOperation()) { return; }

            ISchComponent currentComponent = SchLibrary.GetState_CurrentSchComponent();

            if (currentComponent.GetState_DisplayModeCount() > 1)
            {
                // Get name of currently displayed display
                byte currentDisplayModde = currentComponent.GetState_DisplayMode();
                string modeName = ((int)currentDisplayModde).GetStateStringDisplayMode(currentComponent.GetState_CustomDisplayModeName(currentDisplayModde));

                if (!SchDataModel.Instance.Helper.SchLibraryDocument_EditAlternateSymbolName(ref modeName))
                { return; }

                RobotManager.SendMessage(currentComponent, Consts.c_BroadCast,
                    SchEventId.SCH_EV_BEGINMODIFY, null);
                try
                {
                    SchLibrary.SetState_CurrentSchComponentRemoveDisplayMode();
                }
                finally
                {
                    RobotManager.SendMessage(currentComponent, Consts.c_BroadCast,
                    SchEventId.SCH_EV_ENDMODIFY, null);
                }
                view.PerformAutoZoom();
            }
        }

        /// <summary>
        /// Returns early when the requested mode is already current, so re-selecting the checked
        /// entry does not mark the document modified. No upper bound is checked here; the byte cast
        /// wraps larger values, so 256 becomes 0.
        /// </summary>
        private void ComponentDisplayMode_ToggleSpecific(IServerDocumentView view, int displayMode)
        {
            if (InvalidLibraryEditorOperation()) { return; }
            if (SchLibrary.GetState_CurrentSchComponentDisplayMode() == displayMode) { return; }

            SchLibrary.SetState_CurrentSchComponentDisplayMode((byte)displayMode);
            this.SetModified(true);
            view.PerformAutoZoom();
        }

        /// <summary>
        /// Draws the current component to the clipboard as a metafile (.WMF format).
        /// </summary>
        /// <param name="view">View used to select and copy the component's primitives.</param>
        private void DoGenerateWMFForCurrentComponent(IServerDocumentView view)
        {
            ISchComponent currentComponent = SchLibrary.GetState_CurrentSchComponent();
            if (currentComponent == null)
            {
                return;
            }

            // The clipboard-template preference is switched off for the copies and restored in
            // finally, so the user's setting survives an exception.
            bool originalAddTemplateValue = Preferences.Instance.Get_AddTemplateToClipBoard();

            Preferences.Instance.Set_AddTemplateToClipBoard(false);
            try
            {
                var analyticsSch = IoCProvider.Resolve<IAnalyticsSch>();
                var schematicUtils = IoCProvider.Resolve<ISchematicUtils>();
                var serverModule = GetServerModule();

                using (ComWrapperExt<ISchClipboardWrapper> clip = new ComWrapperExt<ISchClipboardWrapper>(HarnessHelper.ClipboardRing_AddSchClipboard() as ISchClipboardWrapper, HarnessHelper))
                {
                    var dataModelHelper = SchDataModel.Instance.Helper;

                    // One selector serves all copies. For each part and display mode, it deselects
                    // everything, switches the current part and mode, then selects all, so each
                    // copy holds only that view of the component.
                    ObjectSelector Selector = new ObjectSelector(SchDocument.ServerDocument().GetIData(), view, analyticsSch, schematicUtils, serverModule, dataModelHelper, true);

                    int partCount = currentComponent.GetState_PartCount();
                    // Part ids in this loop start at 1 and run to part count minus 1. Each pair
                    // gets a file name built from the document name, library reference, part id,
                    // and Alt plus the mode index. Example: library reference RES, part 1 and mode
                    // 0 give a name ending in _RES_1_Alt0.WMF.
                    for (int j = 1; j < partCount; j++)
                    {
                        int displayMode = currentComponent.GetState_DisplayModeCount();
                        for (int i = 0; i < displayMode; i++)
                        {
                            Selector.DeSelectAll(true);
                            SchLibrary.SetState_CurrentSchComponentPartId(j);
                            SchLibrary.SetState_CurrentSchComponentDisplayMode(Convert.ToByte(i));
                            Selector.SelectAll();

                            var parameters = new StringBuilder(ParameterUtils.JoinParametersIntoString(
                                    new Dictionary<string, string>
                                    {
                                        {"Action", "GenerateWMF"},
                                        {"FileName", $"{GetDocumentName()}_{currentComponent.GetState_LibReference()}_{j}_Alt{i}.WMF" }
                                    }));

                            clip.Value.DoSelectionCopy(this, view, parameters, true, false);
                        }
                    }
                }
            }
            finally
            {
                Preferences.Instance.Set_AddTemplateToClipBoard(originalAddTemplateValue);
            }
        }

        /// <summary>
        /// Places a specific IEEE symbol.
        /// </summary>
        /// <param name="parametersStr">For the location</param>
        /// <param name="graphicalViewInterface"></param>
        /// <param name="ieeeSymbol"></param>
        private void PlaceSpecificIEEESymbol(StringBuilder parametersStr, ISCH_GraphicalViewInterface graphicalViewInterface, TIeeeSymbol ieeeSymbol)
        {
            // The global symbol object is set to the requested symbol before PlaceObject runs.
            // With permanent default primitives, its previous symbol is saved here and restored
            // after placement. Otherwise the chosen symbol stays set on the global object.
            TIeeeSymbol defaultScholeSymbol = TIeeeSymbol.eNoSymbol;
            TRotationBy90 scholeOriginalOrientation = TRotationBy90.eRotate0;

            ISymbol ieeeObj = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eSymbol, SchLibrary.GetState_UnitSystem(), 0) as ISymbol;
            if (ieeeObj == null)
            {
                return;
            }

            if (Preferences.Instance.Get_DefaultPrimsPermanent())
            {
                defaultScholeSymbol = ieeeObj.GetState_Symbol();
            }

            ieeeObj.SetState_Symbol(ieeeSymbol);

            // Shift-left and shift-right symbols are turned in 90-degree steps to 180 degrees
            // before placement, then turned on until they reach the saved orientation. Example:
            // starting at 0, two steps reach 180 and two more return to 0.
            bool forManipulatedSymbols = (ieeeSymbol == TIeeeSymbol.eShiftLeft || ieeeSymbol == TIeeeSymbol.eShiftRight);
            if (forManipulatedSymbols)
            {
                scholeOriginalOrientation = ieeeObj.GetState_Orientation();
                while (ieeeObj.GetState_Orientation() != TRotationBy90.eRotate180)
                {
                    ieeeObj.RotateBy90(ieeeObj.GetState_Location(), TRotationBy90.eRotate90);
                }
            }

            IGraphicalObject dummyPlacedObject = null;
            graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.eSymbol, parametersStr, true, TPlacementMode.pmAdded, SchLibrary, graphicalViewInterface, ref dummyPlacedObject, null, 0.0);

            if (forManipulatedSymbols)
            {
                while (ieeeObj.GetState_Orientation() != scholeOriginalOrientation)
                {
                    ieeeObj.RotateBy90(ieeeObj.GetState_Location(), TRotationBy90.eRotate90);
                }
            }

            if (Preferences.Instance.Get_DefaultPrimsPermanent())
            {
                ieeeObj.SetState_Symbol(defaultScholeSymbol);
            }
        }

        /// <summary>
        /// Shared guard for most commands. It is true when the model is not a library, the library
        /// has no components, or no component is current. The tests short-circuit in that order, so
        /// a null library never reaches LibIsEmpty.
        /// </summary>
        private bool InvalidLibraryEditorOperation()
        {
            return SchLibrary == null || SchLibrary.LibIsEmpty() || (SchLibrary.GetState_CurrentSchComponent() == null);
        }

        /// <summary>
        /// Returns the first view implementing the library panel interface, normally the one added
        /// by the constructor, or null when there is none. RemoveComponentPart and the two import
        /// methods test the result for null.
        /// </summary>
        private SCHInterfaces.ISCHLibraryPanel_ViewInterface GetLibraryPanel()
        {
            int viewCount = this.GetCount();
            for (int i = 0; i < viewCount; i++)
            {
                SCHInterfaces.ISCHLibraryPanel_ViewInterface libView = this.GetView(i) as SCHInterfaces.ISCHLibraryPanel_ViewInterface;
                if (libView != null)
                {
                    return libView;
                }
            }

            // error normally
            return null;
        }

        /// <summary>
        /// Called from FileLoad for clone documents. It clears the item and revision GUIDs on every
        /// component in the library.
        /// </summary>
        private void ResetComponentsRevisions()
        {
            Melnotro.Edp.Classes.Utils.SafeInterfaceList components = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            SchLibrary.GetComponentsList(components);
            foreach (ISchComponent component in components.GetItems<ISchComponent>())
            {
                component.SetState_SymbolItemGUID(string.Empty);
                component.SetState_SymbolRevisionGUID(string.Empty);
            }
        }

        /// <summary>
        /// An empty path or a missing client gives null, as does a document that is open but not a
        /// library interface.
        /// </summary>
        private ISCHLibrary_DocumentInterface GetLibraryByDocumentPath(string documentPath)
        {
            if (string.IsNullOrEmpty(documentPath))
            {
                return null;
            }

            var client = IoCProvider.ResolveOptional<IClient>();
            return client?.GetDocumentByPath(documentPath) as ISCHLibrary_DocumentInterface;
        }

        /// <summary>
        /// Virtual, so subclasses can use a different component type. LibraryComponentTypeSet must
        /// name the same type, since creation uses this one and every component enumeration uses
        /// the set.
        /// </summary>
        protected virtual TObjectId LibraryComponentType()
        {
            return TObjectId.eSchComponent;
        }

        protected virtual TObjectSet LibraryComponentTypeSet()
        {
            return new TObjectSet(TObjectId.eSchComponent);
        }

        /// <summary>
        /// Drop-target state for supplier source relationships. The command is enabled and visible
        /// only when a current component exists. The caption names that component and uses the
        /// plural Links when more than one relationship is dropped. Example: two relationships
        /// dropped on RES give Add Supplier Links To RES.
        /// </summary>
        public void GetState_AddSupplierLinks(IDragDropSupplierSourceRelationships sourceRelationships, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            var plural = sourceRelationships.SupplierSourceRelationshipCount() > 1 ? "s" : string.Empty;
            caption = "Add Supplier Link" + plural + " To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
        }

        /// <summary>
        /// Same rule as GetState_AddSupplierLinks, with And Parameters in the caption.
        /// </summary>
        public void GetState_AddSupplierLinksAndParameters(IDragDropSupplierSourceRelationships sourceRelationships, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            var plural = sourceRelationships.SupplierSourceRelationshipCount() > 1 ? "s" : string.Empty;
            caption = "Add Supplier Link" + plural + " And Parameters To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
        }

        /// <summary>
        /// The caption names the library file without extension. For one relationship it adds the
        /// unique name the import would give it; for several it gives the count.
        /// </summary>
        public void GetState_ImportSupplierSourceRelationships(IDragDropSupplierSourceRelationships sourceRelationships, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            string library = Path.GetFileNameWithoutExtension(GetFileName());
            caption = sourceRelationships.SupplierSourceRelationshipCount() == 1
                      ? "Import Into " + library + " As " + GetNewComponentNameForSourceRelationship(sourceRelationships.GetSupplierSourceRelationship(0))
                      : $"Import Into {library} As {sourceRelationships.SupplierSourceRelationshipCount()} Components";
        }

        /// <summary>
        /// Singular or plural caption depending on whether exactly one parameter is dropped.
        /// </summary>
        public void GetState_AddSupplierParameters(IDragDropParameters supplierParameters, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            caption = supplierParameters.ParameterCount() == 1 ? "Add Parameter To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference() : "Add Parameters To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
        }

        /// <summary>
        /// Singular or plural caption depending on whether exactly one data sheet is dropped.
        /// </summary>
        public void GetState_AddSupplierDataSheetLinks(IDragDropDataSheets supplierDataSheets, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            caption = supplierDataSheets.DataSheetCount() == 1 ? "Add Document Link To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference() : "Add Document Links To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
        }

        /// <summary>
        /// Adds the dropped relationships to the current component, without their parameters,
        /// inside ModifyCurrentSchComponentAction. The lambda reads the current component when it
        /// runs, after primitives have been transferred back.
        /// </summary>
        public void AddSupplierLinks(IDragDropSupplierSourceRelationships sourceRelationships)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            ModifyCurrentSchComponentAction(() => AddSourceRelationshipsToSchComponent(sourceRelationships, SchLibrary.GetState_CurrentSchComponent(), false));
        }

        /// <summary>
        /// Same as AddSupplierLinks, but passes true so the relationships' parameters are added
        /// too.
        /// </summary>
        public void AddSupplierLinksAndParameters(IDragDropSupplierSourceRelationships sourceRelationships)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            ModifyCurrentSchComponentAction(() => AddSourceRelationshipsToSchComponent(sourceRelationships, SchLibrary.GetState_CurrentSchComponent(), true));
        }

        /// <summary>
        /// Creates one new component per dropped relationship, named from its manufacturer part
        /// number and described from the relationship, then links the relationship to it with
        /// parameters. The batch runs between PreProcess and PostProcess with primitives
        /// transferred back. The finally block restores the editor, refreshes views, marks the
        /// document modified and selects each created component in the panel, even after an
        /// exception partway through.
        /// </summary>
        public void ImportSupplierSourceRelationships(IDragDropSupplierSourceRelationships argSourceRelationships)
        {
            if (SchLibrary == null)
            {
                return;
            }

            GetServerModule().GetProcessControl().PreProcess(null, null);
            SchLibrary.TransferComponentsPrimitivesBackFromEditor();

            List<ISchComponent> createdComponents = new List<ISchComponent>();
            try
            {
                for (int i = 0; i < argSourceRelationships.SupplierSourceRelationshipCount(); i++)
                {
                    var supplierSourceRelationships = argSourceRelationships.GetSupplierSourceRelationship(i);
                    var schComponent = ImportSchComponentFromSourceRelationship(supplierSourceRelationships);
                    if (schComponent != null)
                    {
                        createdComponents.Add(schComponent);
                    }
                }
            }
            finally
            {
                SchLibrary.TransferComponentsPrimitivesToEditor();

                GetServerModule().GetProcessControl().PostProcess(null, null);
                SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
                SchLibrary.GetState_ViewNotifier().Notify_ZoomRedraw();
                this.SetModified(true);

                var libraryPanel = GetLibraryPanel();
                if (libraryPanel != null)
                {
                    foreach (var createdComponent in createdComponents)
                    {
                        libraryPanel.SelectComponent(createdComponent);
                    }
                }
            }
        }

        /// <summary>
        /// CreateNewComponent is given a Name, so it shows no dialog and makes the new component
        /// current; reading the current component right after picks it up. An empty name, such as
        /// one from a null relationship, creates nothing.
        /// </summary>
        private SCHInterfaces.ISchComponent ImportSchComponentFromSourceRelationship(ISupplierSourceRelationship supplierSourceRelationships)
        {
            var newComponentName = GetNewComponentNameForSourceRelationship(supplierSourceRelationships);
            if (string.IsNullOrEmpty(newComponentName))
            {
                return null;
            }

            var details = "Name=" + newComponentName + "|Description=" + supplierSourceRelationships.GetState_Description();
            CreateNewComponent(details);

            var currentComponent = SchLibrary.GetState_CurrentSchComponent();
            if (currentComponent == null)
            {
                return null;
            }

            supplierSourceRelationships.AddSourceRelationshipToSchComponent(currentComponent, true);

            return currentComponent;
        }

        /// <summary>
        /// Overload for supplier parts: the same steps, with the description taken from the
        /// manufacturer part.
        /// </summary>
        private SCHInterfaces.ISchComponent ImportSchComponentFromSourceRelationship(ISupplierPart item)
        {
            var newComponentName = GetNewComponentNameForSourceRelationship(item);
            if (string.IsNullOrEmpty(newComponentName))
            {
                return null;
            }

            var details = "Name=" + newComponentName + "|Description=" + item.GetManufacturerPart().GetDescription();
            CreateNewComponent(details);

            var currentComponent = SchLibrary.GetState_CurrentSchComponent();
            if (currentComponent == null)
            {
                return null;
            }

            item.AddSupplierPartToSchComponent(currentComponent, true);

            return currentComponent;
        }

        /// <summary>
        /// Adds dropped supplier parameters to the current component through the shared modify
        /// wrapper.
        /// </summary>
        public void AddSupplierParameters(IDragDropParameters supplierParameters)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            ModifyCurrentSchComponentAction(() => supplierParameters.AddSupplierParametersToSchComponent(SchLibrary.GetState_CurrentSchComponent()));
        }

        /// <summary>
        /// Adds dropped data-sheet links to the current component through the shared modify
        /// wrapper.
        /// </summary>
        public void AddSupplierDataSheetLinks(IDragDropDataSheets supplierDataSheets)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            ModifyCurrentSchComponentAction(() => supplierDataSheets.AddDataSheetsToSchComponent(SchLibrary.GetState_CurrentSchComponent()));
        }

        /// <summary>
        /// Null input does nothing. Otherwise each relationship is linked to the component in index
        /// order with the given addParameters flag.
        /// </summary>
        private void AddSourceRelationshipsToSchComponent(IDragDropSupplierSourceRelationships supplierSourceRelationship, ISchComponent schComponent, bool addParameters)
        {
            if (supplierSourceRelationship == null || schComponent == null)
            {
                return;
            }

            for (int i = 0; i < supplierSourceRelationship.SupplierSourceRelationshipCount(); i++)
            {
                supplierSourceRelationship.GetSupplierSourceRelationship(i).AddSourceRelationshipToSchComponent(schComponent, addParameters);
            }
        }

        /// <summary>
        /// Builds a library reference not yet used in this library from the manufacturer part
        /// number. It uses the plain number if free, otherwise the number followed by (2), (3) and
        /// so on. Example: with ABC and ABC (2) present, the result is ABC (3). Returns an empty
        /// string for a null relationship or a missing library.
        /// </summary>
        private string GetNewComponentNameForSourceRelationship(ISupplierSourceRelationship supplierSourceRelationship)
        {
            if (supplierSourceRelationship == null || SchLibrary == null)
            {
                return string.Empty;
            }

            var newLibraryReference = supplierSourceRelationship.GetState_ManufacturerPartNumber();
            int index = 1;

            SCHInterfaces.ISchComponent existingComponent = SchLibrary.GetState_ComponentByLibRef(newLibraryReference);
            while (existingComponent != null)
            {
                ++index;
                newLibraryReference = $"{supplierSourceRelationship.GetState_ManufacturerPartNumber()} ({index})";
                existingComponent = SchLibrary.GetState_ComponentByLibRef(newLibraryReference);
            }

            return newLibraryReference;
        }

        /// <summary>
        /// The supplier-part overloads follow the same enabling and caption rules as the
        /// source-relationship versions above.
        /// </summary>
        public void GetState_AddSupplierLinks(IDragDropSupplierParts items, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            var plural = items.SupplierPartsCount() > 1 ? "s" : string.Empty;
            caption = "Add Supplier Link" + plural + " To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
        }

        public void GetState_AddSupplierLinksAndParameters(IDragDropSupplierParts items, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            var plural = items.SupplierPartsCount() > 1 ? "s" : string.Empty;
            caption = "Add Supplier Link" + plural + " And Parameters To " + SchLibrary.GetState_CurrentSchComponent().GetState_LibReference();
        }

        public void GetState_ImportSupplierSourceRelationships(IDragDropSupplierParts items, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption)
        {
            enabled = !InvalidLibraryEditorOperation();
            visible = enabled;

            if (!enabled)
            {
                return;
            }

            string library = Path.GetFileNameWithoutExtension(GetFileName());
            caption = items.SupplierPartsCount() == 1
                      ? "Import Into " + library + " As " + GetNewComponentNameForSourceRelationship(items.GetSupplierPart(0))
                      : $"Import Into {library} As {items.SupplierPartsCount()} Components";
        }

        /// <summary>
        /// Supplier parts are added through the item collection itself, with false meaning without
        /// parameters, inside the shared modify wrapper.
        /// </summary>
        public void AddSupplierLinks(IDragDropSupplierParts items)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            ModifyCurrentSchComponentAction(() => items.AddSupplierPartsToSchComponent(SchLibrary.GetState_CurrentSchComponent(), false));
        }

        public void AddSupplierLinksAndParameters(IDragDropSupplierParts items)
        {
            if (InvalidLibraryEditorOperation())
            {
                return;
            }

            ModifyCurrentSchComponentAction(() => items.AddSupplierPartsToSchComponent(SchLibrary.GetState_CurrentSchComponent(), true));
        }

        /// <summary>
        /// Supplier-part version of the batch import above, with the same bracketing and final
        /// selection of created components.
        /// </summary>
        public void ImportSupplierSourceRelationships(IDragDropSupplierParts items)
        {
            if (SchLibrary == null)
            {
                return;
            }

            GetServerModule().GetProcessControl().PreProcess(null, null);
            SchLibrary.TransferComponentsPrimitivesBackFromEditor();

            List<ISchComponent> createdComponents = new List<ISchComponent>();
            try
            {
                for (int i = 0; i < items.SupplierPartsCount(); i++)
                {
                    var supplierSourceRelationships = items.GetSupplierPart(i);
                    var schComponent = ImportSchComponentFromSourceRelationship(supplierSourceRelationships);
                    if (schComponent != null)
                    {
                        createdComponents.Add(schComponent);
                    }
                }
            }
            finally
            {
                SchLibrary.TransferComponentsPrimitivesToEditor();

                GetServerModule().GetProcessControl().PostProcess(null, null);
                SchLibrary.GetState_ViewNotifier().Notify_FullUpdate();
                SchLibrary.GetState_ViewNotifier().Notify_ZoomRedraw();
                this.SetModified(true);

                var libraryPanel = GetLibraryPanel();
                if (libraryPanel != null)
                {
                    foreach (var createdComponent in createdComponents)
                    {
                        libraryPanel.SelectComponent(createdComponent);
                    }
                }
            }
        }

        /// <summary>
        /// Same unique-name scheme as the source-relationship overload, using the manufacturer
        /// part's number. A part without a manufacturer part gives an empty string.
        /// </summary>
        private string GetNewComponentNameForSourceRelationship(ISupplierPart supplierPart)
        {
            if (supplierPart?.GetManufacturerPart() == null || SchLibrary == null)
            {
                return string.Empty;
            }

            var newLibraryReference = supplierPart.GetManufacturerPart().GetManufacturerPartNumber();
            int index = 1;

            SCHInterfaces.ISchComponent existingComponent = SchLibrary.GetState_ComponentByLibRef(newLibraryReference);
            while (existingComponent != null)
            {
                ++index;
                newLibraryReference = $"{supplierPart.GetManufacturerPart().GetManufacturerPartNumber()} ({index})";
                existingComponent = SchLibrary.GetState_ComponentByLibRef(newLibraryReference);
            }

            return newLibraryReference;
        }

        /// <summary>
        /// The vault GUID is stored on the library. Item and revision GUIDs live on the component
        /// and are reported only when the library holds exactly one component; otherwise they are
        /// empty.
        /// </summary>
        public string GetVaultGUID()
        {
            return SchLibrary.GetState_ReleasevaultGUID();
        }

        public string GetItemGUID()
        {
            return this.GetFirstComponentWhenThereIsOnlyOne()?.GetState_SymbolItemGUID() ?? string.Empty ;
        }

        public string GetRevisionGUID()
        {
            return this.GetFirstComponentWhenThereIsOnlyOne()?.GetState_SymbolRevisionGUID() ?? string.Empty;
        }

        /// <summary>
        /// Empty: no items are added to the list.
        /// </summary>
        public void GetItems(IInterfaceList argItems)
        {

        }

        /// <summary>
        /// Setting an empty vault GUID also clears the folder, life-cycle and naming-scheme GUIDs.
        /// Every call refreshes the vault name and marks the document modified.
        /// </summary>
        public void SetVaultGUID(string vaultGUID)
        {
            SchLibrary.SetState_ReleaseVaultGUID(vaultGUID);
            if (string.IsNullOrEmpty(vaultGUID))
            {
                SchLibrary.SetState_FolderGUID(string.Empty);
                SchLibrary.SetState_LifeCycleDefinitionGUID(string.Empty);
                SchLibrary.SetState_RevisionNamingSchemeGUID(string.Empty);
            }
            SchLibrary.UpdateVaultNameFromGUID();
            this.SetModified(true);
        }

        /// <summary>
        /// The item and revision GUID setters do nothing unless the library holds exactly one
        /// component. Unlike SetVaultGUID, they do not mark the document modified.
        /// </summary>
        public void SetItemGUID(string itemGUID)
        {
            this.GetFirstComponentWhenThereIsOnlyOne()?.SetState_SymbolItemGUID(itemGUID);
        }

        public void SetRevisionGUID(string revisionGUID)
        {
            this.GetFirstComponentWhenThereIsOnlyOne()?.SetState_SymbolRevisionGUID(revisionGUID);
        }

        /// <summary>
        /// Empty: the list is ignored.
        /// </summary>
        public void SetItems(IInterfaceList argItems)
        {
        }

        /// <summary>
        /// Returns the only component when the library lists exactly one, otherwise null. The vault
        /// linking and GUID accessors rely on this to tie item data to a single symbol.
        /// </summary>
        private SCHInterfaces.ISchComponent GetFirstComponentWhenThereIsOnlyOne()
        {
            var components = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
            SchLibrary.GetComponentsList(components);

            if (components.GetCount_ISafeInterfaceList() == 1)
            {
                if (components.Get_ISafeInterfaceList(0) is ISchComponent schComponent)
                {
                    return schComponent;
                }
            }

            return null;
        }

        #endregion Methods
    }
}
