/*
 * Base class for placers that put a library component into the active document, either directly or
 * by drag and drop. Whether placement is allowed depends on the kind of the current view's owner
 * document. That kind is looked up in a table mapping document kinds to predicates; harness and
 * system-level kinds are allowed only while the product features do not mark them view-only.
 * StartDragAndDropAsync asks the subclass for a drag object, attaches the source window and drag
 * image, and hands it to the GUI manager. Subclasses supply PlaceAsync and GetDragDropObjectAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Interfaces;

namespace Melnotro.Edp.Search.Common.X2
{
    public abstract class AbstractComponentPlacer<T> : IComponentPlacer<T>
        where T : PlacementInfo
    {
        protected const string SchKind = "SCH";
        protected const string PcbKind = "PCB";
        protected const string Pcb3DRKind = "PCB3DR";
        protected const string WiringDiagramKind = "HarnessWiringDiagram";
        protected const string LayoutDrawingKind = "HarnessLayoutDrawing";
        protected const string SDKind = "SdDoc";

        /// <summary>
        /// Keys match ignoring case, so "sch" finds SchKind. The values are delegates that run at
        /// each check, so a change in product features shows up without rebuilding the table.
        /// </summary>
        private static readonly Dictionary<string, AllowedFunction> AllowedTasks = new Dictionary<string, AllowedFunction>(StringComparer.OrdinalIgnoreCase)
        {
            {SchKind, ()=> true },
            {PcbKind, ()=> true },
            {Pcb3DRKind, ()=> true },
            {WiringDiagramKind, () => CanEditHarness },
            {LayoutDrawingKind, () => CanEditHarness },
            {SDKind, () => CanEditSystemLevelDesign }
        };

        private delegate bool AllowedFunction();

        private static bool CanEditHarness
        {
            get
            {
                // When ProductFeatures is null, the ?? false makes view-only false, so harness
                // editing counts as allowed.
                return !(EDP.GlobalVars.ProductFeatures?.GetSystemFeatures().HarnessDesignViewOnly() ?? false);
            }
        }

        private static bool CanEditSystemLevelDesign
        {
            get
            {
                return !(EDP.GlobalVars.ProductFeatures?.GetSystemFeatures().SystemLevelDesignViewOnly() ?? false);
            }
        }

        /// <summary>
        /// It's always false when document kind is empty or null, otherwise is determined by rules
        /// </summary>
        protected bool IsPlacementPosible(string documentKind)
        {
            // A kind missing from the table gives false. For example, "PCB" gives true, while
            // "HarnessWiringDiagram" gives whatever CanEditHarness returns at that moment.
            return !string.IsNullOrEmpty(documentKind)
                && (AllowedTasks.TryGetValue(documentKind, out var f) && f());
        }

        protected string GetDocumentKind()
        {
            // A null client, view or owner document anywhere in the chain yields a null kind,
            // which IsPlacementPosible rejects.
            return DXP.GlobalVars.Client?
                .GetCurrentView()?
                .GetOwnerDocument()?
                .GetKind();
        }

        public bool IsPlacementPosible() => IsPlacementPosible(GetDocumentKind());

        public abstract Task PlaceAsync(T info);

        public async Task StartDragAndDropAsync(Task<T> info, DragAndDropDetails dragAndDropDetails)
        {
            var dragObject = await GetDragDropObjectAsync(info, dragAndDropDetails);
            // A subclass returns null when it cannot build a drag object, and then no drag
            // operation starts.
            if (dragObject == null)
                return;

            dragObject.SetSourceWindow(dragAndDropDetails.SourceElement);
            dragObject.SetDragImage(dragAndDropDetails.DragImage);

            DXP.GlobalVars.Client.GetGUIManager().BeginDragDrop(dragObject);
        }

        protected abstract Task<RT_DragDrop.IDragDropObject> GetDragDropObjectAsync(Task<T> info, DragAndDropDetails dragAndDropDetails);

        protected string StartTimeAsParameters(PlacementInfo info)
        {
            var parameters = new DXP.ParameterList();
            // The "o" round-trip format keeps the full date, time and offset precision of
            // StartTime.
            parameters.AddParameter("StartTime", info.StartTime.ToString("o"));
            return parameters.ToString();
        }
    }
}
