/*
 * Acts as the drop target for a simulation model dragged from the vault and previews it as an
 * integrated component. HandleEnter checks the dragged object, the vault manager and the global
 * component, then calls PreProcess and records the start time and placement source. It asks the
 * library interface for placement parameters and begins the component drag. The dragged object's
 * loaded and drawn flags link the stages: enter sets loaded from whether the drag began, and leave
 * inverts the drawn preview and clears drawn. Drop places the component at the preview's location
 * through ObjectEditor, and every drop that passes the first checks ends with PostProcess.
 */
using System;
using System.Collections.Generic;

using RT_DragDrop;
using RT_DragDrop2;
using rt_basic;

using Rt_Schematic;

using SCHInterfaces;

using Basic;

using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Project.API;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.Interactive.DragDrop;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.CommonDataModel;

using Rt_EDMS;
using RT_LibraryInterface;

namespace Melnotro.Sch.Commands.Interactive
{
    public class DragDropSimModel : DragDropTargetBase
    {
        public DragDropSimModel(ISchDocument schDocument, ISCHPainter painter)
            : base(schDocument, painter)
        {
        }

        /// <summary>
        /// Returns true once the dragged object is a server model whose symbol is loaded and drawn.
        /// br stays a default rectangle unless the drag is in integrated-component mode and the
        /// global component is a graphical object, so true can come with an empty rectangle.
        /// </summary>
        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br)
        {
            br = new TCoordRect();

            // The as-cast yields null for any other kind of drag object, which leads to false.
            var dragServerModel = dragDropObject as IDragDropServerModel;

            if (null != dragServerModel &&
                dragServerModel.GetSymbolLoaded() &&
                dragServerModel.GetSymbolDrawn())
            {
                if (DragMode == DragVaultComponentMode.IntegratedComponent)
                {
                    if (GetGlobalComponent() is ISch_GraphicalObject schComponent)
                    {
                        br = schComponent.BoundingRectangle_Full();
                    }
                }

                return true;
            }

            return false;
            
        }

        /// <summary>
        /// This and the three accessors below forward to the dragged server model. For any other
        /// object the getters return false and the setters do nothing.
        /// </summary>
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            IDragDropServerModel dragServerModel = dragDropObject as IDragDropServerModel;

            return null != dragServerModel && dragServerModel.GetSymbolLoaded();
        }

        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            IDragDropServerModel dragServerModel = dragDropObject as IDragDropServerModel;
            if (dragServerModel != null) dragServerModel.SetSymbolLoaded(loaded);
        }

        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            IDragDropServerModel dragServerModel = dragDropObject as IDragDropServerModel;

            return null != dragServerModel && dragServerModel.GetSymbolDrawn();
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            IDragDropServerModel dragServerModel = dragDropObject as IDragDropServerModel;
            if (dragServerModel != null) dragServerModel.SetSymbolDrawn(drawn);
        }

        protected override bool HandleEnter(IDragDropObject dragDropObject, RT_ClientServerInterface.IServerDocumentView serverDocumentView)
        {
            IDragDropServerModel dragServerModel = dragDropObject as IDragDropServerModel;
            if (dragServerModel == null)
            {
                return false;
            }

            // The vault manager is held in a ComWrapper for the rest of entry. Without it, entry
            // fails before PreProcess runs, so no drag state is started.
            IEDMS_VaultManager vaultManager = new VaultHelperService().GetVaultManager();
            if (vaultManager == null)
            {
                return false;
            }

            using (new ComWrapper<IEDMS_VaultManager>(vaultManager))
            {
                // Without a global component there is nothing to preview, and entry returns false
                // before PreProcess.
                if (GetGlobalComponent() == null)
                {
                    return false;
                }

                PreProcess();

                var vaultParameters = dragServerModel.GetParameters();
                // These parsed parameters serve only to find the start time;
                // BeginDragVaultComponent parses its own parameter string from the library.
                var parameters = ParameterUtils.ParseParametersStateString(vaultParameters);
                LookupStartTimeFromParams(parameters);
                PlacementSource = RT_PerformanceAnalytics.TPlacementSource.SimModelDragDrop;
                var success = BeginDragVaultComponent(dragServerModel);

                // The loaded flag records whether the drag began; HandleDrop reads it to choose
                // between placing the component and only post-processing.
                dragServerModel.SetSymbolLoaded(success);

                return success;
            }
        }

        /// <summary>
        /// Asks the library interface for placement parameters of the model named by vault GUID,
        /// HRID, revision, offline flag and the dragged parameters. A null or empty answer means no
        /// drag; otherwise both the raw string and its parsed form go to
        /// BeginDragIntegratedComponent.
        /// </summary>
        private bool BeginDragVaultComponent(IDragDropServerModel dragServerModel)
        {
            ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();
            using (new ComWrapper<ILibraryInterface>(libraryInterface))
            {
                string sPartParameter = libraryInterface.GetParametersForPlaceSimModelIntoSchematic(
                    dragServerModel.GetVaultGUID(), dragServerModel.GetVaultHRID(), dragServerModel.GetRevision(), dragServerModel.GetIsOfflineMode(),
                    dragServerModel.GetParameters());

                if (string.IsNullOrEmpty(sPartParameter))
                {
                    return false;
                }

                var parameters = ParameterUtils.ParseParametersStateString(sPartParameter);

                return BeginDragIntegratedComponent(sPartParameter, parameters, dragServerModel);
            }


        }

        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            IDragDropServerModel dragServerModel = dragDropObject as IDragDropServerModel;

            // Leave does nothing without a server model and a global component. Otherwise
            // DragLeavePostProcess runs whether or not a preview was drawn.
            if (dragServerModel != null && GetGlobalComponent() != null)
            {
                if (dragServerModel.GetSymbolDrawn())
                {
                    if (DragMode == DragVaultComponentMode.IntegratedComponent)
                    {
                        ExportToScreenInvert(GetGlobalComponent());
                    }

                    // Clearing drawn keeps a later leave from inverting the preview a second time.
                    dragServerModel.SetSymbolDrawn(false);
                }

                DragLeavePostProcess();
            }

        }

        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            IDragDropServerModel sourceServerModel = dragDropObject as IDragDropServerModel;
            if (sourceServerModel == null ||
                SchDocument == null)
            {
                return;
            }

            // This is reached when HandleEnter failed to begin the drag, and PostProcess still
            // ends the drag state.
            if (!sourceServerModel.GetSymbolLoaded())
            {
                // Drag'n'drop process terminated 
                PostProcess();

                return;
            }
            
            // The dragged object's parameters are used here only to carry PlacingFromDatabase into
            // the placement.
            var parameters = ParameterUtils.ParseParametersStateString(sourceServerModel.GetParameters());
            if (DragMode == DragVaultComponentMode.IntegratedComponent)
            {
                // Keys compare case-insensitively, and ModalMode is always requested for this
                // placement.
                var placeGroup = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "ModalMode", "True" } };
                var gObject = GetGlobalComponent();
                if (gObject == null)
                {
                    // Runs PostProcess and returns when there is no component to place.
                    PostProcess();
                    return;
                }
                
                // The preview component's current location becomes the placement point, for
                // example (1000, 2000) gives Location.x "1000" and Location.y "2000".
                TLocation loc = gObject.GetState_Location();

                placeGroup.Add("Location.x", loc.X.ToString());
                placeGroup.Add("Location.y", loc.Y.ToString());

                // PlacingFromDatabase is copied only when the dragged parameters contain it.
                if (parameters.TryGetValue("PlacingFromDatabase", out string placingFromDatabase))
                {
                    placeGroup.Add("PlacingFromDatabase", placingFromDatabase);
                }
                string placeArgs = ParameterUtils.JoinParametersIntoString(placeGroup);
                using (ComWrapper<ISCH_GraphicalViewInterface> sch_GraphicalView = new ComWrapper<ISCH_GraphicalViewInterface>(SchDocument.ServerDocument().GetFirstGraphicalView()))
                {
                    IGraphicalObject newComponent = null;
                    // gObject is passed as the component to place from. If ObjectEditor is null,
                    // nothing is placed but PostProcess still runs.
                    ObjectEditor?.PlaceObject(TObjectId.eSchComponent, new System.Text.StringBuilder(placeArgs), true, TPlacementMode.eSchPlacementModalMode, SchDocument, sch_GraphicalView.Value, ref newComponent, gObject, 0d);
                    // newComponent stays null when no component was created, so the invalidation
                    // is skipped.
                    newComponent?.GraphicallyInvalidate();
                }
            }

            PostProcess();
        }
    }
}
