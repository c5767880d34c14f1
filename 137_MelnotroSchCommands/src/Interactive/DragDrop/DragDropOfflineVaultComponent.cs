/*
 * Handles dragging an offline vault component onto a schematic view. On enter it checks that the
 * component's data is ready, fetches its item revision and child revision lists, asks the library
 * service for a placement parameter string, parses it and starts an integrated-component drag. If
 * the data is not ready on enter, each drag-over call retries the load until it succeeds. On leave
 * it clears the remembered document kind and erases any drawn preview. On drop it places the
 * global component as a sheet symbol at its current location, and both drop paths end with
 * PostProcess.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Basic;
using rt_basic;
using Rt_EDMS;
using RT_CommonInterfaces;
using RT_PerformanceAnalytics;
using Rt_Schematic;
using SCHInterfaces;
using RT_DragDrop;
using RT_DragDrop2;
using RT_ClientServerInterface;
using RT_LibraryInterface;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
    /// <summary>
    /// Drag-drop target for IDragDropOfflineVaultComponent objects. The loaded, drawn and
    /// data-ready flags are kept on the dragged object, not in this class.
    /// </summary>
    public class DragDropOfflineVaultComponent : DragDropTargetBase
    {
        /// <summary>
        /// Set from each parsed placement parameter set. While true, PlacementOnDocumentAllowed
        /// returns false.
        /// </summary>
        protected bool PlacingHarnessConnectivity { get; private set; }

        public DragDropOfflineVaultComponent(ISchDocument schDocument, ISCHPainter painter) :
            base(schDocument, painter)
        {
        }

        protected override void SetupFromPlacementParameters(Dictionary<string, string> parameters)
        {
            // Reassigned on every call, so a value from an earlier component does not carry over
            // to the next one.
            PlacingHarnessConnectivity = ParameterUtils.ParameterExistsAndEquals(parameters, "HarnessConnectivityPlacing", true);
        }

        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br)
        {
            // An empty rectangle is what callers receive whenever this method returns false.
            br = new TCoordRect();

            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                // A rectangle is reported only when the symbol is both loaded and drawn in
                // IntegratedComponent mode; any other mode gives false.
                if (dragVaultComponent.GetSymbolLoaded() &&
                    dragVaultComponent.GetSymbolDrawn() &&
                    this.DragMode == DragVaultComponentMode.IntegratedComponent)
                {
                    ISch_GraphicalObject mainComponent = this.GetGlobalComponent() as ISch_GraphicalObject;
                    if (mainComponent != null)
                    {
                        br = mainComponent.BoundingRectangle_Full();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This getter and the three accessors below forward to the dragged object. Any other
        /// object type reads as false, and writes to it are ignored.
        /// </summary>
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                return dragVaultComponent.GetSymbolLoaded();
            }

            return false;
        }

        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                dragVaultComponent.SetSymbolLoaded(loaded);
            }
        }

        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                return dragVaultComponent.GetSymbolDrawn();
            }

            return false;
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                dragVaultComponent.SetSymbolDrawn(drawn);
            }
        }

        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                // The placement source is set before PreProcess runs, so it is already in place
                // when pre-processing happens.
                PlacementSource = TPlacementSource.PlacementSource_VaultComponent;

                this.PreProcess();

                // Returning true while the data is not ready keeps the drag accepted.
                // HandleDragOver loads the symbol once GetDataReady turns true.
                if (!dragVaultComponent.GetDataReady())
                {
                    return true;
                }

                string documentKind = serverDocumentView.GetOwnerDocument().GetKind();
                // The kind of the hovered view's owner document is stored here; HandleLeave resets
                // it to empty.
                RememberDocumentKind(documentKind);

                return LoadSymbol(dragVaultComponent);
            }

            return false;
        }

        private bool LoadSymbol(IDragDropOfflineVaultComponent dragVaultComponent)
        {
            // Without a vault GUID nothing is loaded, and the symbol's loaded flag is left
            // untouched.
            if (string.IsNullOrEmpty(dragVaultComponent.GetVaultGUID()))
            {
                return false;
            }

            IULB_ItemRevision revision = dragVaultComponent.GetRevision();
            // The using declaration disposes the wrapper on every return path below, including the
            // early ones.
            using var revisionWrapper = new ComWrapperExt<IULB_ItemRevision>(revision, dragVaultComponent);
            // Only revisions whose content type GUID matches this fixed value are loaded; the
            // comparison ignores case.
            if (revision == null || !String.Equals(revision.GetContentTypeGUID(), "CB3C11C4-E317-11DF-B822-12313F0024A2", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            IInterfaces childList = dragVaultComponent.GetChildRevisionList();
            IInterfaces childLinkList = dragVaultComponent.GetChildRevisionLinkList();
            
            using var childListWrapper = new ComWrapperExt<IInterfaces>(childList, dragVaultComponent);
            using var childLinkListWrapper = new ComWrapperExt<IInterfaces>(childLinkList, dragVaultComponent);
            // Both child lists are required. If either is null the load fails, but the wrappers
            // above are still disposed.
            if (childList == null || childLinkList == null)
            {
                return false;
            }

            bool loaded = BeginDragOfflineVaultComponent(dragVaultComponent, revision, childList, childLinkList);

            // The result is stored on the dragged object so that GetSymbolLoaded and HandleDrop
            // see it later.
            dragVaultComponent.SetSymbolLoaded(loaded);

            if (!loaded)
            {
                // Clearing data-ready after a failed load stops HandleDragOver from retrying the
                // load on every move.
                dragVaultComponent.SetDataReady(false);
            }

            return loaded;
        }

        private bool BeginDragOfflineVaultComponent(IDragDropOfflineVaultComponent dragVaultComponent, 
                                                     IULB_ItemRevision revision, IInterfaces childList, 
                                                     IInterfaces childLinkList)
        {
            IULB_Folder configVisibilityFolder = dragVaultComponent.GetConfigVisibilityFolder();
            using var configVisibilityFolderWrapper = new ComWrapperExt<IULB_Folder>(configVisibilityFolder, dragVaultComponent);

            // If no library service resolves, the null-conditional call leaves paramString null,
            // and the method returns false.
            ILibraryInterface library = IoCProvider.Resolve<ILibraryInterface>();
            string paramString = library?.GetOfflineComponentPlacementParameters(dragVaultComponent.GetVaultGUID(),
                                                                                 dragVaultComponent.GetVaultHRID(),
                                                                                 revision,
                                                                                 childList,
                                                                                 childLinkList,
                                                                                 configVisibilityFolder,
                                                                                 dragVaultComponent.GetPartID(),
                                                                                 dragVaultComponent.GetFootprintGUID());
            if (string.IsNullOrEmpty(paramString))
            {
                return false;
            }

            Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(paramString);

            // Runs before BeginDragIntegratedComponent, so PlacingHarnessConnectivity already
            // reflects this component's parameters when the drag starts. Subclasses can override
            // it.
            SetupFromPlacementParameters(parameters);

            return BeginDragIntegratedComponent(paramString, parameters, dragVaultComponent);
        }

        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            // Cleared before the type check, so any leave resets the remembered kind, whatever the
            // dragged object is.
            RememberDocumentKind(String.Empty);
            if (dragDropObject is IDragDropOfflineVaultComponent dragVaultComponent)
            {
                if (dragVaultComponent.GetSymbolDrawn())
                {
                    // Only an integrated-component drag with a document has a global component to
                    // pass to ExportToScreenInvert before the drawn flag is cleared.
                    if (this.DragMode == DragVaultComponentMode.IntegratedComponent)
                    {
                        if (this.SchDocument != null)
                        {
                            ExportToScreenInvert(this.GetGlobalComponent());
                        }
                    }
                    // The drawn flag is cleared in every mode, even when nothing was passed to
                    // ExportToScreenInvert.
                    dragVaultComponent.SetSymbolDrawn(false);
                }

                this.DragLeavePostProcess();
            }
        }

        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            // A different object type, a symbol that never loaded, or no document skips placement
            // entirely; only PostProcess runs.
            if (dragDropObject is not IDragDropOfflineVaultComponent dragVaultComponent || 
                !dragVaultComponent.GetSymbolLoaded() || 
                this.SchDocument == null)
            {
                this.PostProcess();
                return;
            }

            if (this.DragMode == DragVaultComponentMode.IntegratedComponent)
            {
                IGraphicalObject mainComponent = this.GetGlobalComponent();
                // The current location of the dragged global component becomes the placement
                // point.
                TLocation locationAfterFlip = mainComponent.GetState_Location();
                // Keys are case-insensitive. For example, a location of X=1000, Y=2000 adds
                // "Location.x"="1000" and "Location.y"="2000" next to "ModalMode"="True" before
                // the entries are joined into one string.
                Dictionary<string, string> extraParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                extraParameters.Add("ModalMode", "True");
                extraParameters.Add("Location.x", locationAfterFlip.X.ToString());
                extraParameters.Add("Location.y", locationAfterFlip.Y.ToString());
                
                ISCH_DocumentInterface serverDoc = this.SchDocument.ServerDocument();

                using ComWrapperExt<ISCH_GraphicalViewInterface> graphicalViewWrapper =
                    new ComWrapperExt<ISCH_GraphicalViewInterface>(serverDoc.GetFirstGraphicalView(), serverDoc);
                {
                    StringBuilder defaultParams = new StringBuilder(ParameterUtils.JoinParametersIntoString(extraParameters));
                    // The joined parameters, the document's first graphical view and the global
                    // component are handed to PlaceObject. Its returned object is not used here.
                    this.PlaceObject(defaultParams, graphicalViewWrapper.Value, mainComponent);
                }
            }

            this.PostProcess();
        }

        public override void HandleDragOver(IDragDropObject dragDropInfo)
        {
            // Returns at once when InvalidState reports true, before any load attempt or base
            // handling.
            if (InvalidState())
            {
                return;
            }

            if (!GetSymbolLoaded(dragDropInfo))
            {
                // Retries the load deferred in HandleEnter, but only once the component reports
                // its data as ready.
                if (dragDropInfo is IDragDropOfflineVaultComponent dragVaultComponent && dragVaultComponent.GetDataReady())
                {
                    LoadSymbol(dragVaultComponent);
                }

                // Rechecks after the attempt; base drag-over handling runs only for a loaded
                // symbol.
                if (!GetSymbolLoaded(dragDropInfo))
                {
                    return;
                }
            }

            base.HandleDragOver(dragDropInfo);
        }

        protected virtual IGraphicalObject PlaceObject(StringBuilder parameters, ISCH_GraphicalViewInterface graphicalView, IGraphicalObject globalComponent)
        {
            IGraphicalObject placedObject = null;

            // Places a sheet symbol in click-a-tool mode. If ObjectEditor is null, placedObject
            // stays null and null is returned.
            this.ObjectEditor?.PlaceObject(TObjectId.eSheetSymbol, parameters, true, Rt_Schematic.TPlacementMode.ePlacementMode_ClickingATool, this.SchDocument, graphicalView, ref placedObject, globalComponent, 0d);

            // Invalidates the placed object, when there is one, so that its area is redrawn.
            placedObject?.GraphicallyInvalidate();
            return placedObject;
        }

        protected override bool PlacementOnDocumentAllowed()
        {
            // Placement on the document is refused while the parsed parameters mark
            // harness-connectivity placing.
            return !PlacingHarnessConnectivity;
        }
    }
}
