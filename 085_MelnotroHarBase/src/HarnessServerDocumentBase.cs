/*
 * Defines the shared server document for harness wiring diagrams and harness layout drawings: it
 * owns the harness data document, loads and saves it through the harness serializers, and answers
 * the host's document commands. The constructor builds the data document, applies the view-only
 * state, and creates the editor view and its view-only widget, in that order. The same view-only
 * check gates saving, marking the document modified and the widget, and is re-applied when
 * licenses change. Cross-probe requests are mapped to a harness object kind and highlight the
 * matching object plus related objects, such as the wires, splices and pins reachable from a wire.
 * Component, wire and cable placement load a library component, copy it into the factory's global
 * template object, place that through the view's object editor, and then put the template back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rt_Schematic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Logging;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Objects.SCH;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.Harness;
using System.Drawing;
using rt_basic;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Workspace;
using RT_SchDataModel;
using RT_SafeInterfaceList;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using DXP;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using Melnotro.Sch.Base.Settings;
using Melnotro.Dxp.Interfaces.DocumentObjects.Enums;
using Melnotro.Edp.Interfaces.SchematicEditor;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Undo;
using Melnotro.Sch.Layer2Base.ServerDocument;
using SCHInterfaces;

namespace Melnotro.Har.Base
{
	/// <summary>
	/// Abstract base shared by the harness document kinds; most harness-specific dialogs and editor
	/// operations are passed to HarnessHelper, and most placement commands here are disabled until
	/// a derived document overrides their state methods.
	/// </summary>
	public abstract class HarnessServerDocumentBase : SchServerDocumentBase, SCHInterfaces.IHarnessDocumentCommands, ISCH_HarnessDocumentInterface
	{
		/// <summary>
		/// Receives load, undo and redo events from this document: DocumentLoading is called from
		/// PrepareForCompiling after a file load, and SetNeedsPropertiesUpdate after each undo or
		/// redo.
		/// </summary>
		protected Melnotro.Sch.Interfaces.Compilation.IHarnessChangesWatcher HarnessChangesWatcher { get; }
        /// <summary>
        /// Helper that most overrides in this class call; it receives this document, its
        /// SchDocument cast to ISch_Document, or the current view, depending on the operation.
        /// </summary>
        protected IHarnessCoreHelper HarnessHelper { get; }
    	
    	/// <summary>
    	/// Order matters here: SchDocument is created first because CreateEditorView, a virtual
    	/// method, reads it; the view must exist before the indicator widget is added to it. An
    	/// override of CreateEditorView runs before a derived class's constructor body, so it can't
    	/// rely on fields set there.
    	/// </summary>
    	protected HarnessServerDocumentBase(IServerModule serverModule,
				  					 Melnotro.Sch.Interfaces.Compilation.IHarnessChangesWatcher harnessChangesWatcher,
    			                     IHarnessCoreHelper harnessHelper,
				  					 TemplatesHolder templates,
				 					 string kind,
				  					 string fileName,
                                     TObjectId schDocumentId
				 					) : base(serverModule, templates, kind, fileName)
		{
			HarnessChangesWatcher = harnessChangesWatcher; 
		    HarnessHelper = harnessHelper;

			// The data document is created from the type id the derived class passes in; the
			// result is used without a null check, so the id must produce an object implementing
			// ISchDocument.
			SchDocument = ObjectsFactory.Instance.CreateObjectById(schDocumentId) as SCHInterfaces.ISchDocument;
			SchDocument.SetOwner(this);
			// Starts the document in its default state using the unit system from global
			// preferences, before any file is loaded into it.
			SchDocument.SetState_Default(Melnotro.Sch.DataModel.Preferences.Preferences.Instance.Get_DefaultUnitSystem(), true, false);
			// Applies the current view-only state without notifying views, since no views exist
			// yet at this point.
			UpdateDocumentReadOnlyFlag(SchDocument);

			EditorView = CreateEditorView();
            AddView(EditorView);

			// The widget id is kept so LicensesChanged can show or hide the same widget later.
			ViewOnlyIndicatorWidgetId = CreateViewOnlyIndicatorWidget();

            UndoRedo = new UndoRedo();
		}
        
        /// <summary>
        /// Resolved on every call rather than cached, so each caller sees the current feature
        /// state; LicensesChanged relies on this to pick up a change.
        /// </summary>
        protected static bool IsHarnessDesignViewOnly()
        {
            return Melnotro.Sch.Base.Utils.IoCProvider.Resolve<ISystemFeatures>().HarnessDesignViewOnly();
        }

        /// <summary>
        /// Mirrors the view-only feature state onto a document that supports a read-only flag;
        /// documents without IReadonlySupportDocument are left unchanged. The flag is written on
        /// every call, but views are notified only when the caller asks for it and the value
        /// actually changed.
        /// </summary>
        protected void UpdateDocumentReadOnlyFlag(SCHInterfaces.ISchDocument document, bool sendNotification = false)
        {
            var readonlyDocument = document as RT_ClientServerInterface.IReadonlySupportDocument;
            if (readonlyDocument != null)
            {
                var value = IsHarnessDesignViewOnly();
                // The old value is read before SetReadOnly so a change can be detected; for
                // example, old false and view-only true gives valueChanged true.
                var valueChanged = (readonlyDocument.GetReadOnly() != value);
                readonlyDocument.SetReadOnly(value);
                // A full view update plus document notification 600 is sent only here; when the
                // constructor calls this method no notification is requested, and repeated calls
                // with an unchanged state send nothing.
                if (sendNotification && valueChanged)
                {
                	var viewNotification = new DXP.ViewNotification((int)RT_ClientServerInterface.TViewNotificationKind.vnkFullUpdate);
                    NotifyViews(viewNotification);
                    SendDocumentNotification(600);
                }
            }
        }

        /// <summary>
        /// Loads the file named by the document into SchDocument, with drawing disabled and the
        /// in-load flag set while reading. The outer finally restores display data and drawing,
        /// prepares for drawing and compiling, and marks the document as loaded on every exit path,
        /// including the early false returns for an unknown serializer or document kind.
        /// </summary>
        protected override bool FileLoad()
        {
            Boolean result = false;

            string fileName = GetDocumentName();

            // Clears the modified-in-load flag before reading starts, so the value seen after
            // loading comes only from this load.
            SchDocument.SetState_ModifiedInLoad(false);

            SchDocument.SetState_InFileLoad(true);
            SchDocument.SetState_EnableDraw(false);

            SchDocument.SetState_DocumentName(fileName);

            // Display data is removed before reading and set again in the finally block, so the
            // two messages pair up even when loading returns early or throws.
            RobotManager.SendMessage(new IntPtr(0), new IntPtr(0), (ushort)TRobotModifyMessages.rmRemoveDisplayData, new IntPtr(0));
            try
            {
                // A relative name or a missing file skips reading entirely: result stays false,
                // but system parameters are still registered and the template is still moved for
                // the empty document.
                if (PathHelper.IsPathRooted(fileName) && System.IO.File.Exists(fileName))
                {
                    // Picks the serializer from the file name; if none matches, the method returns
                    // false without registering parameters, though the finally blocks still run.
                    if (!Melnotro.Sch.DataModel.FileFormats.FileFormatUtils.GetHarnessSerializerFromFileName(fileName, out var fileVersion, out var serializerType))
                    {
                        return false;
                    }

                    // The document kind decides which loader runs; both loaders receive format
                    // version ffv6, and any other kind returns false.
                    if (GetKind() == DocumentKinds.HarnessWiringDiagram)
                    {
                        result = HarnessSaveLoadUtils.Instance.LoadHarnessWiringDiagram(SchDocument, fileName, serializerType, TFileFormatVersion.ffv6);
                    }
                    else if (GetKind() == DocumentKinds.HarnessLayoutDrawing)
                    {
                        result = HarnessSaveLoadUtils.Instance.LoadHarnessLayoutDrawing(SchDocument, fileName, serializerType, TFileFormatVersion.ffv6);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Runs after any successful or skipped read, so parameters and the template
                // position are set up for both loaded and empty documents.
                SchDocument.RegisterSystemParameters();
                SchDocument.MoveTemplateToBeginning();
            }
            finally
            {
                // The inner try/finally makes sure the loaded flag and the full update
                // notification happen even if drawing or compile preparation throws.
                RobotManager.SendMessage(new IntPtr(0), new IntPtr(0), (ushort)TRobotModifyMessages.rmSetDisplayData, new IntPtr(0));

                try
                {
                    SchDocument.SetState_EnableDraw(true);

                    SchDocument.SetState_InFileLoad(false);
                    
                    // Drawing preparation and compile preparation run only after the in-load flag
                    // is cleared; PrepareForCompiling then hands the loaded data to
                    // HarnessChangesWatcher.
                    PrepareForDrawing();
                    PrepareForCompiling();
                    SchDocument.InvalidateBoundsRect(true);
                }
                finally
                {
                    // Set in the inner finally, so it runs even when loading returned false.
                    SchDocument.SetState_SuccessfullyLoaded(true);
                    SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
                }
            }

            return result;
        }

        public string GetManagedComponentPCBLibraryPath(string argVaultGUID, string argRevisionGUID)
        {
            return PcbLibraryUtils.GetManagedComponentPCBLibraryPath(argVaultGUID, argRevisionGUID);
        }

        public string GetLocalComponentPCBLibraryPath(string argSourceLibraryName, string argDatabaseTableName, string argDesignItemID)
        {
            return PcbLibraryUtils.GetLocalComponentPCBLibraryPath(argSourceLibraryName, argDatabaseTableName, argDesignItemID);
        }

        /// <summary>
        /// Saves SchDocument in the format the user confirms, with harness components and splices
        /// unregistered while serializing and added back afterwards. Returns false when view-only,
        /// when the format is not confirmed, or when the document kind is neither wiring diagram
        /// nor layout drawing.
        /// </summary>
        protected override bool FileSave(string kind)
        {
            // Refuses saving in view-only mode before any dialog is shown or any object is
            // touched.
            if (IsHarnessDesignViewOnly()) return false;

            var currentKind = kind;
            // The helper may change currentKind by reference; the confirmed kind, not the one
            // passed in, then picks the serializer.
            if (!HarnessHelper.ConfirmSaveFormat(SchDocument as ISch_Document, ref currentKind, LoadFormatDescription))
            {
                return false;
            }

            // Both lists are captured before unregistering, so the finally block knows exactly
            // which objects to add back.
            ISafeInterfaceList removedComponents = SchDocument.GetAllObjectsOfKind(TObjectId.eHarnessComponent);
            ISafeInterfaceList removedMultipartSplices = SchDocument.GetAllObjectsOfKind(TObjectId.eHarnessSplice);
            SchDocument.UnregisterAllObjectsOfKind(removedComponents, TObjectId.eHarnessComponent);
            SchDocument.UnregisterAllObjectsOfKind(removedMultipartSplices, TObjectId.eHarnessSplice);

            try
            {
                var fileName = GetDocumentName();
                var serializerType = Melnotro.Sch.DataModel.Utils.Harness.HarnessSaveLoadUtils.Instance.GetSerializerType(currentKind);

                if (GetKind() == DocumentKinds.HarnessWiringDiagram)
                {
                    return Melnotro.Sch.DataModel.Utils.Harness.HarnessSaveLoadUtils.Instance.SaveHarnessWiringDiagram(SchDocument, fileName, serializerType, TFileFormatVersion.ffv6);
                }
                else if (GetKind() == DocumentKinds.HarnessLayoutDrawing)
                {
                    return Melnotro.Sch.DataModel.Utils.Harness.HarnessSaveLoadUtils.Instance.SaveHarnessLayoutDrawing(SchDocument, fileName, serializerType, TFileFormatVersion.ffv6);
                }

                return false;
            }
            finally
            {
                // Runs on every path out of the try, including a false return or an exception, so
                // the components and splices taken out above are put back into the document.
                RestoreObjectsFromList(removedComponents, TObjectId.eHarnessComponent);
                RestoreObjectsFromList(removedMultipartSplices, TObjectId.eHarnessSplice);
                
            }
        }

        /// <summary>
        /// Adds each listed object back to SchDocument, but only if its object id matches the
        /// requested kind; objects of other kinds in the list are skipped.
        /// </summary>
        private void RestoreObjectsFromList(ISafeInterfaceList list, TObjectId objectId)
        {
            foreach (SCHInterfaces.IGraphicalObject item in SafeInterfaceList.GetItems<SCHInterfaces.IGraphicalObject>(list))
            {
                if (item.GetState_ObjectId() == objectId)
                {
                    SchDocument.AddContainedObject(item);
                }
            }
        }

        /// <summary>
        /// Only setting the flag to true is blocked in view-only mode; clearing it (false) still
        /// reaches the base class.
        /// </summary>
        public override void SetModified(bool value)
        {
            if (value && IsHarnessDesignViewOnly())
            {
                return;
            }
            base.SetModified(value);
        }

        /// <summary>
        /// Handles cross-probe requests whose kind is an MBS signal object (compared ignoring case)
        /// and reports them as handled; any other kind returns false so the caller can handle it.
        /// </summary>
        protected override bool CrossProbeNotifyForOther(string kind, IServerDocumentView view, Dictionary<string, string> parametersMap)
        {
            if (kind.EqualsIgnoreCase(DocumentKinds.MbsSignalObject))
            {
                CrossProbeNotifyFromMbs(view, parametersMap);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Highlights every harness wire whose "Net" parameter equals the requested signal name,
        /// ignoring case. Returns early when the request has no NetName or the server module isn't
        /// an ISCHServerInterface; in those cases the document's dimming and selection are left as
        /// they were.
        /// </summary>
        private void CrossProbeNotifyFromMbs(IServerDocumentView view, Dictionary<string, string> parametersMap)
        {
            // No highlight if there is no signal name
            if (!parametersMap.TryGetValue(ECad.ParameterNames.NetName, out var signalName) || 
                !(GetServerModule() is SCHInterfaces.ISCHServerInterface serverInterface))
            {
                return;
            }

            // Undims the document and clears the selection in the view before highlighting, so
            // only the new matches stand out.
            SchDocument.SetState_Dimmed(false);

            CreateObjectSelector(view).DeSelectAll(true);

            // The in-highlight state is set only around the search and highlight, and the finally
            // block clears it even if either step throws.
            serverInterface.SetState_InHighlightDocument(true);
            try
            {
                var foundObjects = new List<object>();
                // Every harness wire is checked; wires without a "Net" parameter are skipped, and
                // no match leaves an empty list.
                var logicalSignals = SchDocument.GetAllObjectsOfKind(TObjectId.eHarnessWire).ToList<SCHInterfaces.ISchHarnessWire>();
                foreach (var logicalSignal in logicalSignals)
                {
                    var logicalSignalNameParameter = logicalSignal.GetState_ParameterByName("Net");
                    // For example, a signal name "gnd" matches a wire whose Net parameter text is
                    // "GND".
                    if (logicalSignalNameParameter != null && logicalSignalNameParameter.GetState_Text().EqualsIgnoreCase(signalName))
                    {
                        foundObjects.Add(logicalSignal);
                    }
                }

                var globalSettings = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
			    var highlightMethodSet = globalSettings.GetHighlightMethods();
                // The highlight style comes from the global settings' highlight methods, the same
                // source used by the generic cross-probe path.
                SchDocument.Navigate_HighlightObjectList(new SafeInterfaceList(foundObjects), highlightMethodSet, true);
            }
            finally
            {
                serverInterface.SetState_InHighlightDocument(false);
            }

            // A full update and a mini-viewer refresh follow the highlight; the mini viewer is
            // refreshed only if the server returned one.
            SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
            using (var miniViewer = new ComWrapperExt<SCHInterfaces.ISchMiniViewer>(serverInterface.GetInterface_MiniViewer(), serverInterface))
            {
                miniViewer.Value?.Refresh(this);
            }
        }

        /// <summary>
        /// Runs a cross-probe or cross-select action from a parameter string such as
        /// "Action=CrossSelect". Nothing happens when no workspace is registered, the document is
        /// not in the workspace, or it belongs only to the implicit project; unknown actions start
        /// interactive cross-probing.
        /// </summary>
        public override void CrossProbeChoose(IServerDocumentView view, StringBuilder parameters)
        {
            var workspace = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null)
            {
                return;
            }

            var docPath = GetDocumentName();

            using (var document = new ComWrapperExt<RT_Workspace.IDocument>(workspace.DM_GetDocumentFromPath(docPath), workspace))
            {
                using (var prj = new ComWrapperExt<IProject>(document.Value?.DM_Project(), document.Value))
                {
                    var project = prj.Value;
                    // A document outside any real project returns here, so none of the actions
                    // below run for it.
                    if (project == null || project.DM_ObjectKind() == TWorkspaceObjectId.eWOT_ImplicitProject)
                    {
                        return;
                    }

                    var parametersString = parameters.ToString();
                    var parametersDictionary = ParameterUtils.ParseParametersStateString(parametersString);

                    parametersDictionary.TryGetValue("Action", out var action);
                    // CrossSelect selects on the project; when it is context sensitive, the
                    // clicked harness component is selected first.
                    if (action.EqualsIgnoreCase("CrossSelect"))
                    {
                        var graphicalViewInterface = view as ISCH_GraphicalViewInterface;
                        // The context-sensitive branch needs both a graphical view and a
                        // context-sensitive request; otherwise the project cross-selects whatever
                        // is already selected.
                        var isContextSensitive = IsContextSensitive(parametersString);
                        if (graphicalViewInterface != null && isContextSensitive)
                        {
                            var location = new TLocation
                            {
                                X = graphicalViewInterface.GetState_CursorClickPositionX(),
                                Y = graphicalViewInterface.GetState_CursorClickPositionY()
                            };

                            var objectSet = new TObjectSet(TObjectId.eHarnessComponent);
                            var excludeObjectSet = new TObjectSet();
                            // The hit test is limited to harness components at the last click
                            // position; the exclude set is empty.
                            var hitTest = (SCHInterfaces.ISchHitTest)((ISch_Document)SchDocument).CreateFilteredHitTest(THitTestMode.eHitTest_AllObjects, location, ref objectSet,
                                                                            ref excludeObjectSet, true);

                            // If several components are under the click the user is asked to
                            // choose; if none is found, or the choice is empty, the method returns
                            // without cross-selecting anything.
                            var graphicalObject = hitTest.GetObject_AskUserIfAmbiguous();
                            if (graphicalObject != null)
                            {
                                graphicalObject.SetState_Selection(true);
                            }
                            else
                            {
                                return;
                            }
                        }

                        project.DM_DoCrossSelection();
                    }
                    else if (action.EqualsIgnoreCase("ToggleFastCrossSelect"))
                    {
                        // The two toggle actions invert a workspace preference and do nothing when
                        // the preferences object is missing.
                        if (workspace.DM_Preferences() != null)
                        {
                            workspace.DM_Preferences().SetCrossSelectMode(!workspace.DM_Preferences().GetCrossSelectMode());
                        }
                    }
                    else if (action.EqualsIgnoreCase("ToggleFastCrossSelectRepositionInPCB"))
                    {
                        if (workspace.DM_Preferences() != null)
                        {
                            workspace.DM_Preferences().SetCrossSelectReposition(!workspace.DM_Preferences().GetCrossSelectReposition());
                        }
                    }
                    else
                    {
                        // Fast cross-select is turned off while interactive cross-probing runs;
                        // oldCrossSelectMode stays false when there are no preferences.
                        var oldCrossSelectMode = false;
                        if (workspace.DM_Preferences() != null)
                        {
                            oldCrossSelectMode = workspace.DM_Preferences().GetCrossSelectMode();
                            workspace.DM_Preferences().SetCrossSelectMode(false);
                        }

                        try
                        {
                            // Without a CtrlAction entry, or with any value other than "Continue",
                            // the flag is true; for example "CtrlAction=Continue" gives false.
                            bool ctrlKeyPressed = !parametersDictionary.TryGetValue("CtrlAction", out var ctrlAction) ||
                                                  !ctrlAction.EqualsIgnoreCase("Continue");
                            workspace.DM_FocusedProject().DM_StartCrossProbing(ctrlKeyPressed);
                        }
                        finally
                        {
                            //restore
                            if (oldCrossSelectMode && workspace.DM_Preferences() != null)
                            {
                                workspace.DM_Preferences().SetCrossSelectMode(oldCrossSelectMode);
                            }
                        }
                    }
                }
            }
        }        

        public override void SetActiveCommentThreadShowPopup(string threadId, int posX, int posY)
        {
            // The helper returns the thread id it made active, and that id is stored as the
            // current popup thread for later use.
            CurrentPopupCommentThreadId = HarnessHelper.SetActiveCommentThreadShowPopup(this, threadId, posX, posY);
        }

        public override void SetActiveCommentThread(string threadId, bool showPopup)
        {
            CurrentPopupCommentThreadId = HarnessHelper.SetActiveCommentThread(this, threadId, showPopup);
        }

        protected override bool IsFunctionalityLicenseLevelFull()
        {
            return HarnessHelper.IsFunctionalityLicenseLevelFull();
        }

        protected override bool IsFunctionalityLicenseLevelViewer()
        {
            return HarnessHelper.IsFunctionalityLicenseLevelViewer();
        }

        protected override bool ConfirmUserSelectedLockedObj(SCHInterfaces.ISchDocument schDocument)
        {
            return HarnessHelper.ConfirmUserSelectedLockedObj(SchDocument as ISch_Document);
        }

        protected override ComWrapperExt<SCHInterfaces.ISchClipboardWrapper> ClipboardRing_AddSchClipboard()
        {
            // The helper's clipboard is cast to ISchClipboardWrapper; the wrapper is built with
            // HarnessHelper as its second argument, and the cast yields null if the types don't
            // match.
            return new ComWrapperExt<SCHInterfaces.ISchClipboardWrapper>(HarnessHelper.ClipboardRing_AddSchClipboard() as SCHInterfaces.ISchClipboardWrapper, HarnessHelper);
        }

        /// <summary>
        /// Maps an ERC object's kind to a harness object id and dispatches to the matching
        /// cross-probe routine. Most kinds use the generic routine with a getter for the text
        /// compared against PrimaryId; wires, logical signals and components have their own
        /// routines, and an unknown kind returns false.
        /// </summary>
        protected override bool CrossProbeNotifyForErcObjectsInternal(string uniqueId, Dictionary<string, string> parametersMap, bool isLogicalSignal, string targetFileName)
        {
            parametersMap.TryGetValue(ECad.ParameterNames.ObjectKind, out var objectKind);
            // Whether the target is a layout drawing comes from its file name, which decides how a
            // Net object is mapped below.
            var isLayoutDocument = Melnotro.Sch.Base.Utils.FileExtensionsHelper.IsHarnessLayoutDrawing(targetFileName);
            switch (ConvertToObjectId(objectKind, isLogicalSignal, isLayoutDocument))
            {
                case TObjectId.eHarnessWire: return CrossProbeNotifyForWireOrWireNetwork(uniqueId, parametersMap);
                case TObjectId.eHarnessLogicalSignal: return CrossProbeNotifyForLogicalSignal(uniqueId, parametersMap);
                case TObjectId.eHarnessCable: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessCable>(uniqueId, parametersMap, cable => cable.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessTwist: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessTwist>(uniqueId, parametersMap, twist => twist.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessShield: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessShield>(uniqueId, parametersMap, shield => shield.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessSplice: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessSplice>(uniqueId, parametersMap, splice => splice.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessComponent: return CrossProbeNotifyHarnessComponent(uniqueId, parametersMap);
                case TObjectId.eHarnessPin: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessPin>(uniqueId, parametersMap, pin => pin.GetState_Designator());
                case TObjectId.eHarnessBundle: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessBundle>(uniqueId, parametersMap, bundle => bundle.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessLayoutConnectionPoint: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessLayoutConnectionPoint>(uniqueId, parametersMap, connectionPoint => connectionPoint.GetState_Text());
                case TObjectId.eHarnessCovering: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessLayoutCovering>(uniqueId, parametersMap, covering => covering.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessLayoutLabel: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessLayoutLabel>(uniqueId, parametersMap, label => label.GetState_Designator().GetState_Text());
                case TObjectId.eHarnessNoConnect: return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessNoConnect>(uniqueId, parametersMap, nc => nc.GetState_Text());
                default: return false;
            }
        }

        /// <summary>
        /// Translates an ECad object kind to a harness object id; three kinds are matched by
        /// literal strings rather than ECad constants.
        /// </summary>
        private static TObjectId ConvertToObjectId(string objectKind, bool isLogicalSignal, bool isLayoutDocument)
        {
            switch (objectKind)
            {
                // A Net maps to a logical signal when flagged so; otherwise to a bundle in a
                // layout drawing or a wire in a wiring diagram. For example, isLogicalSignal false
                // and a layout target gives eHarnessBundle.
                case ECad.ObjectKinds.Net: return isLogicalSignal ? TObjectId.eHarnessLogicalSignal : (isLayoutDocument ? TObjectId.eHarnessBundle : TObjectId.eHarnessWire);
                case ECad.ObjectKinds.Cable: return TObjectId.eHarnessCable;
                case ECad.ObjectKinds.Twist: return TObjectId.eHarnessTwist;
                case ECad.ObjectKinds.Shield: return TObjectId.eHarnessShield;
                // Tap and Splice both map to the splice object id.
                case ECad.ObjectKinds.Tap:
                case ECad.ObjectKinds.Splice: return TObjectId.eHarnessSplice;
                case ECad.ObjectKinds.Component: return TObjectId.eHarnessComponent;
                case ECad.ObjectKinds.Pin: return TObjectId.eHarnessPin;
                case "Connection Point": return TObjectId.eHarnessLayoutConnectionPoint;
                case ECad.ObjectKinds.Covering: return TObjectId.eHarnessCovering;
                case "Layout Label": return TObjectId.eHarnessLayoutLabel;
                case "No Connect": return TObjectId.eHarnessNoConnect;
                // eFirstObjectID matches no case in the caller's switch, so an unknown kind makes the
                // caller return false.
                default: return TObjectId.eFirstObjectID;
            }
        }

        /// <summary>
        /// Highlights a harness component; for a multipart component, the part suffix is removed
        /// from the unique id before the lookup.
        /// </summary>
        private bool CrossProbeNotifyHarnessComponent(string uniqueId, Dictionary<string, string> parametersMap)
        {
            //MultiPart Support
            if (ParameterUtils.ParameterExistsAndEquals(parametersMap, ECad.ParameterNames.IsMultipartComponent, StringParameter_Boolean.TRUE_STRING))
            {
                // Only the text before the first '#' is kept; for example "ABC#2" becomes "ABC",
                // and an id without '#' is unchanged.
                uniqueId = uniqueId.Split('#')[0]; //remove the partID, always navigate to the main component
            }

            return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessComponent>(uniqueId, parametersMap, component => component.GetState_Designator().GetState_Text());
        }

        /// <summary>
        /// Splits a compound wire id into the main wire and its partial wires, then highlights
        /// either the single wire with its ends or the whole connected wire network, as
        /// IsWireNetwork decides.
        /// </summary>
        private bool CrossProbeNotifyForWireOrWireNetwork(string uniqueId, Dictionary<string, string> parametersMap)
        {
            IEnumerable<string> otherPartialWiresUniqueIds;

            if (ParameterUtils.ParameterExistsAndEquals(parametersMap, ECad.ParameterNames.IsCompoundWire, StringParameter_Boolean.TRUE_STRING))
            {
                // For example, "W1#W2#W3" gives main id "W1" and partial ids "W2" and "W3";
                // without IsCompoundWire the id is used whole and there are no partial ids.
                var uniqueIdArray = uniqueId.Split('#');
                uniqueId = uniqueIdArray[0];
                otherPartialWiresUniqueIds = uniqueIdArray.Skip(1);
            }
            else
            {
                otherPartialWiresUniqueIds = Enumerable.Empty<string>();
            }

            // The wire network is walked only when IsWireNetwork equals the boolean true string; a
            // missing parameter means single-wire highlighting.
            if (!ParameterUtils.ParameterExistsAndEquals(parametersMap, ECad.ParameterNames.IsWireNetwork, StringParameter_Boolean.TRUE_STRING))
            {
                return CrossProbeNotifyForWire(uniqueId, parametersMap, otherPartialWiresUniqueIds);
            }
            else
            {
                return CrossProbeNotifyForWireNetwork(uniqueId, parametersMap, otherPartialWiresUniqueIds);
            }
        }

        /// <summary>
        /// Same as the four-argument overload, with no extra objects added to the highlight.
        /// </summary>
        private bool CrossProbeNotifyGeneric<T>(string uniqueId, Dictionary<string, string> parametersMap, Func<T, string> primaryIdGetter)
        {
            return CrossProbeNotifyGeneric(uniqueId, parametersMap, primaryIdGetter, null);
        }

        /// <summary>
        /// Looks up uniqueId as a T in SchDocument and highlights it, plus any objects returned by
        /// extraObjectsGetter. Returns false when the id is unknown, the object isn't a T, or the
        /// PrimaryId check fails.
        /// </summary>
        private bool CrossProbeNotifyGeneric<T>(string uniqueId, Dictionary<string, string> parametersMap, Func<T, string> primaryIdGetter, Func<T, List<object>> extraObjectsGetter) 
        {   
            if (SchDocument.SupportsObject(uniqueId, typeof(T).GUID, out var foundItem) && foundItem is T foundObject)
            {
                // The PrimaryId check is skipped when there is no map or no getter; otherwise the
                // map must contain PrimaryId and it must equal the object's text ignoring case.
                // For example, PrimaryId "c1" matches designator "C1", but a map without PrimaryId
                // fails.
                if (parametersMap == null 
                    || primaryIdGetter == null
                    || (parametersMap.TryGetValue(ECad.ParameterNames.PrimaryId, out var primaryId) && primaryId.Equals(primaryIdGetter(foundObject), StringComparison.OrdinalIgnoreCase)))
                {
                    // The found object comes first in the list, followed by the extra objects in
                    // the order the getter returned them.
                    var foundObjects = new List<object>() { foundObject };
                    if (extraObjectsGetter != null)
                    {
                        foundObjects.AddRange(extraObjectsGetter(foundObject));
                    }
                    // The highlight style comes from the global settings' highlight methods, as in
                    // the MBS signal path.
                    var highlightMethodSet = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetHighlightMethods();
                    SchDocument.Navigate_HighlightObjectList(new SafeInterfaceList(foundObjects), highlightMethodSet, true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Highlights a single wire or bundle together with the objects at its two ends, and each
        /// partial wire together with its ends. The entry line itself is added by
        /// CrossProbeNotifyGeneric, so the extra-objects lambda adds only the partial wires and the
        /// end objects.
        /// </summary>
        private bool CrossProbeNotifyForWire(string uniqueId, Dictionary<string, string> parametersMap, IEnumerable<string> otherPartialWiresUniqueIds)
        {
            return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessDesignatedLine>(uniqueId, parametersMap, 
                line => line.GetState_Designator().GetState_Text(),
                entryLine => 
                {
                    var extraObjects = new List<object>();
                    
                    // The entry line's end objects are added before any partial wire, so the
                    // highlight order is entry ends, then each partial wire followed by its ends.
                    Check_LineAndAdd_IfNeeded(entryLine);
                    foreach (var otherPartialWireUniqueId in otherPartialWiresUniqueIds)
                    {                        
                        // Partial ids that don't resolve to a harness wire are skipped silently.
                        if (SchDocument.SupportsObject(otherPartialWireUniqueId, typeof(SCHInterfaces.ISchHarnessWire).GUID, out var foundItem) 
                            && foundItem is SCHInterfaces.ISchHarnessWire otherPartialWire)
                        {
                            extraObjects.Add(otherPartialWire);
                            Check_LineAndAdd_IfNeeded(otherPartialWire);
                        }
                    }
                    return extraObjects;
                    // Reads each end's connected unique id from a wire, or from a bundle's
                    // connection points when the line is not a wire, and adds the object found for
                    // it.
                    void Check_LineAndAdd_IfNeeded(SCHInterfaces.ISchHarnessDesignatedLine lineToCheck)
                    {
                        // The null-coalescing chain tries the wire getter first; for a bundle the
                        // wire cast is null, so the connection-point getter is used instead.
                        var lineEndVertex1ConnectedObjectUniqueId = (lineToCheck as SCHInterfaces.ISchHarnessWire)?.GetState_EndVertex1ConnectedObjectUniqueId() ?? (lineToCheck as SCHInterfaces.ISchHarnessBundle)?.GetState_EndVertex1ConnectedConnectionPointUniqueId();

                        if (SchDocument.SupportsObject(lineEndVertex1ConnectedObjectUniqueId, typeof(SCHInterfaces.IGraphicalObject).GUID, out var foundItem)
                           && foundItem is SCHInterfaces.IGraphicalObject otherGraphicalObject)
                        {
                            extraObjects.Add(otherGraphicalObject);
                        }

                        var lineEndVertex2ConnectedObjectUniqueId = (lineToCheck as SCHInterfaces.ISchHarnessWire)?.GetState_EndVertex2ConnectedObjectUniqueId() ?? (lineToCheck as SCHInterfaces.ISchHarnessBundle)?.GetState_EndVertex2ConnectedConnectionPointUniqueId();

                        // The out variable foundItem is reused for the second end; the second end
                        // is checked on its own, whether or not the first end resolved.
                        if (SchDocument.SupportsObject(lineEndVertex2ConnectedObjectUniqueId, typeof(SCHInterfaces.IGraphicalObject).GUID, out foundItem)
                            && foundItem is SCHInterfaces.IGraphicalObject otherGraphicalObject2)
                        {
                            extraObjects.Add(otherGraphicalObject2);
                        }
                    };
                });
        }

        /// <summary>
        /// Highlights the entry wire and every object reachable from it and from each partial wire
        /// through wire ends, inline splices, splice wires and, when IncludePins is true, pins. The
        /// walk is breadth-first over unique ids, and one visited set is shared by all walks so no
        /// id is expanded twice.
        /// </summary>
        private bool CrossProbeNotifyForWireNetwork(string uniqueId, Dictionary<string, string> parametersMap, IEnumerable<string> otherPartialWiresUniqueIds)
        {            
            return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessWire>(uniqueId, parametersMap,
                        line => line.GetState_Designator().GetState_Text(),
                        entryWire => {

                            // Read once per highlight; when false the walk stops at pins and
                            // doesn't add them, so it doesn't continue through a component's pins
                            // to other wires.
                            var includePins = ParameterUtils.ParameterExistsAndEquals(parametersMap, ECad.ParameterNames.IncludePins, StringParameter_Boolean.TRUE_STRING);

                            var extraObjects = new List<object>();
                            // visitedIds is shared across all calls to Go, so a partial wire
                            // already reached from the entry wire is not expanded again.
                            var visitedIds = new HashSet<string>();
                            var idsToVisit = new Queue<string>();                            
                            
                            Go(entryWire);
                                                        
                            // Each partial wire is added directly and then walked, so objects
                            // beyond it are reached even when they aren't connected to the entry
                            // wire.
                            foreach (var otherPartialWireUniqueId in otherPartialWiresUniqueIds)
                            {
                                if (SchDocument.SupportsObject(otherPartialWireUniqueId, typeof(SCHInterfaces.ISchHarnessWire).GUID, out var foundItem)
                                    && foundItem is SCHInterfaces.ISchHarnessWire otherPartialWire)
                                {
                                    extraObjects.Add(otherPartialWire);
                                    Go(otherPartialWire);
                                }
                            }


                            return extraObjects;

                            // Queues the start wire's id and expands ids until the queue is empty;
                            // ids that are already visited or that don't resolve to a graphical
                            // object are dropped.
                            void Go(SCHInterfaces.ISchHarnessWire entryWireToCheck)
                            {
                                idsToVisit.Enqueue(entryWireToCheck.GetState_UniqueId());
                                while (idsToVisit.Count != 0)
                                {
                                    var idToVisit = idsToVisit.Dequeue();
                                    // Marking an id visited before expanding it keeps loops, such
                                    // as two wires joined at two splices, from being walked
                                    // forever.
                                    if (visitedIds.Contains(idToVisit))
                                    {
                                        continue;
                                    }
                                    visitedIds.Add(idToVisit);

                                    if (!SchDocument.SupportsObject(idToVisit, typeof(SCHInterfaces.IGraphicalObject).GUID, out var foundItem))
                                    {
                                        continue;
                                    }

                                    // Only wires, splices, pins and wire breaks are handled; any
                                    // other object found is neither added nor expanded.
                                    switch (foundItem)
                                    {
                                        case SCHInterfaces.ISchHarnessWire wire:
                                            {
                                                if (!string.IsNullOrEmpty(wire.GetState_EndVertex1ConnectedObjectUniqueId()))
                                                {
                                                    idsToVisit.Enqueue(wire.GetState_EndVertex1ConnectedObjectUniqueId());
                                                }

                                                if (!string.IsNullOrEmpty(wire.GetState_EndVertex2ConnectedObjectUniqueId()))
                                                {
                                                    idsToVisit.Enqueue(wire.GetState_EndVertex2ConnectedObjectUniqueId());
                                                }

                                                // Inline splices attached along the wire are queued
                                                // as well as the two end objects, so splices in the
                                                // middle of a wire are reached too.
                                                if (wire.GetState_IsConnectedToAnyInlineSplice())
                                                {
                                                    for (int i = 0, count = wire.GetState_ConnectedInlineSplicesUniqueIdsCount(); i < count; ++i)
                                                    {
                                                        var inlineSpliceUniqueId = wire.GetState_ConnectedInlineSpliceUniqueId(i);
                                                        idsToVisit.Enqueue(inlineSpliceUniqueId);
                                                    }
                                                }

                                                // The start wire is expanded but not added, since
                                                // the caller has already added it; continue here
                                                // goes on with the while loop.
                                                if (wire == entryWireToCheck)
                                                {
                                                    continue;
                                                }

                                                extraObjects.Add(wire);

                                                break;
                                            }
                                        // A splice is added, and each of its connected wires is
                                        // queued; its inline wire is queued too when it has one.
                                        case SCHInterfaces.ISchHarnessSplice splice:
                                            {
                                                extraObjects.Add(splice);

                                                for (int i = 0, count = splice.GetState_ConnectedWiresUniqueIdsCount(); i < count; ++i)
                                                {
                                                    var connectedWireUniqueId = splice.GetState_ConnectedWireUniqueId(i);
                                                    idsToVisit.Enqueue(connectedWireUniqueId);
                                                }

                                                if (!splice.GetState_IsConnectedToAnyInlineWire())
                                                {
                                                    break;
                                                }

                                                idsToVisit.Enqueue(splice.GetState_ConnectedInlineWireUniqueId());
                                                
                                                break;
                                            }
                                        // Pins are added and expanded only when IncludePins is
                                        // set; otherwise the walk stops at the pin.
                                        case SCHInterfaces.ISchHarnessPin pin:
                                            {
                                                if (!includePins)
                                                {
                                                    break;
                                                }

                                                extraObjects.Add(pin);

                                                for (int i = 0, count = pin.GetState_ConnectedWiresUniqueIdsCount(); i < count; ++i)
                                                {
                                                    var connectedWireUniqueId = pin.GetState_ConnectedWireUniqueId(i);
                                                    idsToVisit.Enqueue(connectedWireUniqueId);
                                                }
                                                
                                                break;
                                            }
                                        // A wire break is added but not expanded, so the walk does
                                        // not continue past it.
                                        case SCHInterfaces.ISchHarnessWireBreak wireBreak:
                                            {
                                                extraObjects.Add(wireBreak);
                                                break;
                                            }
                                    }
                                }
                            }
                        });
        }

        /// <summary>
        /// Highlights a logical signal, matched by name against PrimaryId, together with the pins
        /// at its two connections, if found.
        /// </summary>
        private bool CrossProbeNotifyForLogicalSignal(string uniqueId, Dictionary<string, string> parametersMap)
        {
            return CrossProbeNotifyGeneric<SCHInterfaces.ISchHarnessLogicalSignal>(uniqueId, parametersMap,
                            signal => signal.GetState_Name(),
                            signal => {
                                var extraObjects = new List<object>();

                                // Each connection pin is looked up on its own; a pin id that
                                // doesn't resolve to a harness pin is just left out.
                                if (SchDocument.SupportsObject(signal.GetState_Connection1Pin(), typeof(SCHInterfaces.ISchHarnessPin).GUID, out var foundItem) 
                                    && foundItem is SCHInterfaces.ISchHarnessPin pin1)
                                {
                                    extraObjects.Add(pin1);
                                }

                                if (SchDocument.SupportsObject(signal.GetState_Connection2Pin(), typeof(SCHInterfaces.ISchHarnessPin).GUID, out foundItem) && foundItem is SCHInterfaces.ISchHarnessPin pin2)
                                {
                                    extraObjects.Add(pin2);
                                }

                                return extraObjects;
                            });
        }

        protected override bool ChooseLocation(ISCH_GraphicalViewInterface graphicalViewInterface, string chooseObjectMessage, ref TLocation location)
        {
            return HarnessHelper.ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToDelete, ref location);
        }

        protected override void FlushUndoIfNotGroupUndo()
        {
            HarnessHelper.FlushUndoIfNotGroupUndo(false);
        }

        protected override void RunProjectSystemParametersManager(SCHInterfaces.ISchDocument schDocument)
        {
            HarnessHelper.RunProjectSystemParametersManager(SchDocument as ISch_Document);
        }

        protected override void SelectObjectsInside(TLocation location, ISCH_DocumentInterface document, IServerDocumentView view, bool endAnalyticsTracking)
        {
            HarnessHelper.SelectObjectsInside(location, document, view, endAnalyticsTracking); 
        }

        protected override void QuickReplicateSingleObject(ISCH_DocumentInterface documentInterface, ISCH_GraphicalViewInterface view, SCHInterfaces.IGraphicalObject hitObject)
        {
            HarnessHelper.QuickReplicateSingleObject(documentInterface, view, hitObject as ISch_GraphicalObject);
        }

        protected override void MoveCursorForPreferences(SCHInterfaces.IGraphicalObject hitObject, ISCH_GraphicalViewInterface view)
        {
            HarnessHelper.MoveCursorForPreferences(hitObject as ISch_GraphicalObject, view);
        }
        
        public override void CreateLibraryFromProject(IServerDocumentView view, StringBuilder parameters)
        {
            HarnessHelper.CreateLibraryFromProject(SchDocument as ISch_Document, parameters);
        }

        public override void DoFilter(string filter, bool clearExisting, string description)
        {
            HarnessHelper.DoFilter(SchDocument as ISch_Document, filter, clearExisting, description);
        }

        public override void FilterSelect(IServerDocumentView view, StringBuilder parametersString)
        {
            HarnessHelper.FilterSelect(view, GetFilterView(), this, parametersString.ToString(), GetKind(), GetLocalWindowKind());
        }

        protected override bool GetXYLocationDialog(string prompt, TUnit unit, ref int xLocation, ref int yLocation)
        { 
            return HarnessHelper.Document_GetXYLocationDialog(Resources.JumpToLocation, SchDocument.GetState_Unit(),
                                                               ref xLocation, ref yLocation);
        }

        protected override bool ChooseDistance(ISCH_GraphicalViewInterface graphicalViewInterface)
        {
            return HarnessHelper.ChooseDistance(graphicalViewInterface);
        }

        protected override bool ConfirmUserMovingLockedObject(SCHInterfaces.IGraphicalObject hitObject)
        {
            return HarnessHelper.ConfirmUserMovingLockedObject(hitObject as ISch_GraphicalObject);
        }
        
        protected override void RunPasteSpecial(SCHInterfaces.ISchClipboard clipboard, SCHInterfaces.ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            HarnessHelper.PasteSpecial_RunPasteSpecial(clipboard, SchDocument, graphicalInterface); 
        }
        
        protected override void SelectionMemoryControl()
        {
            HarnessHelper.Document_SelectionMemoryControl();
        }

        protected override void GetSelectionMemoryApplyOptionsFromIni(ref bool zoom, ref bool mask, ref bool select, ref bool clearExisting)
        {
            HarnessHelper.Document_GetSelectionMemoryApplyOptionsFromIni(ref zoom, ref mask, ref select, ref clearExisting);
        }
        
        protected override void Update_StatusBar()
        {
            HarnessHelper.Update_StatusBar();
        }

        protected override ComWrapperExt<ISchTemplates> GetTemplates()
        {
            return new ComWrapperExt<ISchTemplates>(HarnessHelper.SchTemplates(), HarnessHelper);
        }

        protected override bool ChooseRectangleInteractively(ISCH_GraphicalViewInterface graphicalViewInterface, ref Basic.TCoordRect rect, string chooseFirstCorner, string chooseSecondCorner)
        {
            return HarnessHelper.Document_ChooseRectangleInteractively(ref rect, chooseFirstCorner, chooseSecondCorner, false);
        }
                
        protected override void Document_FilterSelect(SCHInterfaces.ISCHFilter_ViewInterface filterViewInterface, string parameters, ref bool enabled, ref bool @checked, ref bool visible, ref string captionStr)
        {
            HarnessHelper.GetState_FilterSelect( GetFilterView(), parameters, ref enabled, ref @checked, ref visible, ref captionStr);
        }

        /// <summary>
        /// Stores release vault, item and revision GUIDs on the harness document and refreshes its
        /// vault name; returns false with an error message when SchDocument is not an
        /// ISchHarnessDocument.
        /// </summary>
        protected override bool LinkDocumentToReleaseVaultInternal(string vaultGuid, string itemGuid, string revisionGuid, out string errorMsg)
        {
            errorMsg = string.Empty;
            var schHarnessDocument = SchDocument as SCHInterfaces.ISchHarnessDocument;
            if (schHarnessDocument == null)
            {
                errorMsg = Melnotro.Har.Base.Properties.Resources.InvalidDocumentData;
                return false;
            }
            schHarnessDocument.SetState_ReleaseVaultGUID(vaultGuid);
            schHarnessDocument.SetState_ReleaseItemGUID(itemGuid);
            schHarnessDocument.SetState_ItemRevisionGUID(revisionGuid);
            // Runs after all three GUIDs are set, so the name lookup sees the new vault GUID.
            schHarnessDocument.UpdateVaultNameFromGUID();
            return true;
        }
        
        #region undo / redo
        /// <summary>
        /// After the base redo, the changes watcher is told properties need updating, since redo
        /// can change object data.
        /// </summary>
        public override void Redo(IServerDocumentView view, StringBuilder parameters)
        {
            base.Redo(view, parameters);            
            HarnessChangesWatcher.SetNeedsPropertiesUpdate();
        }

        public override void SetChannel(IServerDocumentView view, StringBuilder parameters)
        {
            // Not supported yet.
        }

        /// <summary>
        /// As with Redo, the watcher is flagged after the base undo has applied its changes.
        /// </summary>
        public override void Undo(IServerDocumentView view, StringBuilder parameters)
        {
            base.Undo(view, parameters);            
            HarnessChangesWatcher.SetNeedsPropertiesUpdate();
        }
        #endregion

        #region Component
        // Executes when an item from a doc library is selected.
        public override SCHInterfaces.IGraphicalObject PlaceIntegratedComponent(IServerDocumentView view, StringBuilder placementParameters)
        {
            // Places a harness component from a library item described by a parameter string;
            // returns null when the global template, a graphical view, Library or LibReference is
            // missing, or loading fails. The loaded component is filled from database,
            // design-library or indexed parameters, copied into the global template object, and
            // placed or swapped in through the view's object editor; afterwards the template is
            // restored from the saved originator.
            var parametersString = placementParameters.ToString();

            // The factory's global harness component for the document's unit system serves as the
            // template for placement and is overwritten below.
            var newLibraryComponent = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessComponent, SchDocument.GetState_UnitSystem()) as SCHInterfaces.ISchHarnessComponent;
            if (newLibraryComponent == null)
            {
                return null;
            }

            var harnessGraphicalInterface = view as ISCH_GraphicalViewInterface;
            if (harnessGraphicalInterface == null)
            {
                return null;
            }

            var parametersDictionary = ParameterUtils.ParseParametersStateString(parametersString);
            parametersDictionary.TryGetValue("Library", out var libraryPath);
            parametersDictionary.TryGetValue("ReplaceComponentId", out var replaceComponentId);
            parametersDictionary.TryGetValue("LibReference", out var libReference);
            parametersDictionary.TryGetValue("SourceLibraryName", out var sourceLibraryName);
            // When SourceLibraryPath is present it replaces SourceLibraryName, so for example a
            // path and a name both given results in the path being stored.
            if(parametersDictionary.TryGetValue("SourceLibraryPath", out var sourceLibraryPath))
            {
                sourceLibraryName = sourceLibraryPath;
            }
            // PartID absent gives 1, present but empty gives 0, and "3" gives 3; a non-numeric
            // value makes int.Parse throw a FormatException.
            int currentPartID = 1;
            if (parametersDictionary.TryGetValue("PartID", out var partIDStr))
            {
                currentPartID = string.IsNullOrEmpty(partIDStr) ? 0 : int.Parse(partIDStr);
            }

            // Both the library path and library reference are needed to load the component; either
            // missing or empty returns null before anything is loaded.
            if (string.IsNullOrEmpty(libraryPath) || string.IsNullOrEmpty(libReference))
            {
                return null;
            }

            var tempLibraryComponent = HarnessSaveLoadUtils.Instance.CreateAndLoadComponentFromLibrary(libReference, libraryPath);
            if (tempLibraryComponent == null)
            {
                return null;
            }

            tempLibraryComponent.SetState_SourceLibraryName(sourceLibraryName);
            // Implementations are locked after the source library name is set and before
            // parameters are applied.
            tempLibraryComponent.LockImplementationsIfIntegrated();

            // Exactly one parameter source applies: database parameters first, then design-library
            // preparation, otherwise indexed ParameterName/ParameterValue pairs.
            if (parametersDictionary.ParameterExistsAndEquals("PlacingFromDatabase", true))
            {
                // In the database case a user-supplied Comment parameter hides the component's own
                // comment before the database values are applied.
                if (tempLibraryComponent.UserParameterExists(parametersString, ParameterNames.Comment))
                {
                    tempLibraryComponent.GetState_Comment().SetState_IsHidden(true);
                }
                tempLibraryComponent.SetState_FromDatabaseParameters(parametersString);
            }
            else if (parametersDictionary.ParameterExistsAndEquals("PlacingFromDesignLibrary", true))
            {
                tempLibraryComponent.PrepareForPlacingFromDesignLibrary(parametersString);
            }
            else
            {
                // Pairs are read from index 0 until the first missing ParameterName; an index with
                // a name but no value is skipped. For example, ParameterName0, ParameterValue0,
                // ParameterName1 sets one value, and an entry at index 3 is never read if index 2
                // is missing.
                var i = 0;
                while (true)
                {
                    if (!parametersDictionary.TryGetValue("ParameterName" + i, out var parameterName))
                    {
                        break;
                    }

                    if (parametersDictionary.TryGetValue("ParameterValue" + i, out var parameterValue))
                    {
                        // Names the component doesn't have are ignored through the
                        // null-conditional call.
                        tempLibraryComponent.GetState_ParameterByName(parameterName)?.SetState_Text(parameterValue);
                    }

                    i++;
                }
            }

            tempLibraryComponent.TrySetCurrentFootprintFromParameters(parametersString);

            // With a ModelType, the implementation marked current is chosen, or else the first of
            // that model type; no implementation of that type skips the model parameters.
            if (parametersDictionary.TryGetValue("ModelType", out var modelType))
            {
                SCHInterfaces.IImplementation implementationToUse = null;
                var implementations = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
                tempLibraryComponent.GetState_ImplementationsByModelType(implementations, modelType);
                // The first implementation is kept as a fallback, and the loop stops as soon as a
                // current one is found.
                foreach (SCHInterfaces.IImplementation implementation in implementations.GetItems<SCHInterfaces.IImplementation>())
                {
                    implementationToUse = implementationToUse ?? implementation;
                    if (implementation.GetState_IsCurrent())
                    {
                        implementationToUse = implementation;
                        break;
                    }
                }

                // Model parameter pairs are read by index as above; a name is looked up on the
                // chosen implementation first and then on the component itself.
                if (implementationToUse != null)
                {
                    var i = 0;
                    while (true)
                    {
                        if (!parametersDictionary.TryGetValue("ModelParameterName" + i, out var modelParameterName))
                        {
                            break;
                        }

                        if (parametersDictionary.TryGetValue("ModelParameterValue" + i, out var modelParameterValue))
                        {
                            var modelParameter = implementationToUse.GetState_ParameterByName(modelParameterName) ??
                                                 tempLibraryComponent.GetState_ParameterByName(modelParameterName);
                            // A value is written only when a ModelParameterAppend entry exists for
                            // that index; the true string appends, so for example "10k" plus "-A"
                            // gives "10k-A", and any other value replaces the text.
                            if (modelParameter != null && parametersDictionary.TryGetValue("ModelParameterAppend" + i, out var shouldAppend))
                            {
                                if (shouldAppend.EqualsIgnoreCase(StringParameter_Boolean.TRUE_STRING))
                                {
                                    modelParameter.SetState_Text(modelParameter.GetState_Text() + modelParameterValue);
                                }
                                else
                                {
                                    modelParameter.SetState_Text(modelParameterValue);
                                }
                            }
                        }

                        i++;
                    }
                }                
            }

            var desiredLocationForComponent = false; // 'Placing from db' contains information about the desired location
			// Both coordinates must be present and parse as integers; for example Location.x "100"
			// with Location.y "abc" leaves the component where it is and the flag false.
			if (parametersDictionary.TryGetValue("Location.x", out var xStr) && parametersDictionary.TryGetValue("Location.y", out var yStr)
				&& int.TryParse(xStr, out var xLocation) && int.TryParse(yStr, out var yLocation))
			{
				tempLibraryComponent.MoveToXY(xLocation, yLocation);
				desiredLocationForComponent = true;				
			}
			
			var placementMode = TPlacementMode.eMoveToMouseCursor; // By design components need to be placed via a click in a harness document, not using Tab
			// Only the exact value "Single" switches to single-click placement; any other value
			// keeps move-to-cursor placement.
			if (parametersDictionary.ParameterExistsAndEquals("PlacementMode", "Single"))
			{
				placementMode = TPlacementMode.ePlaceSingle; //for "Place from browser", placement is one-click by design
			}

            // The current global template is replicated first so it can be restored after
            // placement; the loaded library component is then copied over the template.
            var originator = newLibraryComponent.I_Replicate_ForgetOriginal() as SCHInterfaces.ISchComponent;
            tempLibraryComponent.I_CopyTo_ForgetOriginal(newLibraryComponent);
            // Preferences decide whether the saved template's comment and designator display
            // settings replace the ones copied from the library.
            UpdateComponentAndDesignatorLibrary(originator, newLibraryComponent);

            newLibraryComponent.SetState_CurrentPartID(currentPartID); // must be before placing it possibly

			SCHInterfaces.IGraphicalObject newGraphicalObject = null;

			// A ReplaceComponentId swaps an existing component for the template; otherwise a new
			// one is placed, with the placement parameters passed only when a desired location was
			// given.
			using (var graphicalEditor = new ComWrapper<SCHInterfaces.IObjectGraphicalEditor>(harnessGraphicalInterface.ObjectEditor()))
			{
				if (!string.IsNullOrEmpty(replaceComponentId))
				{
					graphicalEditor.Value.ReplaceObject(TObjectId.eHarnessComponent, new StringBuilder(), new StringBuilder(replaceComponentId), SchDocument,
												 harnessGraphicalInterface, ref newGraphicalObject);
				}
				else
				{
					if (desiredLocationForComponent)
					{
						graphicalEditor.Value.PlaceObject(TObjectId.eHarnessComponent, placementParameters, true, placementMode, SchDocument,
												   harnessGraphicalInterface, ref newGraphicalObject, null, 0.0);
					}
					else
					{ //same as qform, for "Place from browser" but by design no presetting of some specific attributes for now from the doc library
						graphicalEditor.Value.PlaceObject(TObjectId.eHarnessComponent, new StringBuilder(), true, placementMode, SchDocument,
														  harnessGraphicalInterface, ref newGraphicalObject, null, 0.0);						
					}
				}
			}

			// The Designator parameter is applied only after placement, and only when the result
			// is a schematic component.
			var placedLibraryComponent = newGraphicalObject as SCHInterfaces.ISchComponent;

			if(placedLibraryComponent != null && parametersDictionary.TryGetValue("Designator", out var componentDesignator))
			{
				placedLibraryComponent.GetState_Designator().SetState_Text(componentDesignator);
			}

            // Runs whether or not placement produced an object, putting the global template back
            // according to the permanent-defaults preference.
            UpdateComponentAndDesignatorDefault(originator, newLibraryComponent);

            return newGraphicalObject;
        }
        
        /// <summary>
        /// A component counts as unmanaged only when its vault, item and revision GUIDs are all
        /// empty; a null component gives false.
        /// </summary>
        private bool IsUnmanagedSchComponent(SCHInterfaces.ISchComponent schComponent)
        {
            return schComponent != null
                && (schComponent.GetState_VaultGUID().Length == 0)
                && (schComponent.GetState_ItemGUID().Length == 0)
                && (schComponent.GetState_RevisionGUID().Length == 0);
        }

        /// <summary>
        /// Returns the hit test for components under the last click, with the managed ones taken
        /// out.
        /// </summary>
        protected override SCHInterfaces.ISchHitTest HitTestForUnmanagedSchComponents(IServerDocumentView view)
        {
            // Returns null when the view isn't graphical; otherwise tests harness components at
            // the last click position, as CrossProbeChoose does.
            var graphicalViewInterface = view as ISCH_GraphicalViewInterface;
            if (graphicalViewInterface == null)
            {
                return null;
            }

	        var location = new TLocation
	        {
		        X = graphicalViewInterface.GetState_CursorClickPositionX(),
		        Y = graphicalViewInterface.GetState_CursorClickPositionY()
	        };

	        var objectSet = new TObjectSet(TObjectId.eHarnessComponent);
	        var excludeObjectSet = new TObjectSet();

	        var hitTest = (SCHInterfaces.ISchHitTest)((ISch_Document)SchDocument).CreateFilteredHitTest(THitTestMode.eHitTest_AllObjects, location, ref objectSet,
		        ref excludeObjectSet, true);

	        var schComponents = new List<SCHInterfaces.IGraphicalObject>();

	        // Managed components are collected first and removed after the loop, so the hit test's
	        // indices aren't shifted while it is being read.
	        for (int i = 0; i < hitTest.HitObjectsCount(); ++i)
            {
                var component = hitTest.GetHitObjectAtIndex(i);
                if (component is SCHInterfaces.ISchComponent schComponent
                   && !IsUnmanagedSchComponent(schComponent)
                   && component != null)
                {
                    schComponents.Add(component);
                }
            }

            //remove the managed schcomponents, so only the unmanaged ones are left
            schComponents.ForEach(item => hitTest.RemoveObject(item));
            return hitTest;
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// The integrated component placement command is forced enabled and visible before the base
        /// class runs, and the base class can still change either flag; other commands go straight
        /// to the base.
        /// </summary>
        public override void GetCommandState(StringBuilder commandName, StringBuilder parameters, IServerDocumentView context, ref bool enabled, ref bool checkedVal, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            if (commandName.ToString() == "PlaceIntegratedHarnessComponent")
            {
                enabled = true;
                visible = true;
            }
            base.GetCommandState(commandName, parameters, context, ref enabled, ref checkedVal, ref visible, caption, image);
        }
        #endregion

        protected override void StartReviewProcess(string projectGuid, ISCH_DocumentInterface documentInterface, string threadId, StringBuilder parametersString)
        {
            HarnessHelper.EventsReview_StartReviewProcess(projectGuid, this, threadId, parametersString); 
        }

        protected override Rt_Comments.Interfaces.ICommentThreadGraphical DoCreateCommentThread(ISCH_GraphicalViewInterface graphicalViewInterface, string projectGuid, string documentUniqueId, out long elapsedMilliseconds)
        {
            return (this.HarnessHelper.Editor_CommentThread_DoCreateCommentThread(graphicalViewInterface, projectGuid, documentUniqueId, out elapsedMilliseconds) as Rt_Comments.Interfaces.ICommentThreadGraphical);
        }

        protected override void ClipboardDragging(TLocation location, ISCH_DocumentInterface schDocumentInterface, ISCH_GraphicalViewInterface view)
        {
            HarnessHelper.ClipboardDragging(location, this, view); 
        }

        protected override void QuickReplicateSelectedObjects(ISCH_DocumentInterface schDocumentInterface, ISCH_GraphicalViewInterface view)
        {
            HarnessHelper.QuickReplicateSelectedObjects(this, view); 
        }

        public override void SelectionFilter(IServerDocumentView view, StringBuilder parameters)
        {
            HarnessHelper.ShowSelectionFilterForm(view, SchDocument as ISch_Document, UiElementResources.GetBarExtra(HarnessHelper), UiElementResources.GetDropShift(HarnessHelper));
        }
        
        /// <summary>
        /// Copies display and preference attributes from the saved template's comment and
        /// designator onto the placed component, each only when its preference allows it. A
        /// designator whose name and value are both read-only also locks the placed component's
        /// designator.
        /// </summary>
        private void UpdateComponentAndDesignatorLibrary(SCHInterfaces.ISchComponent fromComponent, SCHInterfaces.ISchComponent toComponent)
        {
            var preferences = Melnotro.Sch.DataModel.Preferences.Preferences.Instance;
            if (preferences.Get_DefaultPrimOverridesLibraryComment())
            {
                var defaultComment = fromComponent.GetState_Comment();
                defaultComment.CopyTo_DisplayAttributes(toComponent.GetState_Comment());
                defaultComment.CopyTo_PreferenceAttributes(toComponent.GetState_Comment());
            }

            if (preferences.Get_DefaultPrimOverridesLibraryDesignator())
            {
            	var fromDesignator = fromComponent.GetState_Designator();
                var toDesignator = toComponent.GetState_Designator();

                fromDesignator.CopyTo_DisplayAttributes(toDesignator);
                fromDesignator.CopyTo_PreferenceAttributes(toDesignator);

                if (fromDesignator.GetState_ReadOnlyState() == TParameter_ReadOnlyState.eReadOnly_NameAndValue)
                {
                    toComponent.SetState_DesignatorLocked(true);
                }
            }
        }

        /// <summary>
        /// Restores the template after placement: with permanent defaults the whole saved template
        /// is copied back onto the global object; otherwise only comment and designator display and
        /// preference attributes are copied.
        /// </summary>
        private void UpdateComponentAndDesignatorDefault(SCHInterfaces.ISchComponent fromComponent, SCHInterfaces.ISchComponent toComponent)
        {
            if (Melnotro.Sch.DataModel.Preferences.Preferences.Instance.Get_DefaultPrimsPermanent())
            {
                fromComponent.I_CopyTo_ForgetOriginal(toComponent);
            }
            else
            {
                var defaultComment = fromComponent.GetState_Comment();
                defaultComment.CopyTo_DisplayAttributes(toComponent.GetState_Comment());
                defaultComment.CopyTo_PreferenceAttributes(toComponent.GetState_Comment());

                var fromDesignator = fromComponent.GetState_Designator();
                var toDesignator = toComponent.GetState_Designator();

                fromDesignator.CopyTo_DisplayAttributes(toDesignator);
                fromDesignator.CopyTo_PreferenceAttributes(toDesignator);
            }
        }
        
        /// <summary>
        /// Finds the project path of this document and passes it, with the file name and the
        /// document's harness data object, to HarnessChangesWatcher. The project path stays empty
        /// when there is no workspace, the document isn't in one, or it belongs only to the
        /// implicit project.
        /// </summary>
        private void PrepareForCompiling()
        {
            var projectPath = string.Empty;
            var fileName = GetDocumentName();
            var workspace = DXP.GlobalVars.DXPWorkSpace as IWorkspace;
            using (var document = new ComWrapperExt<RT_Workspace.IDocument>(workspace?.DM_GetDocumentFromPath(fileName), workspace))
            {
                using (var prj = new ComWrapperExt<IProject>(document.Value?.DM_Project(), document.Value))
                {
                    var project = prj.Value;
                    if (project != null && project.DM_ObjectKind() != TWorkspaceObjectId.eWOT_ImplicitProject)
                    {
                        projectPath = project.DM_ProjectFullPath();
                    }
                }
            }

            // The data object is null when SchDocument isn't an IDataObjectOwner or its data is
            // not a harness document.
            HarnessChangesWatcher.DocumentLoading(projectPath, fileName, (SchDocument as Melnotro.Sch.DataModel.EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject() as ISchDataHarnessDocument);
        }

        /// <summary>
        /// Virtual so a document kind can supply a different editor view; it is called from the
        /// base constructor, so SchDocument is the only state it can count on.
        /// </summary>
        protected virtual RT_ClientServerInterface.IServerDocumentViewWithWidgets CreateEditorView()
        {
            return HarnessHelper.CreateWDDocView(this, SchDocument as ISch_Document);
        }

        /// <summary>
        /// Requires EditorView to exist; the widget is shown only while the harness design is
        /// view-only.
        /// </summary>
        private int CreateViewOnlyIndicatorWidget()
        {
            var widgetId = EditorView.AddWidget(ViewOnlyIndicatorWidgetView, ViewOnlyIndicatorWidgetView.GetWidgetLocationRect(), ViewOnlyIndicatorWidgetView.GetWidgetCornerRadius());
            EditorView.SetWidgetVisibility(widgetId, IsHarnessDesignViewOnly());
            return widgetId;
        }

        /// <summary>
        /// Re-applies the read-only flag with notification and updates the widget, so a license
        /// change takes effect in an open document.
        /// </summary>
        protected override void LicensesChanged()
        {
            if (SchDocument != null)
            {
                UpdateDocumentReadOnlyFlag(SchDocument, true);
            }
            EditorView.SetWidgetVisibility(ViewOnlyIndicatorWidgetId, IsHarnessDesignViewOnly());
        }

        /// <summary>
        /// Disabled and hidden here; a document kind that offers wire placement overrides this.
        /// </summary>
        public virtual void GetState_PlaceHarnessWire(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder caption, StringBuilder argImage)
        {
            visible = false;
            enabled = false;
        }

        /// <summary>
        /// Places a harness wire from the given parameters in move-to-cursor mode; a non-graphical
        /// view does nothing and the placed object is not returned.
        /// </summary>
        public virtual void PlaceHarnessWire(IServerDocumentView view, StringBuilder parameters)
        {
            var harnessGraphicalInterface = view as ISCH_GraphicalViewInterface;
            if (harnessGraphicalInterface != null)
            {
                SCHInterfaces.IGraphicalObject newGraphicalObject = null;
                harnessGraphicalInterface.ObjectEditor().PlaceObject(TObjectId.eHarnessWire, parameters, true, TPlacementMode.eMoveToMouseCursor, SchDocument,
                                                              harnessGraphicalInterface, ref newGraphicalObject, null, 0.0);
            }
        }

        /// <summary>
        /// Command entry point that places the component and discards the returned object.
        /// </summary>
        public void PlaceIntegratedHarnessComponent(IServerDocumentView view, StringBuilder parameters)
        {
            PlaceIntegratedComponent(view, parameters);
        }

        public virtual void GetState_PlaceHarnessLayoutLabel(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_PlaceHarnessLayoutConnectionPoint(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_PlaceHarnessBundle(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_ImportChangesFromWiringDiagram(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Shield, twist and cable commands follow the same pattern: move-to-cursor placement of
        /// that object kind with the given parameters, nothing for a non-graphical view.
        /// </summary>
        public virtual void Command_PlaceHarnessShield(IServerDocumentView view, StringBuilder parameters)
        {
            var ganiView = view as ISCH_GraphicalViewInterface;
            if (ganiView != null)
            {
                SCHInterfaces.IGraphicalObject newGraphicalObject = null;
                ganiView.ObjectEditor().PlaceObject(TObjectId.eHarnessShield, parameters, true, TPlacementMode.eMoveToMouseCursor, SchDocument,
                                      ganiView, ref newGraphicalObject, null, 0.0);
            }
        }

        public virtual void GetState_PlaceHarnessShield(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void Command_PlaceHarnessTwist(IServerDocumentView view, StringBuilder parameters)
        {
            var ganiView = view as ISCH_GraphicalViewInterface;
            if (ganiView != null)
            {
                SCHInterfaces.IGraphicalObject newGraphicalObject = null;
                ganiView.ObjectEditor().PlaceObject(TObjectId.eHarnessTwist, parameters, true, TPlacementMode.eMoveToMouseCursor, SchDocument,
                                      ganiView, ref newGraphicalObject, null, 0.0);
            }
        }

        public virtual void GetState_PlaceHarnessTwist(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_PlaceHarnessNoConnect(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void Command_PlaceHarnessCable(IServerDocumentView view, StringBuilder parameters)
        {
            var ganiView = view as ISCH_GraphicalViewInterface;
            if (ganiView != null)
            {
                SCHInterfaces.IGraphicalObject newGraphicalObject = null;
                ganiView.ObjectEditor().PlaceObject(TObjectId.eHarnessCable, parameters, true, TPlacementMode.eMoveToMouseCursor, SchDocument,
                                      ganiView, ref newGraphicalObject, null, 0.0);
            }
        }

        public virtual void GetState_PlaceHarnessCable(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        public virtual void GetState_ConvertSignals2Wires(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        // The commands below belong to one kind of harness document; their states above keep them
        // disabled elsewhere, and the document kind that offers one overrides it.
        public virtual void Command_ConvertSignals2Wires(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void Command_PlaceHarnessNoConnect(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void Command_PlaceHarnessWireBreak(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void Command_PlaceHarnessCovering(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceHarnessLayoutLabel(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceHarnessLayoutConnectionPoint(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceHarnessBundle(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ImportChangesFromWiringDiagram(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Places a wire or cable described by a library item: the library component is loaded and
        /// filled with parameters exactly as in PlaceIntegratedComponent, then the connectivity
        /// kind it reports picks the placement routine. Any other kind, a non-graphical view or a
        /// failed load returns null.
        /// </summary>
        public SCHInterfaces.IGraphicalObject PlaceHarnessConnectivity(IServerDocumentView view, StringBuilder placementParameters)
        {
            var parametersString = placementParameters.ToString();
            var harnessGraphicalInterface = view as ISCH_GraphicalViewInterface;
            if (harnessGraphicalInterface == null)
            {
                return null;
            }

            var parametersDictionary = ParameterUtils.ParseParametersStateString(parametersString);
            parametersDictionary.TryGetValue("Library", out var libraryPath);
            parametersDictionary.TryGetValue("ReplaceComponentId", out var replaceComponentId);
            parametersDictionary.TryGetValue("LibReference", out var libReference);
            parametersDictionary.TryGetValue("SourceLibraryName", out var sourceLibraryName);
            if (parametersDictionary.TryGetValue("SourceLibraryPath", out var sourceLibraryPath))
            {
                sourceLibraryName = sourceLibraryPath;
            }

            // Without both Library and LibReference no component is loaded and nothing is placed.
            if (string.IsNullOrEmpty(libraryPath) || string.IsNullOrEmpty(libReference))
            {
                return null;
            }

            var tempLibraryComponent = HarnessSaveLoadUtils.Instance.CreateAndLoadComponentFromLibrary(libReference, libraryPath);

            if (tempLibraryComponent == null)
            {
                return null;
            }

            tempLibraryComponent.SetState_SourceLibraryName(sourceLibraryName);

            tempLibraryComponent.LockImplementationsIfIntegrated();

            if (parametersDictionary.ParameterExistsAndEquals("PlacingFromDatabase", true))
            {
                if (tempLibraryComponent.UserParameterExists(parametersString, ParameterNames.Comment))
                {
                    tempLibraryComponent.GetState_Comment().SetState_IsHidden(true);
                }
                tempLibraryComponent.SetState_FromDatabaseParameters(parametersString);
            }
            else if (parametersDictionary.ParameterExistsAndEquals("PlacingFromDesignLibrary", true))
            {
                tempLibraryComponent.PrepareForPlacingFromDesignLibrary(parametersString);
            }
            else
            {
                var i = 0;
                while (true)
                {
                    if (!parametersDictionary.TryGetValue("ParameterName" + i, out var parameterName))
                    {
                        break;
                    }

                    if (parametersDictionary.TryGetValue("ParameterValue" + i, out var parameterValue))
                    {
                        tempLibraryComponent.GetState_ParameterByName(parameterName)?.SetState_Text(parameterValue);
                    }

                    i++;
                }
            }

            tempLibraryComponent.TrySetCurrentFootprintFromParameters(parametersString);

            // Implementation and model parameters follow the same rules as in
            // PlaceIntegratedComponent; the append check here is an ordinal comparison ignoring
            // case.
            if (parametersDictionary.TryGetValue("ModelType", out var modelType))
            {
                SCHInterfaces.IImplementation implementationToUse = null;
                var implementations = new Melnotro.Edp.Classes.Utils.SafeInterfaceList(null);
                tempLibraryComponent.GetState_ImplementationsByModelType(implementations, modelType);
                foreach (SCHInterfaces.IImplementation implementation in implementations.GetItems<SCHInterfaces.IImplementation>())
                {
                    implementationToUse = implementationToUse ?? implementation;
                    if (implementation.GetState_IsCurrent())
                    {
                        implementationToUse = implementation;
                        break;
                    }
                }

                if (implementationToUse != null)
                {
                    var i = 0;
                    while (true)
                    {
                        if (!parametersDictionary.TryGetValue("ModelParameterName" + i, out var modelParameterName))
                        {
                            break;
                        }

                        if (parametersDictionary.TryGetValue("ModelParameterValue" + i, out var modelParameterValue))
                        {
                            var modelParameter = implementationToUse.GetState_ParameterByName(modelParameterName) ??
                                                 tempLibraryComponent.GetState_ParameterByName(modelParameterName);
                            if (modelParameter != null && parametersDictionary.TryGetValue("ModelParameterAppend" + i, out var shouldAppend))
                            {
                                if (shouldAppend.Equals(StringParameter_Boolean.TRUE_STRING, StringComparison.OrdinalIgnoreCase))
                                {
                                    modelParameter.SetState_Text(modelParameter.GetState_Text() + modelParameterValue);
                                }
                                else
                                {
                                    modelParameter.SetState_Text(modelParameterValue);
                                }
                            }
                        }

                        i++;
                    }
                }
            }

            var placementMode = TPlacementMode.eMoveToMouseCursor; // By design components need to be placed via a click in a harness document, not using Tab
            if (parametersDictionary.ParameterExistsAndEquals("PlacementMode", "Single"))
            {
                placementMode = TPlacementMode.ePlaceSingle; //for "Place from browser", placement is one-click by design
            }

            // The connectivity kind comes from the loaded component, so the same command places
            // either a wire or a cable.
            var harnessConnectivityToReplaceId = Melnotro.Sch.DataModel.Utils.HarnessWiringUtils.GetHarnessConnectivityObjectId(tempLibraryComponent);
            return harnessConnectivityToReplaceId switch
            {
                TObjectId.eHarnessWire => PlaceHarnessWireInternal(tempLibraryComponent, harnessGraphicalInterface, replaceComponentId, placementMode, placementParameters),
                TObjectId.eHarnessCable => PlaceHarnessCableInternal(tempLibraryComponent, harnessGraphicalInterface, replaceComponentId, placementMode, placementParameters),
                _ => null,
            };
        }

        public virtual void GetState_PlaceHarnessCovering(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }

        /// <summary>
        /// Places a harness wire using the first wire found inside the library component as its
        /// source. Requires a wiring diagram; registered objects are collected during placement so
        /// each new wire can get its designator, parameter positions and drawing state afterwards,
        /// and the global wire template is then restored.
        /// </summary>
        private SCHInterfaces.IGraphicalObject PlaceHarnessWireInternal(SCHInterfaces.ISchComponent tempLibraryComponent,
                                                                        ISCH_GraphicalViewInterface harnessGraphicalInterface,
                                                                        string replaceComponentId,
                                                                        TPlacementMode placementMode,
                                                                        StringBuilder placementParameters)
        {
            var newWire = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessWire, SchDocument.GetState_UnitSystem()) as SCHInterfaces.ISchHarnessWire;
            if (newWire == null)
            {
                return null;
            }

            // Only a wiring diagram can collect registered objects, so any other document returns
            // null before the template is changed.
            if (!(SchDocument is Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWiringDiagram wiringDiagram))
            {
                return null;
            }

            var parameters = ParameterUtils.ParseParametersStateString(placementParameters.ToString());

            var originator = newWire.I_Replicate_ForgetOriginal() as SCHInterfaces.ISchHarnessWire;
            // The library component is searched for its first harness wire; if it has none,
            // nothing is placed.
            var tempWire = Melnotro.Sch.DataModel.EngineObjects.Iterator.SchIterator.GetObjects<SCHInterfaces.ISchHarnessWire>(tempLibraryComponent, default(TLookupDepth), TObjectId.eHarnessWire).FirstOrDefault();
            if (tempWire == null)
            {
                return null;//the actual harness wire should always exist as a child in the library component.
            }

            tempWire.I_CopyTo_ForgetOriginal(newWire);
            newWire.SetState_IsAccessible(true);
            newWire.SetState_Color(tempWire.GetState_Color());
            // Parameters from the wire come first and then those from the library component;
            // parameter drawing is turned off until the placed wires are positioned.
            HarnessWiringUtils.MoveParameters(tempWire, newWire);
            HarnessWiringUtils.MoveParameters(tempLibraryComponent, newWire);
            HarnessWiringUtils.SetParametersEnableDraw(newWire, false);

            // Library identity (vault, item, revision, design item id and source library) is
            // copied only when the global wire also implements ISchLibraryComponent.
            if (newWire is SCHInterfaces.ISchLibraryComponent newLibraryComponent)
            {
                newLibraryComponent.SetState_VaultGUID(tempLibraryComponent.GetState_VaultGUID());
                newLibraryComponent.SetState_ItemGUID(tempLibraryComponent.GetState_ItemGUID());
                newLibraryComponent.SetState_RevisionGUID(tempLibraryComponent.GetState_RevisionGUID());
                newLibraryComponent.SetState_DesignItemId(tempLibraryComponent.GetState_DesignItemId());
                newLibraryComponent.SetState_SourceLibraryName(tempLibraryComponent.GetState_SourceLibraryName());
            }

            SCHInterfaces.IGraphicalObject newGraphicalObject = null;

            try
            {
                // Collecting starts before the editor call so every object registered during
                // placement is returned by DisableCollectRegisteredObjects in the finally block.
                wiringDiagram.EnableCollectRegisteredObjects();
                using (var graphicalEditor = new ComWrapper<SCHInterfaces.IObjectGraphicalEditor>(harnessGraphicalInterface.ObjectEditor()))
                {
                    if (!string.IsNullOrEmpty(replaceComponentId))
                    {
                        graphicalEditor.Value.ReplaceObject(TObjectId.eHarnessWire, new StringBuilder(), new StringBuilder(replaceComponentId), SchDocument,
                                                        harnessGraphicalInterface, ref newGraphicalObject);
                    }
                    else
                    {
                        graphicalEditor.Value.PlaceObject(TObjectId.eHarnessWire, new StringBuilder(), true, placementMode, SchDocument,
                                                      harnessGraphicalInterface, ref newGraphicalObject, null, 0.0);
                    }
                }
            }
            finally
            {
                // Every collected wire gets the same Designator, if one was given, and has its
                // parameter positions updated and drawing turned back on; objects that aren't
                // wires are skipped.
                foreach (var item in wiringDiagram.DisableCollectRegisteredObjects())
                {
                    if (item is SCHInterfaces.ISchHarnessWire collectedWire)
                    {
                        if (parameters.TryGetValue("Designator", out var componentDesignator))
                        {
                            collectedWire.GetState_Designator().SetState_Text(componentDesignator);
                        }
                        HarnessWiringUtils.UpdateVisibleParametersPositions(collectedWire);
                        HarnessWiringUtils.SetParametersEnableDraw(collectedWire, true);
                    }
                }
                
                // The global wire template is restored from the saved copy even if placement
                // throws.
                originator.I_CopyTo_ForgetOriginal(newWire);
            }

            return newGraphicalObject;
        }

        /// <summary>
        /// Places a cable as a harness component in a wiring diagram, collecting the objects
        /// registered while placing it and then passing them to ExtractCollectedObjects. When
        /// placement is not modal, extraction waits for the editor's finish callback; otherwise it
        /// runs in the finally block.
        /// </summary>
        private SCHInterfaces.IGraphicalObject PlaceHarnessCableInternal(SCHInterfaces.ISchComponent tempLibraryComponent,
                                                                       ISCH_GraphicalViewInterface harnessGraphicalInterface,
                                                                       string replaceComponentId,
                                                                       TPlacementMode placementMode,
                                                                       StringBuilder placementParameters)
        {
            var newLibraryComponent = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessComponent, SchDocument.GetState_UnitSystem()) as SCHInterfaces.ISchHarnessComponent;
            if (newLibraryComponent == null)
            {
                return null;
            }

            if (!(SchDocument is Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWiringDiagram wiringDiagram))
            {
                return null;
            }

            var parameters = ParameterUtils.ParseParametersStateString(placementParameters.ToString());
            // The location is applied to the loaded component before it is copied into the
            // template, so the placed copy starts at that position.
            var desiredLocationForComponent = MoveComponentToDesiredLocation(tempLibraryComponent, parameters);

            var originator = newLibraryComponent.I_Replicate_ForgetOriginal() as SCHInterfaces.ISchComponent;
            tempLibraryComponent.I_CopyTo_ForgetOriginal(newLibraryComponent);
            UpdateComponentAndDesignatorLibrary(originator, newLibraryComponent);

            //set current part ID
            var currentPartID = 1;
            // PartID absent gives 1, empty gives 0, and non-numeric text makes int.Parse throw;
            // the value is set before placement.
            if (parameters.TryGetValue("PartID", out var partIDStr))
            {
                currentPartID = string.IsNullOrEmpty(partIDStr) ? 0 : int.Parse(partIDStr);
            }
            newLibraryComponent.SetState_CurrentPartID(currentPartID);

            SCHInterfaces.IGraphicalObject newGraphicalObject = null;

            // Stays false for replacement and located placement, so those paths extract collected
            // objects right away in the finally block.
            var waitForModalMode = false;
            try
            {
                wiringDiagram.EnableCollectRegisteredObjects();
                using (var graphicalEditor = new ComWrapper<SCHInterfaces.IObjectGraphicalEditor>(harnessGraphicalInterface.ObjectEditor()))
                {
                    if (!string.IsNullOrEmpty(replaceComponentId))
                    {
                        graphicalEditor.Value.ReplaceObject(TObjectId.eHarnessComponent, new StringBuilder(), new StringBuilder(replaceComponentId), SchDocument,
                                                           harnessGraphicalInterface, ref newGraphicalObject);
                    }
                    else
                    {
                        if (desiredLocationForComponent)
                        {
                            graphicalEditor.Value.PlaceObject(TObjectId.eHarnessComponent, placementParameters, true, placementMode, SchDocument,
                                                              harnessGraphicalInterface, ref newGraphicalObject, null, 0.0);
                        }
                        else
                        {
                            graphicalEditor.Value.PlaceObject(TObjectId.eHarnessComponent, new StringBuilder(), true, placementMode, SchDocument,
                                                              harnessGraphicalInterface, ref newGraphicalObject, null, 0.0);

                            // When the editor reports no modal mode for components, extraction is
                            // registered for the finish event; collection stays enabled until that
                            // callback runs.
                            waitForModalMode = !graphicalEditor.Value.GetModalMode(TObjectId.eHarnessComponent);
                            if (waitForModalMode)
                            {
                                graphicalEditor.Value.RegisterCallback(SCHInterfaces.TInteractiveEvent.ieOnFinish,
                                new ExtractObjectCallback()
                                {
                                    ExtractObjectsFunction = new Action(() => ExtractCollectedObjects(wiringDiagram, parameters))
                                });
                            }
                        }
                    }
                }
            }
            finally
            {                
                // The template is restored on every exit; extraction runs here only when it was
                // not deferred to the callback.
                UpdateComponentAndDesignatorDefault(originator, newLibraryComponent);                
                if (!waitForModalMode)
                {
                    ExtractCollectedObjects(wiringDiagram, parameters);
                }
            }
            return newGraphicalObject;
        }
        

        /// <summary>
        /// Stops collecting and handles each collected object: components get the Designator
        /// parameter if given, and each graphical object is passed to ExtractCableObjects with a
        /// flag telling whether it is currently selected.
        /// </summary>
        private void ExtractCollectedObjects(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWiringDiagram wiringDiagram, Dictionary<string, string> parameters)
        {
            foreach (var item in wiringDiagram.DisableCollectRegisteredObjects())
            {
                if (item is SCHInterfaces.ISchComponent collectedComponent)
                {
                    if (parameters.TryGetValue("Designator", out var componentDesignator))
                    {
                        collectedComponent.GetState_Designator().SetState_Text(componentDesignator);
                    }
                }

                if (item is SCHInterfaces.IGraphicalObject collectedObject)
                {
                    //extract only the selected
                    HarnessWiringUtils.ExtractCableObjects(collectedObject, SchDocument, SchDocument.GetState_SelectedObjects().Includes(collectedObject)); 
                }
            }
        }

        /// <summary>
        /// Moves the component and returns true only when both Location.x and Location.y parse as
        /// integers; otherwise nothing is moved and false is returned.
        /// </summary>
        private bool MoveComponentToDesiredLocation(SCHInterfaces.ISchComponent tempLibraryComponent,
                                                    Dictionary<string, string> parameters)
        {
            if (parameters.TryGetValue("Location.x", out var xStr) && parameters.TryGetValue("Location.y", out var yStr)
                && int.TryParse(xStr, out var xLocation) && int.TryParse(yStr, out var yLocation))
            {
                tempLibraryComponent.MoveToXY(xLocation, yLocation);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disabled and hidden here, like the other placement states; a document kind that offers
        /// wire breaks overrides it.
        /// </summary>
        public virtual void GetState_PlaceHarnessWireBreak(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = false;
            visible = false;
        }
    }
}
