/*
 * Draws the differences between a local ("mine") board and a remote ("theirs") board, and the
 * conflicts between them, as highlight graphics over a PCB view. GenerateGraphics resets all state
 * and turns each physical difference, each sub-difference of a connection object and each conflict
 * into geometry items. Their per-layer shapes go into graphic groups cached in overlayGraphics,
 * keyed by handle, change kind, overlay state and connection flag. SetShown,
 * SetObjectDifferencesVisible and ShowStateAfter then drive visibility: they hide every cached
 * group, look up the groups for the selected differences under the state derived from the conflict
 * resolutions, show them and can zoom to them. A separate hover group on the highlight layer is
 * rebuilt on every hover call, and ShowStateAfter and SetShown do nothing until GenerateGraphics
 * has set a view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces.Overlay;
using CollaborativeEditing.ViewModels.Changes;
using PCB;
using PCBInterfaces;
using RT_Comparison.Interfaces;
using GraphicalInterface;

namespace CollaborativeEditing.Models.Overlay;

    public partial class GraphicalOverlay : IGraphicalOverlay
    {
        /// <summary>
        /// Dictionary key for one cached overlay object. As a struct with no custom equality, it
        /// compares all four fields, so one handle can own several entries. For example, the same
        /// handle drawn as Modified under Local and under Remote yields two separate keys.
        /// </summary>
        internal struct OverlayKey
        {
            public string DiffHandle;
            public TCMP_ChangesKind ChangeKind;
            public OverlayState State;
            public bool IsConnectionPart;

            public override string ToString()
            {
                return $"{DiffHandle} {ChangeKind} {State} IsConnectionPart:{IsConnectionPart}";
            }
        }

        /// <summary>
        /// Holds the graphic groups drawn for one OverlayKey, one group per layer ID. This lets
        /// each group sit on its own board layer and follow that layer's display settings.
        /// </summary>
        internal class OverlayObject
        {
            public Dictionary<uint, IAdapter_GraphicalObject_Group> LayerMap { get; } = new();
        }

        /// <summary>
        /// Stroke width, in board coordinate units, for the outline lines drawn for unfilled
        /// polygons and region cutouts.
        /// </summary>
        private const int LineWidth = 50000;
        private const bool UseColorHatching = true;

        /// <summary>
        /// Cache of every overlay object built by GenerateGraphics and the conflict pass. Lookups
        /// by key decide what to show, and ContainsKey checks stop the same shape being drawn
        /// twice. DropOverlayGraphics empties it.
        /// </summary>
        private Dictionary<OverlayKey, OverlayObject> overlayGraphics = new();

        private RT_PCB.IPCB_Board boardToViewOn;
        private RT_PCB.IPCB_GraphicalView view;
        /// <summary>
        /// Current shown flag. Newly created groups take this visibility, and
        /// SetObjectDifferencesVisible leaves groups untouched while it is false.
        /// </summary>
        private bool isGraphicalObjectShown;
        private RT_Comparison.Interfaces.ICMP_PCBObjectFinder mineObjFinder;
        private RT_Comparison.Interfaces.ICMP_PCBObjectFinder theirsObjFinder;
        /// <summary>
        /// Last selection passed to SetObjectDifferencesVisible, kept so ShowStateAfter and
        /// SetShown can reapply it. A null value means nothing is selected.
        /// </summary>
        private ICMP_ObjectDifference[] selectedObjectDifferences;
        /// <summary>
        /// Hover group, kept outside overlayGraphics. It is destroyed and rebuilt on each
        /// SetObjectDifferencesHovered call.
        /// </summary>
        private IAdapter_GraphicalObject_Group hoveredGraphics;
        /// <summary>
        /// Number of expanded differences from the last GenerateGraphics call. SetShown treats zero
        /// as nothing to show.
        /// </summary>
        private int differencesCount;
        /// <summary>
        /// Conflict view models consulted by GetDiffOverlayState. While this is null, no difference
        /// counts as conflicting.
        /// </summary>
        private List<ConflictViewModel> conflictStateList;
        private uint notChangedColor;
        private uint modifiedColor;
        private uint addedColor;
        private uint removedColor;
        /// <summary>
        /// True selects the "after" view, whose state comes from conflict resolutions. False makes
        /// every lookup use Local.
        /// </summary>
        private bool isStateAfter = true;

        /// <summary>
        /// Only groups whose visibility differs from the requested value are changed and
        /// invalidated, which avoids redrawing groups that are already correct.
        /// </summary>
        private void SetOverlayVisible(bool visible)
        {
            foreach (var layerGraphicsPair in overlayGraphics)
            {
                foreach (var layerGraphicPair in layerGraphicsPair.Value.LayerMap)
                {
                    if (layerGraphicPair.Value.GetVisible() != visible)
                    {
                        layerGraphicPair.Value.SetVisible(visible);
                        layerGraphicPair.Value.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Picks which cached state a difference is shown under. In the "before" view the result is
        /// always Local. In the "after" view, a difference with no conflict is Remote. A conflict
        /// resolved as Mine gives Local, None or Theirs gives Remote, and Combine gives Combine.
        /// Any other resolution value leaves the switch and falls through to Local.
        /// </summary>
        private OverlayState GetDiffOverlayState(string diffHandle)
        {
            if (isStateAfter)
            {
                if (TryFindDiffInConflicts(diffHandle, out ResolveConflictAction? state))
                {
                    switch (state)
                    {
                        case ResolveConflictAction.Mine: return OverlayState.Local;
                        case ResolveConflictAction.None:
                        case ResolveConflictAction.Theirs: return OverlayState.Remote;
                        case ResolveConflictAction.Combine: return OverlayState.Combine;
                    }
                }
                else
                {
                    return OverlayState.Remote;
                }
            }

            return OverlayState.Local;
        }

        /// <summary>
        /// Searches the conflicts in two passes. The first pass matches a conflict whose remote
        /// side has exactly this handle. The second matches a connection conflict that contains a
        /// sub-difference with this handle. The first match in list order wins, and a null list
        /// reports no conflict.
        /// </summary>
        private bool TryFindDiffInConflicts(string diffHandle, out ResolveConflictAction? conflictState)
        {
            if (conflictStateList != null)
            {
                var directConflictState = conflictStateList.Find(c => c.ConflictingChange.GetTheirs().GetHandle() == diffHandle);

                if (directConflictState != null)
                {
                    conflictState = directConflictState.ResolveAction;
                    return true;
                }

                // Covers sub-objects such as single tracks of a net, whose handle differs from the
                // handle of the conflicting connection itself.
                var conflictViewModel = conflictStateList.FirstOrDefault(c => c.IsConnectionObject() && c.FindDiffByHandle(diffHandle) != null);

                if (conflictViewModel != null)
                {
                    conflictState = conflictViewModel.ResolveAction;
                    return true;
                }
            }

            conflictState = null;
            return false;
        }

        /// <summary>
        /// Only the flag changes while the overlay is hidden. The selection is re-shown under the
        /// new state once SetShown turns the overlay on.
        /// </summary>
        public void ShowStateAfter(bool show, bool zoom = true)
        {
            if (view == null)
                return;

        isStateAfter = show;

            if (isGraphicalObjectShown)
            {
                SetObjectDifferencesVisible(selectedObjectDifferences, zoom);
            }
        }

        /// <summary>
        /// Affects only the groups cached now. The hover group is not included, and groups created
        /// later do not receive the setting.
        /// </summary>
        public void ShowOnlyWithCurrentLayer(bool value)
        {
            foreach (var layerGraphicsPair in overlayGraphics)
            {
                foreach (var layerGraphicPair in layerGraphicsPair.Value.LayerMap)
                {
                    layerGraphicPair.Value.SetShowOnlyWithCurrentLayer(value);
                    layerGraphicPair.Value.Invalidate();
                }
            }
        }

        /// <summary>
        /// For a connection object, this collects the groups of each sub-difference stored with
        /// IsConnectionPart true and can return an empty array. NotChanged sub-parts are skipped
        /// when ignorNotChanged is set. For any other difference, it tries the key stored as a
        /// standalone object first, then the key stored as a connection part, and returns null when
        /// neither exists.
        /// </summary>
        private OverlayObject[] FindOverlayGraphics(ICMP_ObjectDifference objectDifference, OverlayState state, bool ignorNotChanged)
        {
            if (objectDifference.IsConnectionObject())
            {
                var overlayObjects = new List<OverlayObject>();

                foreach (var obj in objectDifference.EnumerateObjectDifferences())
                {
                    if (ignorNotChanged && obj.GetChangesKind() == TCMP_ChangesKind.NotChanged)
                        continue;

                    var key = GetOverlayKey(obj, state, true);

                    if (overlayGraphics.TryGetValue(key, out var overlayObject))
                    {
                        overlayObjects.Add(overlayObject);
                    }
                }

                return overlayObjects.ToArray();
            }

            // A difference drawn only during GenerateGraphics's sub-difference pass is cached with
            // IsConnectionPart true, so the fallback lookup below still finds it.
            if (overlayGraphics.TryGetValue(GetOverlayKey(objectDifference, state, false), out OverlayObject objectOverlay))
            {
                return new OverlayObject[] { objectOverlay };
            }

            if (overlayGraphics.TryGetValue(GetOverlayKey(objectDifference, state, true), out OverlayObject connectionOverlay))
            {
                return new OverlayObject[] { connectionOverlay };
            }

            return null;
        }

        /// <summary>
        /// Zooms the view to the union of the bounding boxes of every group belonging to the given
        /// differences, each looked up under its current state.
        /// </summary>
        private void NavigateTo(ICMP_ObjectDifference[] objectDifferences)
        {
            // The rectangle starts inverted, so the first bounding box replaces it entirely. For
            // example, a single box of (10,20)-(30,40) becomes the result as it is.
            Basic.TCoordRect rect = new()
            {
                Left = int.MaxValue,
                Bottom = int.MaxValue,
                Right = int.MinValue,
                Top = int.MinValue
            };

            foreach (var obj in objectDifferences)
            {
                var overlayObjects = GetOverlayGraphics(obj);

                if (overlayObjects == null)
                    continue;

                foreach (var overlayObject in overlayObjects)
                {
                    foreach (var layerSet in overlayObject.LayerMap.Values)
                    {
                        layerSet.GetBBox(out int bbox_left, out int bbox_bottom, out int bbox_right, out int bbox_top);

                        rect.Left = Math.Min(rect.Left, bbox_left);
                        rect.Bottom = Math.Min(rect.Bottom, bbox_bottom);
                        rect.Right = Math.Max(rect.Right, bbox_right);
                        rect.Top = Math.Max(rect.Top, bbox_top);
                    }
                }
            }
        
            // If no group was found, Left is still int.MaxValue and Right is still int.MinValue,
            // so the method returns without zooming.
            if (rect.Left > rect.Right) { return; }
            if (rect.Bottom > rect.Top) { return; }
        
            PCBInterfaces.IPCB_Board2 pcbBoard = boardToViewOn as PCBInterfaces.IPCB_Board2;
            // The rectangle is adjusted to the zoom precision before zooming, and the current
            // camera side is passed so the zoom matches the side being viewed.
            pcbBoard.CorrectWithZoomPrecision(ref rect);
            (boardToViewOn as PCBInterfaces.IPCB_Board3).Viewmanager_ZoomOnRect(rect.Left, rect.Bottom, rect.Right, rect.Top, true,
                (view as GraphicalInterface.IPCBGraphicalViewInterface).CameraOnTopBoardSide());

        }

        /// <summary>
        /// Looks up the groups under the difference's current state. Only groups whose visibility
        /// differs from isVisible are switched on and invalidated, and every call site passes true.
        /// </summary>
        private void SetObjectDifferenceVisible(ICMP_ObjectDifference objectDifference, bool isVisible, bool ignorNotChanged)
        {
            var overlayObjects = GetOverlayGraphics(objectDifference, ignorNotChanged);

            if (overlayObjects == null)
                return;

            foreach (var overlayObject in overlayObjects)
            { 
                foreach (var layerSet in overlayObject.LayerMap.Values)
                {
                    if (layerSet.GetVisible() != isVisible)
                    {
                        layerSet.SetVisible(true);
                        layerSet.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the state from the difference's own handle. For connection objects, that one
        /// state is then used for all of their sub-parts.
        /// </summary>
        private OverlayObject[] GetOverlayGraphics(ICMP_ObjectDifference objDiff, bool ignorNotChanged = false)
        {
            var diffHandle = objDiff.GetHandle();

            var state = GetDiffOverlayState(diffHandle);

            return FindOverlayGraphics(objDiff, state, ignorNotChanged);
        }

        /// <summary>
        /// Stores the selection even while the overlay is hidden, so a later SetShown or
        /// ShowStateAfter can reapply it. A null selection hides every cached group.
        /// </summary>
        public void SetObjectDifferencesVisible(ICMP_ObjectDifference[] objectDifferences, bool zoom = true)
        {
            selectedObjectDifferences = objectDifferences;

            if (objectDifferences == null)
            {
                SetOverlayVisible(false);
                return;
            }

            if(!isGraphicalObjectShown)
                return;
        
            // Hides everything first so that groups from the previous selection disappear.
            SetOverlayVisible(false);

            // When several differences are selected, unchanged sub-parts of connections are left
            // out. For example, selecting two nets shows only their changed tracks, while
            // selecting one net shows the whole net.
            var ignoreNotChanged = objectDifferences.Count() > 1;

            foreach (var objectDifference in objectDifferences)
            {
                SetObjectDifferenceVisible(objectDifference, true, ignoreNotChanged);
            }

            if(zoom)
                NavigateTo(objectDifferences);
        }

        /// <summary>
        /// The previous hover group is always destroyed first, so a null argument simply clears the
        /// hover. The new group is passed as the override target, so shapes go into it rather than
        /// into the cached per-layer groups, with hatching off.
        /// </summary>
        public void SetObjectDifferencesHovered(ICMP_ObjectDifference[] objectDifferences)
        {
            hoveredGraphics?.DestroyAdaptedObject();
            hoveredGraphics = null;

            if (objectDifferences == null)
                return;

            var geometryMaker = EdpHelper.GetPcbServer(DXP.GlobalVars.Client).PCBGeometryMaker();

            hoveredGraphics = (view as IPCBView_GraphicalObjects_Factory)?.Create_GraphicalObject_Group();
            // All hover shapes go onto the highlight layer, whatever their own layers are.
            hoveredGraphics.SetLayer(PCB.V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eHighlightLayer));
            hoveredGraphics.SetTopHUDElements(true);
            hoveredGraphics.SetVisible(isGraphicalObjectShown);

            foreach (var objectDifference in objectDifferences)
            {
                AddDifferenceToGraphicalOverlay(geometryMaker, objectDifference, false, true, hoveredGraphics);
            }
        }

        /// <summary>
        /// Finds or creates the overlay object for the key, then the group for the target layer.
        /// For solder, overlay and paste geometry types, the layer ID is first replaced with the
        /// board's own layer of that kind. A new group gets the current shown flag and is cached
        /// under its layer ID, so later shapes on the same layer reuse it.
        /// </summary>
        private IAdapter_GraphicalObject_Group ObtainGraphicalObjectOnLayer(RT_PCB.IPCB_Primitive prim, RT_Comparison.Interfaces.TCMP_ChangesKind changeKind, Basic.TV7_Layer layer, RT_PCB.TGeometryLayerType gtype, OverlayState state, bool isConnectionPart)
        {
            var key = GetOverlayKey(PcbHandles.GetHandle(prim, false), changeKind, state, isConnectionPart);

            if (!overlayGraphics.TryGetValue(key, out OverlayObject objectOverlay))
            {
                objectOverlay = new OverlayObject();
                overlayGraphics.Add(key, objectOverlay);
            }

            switch (gtype)
            {
                case RT_PCB.TGeometryLayerType.rltTopSolder:
                    layer.ID = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopSolder).ID;
                    break;
                case RT_PCB.TGeometryLayerType.rltBottomSolder:
                    layer.ID = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eBottomSolder).ID;
                    break;
                case RT_PCB.TGeometryLayerType.rltTopOverlay:
                    layer.ID = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopOverlay).ID;
                    break;
                case RT_PCB.TGeometryLayerType.rltBottomOverlay:
                    layer.ID = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eBottomOverlay).ID;
                    break;
                case RT_PCB.TGeometryLayerType.rltTopPaste:
                    layer.ID = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopPaste).ID;
                    break;
                case RT_PCB.TGeometryLayerType.rltBottomPaste:
                    layer.ID = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eBottomPaste).ID;
                    break;

                default:
                    // nothing to do
                    break;
            }
            // The lookup uses the ID that may have been remapped by the switch above, so remapped
            // shapes share one group per layer.
            if (!objectOverlay.LayerMap.TryGetValue(layer.ID, out IAdapter_GraphicalObject_Group graphics))
            {
                graphics = (view as IPCBView_GraphicalObjects_Factory)?.Create_GraphicalObject_Group();
                graphics.SetLayer(layer);
                graphics.SetTopHUDElements(true);
                graphics.SetVisible(isGraphicalObjectShown);
                objectOverlay.LayerMap.Add(layer.ID, graphics);
            }

            return graphics;
        }

        /// <summary>
        /// Destroys every cached group before clearing the dictionary. The hover group is not
        /// included.
        /// </summary>
        private void DropOverlayGraphics()
        {
            foreach (var layerGraphicsPair in overlayGraphics)
            {
                foreach (var layerGraphicPair in layerGraphicsPair.Value.LayerMap)
                {
                    layerGraphicPair.Value.DestroyAdaptedObject();
                }
            }

            overlayGraphics.Clear();
        }

        /// <summary>
        /// Hatches all board regions through a temporary group so that the changed objects stand
        /// out. The temporary group is destroyed in finally, even if the highlight call throws.
        /// </summary>
        private void MaskBoard(RT_PCB.IPCB_Board mineBoard, bool update = false)
        {
            if (mineBoard == null)
                return;

            PCBInterfaces.IPCB_Board2 pcbBoard = mineBoard as PCBInterfaces.IPCB_Board2;

            // The group exists only to hand the regions to the highlight call in one piece.
            var group = pcbBoard.CreateGroup();

            try
            {
                foreach (var region in EdpHelper.GetBoardRegions(mineBoard))
                {
                    group.AddPCBObject((RT_PCB.IPCB_Primitive)region);
                }

                var highlightMethodSet = new RT_Workspace.THighlightMethodSet();
                highlightMethodSet.Set(RT_Workspace.THighlightMethod.hmHatch);
                (mineBoard as PCBInterfaces.IPCB_Board2Ex).Navigate_HighlightGroupEx(@group, highlightMethodSet, true, update, false);
            }
            finally
            {
                var groupToDestroy = (RT_PCB.IPCB_Primitive)@group;
                EdpHelper.GetPcbServer(DXP.GlobalVars.Client).DestroyPCBObject(ref groupToDestroy);
            }
        }

        /// <summary>
        /// Appends every geometry item the maker builds for the primitive. A null primitive or a
        /// null build result adds nothing.
        /// </summary>
        private void AddGeometryItems(RT_PCB.IPCB_GeometryMaker geometryMaker, RT_PCB.IPCB_Primitive prim, ref List<RT_PCB.IPCB_GeometryItem> collection)
        {
            if (prim == null)
                return;

            RT_PCB.IPCB_GeometryItems geometryItems = geometryMaker.BuildGeometry(prim);

            if (geometryItems == null)
                return;

            for (int i = 0, SrcCount = geometryItems.Count(); i < SrcCount; i++)
            {
                collection.Add(geometryItems.Item(i));
            }
        }

        /// <summary>
        /// Smart unions are expanded into their child primitives by PrimToGeometryItems.
        /// </summary>
        private bool IsExpandableSmartUnion(RT_PCB.IPCB_Primitive prim)
        {
            return prim is RT_PCB.IPCB_SmartUnionObject;
        }

        /// <summary>
        /// Walks the group's members through an iterator and adds each member's geometry. The
        /// iterator is destroyed after the loop, and a null group adds nothing.
        /// </summary>
        private void ConvertGroupToGeometryItems(RT_PCB.IPCB_GeometryMaker geometryMaker, RT_PCB.IPCB_Group group, ref List<RT_PCB.IPCB_GeometryItem> collection)
        {
            if (group == null)
                return;

            RT_PCB.IPCB_GroupIterator ppIter;

            ppIter = group.GroupIterator_Create();

            RT_PCB.IPCB_Primitive tempPrim = ppIter.FirstPCBObject();

            while (tempPrim != null)
            {
                AddGeometryItems(geometryMaker, tempPrim, ref collection);

                tempPrim = ppIter.NextPCBObject();
            }

            group.GroupIterator_Destroy(ref ppIter);
        }

        //convert to GeometryItems with intermediate geometry building from RawPrim
        private List<RT_PCB.IPCB_GeometryItem> PrimToGeometryItems(RT_PCB.IPCB_GeometryMaker geometryMaker, RT_PCB.IPCB_Primitive prim)
        {
            // A null primitive returns null, which callers treat as nothing to draw. A pin pair
            // contributes only the geometry of its primitives. Any other primitive contributes its
            // own geometry and then, by type, the geometry of group members, the component's
            // comment and name texts, smart union children, and the members of both nets of a
            // differential pair. A primitive matching several of these types gets each expansion.
            List<RT_PCB.IPCB_GeometryItem> collection = new List<RT_PCB.IPCB_GeometryItem>();
            if (prim == null)
                return null;

            RT_PCB.IPCB_PinPair pair = prim as RT_PCB.IPCB_PinPair;
            if (pair != null)
            {
                for (int i = 0, count = pair.GetState_PrimitivesCount(); i < count; i++)
                {
                    RT_PCB.IPCB_Primitive tempPrim = pair.GetPrimitives(i);

                    AddGeometryItems(geometryMaker, tempPrim, ref collection);
                }

                return collection;
            }

            AddGeometryItems(geometryMaker, prim, ref collection);

            RT_PCB.IPCB_Group group = prim as RT_PCB.IPCB_Group;

            if (group != null)
            {
                ConvertGroupToGeometryItems(geometryMaker, group, ref collection);
            }

            RT_PCB.IPCB_Component component = prim as RT_PCB.IPCB_Component;

            if (component != null)
            {
                AddGeometryItems(geometryMaker, component.GetState_Comment(), ref collection);
                AddGeometryItems(geometryMaker, component.GetState_Name(), ref collection);
            }

            if (IsExpandableSmartUnion(prim))
            {
                foreach (var primitive in EdpHelper.GetPrimitives(prim as RT_PCB.IPCB_SmartUnionObject))
                {
                    AddGeometryItems(geometryMaker, primitive, ref collection);
                }
            }

            RT_PCB.IPCB_DifferentialPair diffPair = prim as RT_PCB.IPCB_DifferentialPair;
            if (diffPair != null)
            {
                RT_PCB.IPCB_Net state_NegativeNet = diffPair.GetState_NegativeNet();
                ConvertGroupToGeometryItems(geometryMaker, state_NegativeNet, ref collection);

                RT_PCB.IPCB_Net state_PositiveNet = diffPair.GetState_PositiveNet();
                ConvertGroupToGeometryItems(geometryMaker, state_PositiveNet, ref collection);
            }
            return collection;
        }

        /// <summary>
        /// Builds keys from a primitive handle, so shapes of a primitive found through a finder
        /// land under the same key that difference lookups build from the difference handle.
        /// </summary>
        private OverlayKey GetOverlayKey(string primHandle, TCMP_ChangesKind changeKind, OverlayState state, bool isConnectionPart)
        {
            return new OverlayKey() { DiffHandle = primHandle, ChangeKind = changeKind, State = state, IsConnectionPart = isConnectionPart };
        }

        private OverlayKey GetOverlayKey(ICMP_ObjectDifference objectDifference, OverlayState state, bool isConnectionPart)
        {
            return GetOverlayKey(objectDifference.GetHandle(), objectDifference.GetChangesKind(), state, isConnectionPart);
        }

        /// <summary>
        /// For each conflict, only the local side is drawn. A connection conflict draws each of its
        /// sub-differences as a connection part with no remote counterpart. Any other conflict
        /// passes both sides, so polygon pours can be combined.
        /// </summary>
        private void AddConflictsToGraphicalOverlay(RT_PCB.IPCB_GeometryMaker geometryMaker, ICMP_ConflictingChangeList conflicts, bool fillPolygons = false, IAdapter_GraphicalObject_Group graphics_override = null)
        {
            if (conflicts == null)
                return;

            for (int i = 0; i < conflicts.GetCount(); i++)
            {
                var conflict = conflicts.Get(i);
                var theirs = conflict.GetTheirs();
                var mine = conflict.GetMine();

                if (mine.IsConnectionObject())
                {
                    foreach (var objectDifference in mine.EnumerateObjectDifferences())
                    {
                        AddConflictingObjectToGraphicalOverlay(geometryMaker, objectDifference, null, true, fillPolygons, graphics_override);
                    }
                }
                else
                {
                    AddConflictingObjectToGraphicalOverlay(geometryMaker, mine, theirs, false, fillPolygons, graphics_override);
                }
            }
        }

        /// <summary>
        /// Draws the local object under Local unless that key is already cached, so a shape drawn
        /// earlier for the same difference is not drawn twice. A polygon pour with a remote polygon
        /// also gets a combined outline under the Combine state.
        /// </summary>
        private void AddConflictingObjectToGraphicalOverlay(RT_PCB.IPCB_GeometryMaker geometryMaker, ICMP_ObjectDifference mine, ICMP_ObjectDifference theirs, bool isConnectionPart, bool fillPolygons = false, IAdapter_GraphicalObject_Group graphics_override = null)
        {
            RT_PCB.IPCB_Primitive mineObj = null;
            uint color = uint.MaxValue;
            RT_PCB.TMaterialHatchStyle hatch = RT_PCB.TMaterialHatchStyle.eHatch50Percent;
            GetGraphicsParamsForObjDiff(mine, mineObjFinder, ref mineObj, ref color, ref hatch);

            var changeKind = mine.GetChangesKind();

            if (mineObj != null && !overlayGraphics.ContainsKey(GetOverlayKey(mine, OverlayState.Local, isConnectionPart)))
            {
                AddChangedPrimToGraphicalOverlay(geometryMaker, mineObj, changeKind, color, hatch, isConnectionPart, fillPolygons, OverlayState.Local, graphics_override);
            }
            // Combination applies only to differences whose object kind is exactly this string.
            if (mine.GetObjectKind() == "PolygonPour")
            {
                var minePolygon = mine.GetNewObject() as RT_PCB.IPCB_Polygon;
                if (minePolygon != null)
                {
                    // A local polygon pour is combined with its remote counterpart when the
                    // conflict has one.
                    var theirsPolygon = theirs?.GetNewObject() as RT_PCB.IPCB_Polygon;
                    if (theirsPolygon != null)
                    {
                        //Seperately handle polygons - because BBox of polygons may contains outer regions that may hide all objects incides the polygon
                        //create new polygon from combined contours(without cutouts) of both polygons
                        var combinedPolygon = PcbHelper.CombinePolygonOutlines(minePolygon, theirsPolygon);
                        if (combinedPolygon != null)
                        {
                            // The combined polygon takes the local polygon's handle, name, layer
                            // and board. Copying the handle makes ObtainGraphicalObjectOnLayer
                            // file it under the local handle with state Combine, which is the key
                            // a Combine lookup for this difference builds.
                            combinedPolygon.SetState_Board(minePolygon.GetState_Board());
                            PcbHandles.SetHandle((RT_PCB.IPCB_Primitive)combinedPolygon, PcbHandles.GetHandle((RT_PCB.IPCB_Primitive)minePolygon, false));
                            combinedPolygon.SetState_Name(minePolygon.GetState_Name());
                            combinedPolygon.SetState_Layer(minePolygon.GetState_Layer());

                            AddChangedPrimToGraphicalOverlay(geometryMaker, combinedPolygon, changeKind, color, hatch,
                                false, fillPolygons, OverlayState.Combine, graphics_override);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Differences that are not physical objects, or whose handle is null or empty, produce no
        /// graphics. Otherwise the local and remote objects are resolved, and each is drawn under
        /// its own state only if that key is not yet cached.
        /// </summary>
        private void AddDifferenceToGraphicalOverlay(RT_PCB.IPCB_GeometryMaker geometryMaker, ICMP_ObjectDifference objectDifference, bool isConnectionPart, bool fillPolygons, IAdapter_GraphicalObject_Group graphics_override = null)
        {
            if (!objectDifference.IsPhysicalObject())
                return;

            if (string.IsNullOrEmpty(objectDifference.GetHandle()))
                return;

            RT_PCB.IPCB_Primitive mineObj = null;
            RT_PCB.IPCB_Primitive theirsObj = null;

            var changeKind = objectDifference.GetChangesKind();
            uint color = uint.MaxValue;
            RT_PCB.TMaterialHatchStyle hatch = RT_PCB.TMaterialHatchStyle.eHatch50Percent;
            GetGraphicsParamsForObjDiff(objectDifference, mineObjFinder, ref mineObj, ref color, ref hatch);
            // For an Added difference, the object is looked up in the local board for the remote
            // state as well. Both lookups write into the same color and hatch variables.
            GetGraphicsParamsForObjDiff(objectDifference, changeKind == TCMP_ChangesKind.Added? mineObjFinder : theirsObjFinder, ref theirsObj, ref color, ref hatch);

            // Hover drawing uses no hatch.
            if (graphics_override != null)
            {
                hatch = RT_PCB.TMaterialHatchStyle.hsNone;
            }

            if (mineObj != null && !overlayGraphics.ContainsKey(GetOverlayKey(objectDifference, OverlayState.Local, isConnectionPart)))
            {
                AddChangedPrimToGraphicalOverlay(geometryMaker, mineObj, changeKind, color, hatch, isConnectionPart, fillPolygons, OverlayState.Local, graphics_override);
            }

            if (theirsObj != null && !overlayGraphics.ContainsKey(GetOverlayKey(objectDifference, OverlayState.Remote, isConnectionPart)))
            {
                AddChangedPrimToGraphicalOverlay(geometryMaker, theirsObj, changeKind, color, hatch, isConnectionPart, fillPolygons, OverlayState.Remote, graphics_override);
            }
        }

        /// <summary>
        /// Builds drawable shapes from the primitive's geometry, layer by layer. Each shape goes
        /// into either the override group or the cached group for the key and layer. Keepout
        /// primitives read keepout geometry only, and other primitives read overlay and cutout
        /// geometry. Unis and arcs are drawn without hatch, while polygons use the given hatch.
        /// </summary>
        private void AddChangedPrimToGraphicalOverlay(RT_PCB.IPCB_GeometryMaker geometryMaker, RT_PCB.IPCB_Primitive prim, RT_Comparison.Interfaces.TCMP_ChangesKind changeKind, uint color, RT_PCB.TMaterialHatchStyle hatch, bool isConnectionPart, bool fillPolygons, OverlayState state, IAdapter_GraphicalObject_Group graphics_override)
        {
            RT_PCB.TMaterialHatchStyle hatchFiller = RT_PCB.TMaterialHatchStyle.hsNone;

            RT_PCB.TGeometryType gtype = RT_PCB.TGeometryType.gtOverlay;

            if (prim.GetState_IsKeepout())
                gtype = RT_PCB.TGeometryType.gtKeepout;

            List<RT_PCB.IPCB_GeometryItem> geometryItems = PrimToGeometryItems(geometryMaker, prim);

            if (geometryItems == null)
                return;

            foreach (var geometryItem in geometryItems)
            {
                // Every item is read through this layer iterator, which yields each layer together
                // with its geometry layer type.
                var layerIterator = geometryItem as RT_PCB.IPCB_GeometryItem_LayerIterator;

                while (layerIterator.Next(out var state_Layer, out var value))
                {
                    if (state_Layer.ID == 78u)
                        continue;

                    IAdapter_GraphicalObject_Group graphics = graphics_override ?? ObtainGraphicalObjectOnLayer(prim, changeKind, state_Layer, value, state, isConnectionPart);

                    // Viewport primitives are drawn as a single rectangle instead of geometry. The
                    // continue skips the geometry for that layer, so a viewport that is neither a
                    // design view nor an embedded board draws nothing.
                    var designView = prim as RT_PCB.IPCB_Viewport;

                    if (designView != null)
                    {
                        if (designView.GetState_IsViewport())
                        {
                            AddChangedDesignViewToGraphicalOverlay(graphics, designView, color, hatchFiller);
                        }
                        else if (prim is RT_PCB.IPCB_EmbeddedBoard embeddedBoard)
                        {
                            AddChangedEmbeddedBoardToGraphicalOverlay(graphics, embeddedBoard, color, hatchFiller);
                        }

                        continue;
                    }

                    // Board regions are excluded, so only non-board-region cutout regions are
                    // drawn as a plain outline.
                    if (!(prim is RT_PCB.IPCB_BoardRegion))
                    {
                        RT_PCB.IPCB_Region region = prim as RT_PCB.IPCB_Region;

                        if (region?.GetState_Kind() == RT_PCB.TRegionKind.eRegionKind_Cutout)
                        {
                            AddChangedPolygonCutoutToGraphicalOverlay(graphics, region, color);
                            continue;
                        }
                    }

                    RT_PCB.IPCB_GeometryLayerData2 layerData2 = geometryItem.GetLayerData(state_Layer, value) as RT_PCB.IPCB_GeometryLayerData2;

                    if (layerData2 == null)
                        continue;

                    // Only the first seven floats of each uni are passed on; the remaining outputs
                    // are not used.
                    for (int i = 0, count = layerData2.UniCount(gtype); i < count; i++)
                    {
                        layerData2.Uni(gtype, i, out float v, out float v1, out float v2, out float v3, out float v4, out float v5, out float v6, out int i1, out int i2, out float v7, out float v8, out RT_PCB.IPCB_ColorID some);
                        graphics.AddUni(v, v1, v2, v3, v4, v5, v6, color, hatchFiller);
                    }

                    // The arc center is truncated to integer coordinates. Height and Width are
                    // used as the X and Y radii, and the angles are converted with
                    // MathHelper.ToDegrees.
                    for (int i = 0, count = layerData2.ArcCount(gtype); i < count; i++)
                    {
                        layerData2.Arc(gtype, i, out float arcCenterX, out float arcCenterY, out float startAngle, out float endAngle, out float Height, out float Width,
                            out int i3, out int i4, out RT_PCB.IPCB_ColorID colorID);
                        RT_PCB.TCoordPoint p = new RT_PCB.TCoordPoint();
                        p.x = (int)arcCenterX;
                        p.y = (int)arcCenterY;
                        graphics.AddArc(p,
                                        (int)Height,//radius X
                                        (int)Width,//radius Y
                                        MathHelper.ToDegrees(startAngle),
                                        MathHelper.ToDegrees(endAngle),
                                        color,
                                        hatchFiller);
                    }

                    var pcbServer = EdpHelper.GetPcbServer(DXP.GlobalVars.Client);
                    // Keepout items get keepout polygons only. Other items get both overlay
                    // polygons and cutout polygons.
                    if (gtype == RT_PCB.TGeometryType.gtKeepout)
                    {
                        AddPolygonsToGraphicalOverlay(graphics, layerData2, pcbServer, color, hatch, fillPolygons,
                            RT_PCB.TGeometryType.gtKeepout);
                    }
                    else
                    {
                        AddPolygonsToGraphicalOverlay(graphics, layerData2, pcbServer, color, hatch, fillPolygons,
                            RT_PCB.TGeometryType.gtOverlay);
                        AddPolygonsToGraphicalOverlay(graphics, layerData2, pcbServer, color, hatch, fillPolygons,
                            RT_PCB.TGeometryType.gtCutout);
                    }
                }
            }
        }

        /// <summary>
        /// Each contour lists vertex indices, with -1 separating sub-contours. Every vertex is
        /// mapped through the affine transform x' = a x + b y + c, y' = d x + e y + f and truncated
        /// to int. For example, with a=1, b=0, c=100, d=0, e=1, f=-50, the vertex (10,20) becomes
        /// (110,-30).
        /// </summary>
        private void AddPolygonsToGraphicalOverlay(IAdapter_GraphicalObject_Group graphics, RT_PCB.IPCB_GeometryLayerData2 layerData, RT_PCB.IPCB_ServerInterface pcbServer, uint color, RT_PCB.TMaterialHatchStyle hatch, bool fillPolygons, RT_PCB.TGeometryType gtype)
        {
            for (int i = 0, count = layerData.PolyCount(gtype); i < count; i++)
            {
                layerData.Poly(gtype, i, out var contour, out bool isHole, out bool isCutout, out float a, out float b, out float c, out float d, out float e, out float f, out float g, out float h, out float k, out int part, out int partcount, out RT_PCB.IPCB_ColorID ff);

                int lineIndixCount = contour.LineIndexCount();
                //we have to build contours in winapi region, because melnotro logic hides inner contours again - Kind of creating boolean union instead xor
                if (fillPolygons && gtype != RT_PCB.TGeometryType.gtCutout)
                {
                    // In the filled path, each -1 closes the current contour: the contour is added
                    // to the polygon and cleared for the next one. The whole polygon is then added
                    // at once, with the given hatch.
                    var geometry = pcbServer.PCBGeometricPolygonFactory();
                    var pcbContour = pcbServer.PCBContourFactory();

                    for (int n = 0; n < lineIndixCount; n++)
                    {
                        int index = contour.GetLineIndex(n);

                        if (index == -1)
                        {
                            geometry.AddContour(pcbContour);
                            pcbContour.Clear();
                            continue;
                        }

                        contour.GetVertex(index, out float x, out float y);

                        float x1 = a * x + b * y + c;
                        float y1 = d * x + e * y + f;

                        pcbContour.AddPoint((int)x1, (int)y1);
                    }

                    graphics.AddPolygon(geometry, color, hatch);
                }
                else
                {
                    // In the outline path, consecutive vertex indices become line segments. Pairs
                    // that touch a -1 separator are skipped, so separate sub-contours are never
                    // joined. Cutout geometry always takes this path, even when fillPolygons is
                    // set.
                    for (int j = 0; j < lineIndixCount - 1; j++)
                    {
                        int index = contour.GetLineIndex(j);

                        int index1 = contour.GetLineIndex(j + 1);

                        if (index == -1 || index1 == -1)
                            continue;

                        contour.GetVertex(index, out float x, out float y);

                        float x1 = a * x + b * y + c;
                        float y1 = d * x + e * y + f;

                        var p0 = new RT_PCB.TCoordPoint();
                        p0.x = (int)x1;
                        p0.y = (int)y1;

                        contour.GetVertex(index1, out x, out y);

                        x1 = a * x + b * y + c;
                        y1 = d * x + e * y + f;

                        var p = new RT_PCB.TCoordPoint();
                        p.x = (int)x1;
                        p.y = (int)y1;

                        graphics.AddLine(p0, p, LineWidth, color, RT_PCB.TMaterialHatchStyle.hsNone);
                    }
                }
            }
        }

        /// <summary>
        /// Only rectangular embedded boards are drawn. The center is the midpoint of X1..X2 and
        /// Y1..Y2 taken relative to the location, rotated by the rotation angle and added back. For
        /// example, with rotation 0, location (10,10), X1=10, X2=110, Y1=10 and Y2=50, the center
        /// is (60,30), the size is 100 by 40 and the axis is (1,0).
        /// </summary>
        private void AddChangedEmbeddedBoardToGraphicalOverlay(IAdapter_GraphicalObject_Group graphics, RT_PCB.IPCB_EmbeddedBoard embeddedBoard, uint color, RT_PCB.TMaterialHatchStyle hatch)
        {
            if (embeddedBoard is RT_PCB.IPCB_RectangularPrimitive rectangularPrimitive)
            { // embedded boards are rotated rectangles
                double xl, yl, width, height, ang;
                xl = rectangularPrimitive.GetState_XLocation();
                yl = rectangularPrimitive.GetState_YLocation();
                double xl2 = rectangularPrimitive.GetState_X1Location();
                double yl2 = rectangularPrimitive.GetState_Y1Location();
                double xh2 = rectangularPrimitive.GetState_X2Location();
                double yh2 = rectangularPrimitive.GetState_Y2Location();
                ang = MathHelper.ToRadians(rectangularPrimitive.GetState_Rotation());

                double xc = (xl2 + xh2) * 0.5 - xl;
                double yc = (yl2 + yh2) * 0.5 - yl;

                MathHelper.RotateRad(ang, ref xc, ref yc);

                double x = xl + xc;
                double y = yl + yc;

                double xu = Math.Cos(ang);
                double yu = Math.Sin(ang);

                width = xh2 - xl2;
                height = yh2 - yl2;
                graphics.AddUni(x, y, xu, yu, width, height, 0, color, hatch);
            }
        }

        /// <summary>
        /// Draws an axis-aligned rectangle whose size is the viewport rectangle times the scale,
        /// with the location as its lower-left corner. For example, a rectangle from 0 to 200 by 0
        /// to 100 at scale 2 and location (1000,500) gives a 400 by 200 rectangle centered at
        /// (1200,600).
        /// </summary>
        private void AddChangedDesignViewToGraphicalOverlay(IAdapter_GraphicalObject_Group graphics, RT_PCB.IPCB_Viewport designView, uint color, RT_PCB.TMaterialHatchStyle hatch)
        {
            var rect = designView.GetState_ViewportRect();

            double xu = 1.0;
            double yu = 0.0;

            double scale = designView.GetState_Scale();

            double width = (rect.x2 - rect.x1) * scale;
            double height = (rect.y2 - rect.y1) * scale;

            double x = designView.GetState_XLocation() + width * 0.5;
            double y = designView.GetState_YLocation() + height * 0.5;

            graphics.AddUni(x, y, xu, yu, width, height, 0.0, color, hatch);
        }

        /// <summary>
        /// Draws the main contour of the cutout as a closed outline. It starts from the last point,
        /// so the first segment joins the last point to the first; four points give four segments.
        /// </summary>
        private void AddChangedPolygonCutoutToGraphicalOverlay(IAdapter_GraphicalObject_Group graphics, RT_PCB.IPCB_Region region, uint color)
        {
            RT_PCB.IPCB_Contour contour = region.GetMainContour();

            int count = contour.GetState_Count();

            RT_PCB.TCoordPoint p0 = new() { x = contour.GetState_PointX(count - 1), y = contour.GetState_PointY(count - 1) };
            RT_PCB.TCoordPoint p1 = new() { x = 0, y = 0 };

            for (int i = 0; i < count; i++)
            {
                p1.x = contour.GetState_PointX(i);
                p1.y = contour.GetState_PointY(i);

                graphics.AddLine(p0, p1, LineWidth, color, RT_PCB.TMaterialHatchStyle.hsNone);

                p0 = p1;
            }
        }

        /// <summary>
        /// Showing with at least one difference masks the board, hides design views and reapplies
        /// the stored selection. Hiding, or having zero differences, clears the navigation
        /// highlight, restores design views and hides every cached group.
        /// </summary>
        public void SetShown(bool isShown, bool zoom = true)
        {
            if (view == null)
                return;

            isGraphicalObjectShown = isShown;

            if (isShown && differencesCount > 0)
            {
                // Mask PCB where the AB is for review the changes easier
                var maskPCB = selectedObjectDifferences == null;
                // The mask's update flag is set only when there is no selection, because otherwise
                // SetObjectDifferencesVisible follows and can zoom.
                MaskBoard(boardToViewOn, maskPCB);

                (view as IPCBView_Adv3D).SetState_ShowDesignViews(false);

                SetObjectDifferencesVisible(selectedObjectDifferences, zoom);
            }
            else
            {
                (boardToViewOn as IPCB_Board2)?.Navigate_Clear();
                (view as IPCBView_Adv3D).SetState_ShowDesignViews(true);
                SetOverlayVisible(false);
            }
        }

        /// <summary>
        /// Destroys all cached groups, clears the highlight, restores design views and forgets the
        /// board. The view, object finders, selection and hover group are kept.
        /// </summary>
        public void Reset()
        {
            SystemLogger.Debug("GraphicalOverlay.Reset");

            DropOverlayGraphics();
            (boardToViewOn as IPCB_Board2)?.Navigate_Clear();
            (view as IPCBView_Adv3D)?.SetState_ShowDesignViews(true);

            boardToViewOn = null;
        }

        /// <summary>
        /// Stores the list reference, so later changes to the list affect the next state lookups.
        /// </summary>
        public void SetConflictStateList(List<ConflictViewModel> conflictList)
        {
            conflictStateList = conflictList;
        }

        /// <summary>
        /// Rebuilds every overlay object from scratch. The difference count is taken before Reset,
        /// the board and its main view are replaced, finders are created for both boards, and the
        /// comparison colors are read. Top-level differences are drawn first and connection
        /// sub-parts next, so the conflict pass that runs last adds only local shapes that are not
        /// yet cached, plus the combined polygon outlines.
        /// </summary>
        public void GenerateGraphics(RT_PCB.IPCB_Board mineBoard, RT_PCB.IPCB_Board theirsBoard, RT_PCB.IPCB_Board boardToViewOn, ICMP_ObjectDifference diffs, ICMP_ConflictingChangeList conflicts)
        {
            differencesCount = diffs.ExpandObjectDifferences(false).GetCount();

            Reset();

            this.boardToViewOn = boardToViewOn;

            // The view is taken from the board being displayed. ShowStateAfter and SetShown depend
            // on it being set.
            view = boardToViewOn.GetState_MainGraphicalView();

            SystemLogger.Debug("GraphicalOverlay.GenerateGraphics");

            mineObjFinder = PcbHelper.CreatePCBObjectFinder(mineBoard);
            theirsObjFinder = PcbHelper.CreatePCBObjectFinder(theirsBoard);

            var geometryMaker = EdpHelper.GetPcbServer(DXP.GlobalVars.Client).PCBGeometryMaker();

            var state = PcbHelper.GetPCBSystemOptions();

            // The colors are read from the PCB system options on every generation, so changes to
            // those options take effect at the next call.
            notChangedColor = PcbHelper.RGBAToBGRO(state.GetState_ComparisonNotChangedColor());
            modifiedColor = PcbHelper.RGBAToBGRO(state.GetState_ComparisonModifiedColor());
            addedColor = PcbHelper.RGBAToBGRO(state.GetState_ComparisonAddedColor());
            removedColor = PcbHelper.RGBAToBGRO(state.GetState_ComparisonRemovedColor());

            // The enumerations are materialized into lists before drawing starts, and the loop
            // then draws from those lists.
            foreach (var objectDifference in diffs.EnumerateObjectDifferences().ToList())
            {
                AddDifferenceToGraphicalOverlay(geometryMaker, objectDifference, false, true);

                if (objectDifference.IsConnectionObject())
                {
                    foreach (var subObjectDifference in objectDifference.EnumerateObjectDifferences().ToList())
                    {
                        // Sub-differences are cached with IsConnectionPart true. That is the key
                        // FindOverlayGraphics builds for the parts of a connection.
                        AddDifferenceToGraphicalOverlay(geometryMaker, subObjectDifference, true, true);
                    }
                }
            }

            AddConflictsToGraphicalOverlay(geometryMaker, conflicts, true);
        }

    }
