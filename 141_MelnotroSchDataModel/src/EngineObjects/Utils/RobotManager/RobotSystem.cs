/*
 * Carries out editor-wide side effects of edits. At cycle start, when the current view holds a
 * schematic document, dimming and mini-viewer highlighting are cleared on the project's open
 * documents of four kinds. At cycle end, signal tracing in the current module is finished. After a
 * modification or a primitive registration, the object is undimmed and its document is marked
 * modified. The date modified is then refreshed on the workspace document and on the focused
 * project's scrap copy. After a modification, the preview is also invalidated. Client and
 * workspace are resolved optionally, so Workspace may be null.
 */
using Melnotro.Sch.Interfaces.Consts;
using Melnotro.Sch.Interfaces.Utils.Documents;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Workspace;
using Rt_Schematic;
using SCHFiles;
using SCHInterfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
    public class RobotSystem : Robot
	{
        private IClient client;
        private IWorkspace workspace;
        /// <summary>
        /// ResolveOptional may return null; the null is not cached, so each access tries to resolve
        /// again.
        /// </summary>
        private IClient Client => client ?? (client = IoCProvider.ResolveOptional<IClient>());
        private IWorkspace Workspace => workspace ?? (workspace = IoCProvider.ResolveOptional<IWorkspace>());

        public RobotSystem() : base(9000, "SystemRobot")
		{
		}

		public override void OnCycleStart(ref ISchEvent schEvent)
		{
            // re-highlight code
            // dimming is enabled while viewing list results and disabled after the mouse goes over
            // any other item; this has to disable dimming when the list results are removed

            IServerDocument currentServerDocument = Client.GetCurrentView()?.GetOwnerDocument();
            // Returns unless the current view's document is a schematic document interface.
            if (!(currentServerDocument is ISCH_DocumentInterface))
                return;

            // Acts only on a document that is dimmed: it clears the flag, redraws the document and
            // clears highlighting in its module's mini-viewer.
            var disableDimmingAction = new System.Action<IServerDocument>(serverDocument =>
            {
                if ((serverDocument as ISCH_DocumentInterface)?.GetIData().GetState_Dimmed() == true)
                {
                    (serverDocument as ISCH_DocumentInterface).GetIData().SetState_Dimmed(false);
                    (serverDocument as ISCH_DocumentInterface)?.GetIData().GraphicallyInvalidate();

                    var module = serverDocument.GetServerModule();
                    (module as ISCHServerInterface)?.GetInterface_MiniViewer()?.ClearHighlighting(
                        (serverDocument as ISCH_DocumentInterface).GetIData().ServerDocumentBasic());
                }
            });

			// The same action is run for each document kind string in turn.
			DocumentUtils.DoFunctionToProjectOpenDocuments("SCH", currentServerDocument, disableDimmingAction, null);
            DocumentUtils.DoFunctionToProjectOpenDocuments("HarnessWiringDiagram", currentServerDocument, disableDimmingAction, null);
            DocumentUtils.DoFunctionToProjectOpenDocuments("HarnessLayoutDrawing", currentServerDocument, disableDimmingAction, null);
            DocumentUtils.DoFunctionToProjectOpenDocuments("ESD", currentServerDocument, disableDimmingAction, null);
		}

		public override void OnCycleEnd(ref ISchEvent schEvent)
		{
            // Finishes tracing when the current document's module supports multi-document signal
            // tracing.
            IServerDocument serverDocument = Client.GetCurrentView()?.GetOwnerDocument();
		    (serverDocument?.GetServerModule() as IMultiDocumentSignalTrace)?.FinishTracing(serverDocument, false, false);
		}

		public override void OnEndModify(ref ISchEvent schEvent)
		{
		    // A read-only document still takes the change when it is an electronics system design
		    // document and the object is a functional block.
		    bool CanChangeReadOnlyDocument(ISchDocument schDocument, IGraphicalObject graphicalObject)
		    {
		        // OK to change pdd functional block
		        return schDocument is ISchElectronicsSystemDesignDocument
		               && graphicalObject is ISchFunctionalBlock;
            }

		    IGraphicalObject graphicalObject;
		    IBasicContainer basicContainer = schEvent.GetSource() as IBasicContainer;
            if(basicContainer == null)
                return;

			// For an implementation, its container stands in as the graphical object that is
			// undimmed and checked.
			if(basicContainer is IImplementation implementation)
                graphicalObject = (IGraphicalObject)implementation.GetState_Container();
			else
                graphicalObject = basicContainer as IGraphicalObject;

            if (graphicalObject != null)
			    graphicalObject.SetState_Dimmed(false);

			ISchDocument ownerDocumentExt = basicContainer.GetOwnerDocumentExt();
            if(ownerDocumentExt == null)
                return;

		    // graphicalObject may be null here; the local function then returns false, so only the
		    // editable flag counts.
		    var isDocEditable = ownerDocumentExt.GetState_IsEditable() || CanChangeReadOnlyDocument(ownerDocumentExt, graphicalObject);
            if (!isDocEditable)
                return;

		    IServerDocument serverDocument = ownerDocumentExt.ServerDocumentBasic();
			if (serverDocument == null)
				return;

			// Objects with a virtual object ID do not set the modified flag, but the preview and
			// date updates below still run.
			if (!Rt_Schematic.Consts.VirtualObjectsSet.Contains(basicContainer.GetState_ObjectId()))
				serverDocument.SetModified(true);

			Client.GetDocumentPreviewManager().InvalidatePreview(serverDocument);

            // Without a workspace, the dates are left alone.
            if (Workspace == null)
				return;

			var fileName = serverDocument.GetFileName();
			IDocument doc = Workspace.DM_GetDocumentFromPath(fileName);
			if (doc == null)
                return;

            doc.DM_UpdateDateModified();
            // Updates the scrap copy in the focused project too, when one exists for the same
            // file.
            Workspace.DM_FocusedProject()?.DM_GetScrapDocument(fileName)?.DM_UpdateDateModified();
        }

		public override void OnPrimitiveRegistration(ref ISchEvent schEvent)
		{
			// Both the source and the registered parameter must be graphical objects.
			if (!(schEvent.GetSource() is IGraphicalObject graphicalObject) )
                return;

            if(!(schEvent.GetParameter() is IGraphicalObject registeredGraphicalObject))
                return;

            var ownerDocumentExt = graphicalObject.GetOwnerDocumentExt();
			if (ownerDocumentExt == null)
				return;

			ISelectedObjects selectedObjects = ownerDocumentExt.GetState_SelectedObjects();
			registeredGraphicalObject.SetState_Dimmed(false);
			// Keeps the selection flag and the document's selection list in agreement. An object
			// entering its container is added to the list, and its flag is cleared if the list did
			// not take it. An object leaving its container is taken out of the list, and its flag
			// stays set.
			if (registeredGraphicalObject.GetState_Selection())
			{
				if (registeredGraphicalObject.GetState_IsInContainer() &&
					!selectedObjects.Includes(registeredGraphicalObject))
				{
					selectedObjects.Add(registeredGraphicalObject);
					if (!selectedObjects.Includes(registeredGraphicalObject))
						registeredGraphicalObject.SetState_SelectionFlag(false);
				}
				else if (!registeredGraphicalObject.GetState_IsInContainer() &&
						 selectedObjects.Includes(registeredGraphicalObject))
				{
					selectedObjects.Delete(registeredGraphicalObject);
					registeredGraphicalObject.SetState_SelectionFlag(true);
				}
			}

			// Unlike OnEndModify, there is no editability or virtual-object check before marking
			// the document modified.
			if (ownerDocumentExt.ServerDocumentBasic() == null)
                return;

			ownerDocumentExt.ServerDocumentBasic().SetModified(true);

			if (Workspace == null)
				return;

			
			var fileName = ownerDocumentExt.ServerDocumentBasic().GetFileName();
			IDocument doc = Workspace.DM_GetDocumentFromPath(fileName);
			if (doc == null)
				return;
            doc.DM_UpdateDateModified();
            Workspace.DM_FocusedProject()?.DM_GetScrapDocument(fileName)?.DM_UpdateDateModified();
        }
    }
}
