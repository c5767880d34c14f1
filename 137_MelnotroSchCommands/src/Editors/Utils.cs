/*
 * Static helpers used by schematic placement editors. They place the cursor on a newly placed
 * object according to the snap preferences, refresh the simulation model cache for a component's
 * implementations, and report vault item and revision usage for components and sheet symbols. They
 * also hide or show an object in the main and mini views, pick the status hint text, and map a
 * source library's document kind to a placement source. The methods keep no state of their own;
 * each resolves the services it needs through the IoC provider at the moment it is called.
 */
using System.Linq;

using Melnotro.Dxp.Validation;
using Melnotro.Dxp.Validation.Extensibility;

using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;

using rt_basic;

using Rt_AdvSim;

using Rt_PowerObjectsModule;
using Rt_Schematic;

using RT_SchDataModel;

using RT_Settings;
using RT_Web;
using RT_ProductFeatureInterfaces;
using RT_PerformanceAnalytics;
using RT_ClientServerInterface;

using SCHInterfaces;

using IObject = DXP.IObject;
using StringUtils = DXP.StringUtils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.Sch.Commands.Editors
{
    internal static class Utils
    {
        /// <summary>
        /// Only one of these two hints is returned, chosen by HitTabToEditMessage.
        /// </summary>
        private const string PressTabToPauseText = "Press Tab to pause placement - Press F1 for shortcuts";
        private const string PressTabToEditText = "Press Tab to edit at placement - Press F1 for shortcuts";

        public const string MessageChooseSheetSymbol = "Choose sheet symbol...";

        /// <summary>
        /// Hotspot snapping is tried first and returns early, so it wins when both preferences are
        /// set. If the object yields no hotspots, control falls through to the centre check. If
        /// neither preference applies, the cursor is not touched.
        /// </summary>
        public static void MoveCursorForPreferences(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            IPreferences preferences = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IPreferences>();
            if (preferences.Get_SnapToHotSpot())
            {
                view.UpdateLogicalCursorPosition();
                // The gridded cursor position is captured before the object is shifted, so it is
                // the reference for choosing the nearest hotspot.
                TLocation cursorLocation = new TLocation { X = view.GetState_GriddedCursorX(), Y = view.GetState_GriddedCursorY() };
                HotSpotArray hotSpots = new HotSpotArray();
                hotSpots.AddObjectHotSpots(graphicalObject);

                if (hotSpots.GetState_Count() > 0)
                {
                    TLocation targetLocation = default(TLocation);
                    // This is null when the owner document does not expose the schematic document
                    // interface; grid alignment is then skipped and the plain nearest hotspot is
                    // used instead.
                    ISchDocument doc = (view.GetOwnerDocument() as ISCH_DocumentInterface)?.GetIData();

                    if (doc != null)
                    {
                        // Obtain number of mils to move the object so that the cursor can snap to the closest hotspot 
                        // on a grid despite the hotspot offset
                        TLocation bestGridOffset = doc.GetOffset_ForBestGrid(hotSpots, false);
                        // For example, an offset of (0, 0) means the hotspots already sit on the
                        // best grid and nothing moves. Any nonzero component shifts the object and
                        // its hotspot array by the same amount, so both stay in step.
                        if (bestGridOffset.X != 0 || bestGridOffset.Y != 0)
                        {
                            // Move the object by its hotspot offset
                            graphicalObject.MoveByXY(bestGridOffset.X, bestGridOffset.Y);
                            // Move the hotspots by its offset so that their new position is correct for the next calls
                            hotSpots.MoveBy(bestGridOffset.X, bestGridOffset.Y);
                        }
                        // The component will now conveniently snap to grid
                        hotSpots.GetState_ClosestGriddedHotSpot(cursorLocation, doc.GetState_SnapGridSize(), ref targetLocation);
                    }
                    else
                    {
                        hotSpots.GetState_ClosestHotSpotToLocation(cursorLocation, ref targetLocation);
                    }
                    view.SetState_PhysicalCursorXY(targetLocation.X, targetLocation.Y);
                    view.GetLogicalCursorPos(); // force the cursor to update

                    // Setting the cursor does not scroll the view, so the virtual rectangle is
                    // extended when the target lies outside it.
                    if (!view.IsPointInVirtualRectangle(targetLocation.X, targetLocation.Y))
                    {
                        view.SetState_VirtualRectToIncludePoint(targetLocation);
                    }
                    // Returning here keeps the centre snap below from overriding the hotspot
                    // position.
                    return;
                }
            }

            // This step is reached only when hotspot snapping is off or the object had no
            // hotspots.
            if (preferences.Get_SnapToCenter())
            {
                view.UpdateLogicalCursorPosition();
                TLocation targetLocation = graphicalObject.GetState_CenterLocation();
                view.SetState_PhysicalCursorXY(targetLocation.X, targetLocation.Y);
                view.GetLogicalCursorPos(); // force the cursor to update

                if (!view.IsPointInVirtualRectangle(targetLocation.X, targetLocation.Y))
                {
                    view.SetState_VirtualRectToIncludePoint(targetLocation);
                }
                return;
            }
        }

        /// <summary>
        /// Only components are handled; every other object is ignored. Each implementation found
        /// under the component is passed to the cache manager. When the simulation support module
        /// or its cache manager cannot be resolved, the null-conditional chain makes the call a
        /// no-op.
        /// </summary>
        public static void CacheSimulationModel(IGraphicalObject graphicalObject)
        {
            if (graphicalObject is ISch_Component)
            {
                foreach (ISch_Implementation impl in SchIterator.GetObjects<ISch_Implementation>(graphicalObject, TLookupDepth.eLookupSameItsObject, TObjectId.eImplementation))
                {
                    Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<ISimSupportServerModule>()?.GetSimModelCacheManager()?.UpdateCacheOnPlacement(impl);
                }
            }
        }

        /// <summary>
        /// The object is checked as a component first and then as a sheet symbol. Any other object
        /// returns before a statistic is sent. The caller's type string is forwarded unchanged
        /// together with the two GUIDs.
        /// </summary>
        public static void SendStatisticUseItemRevision(IGraphicalObject graphicalObject, string type)
        {
            string vaultGUID;
            string revGUID;

            ISchComponent comp = graphicalObject as ISchComponent;
            if (comp != null)
            {
                vaultGUID = comp.GetState_VaultGUID();
                revGUID = comp.GetState_RevisionGUID();
            }
            else
            {
                ISchSheetSymbol sheetSymbol = graphicalObject as ISchSheetSymbol;
                if (sheetSymbol == null)
                {
                    return;
                }
                vaultGUID = sheetSymbol.GetState_VaultGUID();
                revGUID = sheetSymbol.GetState_RevisionGUID();
            }
            VaultStatisticManager.SendStatistic(vaultGUID, revGUID, type);
        }

        /// <summary>
        /// The mini viewer is looked up afresh on every access, and callers guard the result with a
        /// null-conditional call.
        /// </summary>
        private static ISchMiniViewer MiniViewer => ((Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<ISch_ServerInterface>() as ISCHServerInterface).GetInterface_MiniViewer());

        /// <summary>
        /// Drawing is disabled and the object invalidated so the main view repaints without it. The
        /// mini viewer is only redrawn when the object has an owner document.
        /// </summary>
        public static void HideObject(IGraphicalObject graphicalObject)
        {
            graphicalObject.SetEnableDraw(false);
            graphicalObject.GraphicallyInvalidate();
            ISchDocument doc = graphicalObject.GetOwnerDocumentExt();
            if (doc == null)
            {
                return;
            }
            MiniViewer?.Redraw(doc.ServerDocumentBasic(), graphicalObject);
        }

        /// <summary>
        /// This mirrors HideObject but re-enables drawing, so calling the two in turn restores the
        /// object's visibility.
        /// </summary>
        public static void ShowObject(IGraphicalObject graphicalObject)
        {
            graphicalObject.SetEnableDraw(true);
            graphicalObject.GraphicallyInvalidate();
            ISchDocument doc = graphicalObject.GetOwnerDocumentExt();
            if (doc == null)
            {
                return;
            }
            MiniViewer?.Redraw(doc.ServerDocumentBasic(), graphicalObject);
        }

        /// <summary>
        /// The pause hint is returned when the schematic features report that interactive processes
        /// pause; otherwise the edit hint is returned.
        /// </summary>
        public static string HitTabToEditMessage
        {
            get
            {
                return Melnotro.Sch.Base.Utils.IoCProvider.Resolve<ISchematicFeatures>().PauseInteractiveProcesses() ? PressTabToPauseText : PressTabToEditText;
            }
        }

        /// <summary>
        /// The document kind is derived from the library path, and no client is passed. For
        /// example, a path whose kind is "SVNDATABASELIB" maps to eDatabaseLibrary, just as
        /// "DATABASELIB" does.
        /// </summary>
        public static TPlacementSource LookupPlacementSource(string sourceLibraryName)
        {
            // We know the user's document type... where did the component come from?
            string sourceKind = Melnotro.Sch.Base.Utils.ClientUtils.Instance.GetDocumentKindFromDocumentPath(sourceLibraryName, (IClient)null);
            if (StringUtils.SameText(sourceKind, "DATABASELIB")
                || StringUtils.SameText(sourceKind, "SVNDATABASELIB"))
            {
                // "Place from Database"
                return TPlacementSource.eDatabaseLibrary;
            }
            else if (StringUtils.SameText(sourceKind, "INTLIBRARY"))
            {
                // "Place from Integrated Library..."
                return TPlacementSource.eIntegratedLibrary;
            }
            else if (StringUtils.SameText(sourceKind, "SCHLIB"))
            {
                // "Place from Component Library"
                return TPlacementSource.eSchematicLibrary;
            }
            else
            {
                // Any unrecognised kind, including an empty one, lands here.
                return TPlacementSource.eUnknown;
            }
        }

    }
}
