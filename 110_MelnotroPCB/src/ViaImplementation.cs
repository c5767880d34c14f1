/*
 * Implements a PCB via over a host data-model via object (IPCBDM_Via), to which most properties
 * forward after a lazy cast of DMPrimitive. A few values stay local: the source stack object, the
 * key used in the board's stacked-via cache, and a via structure and its type, which only count
 * while the IPC4761Support product feature is on. Calculated rule values are filled into the
 * shared Cache on demand, each under a lock on the primitive with a second validity check. Board
 * hooks put the via into the stacked-via cache and register its structure, and undo both when
 * registration is cancelled. Edits are compared with the LastState snapshot to fix skip-via pads,
 * template links and change flags.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Basic;
using DatamodelCompatibility_intf;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;
using GraphicalViewConfigurationInterface;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.StackObject;
using PCBDataModel.Interfaces.Via;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.Pcb
{
    /// <summary>
    /// The four nested indexer interfaces are implemented explicitly and IsConnectedToPlane,
    /// StackSize, ShapeOnLayer and SizeOnLayer each return this, so callers can write
    /// via.StackSize[layer] while the class has only one indexer shape per interface.
    /// </summary>
    public class ViaImplementation : StackObjectImplementation, ViaImplementation._IsConnectedToPlane,
        ViaImplementation._StackSize, ViaImplementation._ShapeOnLayer, ViaImplementation._SizeOnLayer
    {
        /// <summary>
        /// Per-layer read/write flag for plane connection; the implementation answers false for
        /// layers that are not internal planes.
        /// </summary>
        public interface _IsConnectedToPlane
        {
            bool this[TV7_LayerWrapper aIndex] { get; set; }
        }

        /// <summary>
        /// Read-only per-layer pad shape, taken from the data-model via.
        /// </summary>
        public interface _ShapeOnLayer
        {
            TShape this[TV7_LayerWrapper aIndex] { get; }
        }

        /// <summary>
        /// Per-layer size; reads come from the data model's size, but writes go to the stack size.
        /// </summary>
        public interface _SizeOnLayer
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }

        /// <summary>
        /// Per-layer stored stack size; a value of 0 on an inner layer is how
        /// CheckUpdateSkipViaPads marks a skipped pad.
        /// </summary>
        public interface _StackSize
        {
            int this[TV7_LayerWrapper aIndex] { get; set; }
        }

        /// <summary>
        /// Shared by every via and built on first use with thread-safe initialisation;
        /// CreateViaStructure is the only place that reads it.
        /// </summary>
        private static readonly Lazy<IViaObjTools> ViaToolsLazy =
            new (() => EntryPoint.Instance.GetTools().ViaObjTools(), isThreadSafe: true);

        /// <summary>
        /// Holds DMPrimitive cast to IPCBDM_Via; it is cleared in RemoveCachedDMPointers so the
        /// next DMVia read casts the current primitive again.
        /// </summary>
        private IPCBDM_Via FDMVia;

        /// <summary>
        /// Key this via was added under in the board's stacked-via cache; removal reuses it, so the
        /// entry is still found even if Location has changed since registration.
        /// </summary>
        private ViaObjDefs.TLocationKey FStackedViaCacheKey;

        /// <summary>
        /// Stack object this via was derived from (a pad for counter holes); the setter keeps the
        /// data-model via's source object in step.
        /// </summary>
        private StackObject FSourceObject;

        /// <summary>
        /// Stored structure type; the getter reports None whenever IPC4761Support is off, whatever
        /// is kept here.
        /// </summary>
        private TViaStructureType FViaStructureType;

        /// <summary>
        /// Current via structure; on a board it holds the instance returned by the board's
        /// ViaStructureManager, off a board the instance it was given.
        /// </summary>
        private IPCB_ViaStructure FViaStructure;

        public ViaImplementation(object nativeWrapper) : base(nativeWrapper)
        {
        }

        public ViaImplementation()
        {
        }

        /// <summary>
        /// Calls aProc for each layer from StartLayer to StopLayer in layer-stack order; it does
        /// nothing when there is no owner board, since StackLayerIterator then returns null.
        /// </summary>
        public void ForEachStackLayer(bool aSkipEndingLayers, Melnotro.Pcb.DataModel.Wrappers.LayerProc aProc)
        {
            IPCB_LayerIterator iterator = StackLayerIterator();
            if (iterator == null)
                return;
            iterator.SetBeforeFirst();
            // The two end layers are read once before the loop, since each read goes through the
            // data-model via; with aSkipEndingLayers the loop hands out only the inner layers.
            TV7_LayerWrapper highLayer = vHighLayer;
            TV7_LayerWrapper lowLayer = vLowLayer;
            while (iterator.Next())
            {
                TV7_LayerWrapper layer = (TV7_LayerWrapper)iterator.Layer();
                if (aSkipEndingLayers && (layer == highLayer || layer == lowLayer))
                    continue;
                aProc(layer);
            }
        }

        /// <summary>
        /// The key records the location at the time of adding;
        /// On_CancelSpatialWarehouseRegistration removes the entry under this same key.
        /// </summary>
        public void AddToStackedViaCache(Primitive aBoard)
        {
            FStackedViaCacheKey = new ViaObjDefs.TLocationKey { Point = Location };
            ((Board)aBoard).ViaManager.StackedViaCache_Add(FStackedViaCacheKey, (Via)PrimitiveWrapper);
        }

        /// <summary>
        /// Brings the stack sizes in line with a change between skip-via and other via types,
        /// comparing with aOldVia (the snapshot; null means the old type counts as byStruct). Inner
        /// layers where the old skip via had no pad (size 0) first get the old largest signal size
        /// back. If the new type is skip, every inner layer is then set to 0, except the layers
        /// where the old via had a real pad, which are collected in ignoreLayers. Example: old skip
        /// via with inner layers L2=0 and L3=30 and a new skip type: L2 is restored, L3 goes into
        /// ignoreLayers, and then L2 is zeroed while L3 keeps its size.
        /// </summary>
        public void CheckUpdateSkipViaPads(Via aOldVia = null)
        {
            var board = OwnerBoard;
            if (board == null)
                return;
            TViaType oldViaType;
            if (aOldVia != null)
                oldViaType = board.ViaManager.GetViaType(aOldVia);
            else
                oldViaType = TViaType.byStruct;
            TViaType viaType = board.ViaManager.GetViaType((Via)PrimitiveWrapper);
            // Same skip type and same span means nothing to redo; when aOldVia is null, oldViaType
            // is byStruct, so the aOldVia fields are never read here.
            if (viaType == TViaType.bySkip && oldViaType == TViaType.bySkip && vHighLayer == aOldVia.vHighLayer &&
                vLowLayer == aOldVia.vLowLayer)
                return;
            IPCB_LayerSet ignoreLayers = null;
            // Only a skip via in layer-stack mode can carry zeroed inner pads that need restoring.
            if (oldViaType == TViaType.bySkip && aOldVia.Mode == TPadMode.LayerStack)
            {
                int diameter = aOldVia.MaxSizeSignalLayers;
                aOldVia.ForEachStackLayer(true, aLayer =>
                    {
                        // Indexes this via's StackSize with the old via's layers; a non-zero old
                        // size marks a real pad that must survive a later re-skip.
                        if (aOldVia.StackSize[aLayer] == 0)
                            StackSize[aLayer] = diameter;
                        else if (ignoreLayers == null)
                            ignoreLayers = Utils.GetLayerSetUtils().Factory(aLayer);
                        else
                            ignoreLayers.Include((Basic.TV7_Layer)aLayer);
                    }
                );
                // When no layer kept a real pad and the via is no longer a skip via, the per-layer
                // stack serves no purpose, so the mode falls back to Simple.
                if (ignoreLayers == null && viaType != TViaType.bySkip)
                    Mode = TPadMode.Simple;
            }
            if (viaType != TViaType.bySkip)
                return;
            // An existing skip via that the user switched out of layer-stack mode is left as the
            // user set it.
            if (oldViaType == TViaType.bySkip && Mode != TPadMode.LayerStack)
                return;
            // Per-layer sizes are only kept in layer-stack mode, so a via that newly becomes a
            // skip via must switch to it before its inner pads are zeroed.
            if (oldViaType != TViaType.bySkip)
                Mode = TPadMode.LayerStack;
            ForEachStackLayer(true, aLayer =>
                {
                    if (ignoreLayers == null || !ignoreLayers.Contains(aLayer))
                        StackSize[aLayer] = 0;
                }
            );
        }

        /// <summary>
        /// Runs after the change dialog; when a snapshot exists, the skip-via pads are adjusted
        /// against it before the base post-processing.
        /// </summary>
        public override void Import_FromUser_PostProcess()
        {
            if (LastState != null)
                CheckUpdateSkipViaPads((Via)LastState);
            base.Import_FromUser_PostProcess();
        }

        /// <summary>
        /// Gives the stub layer to back-drill from the bottom, or eNoLayer unless all of these
        /// hold: the via stops on the bottom signal layer, a back-drilling rule applies to it with
        /// UseBottomLayer set, and the stub lookup does not report Error.
        /// </summary>
        protected override TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer()
        {
            // Starts as the default value and is filled by GetState_BottomUnusedStub through ref.
            TV7_LayerWrapper bottomUnusedStub = default;
            TV7_LayerWrapper bottomBackDrillStopLayer = TV7_LayerWrapper.eNoLayer;
            if (StopLayer.LayerID != LayerStack.BottomSignalLayer)
                return bottomBackDrillStopLayer;
            BackDrillingRule rule =  (BackDrillingRule)RuleUtils.GetUnaryRuleForPrimitive((Via)PrimitiveWrapper, TRuleKind.eRule_BackdrillingRule);
            if (rule == null)
                return bottomBackDrillStopLayer;
            if (!rule.UseBottomLayer)
                return bottomBackDrillStopLayer;
            if (GetState_BottomUnusedStub(ref bottomUnusedStub) == TBackDrill.Error)
                return bottomBackDrillStopLayer;
            return bottomUnusedStub;
        }

        /// <summary>
        /// Mirror of the bottom case: needs the via to start on the top signal layer, the rule's
        /// UseTopLayer, and a stub lookup without Error.
        /// </summary>
        protected override TV7_LayerWrapper GetProperty_TopBackDrillStopLayer()
        {
            if (StartLayer.LayerID != LayerStack.TopSignalLayer)
                return TV7_LayerWrapper.eNoLayer;
            BackDrillingRule rule = (BackDrillingRule)RuleUtils.GetUnaryRuleForPrimitive((Via)PrimitiveWrapper, TRuleKind.eRule_BackdrillingRule);
            if (rule == null)
                return TV7_LayerWrapper.eNoLayer;
            if (!rule.UseTopLayer)
                return TV7_LayerWrapper.eNoLayer;
            TV7_LayerWrapper topUnusedStub = default;
            if (GetState_TopUnusedStub(ref topUnusedStub) == TBackDrill.Error)
                return TV7_LayerWrapper.eNoLayer;
            return topUnusedStub;
        }

        /// <summary>
        /// A via counts as restricted exactly when the keepout restrictions include via objects; no
        /// layer is checked here.
        /// </summary>
        public override bool InKeepoutRestriction(TKeepoutRestrictionsSet aKeepoutRestrictionsSet)
        {
            return aKeepoutRestrictionsSet.ContainsValue(TKeepoutObj.eKeepoutObjectVia);
        }

        /// <summary>
        /// A via spans layers, so its default layer is the multi-layer.
        /// </summary>
        protected override TV7_LayerWrapper GetDefaultLayer()
        {
            return TV7_LayerWrapper.eMultiLayer;
        }

        /// <summary>
        /// The layer is fixed to eMultiLayer whatever the stored state, which is why the setter
        /// below has no body.
        /// </summary>
        protected override TV7_LayerWrapper GetInstance_Layer()
        {
            return TV7_LayerWrapper.eMultiLayer;
        }

        protected override void SetInstance_Layer([In] TV7_LayerWrapper value)
        {
        }

        /// <summary>
        /// Creates the data-model primitive as an eVia bound to this wrapper's client data handler;
        /// DMVia is a cast of this object.
        /// </summary>
        protected override IPCBDM_Primitive CreateDMPrimitive()
        {
            return EntryPoint.Instance.GetIPCBDMObjectFactory().CreatePrimitive(TObjectId.eVia,
                PrimitiveWrapper.ClientDataHandler, null);
        }

        public IPCBDM_Via DMVia => GetProperty_DMVia();

        /// <summary>
        /// The cast happens on first use and is then reused until RemoveCachedDMPointers resets
        /// FDMVia.
        /// </summary>
        private IPCBDM_Via GetProperty_DMVia()
        {
            if (FDMVia == null)
                FDMVia = (IPCBDM_Via)DMPrimitive;
            return FDMVia;
        }

        /// <summary>
        /// The base drops its own pointers first, and FDMVia must go with them, or it would keep
        /// pointing at the old primitive.
        /// </summary>
        protected override void RemoveCachedDMPointers()
        {
            base.RemoveCachedDMPointers();
            FDMVia = null;
        }

        /// <summary>
        /// The comparison has to be made before the base setter runs, because after it
        /// PropagationDelay already equals value and no change would be seen. Only a real change on
        /// a via that is in a net makes the net recompute its length.
        /// </summary>
        protected override void SetState_PropagationDelay(double value)
        {
            bool recalculate = PropagationDelay != value && InNet() && vNet != null;
            base.SetState_PropagationDelay(value);
            if (recalculate)
                ((Net)vNet).RecalculateLength();
        }

        /// <summary>
        /// Flag stored in the data-model via; UpdateCache clears it when it repaints the via.
        /// </summary>
        private bool ViaNeedsUpdate
        {
            get => GetProperty_ViaNeedsUpdate();
            set => SetProperty_ViaNeedsUpdate(value);
        }

        public bool Plated => GetProperty_Plated();

        public override bool GetProperty_Plated()
        {
            return DMVia.GetProperty_Plated();
        }

        /// <summary>
        /// Exchanges the stack sizes of the two layers through a temporary, e.g. top 30 and bottom
        /// 20 become top 20 and bottom 30.
        /// </summary>
        public override void SwapPadParametersOnLayers(TV7_LayerWrapper aTopLayer, TV7_LayerWrapper aBottomLayer)
        {
            int topSize = StackSize[aTopLayer];
            StackSize[aTopLayer] = StackSize[aBottomLayer];
            StackSize[aBottomLayer] = topSize;
        }

        /// <summary>
        /// The base copies the shared pad parameters, then the source via's stack size on
        /// aFromLayer is written to aToLayer here; aSource must be a Via.
        /// </summary>
        public override void UpdateParametersOnLayersFromExternalSource(TV7_LayerWrapper aToLayer, TV7_LayerWrapper aFromLayer, StackObject aSource)
        {
            base.UpdateParametersOnLayersFromExternalSource(aToLayer, aFromLayer, aSource);
            StackSize[aToLayer] = ((Via)aSource).StackSize[aFromLayer];
        }

        /// <summary>
        /// Moves only one end: the low end is checked first, so if both ends equal aLayerFrom only
        /// vLowLayer changes. Any other layer is ignored.
        /// </summary>
        public override void ReplaceGeneralLayer(TV7_LayerWrapper aLayerFrom, TV7_LayerWrapper aLayerTo)
        {
            if (aLayerFrom == vLowLayer)
                vLowLayer = aLayerTo;
            else if (aLayerFrom == vHighLayer)
                vHighLayer = aLayerTo;
        }

        /// <summary>
        /// The low end is the top side; SetState_XSizeYSize and AdjustStackObject set a through via
        /// as vLowLayer = eTopLayer and vHighLayer = eBottomLayer.
        /// </summary>
        public TV7_LayerWrapper TopSideLayer()
        {
            return vLowLayer;
        }

        /// <summary>
        /// The high end is the bottom side, matching TopSideLayer.
        /// </summary>
        public TV7_LayerWrapper BottomSideLayer()
        {
            return vHighLayer;
        }

        /// <summary>
        /// When the library or template ID differs from the snapshot (compared with SameText, so
        /// case does not matter), the via is linked again to the template the snapshot was linked
        /// to on the board and the board is told the pad/via library changed. The base then rolls
        /// the state back.
        /// </summary>
        public override void CancelModify(bool doPopState = true)
        {
            if (LastState != null)
            {
                Via lastVia = (Via)LastState;
                if (!DXP.StringUtils.SameText(TemplateLink.GetState_LibraryID(), lastVia.TemplateLink.GetState_LibraryID()) ||
                    !DXP.StringUtils.SameText(TemplateLink.GetState_TemplateID(), lastVia.TemplateLink.GetState_TemplateID()))
                {
                    IPCB_Board board = DataModel.Wrappers.Common.Utils.ConvertManagedObjectToIPCB<IPCB_Board>(OwnerBoard);
                    IPCB_Primitive lastPrimitive = DataModel.Wrappers.Common.Utils.ConvertManagedObjectToIPCB<IPCB_Primitive>(LastState);
                    IPCB_PadViaTemplate template = board.FindLinkedBoardTemplate(lastPrimitive);
                    if (template != null)
                    {
                        IPCB_Primitive primitive = DataModel.Wrappers.Common.Utils.ConvertManagedObjectToIPCB<IPCB_Primitive>(PrimitiveWrapper);
                        board.LinkToTemplate(primitive, template);
                    }
                    OwnerBoard?.SetState_PadViaLibraryChanged();
                }
            }
            base.CancelModify(doPopState);
        }

        /// <summary>
        /// After the base ends the edit, the via is unlinked and linked again so its template link
        /// follows the current template fields. The library-changed flag is raised only if the
        /// template IDs differ from the snapshot.
        /// </summary>
        public override void EndModify(nint eventData = 0)
        {
            base.EndModify(eventData);
            if (InBoard())
            {
                OwnerBoard.UnlinkPrimitiveFromTemplate((Via)PrimitiveWrapper);
                OwnerBoard.LinkPrimitiveToTemplate((Via)PrimitiveWrapper);
                if (LastState != null)
                {
                    Via lastVia = (Via)LastState;
                    if (!DXP.StringUtils.SameText(TemplateLink.GetState_LibraryID(), lastVia.TemplateLink.GetState_LibraryID()) ||
                        !DXP.StringUtils.SameText(TemplateLink.GetState_TemplateID(), lastVia.TemplateLink.GetState_TemplateID()))
                        OwnerBoard.SetState_PadViaLibraryChanged();
                }
            }
        }

        /// <summary>
        /// ObjectID is set before SetState_Default, so the defaults are applied to an object that
        /// already reports itself as a via.
        /// </summary>
        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            ObjectID = TObjectId.eVia;
            SetState_Default();
        }

        /// <summary>
        /// Setting SourceObject to null also clears the source on the data-model via, before the
        /// base releases the object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SourceObject = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// p must be a Via. After the base copy, the cache is copied through its record form and
        /// the union index is carried over. The target gets the result of FViaStructure.Replicate()
        /// rather than this via's reference. Its sizes are marked invalid so they are worked out
        /// again.
        /// </summary>
        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            Via via = (Via)p;
            base.CopyTo(p, copyMode);
            via.Cache.Assign(Cache.AsRecord());
            via.UnionIndex = UnionIndex;
            if (FViaStructure == null)
                via.ViaStructure = null;
            else
                via.ViaStructure = FViaStructure.Replicate();
            via.InvalidateSizes();
        }

        /// <summary>
        /// Back-drill vias are never saved, whatever version is asked for; other vias follow the
        /// base rule.
        /// </summary>
        public override bool IsSaveable(TAdvPCBFileFormatVersion aRequiredVersion)
        {
            bool saveable = base.IsSaveable(aRequiredVersion);
            if (IsBackDrill)
                saveable = false;
            return saveable;
        }

        public override bool DefinedOnLayer(TV7_LayerWrapper aLayer)
        {
            return DMVia.DefinedOnLayer(aLayer);
        }

        public override bool DefinedOnLayer_Strict(TV7_LayerWrapper aLayer)
        {
            return DMVia.DefinedOnLayer_Strict(aLayer);
        }

        protected override TPadMode GetProperty_Mode()
        {
            return DMVia.GetProperty_Mode();
        }

        /// <summary>
        /// The mode in effect before the change is read first, so PopulateCustomReliefs can work
        /// from the old mode once the new one is set.
        /// </summary>
        protected override void SetProperty_Mode(TPadMode aValue)
        {
            TPadMode oldMode = DMVia.GetProperty_Mode();
            DMVia.SetProperty_Mode(aValue);
            PopulateCustomReliefs(oldMode);
        }

        protected override bool GetProperty_SolderMaskExpansionFromHoleEdge()
        {
            return DMVia.GetProperty_SolderMaskExpansionFromHoleEdge();
        }

        protected override void SetProperty_SolderMaskExpansionFromHoleEdge(bool aValue)
        {
            DMVia.SetProperty_SolderMaskExpansionFromHoleEdge(aValue);
        }

        protected override int GetProperty_HoleSize()
        {
            return DMVia.GetProperty_HoleSize();
        }

        protected override void SetProperty_HoleSize(int aValue)
        {
            DMVia.SetProperty_HoleSize(aValue);
        }

        /// <summary>
        /// Both span ends are the layers to check when layers are replaced.
        /// </summary>
        public override TV7_LayerWrapper[] GetLayerToCheckOnReplacement()
        {
            return new[] 
            {
                vLowLayer,
                vHighLayer
            };
        }

        /// <summary>
        /// On the connect layer the radius is half the largest signal-layer size, on other layers
        /// half the size on that layer; integer division rounds down, so a size of 25 gives a
        /// radius of 12.
        /// </summary>
        public Common.BaseGeometry.CircleType CreateCircle(TV7_LayerWrapper aLayer)
        {
            Common.BaseGeometry.CircleType circle = default;
            circle.Cx = x;
            circle.Cy = y;
            if (aLayer == TV7_LayerWrapper.eConnectLayer)
                circle.Radius = MaxSizeSignalLayers / 2;
            else
                circle.Radius = SizeOnLayer[aLayer] / 2;
            return circle;
        }

        /// <summary>
        /// Splits the pad circle into an upper and a lower half arc sharing centre and radius. For
        /// a centre of (0,0) and radius 10, the first arc runs 0–180 degrees from (10,0) to
        /// (-10,0), and the second runs 180–360 degrees from (-10,0) back to (10,0).
        /// </summary>
        public void Create2HalfArcs(TV7_LayerWrapper aLayer, ref Common.DistanceGeometry.TLowArc aArc1, ref Common.DistanceGeometry.TLowArc aArc2)
        {
            int radius;
            if (aLayer == TV7_LayerWrapper.eConnectLayer)
                radius = MaxSizeSignalLayers / 2;
            else
                radius = SizeOnLayer[aLayer] / 2;
            aArc1.CenPt = TCoordPointWrapper.FactoryCreate(x, y);
            aArc1.Radius = radius;
            aArc1.Angle1 = 0.0;
            aArc1.Angle2 = 180.0;
            aArc1.StartPt = TCoordPointWrapper.FactoryCreate(x + radius, y);
            aArc1.EndPt = TCoordPointWrapper.FactoryCreate(x - radius, y);
            aArc2.CenPt = TCoordPointWrapper.FactoryCreate(x, y);
            aArc2.Radius = radius;
            aArc2.Angle1 = 180.0;
            aArc2.Angle2 = 360.0;
            aArc2.StartPt = TCoordPointWrapper.FactoryCreate(x - radius, y);
            aArc2.EndPt = TCoordPointWrapper.FactoryCreate(x + radius, y);
        }

        /// <summary>
        /// One full 0–360 arc with a radius of half the hole size; its start and end are the same
        /// point, on the right of the centre.
        /// </summary>
        public Common.DistanceGeometry.TLowArc CreateCircleFromHole()
        {
            Common.DistanceGeometry.TLowArc arc = default;
            arc.CenPt = TCoordPointWrapper.FactoryCreate(x, y);
            arc.Radius = HoleSize / 2;
            arc.Angle1 = 0.0;
            arc.Angle2 = 360.0;
            arc.StartPt = TCoordPointWrapper.FactoryCreate(x + arc.Radius, y);
            arc.EndPt = TCoordPointWrapper.FactoryCreate(x + arc.Radius, y);
            return arc;
        }

        /// <summary>
        /// Marks only the height as invalid; the next GetState_Height call works it out again.
        /// </summary>
        public void InvalidateViaHeight()
        {
            Cache.SetProperty_ViaHeightValid(TCacheState.eCacheValid_No);
        }

        public void ReValidateSizes()
        {
            DMVia.ReValidateSizes();
        }

        private int GetProperty_SizeOnLayer(TV7_LayerWrapper aIndex)
        {
            return DMVia.GetProperty_SizeOnLayer(aIndex);
        }

        /// <summary>
        /// Writes go to the stack size, while reads come from the data model's size on that layer,
        /// so a read straight after a write returns whatever the data model derives.
        /// </summary>
        private void SetProperty_SizeOnLayer(TV7_LayerWrapper aIndex, int aValue)
        {
            StackSize[aIndex] = aValue;
        }

        private int GetProperty_Size()
        {
            return DMVia.GetProperty_Size();
        }

        private void SetProperty_Size(int aValue)
        {
            DMVia.SetProperty_Size(aValue);
        }

        private void SetProperty_ShieldingRow(int aValue)
        {
            DMVia.SetProperty_ShieldingRow(aValue);
        }

        private int GetProperty_ShieldingRow()
        {
            return DMVia.GetProperty_ShieldingRow();
        }

        private void SetProperty_IsBackDrill(bool aValue)
        {
            DMVia.SetProperty_IsBackDrill(aValue);
        }

        private bool GetProperty_IsBackDrill()
        {
            return DMVia.GetProperty_IsBackDrill();
        }

        /// <summary>
        /// True only for a back-drill via whose TopBottomBackDrill is false; a via that is not a
        /// back drill is neither top nor bottom.
        /// </summary>
        private bool GetProperty_IsBottomBackDrill()
        {
            bool isBottomBackDrill = false;
            if (IsBackDrill)
                isBottomBackDrill = !TopBottomBackDrill;
            return isBottomBackDrill;
        }

        /// <summary>
        /// True only for a back-drill via whose TopBottomBackDrill is true.
        /// </summary>
        private bool GetProperty_IsTopBackDrill()
        {
            bool isTopBackDrill = false;
            if (IsBackDrill)
                isTopBackDrill = TopBottomBackDrill;
            return isTopBackDrill;
        }

        private StackObject GetProperty_SourceObject()
        {
            return FSourceObject;
        }

        /// <summary>
        /// Keeps the managed source object and the data-model source (its DMStackObject) in step,
        /// passing null on when the source is cleared.
        /// </summary>
        private void SetProperty_SourceObject(StackObject aValue)
        {
            FSourceObject = aValue;
            if (aValue != null)
                DMVia.SetProperty_SourceObject(aValue.DMStackObject);
            else
                DMVia.SetProperty_SourceObject(null);
        }

        private bool GetProperty_TopBottomBackDrill()
        {
            return DMVia.GetProperty_TopBottomBackDrill();
        }

        private void SetProperty_TopBottomBackDrill(bool aValue)
        {
            DMVia.SetProperty_TopBottomBackDrill(aValue);
        }

        /// <summary>
        /// With IPC4761Support off the type always reads as None, even if a type was stored
        /// earlier.
        /// </summary>
        private TViaStructureType GetProperty_ViaStructureType()
        {
            TViaStructureType structType;
            if (DataModel.ProductFeatures.PCB.IPC4761Support)
                structType = FViaStructureType;
            else
                structType = TViaStructureType.None;
            return structType;
        }

        /// <summary>
        /// Builds a new structure of the given type through the shared via tools; the result is not
        /// stored anywhere.
        /// </summary>
        private static IPCB_ViaStructure CreateViaStructure(bool fullFeatureList,
            TViaStructureType viaStructureType)
        {
            return ViaToolsLazy.Value.CreateViaStructure(fullFeatureList, viaStructureType);
        }

        /// <summary>
        /// With the feature off, every assignment clears the structure on both sides. Otherwise
        /// three moves apply: from None to a type with no structure, a default structure is
        /// created; from a type to None, the structure is dropped; and any other change of type
        /// goes through a replica. Setting the type it already has changes nothing besides the
        /// field. From None to a type while a structure still exists goes down the replica path.
        /// </summary>
        private void SetProperty_ViaStructureType(TViaStructureType aValue)
        {
            if (!DataModel.ProductFeatures.PCB.IPC4761Support)
            {
                FViaStructureType = TViaStructureType.None;
                FViaStructure = null;
                DMVia.SetProperty_ViaStructure(null);
                return;
            }

            // The old type decides which move applies; the field is updated at once, and
            // SetProperty_ViaStructure later sets it again from the structure it is given.
            var structType = FViaStructureType;
            FViaStructureType = aValue;

            if (structType == TViaStructureType.None &&
                aValue != TViaStructureType.None &&
                FViaStructure == null)
            {
                // just create a ViaStructure with default params
                SetProperty_ViaStructure(CreateViaStructure(true, aValue));
            }
            else if (structType != TViaStructureType.None &&
                     aValue == TViaStructureType.None)
            {
                // just drop it
                SetProperty_ViaStructure(null);
            }
            else if (structType != aValue)
            {
                // change substructure type on a replica
                IPCB_ViaStructure repVS = GetViaStructureReplica();
                // Only the replica gets the new type, so the structure instance currently held is
                // left as it was.
                repVS.SetState_StructureType(aValue);
                SetProperty_ViaStructure(repVS);
            }
        }

        private IPCB_ViaStructure GetProperty_ViaStructure()
        {
            IPCB_ViaStructure pcbViaStruct;
            if (DataModel.ProductFeatures.PCB.IPC4761Support)
                pcbViaStruct = FViaStructure;
            else
                pcbViaStruct = null;
            return pcbViaStruct;
        }

        /// <summary>
        /// The type always comes from the structure. A null structure, or one whose type is None,
        /// clears the structure, the data-model link and the type together. On a board the
        /// structure is registered with the board's ViaStructureManager and the returned instance
        /// is kept; off a board it is kept as given and registered later in
        /// On_RegisterWithPrimaryWarehouse.
        /// </summary>
        private void SetProperty_ViaStructure(IPCB_ViaStructure aValue)
        {
            if (!DataModel.ProductFeatures.PCB.IPC4761Support)
            {
                FViaStructureType = TViaStructureType.None;
                FViaStructure = null;
                DMVia.SetProperty_ViaStructure(null);
            }
            else
            {
                if (aValue != null)
                    FViaStructureType = aValue.GetState_StructureType();
                if (aValue == null || FViaStructureType == TViaStructureType.None)
                {
                    FViaStructure = null;
                    DMVia.SetProperty_ViaStructure(null);
                    FViaStructureType = TViaStructureType.None;
                }
                else
                {
                    if (!InBoard())
                    {
                        FViaStructure = aValue;
                    }
                    else
                    {
                        IPCB_ViaStructure pcbViaStruct = OwnerBoard.ViaStructureManager.RegisterViaStructure(aValue);
                        FViaStructure = pcbViaStruct;
                    }

                    DMVia.SetProperty_ViaStructure(FViaStructure);
                }
            }
        }

        private int GetProperty_PatternId()
        {
            return DMVia.GetPatternId();
        }

        private void SetProperty_PatternId(int aValue)
        {
            DMVia.SetPatternId(aValue);
        }

        /// <summary>
        /// Anything other than an exact top-to-bottom span counts, e.g. top to an inner layer
        /// (blind) or inner to inner (buried).
        /// </summary>
        public bool IsBlindOrBuried()
        {
            return BottomSideLayer() != TV7_LayerWrapper.eBottomLayer || TopSideLayer() != TV7_LayerWrapper.eTopLayer;
        }

        private ushort GetProperty_MultiLayerHighBits()
        {
            return DMVia.GetProperty_MultiLayerHighBits();
        }

        private void SetProperty_MultiLayerHighBits([In] ushort aValue)
        {
            DMVia.SetProperty_MultiLayerHighBits(aValue);
        }

        private TV7_LayerWrapper GetProperty_vLowLayer()
        {
            return (TV7_LayerWrapper)DMVia.GetProperty_vLowLayer();
        }

        private void SetProperty_vLowLayer([In] TV7_LayerWrapper aValue)
        {
            DMVia.SetProperty_vLowLayer(aValue);
        }

        private TV7_LayerWrapper GetProperty_vHighLayer()
        {
            return (TV7_LayerWrapper)DMVia.GetProperty_vHighLayer();
        }

        private void SetProperty_vHighLayer([In] TV7_LayerWrapper aValue)
        {
            DMVia.SetProperty_vHighLayer(aValue);
        }

        private TShape GetProperty_ShapeOnLayer(TV7_LayerWrapper aIndex)
        {
            return DMVia.GetProperty_ShapeOnLayer(aIndex);
        }

        /// <summary>
        /// Mid, top and bottom sizes are the stack sizes under the fixed keys eInternalLayers,
        /// eTopLayer and eBottomLayer.
        /// </summary>
        private int GetProperty_MidSize()
        {
            return StackSize[TV7_LayerWrapper.eInternalLayers];
        }

        private void SetProperty_MidSize(int aValue)
        {
            StackSize[TV7_LayerWrapper.eInternalLayers] = aValue;
        }

        private int GetProperty_TopSize()
        {
            return StackSize[TV7_LayerWrapper.eTopLayer];
        }

        private void SetProperty_TopSize(int aValue)
        {
            StackSize[TV7_LayerWrapper.eTopLayer] = aValue;
        }

        private int GetProperty_BotSize()
        {
            return StackSize[TV7_LayerWrapper.eBottomLayer];
        }

        private void SetProperty_BotSize(int aValue)
        {
            StackSize[TV7_LayerWrapper.eBottomLayer] = aValue;
        }

        private int GetProperty_HolePositiveTolerance()
        {
            return DMVia.GetProperty_HolePositiveTolerance();
        }

        /// <summary>
        /// The data model gets the absolute value, so -5 and 5 are stored the same; which way the
        /// tolerance goes depends only on the property used.
        /// </summary>
        private void SetProperty_HolePositiveTolerance(int aValue)
        {
            DMVia.SetProperty_HolePositiveTolerance(Math.Abs(aValue));
        }

        private int GetProperty_HoleNegativeTolerance()
        {
            return DMVia.GetProperty_HoleNegativeTolerance();
        }

        /// <summary>
        /// Stored as an absolute value, like the positive tolerance.
        /// </summary>
        private void SetProperty_HoleNegativeTolerance(int aValue)
        {
            DMVia.SetProperty_HoleNegativeTolerance(Math.Abs(aValue));
        }

        private TDrillLayerPairType GetState_DrillLayerPairType()
        {
            return DMVia.GetProperty_DrillLayerPairType();
        }

        private void SetState_DrillLayerPairType(TDrillLayerPairType aValue)
        {
            DMVia.SetProperty_DrillLayerPairType(aValue);
        }

        /// <summary>
        /// The adapter wraps s only for the duration of the copy and is disposed once it is done.
        /// </summary>
        public void StackSizesCopyTo(LayerToCoordWrapper s)
        {
            using (var adapter = new TPCBDM_SafeLayerToCoordAdapter(s))
            {
                DMVia.StackSizesCopyTo(adapter);
            }
        }

        /// <summary>
        /// Returns the cached height, recalculating first when it is not valid. A back-drill via
        /// returns 0 without touching the cache, so its height stays invalid. The recalculation
        /// scans the owner board through a spatial iterator.
        /// </summary>
        public int GetState_Height()
        {
            if (Cache.GetProperty_ViaHeightValid() != TCacheState.eCacheValid_Yes)
            {
                if (IsBackDrill)
                    return 0;
                using (var spatialIterator = new SpatialIterator(OwnerBoard))
                {
                    RecalculateHeight(spatialIterator);
                }
            }

            return Cache.GetProperty_ViaHeight();
        }

        /// <summary>
        /// The via's height: the vertical extent of the layers on which an object of its net that
        /// the iterator hands out touches it (0 when none does), stored in the cache.
        /// </summary>
        private void RecalculateHeight(AbstractIterator iterator)
        {
            // The search area is the via's own bounding rectangle, so only objects near it are
            // handed out.
            int lowX = 0, lowY = 0, highX = 0, highY = 0;
            GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
            iterator.SetState_FilterArea(lowX, lowY, highX, highY);
            int? top = null, bottom = null;
            var layerStack = LayerStack;
            for (var p = iterator.First(); p != null; p = iterator.Next())
            {
                // Skips the via itself, objects of another logical net, objects not on a signal
                // layer, and any object that does not touch the via (distance above 0).
                if (p == PrimitiveWrapper || p.GetLogicalNet() != GetLogicalNet() || !p.Layer.IsSignalLayer()
                    || PrimPrim.PrimPrimDistance(p, PrimitiveWrapper) > 0)
                    continue;
                // The extent grows to the highest top and lowest bottom among touching layers.
                // Example: touching objects on layers spanning z 100..80 and z 20..0 give top 100
                // and bottom 0, so a height of 100.
                int zTop = layerStack.Get_ZTop(p.Layer), zBottom = layerStack.Get_ZBottom(p.Layer);
                top = top.HasValue ? Math.Max(top.Value, zTop) : zTop;
                bottom = bottom.HasValue ? Math.Min(bottom.Value, zBottom) : zBottom;
            }
            // With no touching object the height is 0; in either case the cache is marked valid so
            // GetState_Height does not recalculate.
            Cache.SetProperty_ViaHeight(top.HasValue ? top.Value - bottom.Value : 0);
            Cache.SetProperty_ViaHeightValid(TCacheState.eCacheValid_Yes);
        }

        /// <summary>
        /// Works the height out against the objects in list only. The cache is saved beforehand and
        /// restored afterwards, so the board-wide height cached for the via is left as it was.
        /// </summary>
        public int GetState_Height_For_List(Group list)
        {
            TV7_PadCache padCache = Cache.AsRecord();
            using (var groupIterator = new GroupIterator(list))
            {
                RecalculateHeight(groupIterator);
            }
            int viaHeight = Cache.GetProperty_ViaHeight();
            Cache.Assign(padCache);
            return viaHeight;
        }

        public int GetState_FullViaHeight()
        {
            return DMVia.GetState_FullViaHeight();
        }

        /// <summary>
        /// With ViaDelayCalculation on, the delay is scaled by the share of the via's full height
        /// that is in use. Example: delay 10, full height 200, used height 50 gives 10 / 200 * 50 =
        /// 2.5; the division is done in floating point because PropagationDelay is a double. A used
        /// height of 0 gives 0, and a used height equal to the full height returns the delay
        /// unchanged. With the feature off the full delay is returned.
        /// </summary>
        public double GetState_Delay()
        {
            if (DataModel.ProductFeatures.PCB.ViaDelayCalculation)
            {
                double delay = 0.0;
                int viaHeight = GetState_Height();
                if (viaHeight == 0)
                    return delay;
                int fullHeight = GetState_FullViaHeight();
                if (fullHeight == viaHeight)
                    return PropagationDelay;
                delay = PropagationDelay / fullHeight * viaHeight;
                return delay;
            }

            return PropagationDelay;
        }

        /// <summary>
        /// Each GetState_Calculated call fills its cache slot as a side effect; the returned values
        /// are thrown away. The via is repainted only when the board is fully loaded, has a
        /// graphical view, and the via is flagged; the flag is cleared first. Sizes are validated
        /// last.
        /// </summary>
        public void UpdateCache()
        {
            GetState_PlaneConnectionStyleForLayer(TPlaneConnectionStyleLayerSingle.eTPCS_MULTI_LAYER);
            GetState_Calculated_ReliefConductorWidth();
            GetState_Calculated_ReliefEntries();
            GetState_Calculated_ReliefAirGap();
            GetState_Calculated_PasteMaskExpansion();
            GetState_Calculated_SolderMaskExpansion(TV7_LayerWrapper.eTopSolder);
            GetState_Calculated_PowerPlaneClearance();
            GetState_Calculated_PowerPlaneReliefExpansion();
            GetState_Calculated_IsTentingTop();
            GetState_Calculated_IsTentingBottom();
            if (OwnerBoard != null && OwnerBoard.BoardIsFullyLoaded &&
                OwnerBoard.GraphicalView != null && ViaNeedsUpdate)
            {
                ViaNeedsUpdate = false;
                OwnerBoard.GraphicalView.Export_ToScreen_Show(DataModel.Common.Adapter_Base.TBaseAdapter.CreateAdapter(PrimitiveWrapper));
            }
            ValidateSizes();
        }

        /// <summary>
        /// Base cache invalidation does not cover the via's sizes, so they are invalidated here
        /// too.
        /// </summary>
        public override void InvalidateCache()
        {
            base.InvalidateCache();
            InvalidateSizes();
        }

        /// <summary>
        /// On a layer the via crosses, the box is half the hole plus the larger split-plane
        /// expansion. Example: hole 20, clearance 10, air gap 4, relief expansion 5 gives 10 +
        /// max(10, 9) = 20 each way from the centre. On any other layer it collapses to the centre
        /// point and false is returned.
        /// </summary>
        public bool GetState_BoundingRectangle_ForSplitPlanePouring([In] TV7_LayerWrapper l, ref int lowX, ref int lowY,
            ref int highX, ref int highY)
        {
            bool result;
            if (IntersectLayer(l))
            {
                result = true;
                var layerSize = HoleSize / 2 + GetState_MaxSplitPlaneExpansion();
                lowX = x - layerSize;
                lowY = y - layerSize;
                highX = x + layerSize;
                highY = y + layerSize;
            }
            else
            {
                result = false;
                lowX = x;
                lowY = y;
                highX = x;
                highY = y;
            }

            return result;
        }

        /// <summary>
        /// The box is always filled from the size on that layer; the return value only reports
        /// whether the via is defined there.
        /// </summary>
        public override bool GetState_BoundingRectangle_OnLayer(
            [In] TV7_LayerWrapper l, ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            var result = DefinedOnLayer(l);
            var layerSize = SizeOnLayer[l];
            lowX = x - layerSize / 2;
            lowY = y - layerSize / 2;
            highX = x + layerSize / 2;
            highY = y + layerSize / 2;
            return result;
        }

        public override void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            DMPrimitive.GetState_BoundingRectangle(out lowX, out lowY, out highX, out highY);
        }

        /// <summary>
        /// A via adds nothing for solder mask here, so this is the same as the plain bounding box.
        /// </summary>
        public override void GetState_BoundingRectangleWithSolderMask(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        public TCoordRectWrapper GetState_HoleBR()
        {
            return (TCoordRectWrapper)DMVia.GetState_HoleBR();
        }

        /// <summary>
        /// radius holds the larger of the largest signal size and the hole size, and is halved when
        /// applied. Example: signal size 30 and hole 40 give ±20 around the centre.
        /// </summary>
        public override void GetState_BoundingRectangleForSelection(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            var radius = MaxSizeSignalLayers;
            if (radius < HoleSize)
                radius = HoleSize;
            lowX = x - radius / 2;
            lowY = y - radius / 2;
            highX = x + radius / 2;
            highY = y + radius / 2;
        }

        /// <summary>
        /// Adds a 20 mil margin on every side of the plain bounding box.
        /// </summary>
        public override void GetState_BoundingRectangleForPainting(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
            lowX = lowX - EDP.Utils.MilsToCoord(20.0);
            lowY = lowY - EDP.Utils.MilsToCoord(20.0);
            highX = highX + EDP.Utils.MilsToCoord(20.0);
            highY = highY + EDP.Utils.MilsToCoord(20.0);
        }

        /// <summary>
        /// Only the centre is rotated about (ax, ay); SetState_XSizeYSize then brings the layer
        /// stack binding and the span up to date.
        /// </summary>
        public override void SetState_RotateAroundXY(int ax, int ay, double rotationAngle)
        {
            int oldX = x;
            int oldY = y;
            Common.BaseGeometry.RotateCoordsAroundXY(ref oldX, ref oldY, ax, ay, rotationAngle);
            x = oldX;
            y = oldY;
            SetState_XSizeYSize();
        }

        /// <summary>
        /// Mirrors only the centre, then brings the layer state up to date like rotation does.
        /// </summary>
        public override void SetState_Mirror(int axis, TMirrorOperation mirrorOperation)
        {
            int oldX = x;
            int oldY = y;
            Common.BaseGeometry.MirrorCoords(ref oldX, ref oldY, axis, mirrorOperation);
            x = oldX;
            y = oldY;
            SetState_XSizeYSize();
        }

        /// <summary>
        /// Only manual expansions that differ between sides are swapped; rule-driven values are
        /// left to be recalculated from the rules.
        /// </summary>
        public override void SetState_SwapLayerPairs()
        {
            if (Cache.GetProperty_UseSeparateExpansions() &&
                Cache.GetProperty_SolderMaskExpansionValid() == TCacheState.eCacheValid_Manual)
            {
                int expansion = Cache.GetProperty_SolderMaskExpansion();
                Cache.SetProperty_SolderMaskExpansion(Cache.GetProperty_SolderMaskBottomExpansion());
                Cache.SetProperty_SolderMaskBottomExpansion(expansion);
            }
        }

        /// <summary>
        /// The validated mode is always Simple for a via, whatever Mode holds.
        /// </summary>
        protected override TPadMode GetState_ValidatedMode()
        {
            return TPadMode.Simple;
        }

        /// <summary>
        /// Binds the data-model via to the current layer stack's data-model object, or to none. It
        /// then settles the span: if each end is the top or bottom layer, the via is set to run top
        /// to bottom. On a board with resolved start and stop layers, the ends follow those layers
        /// when both ends are in the layer stack and the two differ; an end outside the stack
        /// resets the via to top to bottom. The result is always true.
        /// </summary>
        public override bool SetState_XSizeYSize()
        {
            var result = true;

            base.SetState_XSizeYSize();
            // Cleared first so the data model is left without a stack when LayerStack is null or
            // has no data-model object.
            DMVia.SetProperty_LayerStack(null);
            if (LayerStack != null)
            {
                var layerStack = LayerStack.PCBDMObject as IPCBDM_LayerStack;
                if (layerStack != null)
                {
                    DMVia.SetProperty_LayerStack(layerStack);
                }
            }

            if (vLowLayer.InA(TV7_LayerWrapper.eTopLayer, TV7_LayerWrapper.eBottomLayer) &&
                vHighLayer.InA(TV7_LayerWrapper.eTopLayer, TV7_LayerWrapper.eBottomLayer))
            {
                vLowLayer = TV7_LayerWrapper.eTopLayer;
                vHighLayer = TV7_LayerWrapper.eBottomLayer;
            }
            else if (InBoard())
            {
                if (StartLayer != null && StopLayer != null)
                {
                    BoardLayerStack layerStack = OwnerBoard.LayerStack;
                    if (layerStack.IsLayerInLayerStack(vLowLayer) && layerStack.IsLayerInLayerStack(vHighLayer))
                    {
                        TV7_LayerWrapper startID = StartLayer.LayerID;
                        TV7_LayerWrapper stopID = StopLayer.LayerID;
                        if (startID != stopID)
                        {
                            vLowLayer = startID;
                            vHighLayer = stopID;
                        }
                    }
                    else
                    {
                        vLowLayer = TV7_LayerWrapper.eTopLayer;
                        vHighLayer = TV7_LayerWrapper.eBottomLayer;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Back-drill vias open no dialog and report only the back-drill change scope; all other
        /// vias go through the change-via dialog.
        /// </summary>
        public override TChangeScope Import_FromUser_Execute(object aGraphicalInterface)
        {
            if (IsBackDrill)
                return TChangeScope.eBackDrill;
            return Common.UIManager.GetUIManager().RunChangeViaDialog(
                (IPCB_Board2)DataModel.Common.Adapter_Base.TBaseAdapter.CreateAdapter(OwnerBoard),
                (IPCB_Via)DataModel.Common.Adapter_Base.TBaseAdapter.CreateAdapter(PrimitiveWrapper));
        }

        /// <summary>
        /// Without an owner board, neither the base nor the data model updates the used layers.
        /// </summary>
        public override void SetState_LayersUsed()
        {
            if (OwnerBoard == null)
                return;
            base.SetState_LayersUsed();
            DMVia.SetState_LayersUsed();
        }

        public void ClearStackSizes()
        {
            DMVia.ClearStackSizes();
        }

        /// <summary>
        /// A blind via on a board adds one point at its centre for each layer, walking the layer
        /// stack from the start layer until the stop layer or a layer outside the stack. Any other
        /// via adds a single point on the multi-layer. Returns whether any point was added.
        /// </summary>
        public override bool FillCoordinateCollection(ref Coordinates coordinates)
        {
            if (OwnerBoard != null && GetField.GetViaIsBlind((Via)PrimitiveWrapper))
            {
                coordinates.Clear();
                LayerObject startLayer = StartLayer;
                LayerObject stopLayer = StopLayer;
                while (startLayer != null && startLayer.IsInLayerStack())
                {
                    coordinates.AddPoint(x, y, startLayer.LayerID);
                    if (startLayer == stopLayer)
                        break;
                    startLayer = OwnerBoard.LayerStack.GetState_NextLayerObject(startLayer);
                }
            }
            else
            {
                coordinates.Clear();
                coordinates.AddPoint(x, y, TV7_LayerWrapper.eMultiLayer);
            }

            return coordinates.Count > 0;
        }

        /// <summary>
        /// A via counts as a shape stack when it is in layer-stack mode or when its top, middle and
        /// bottom sizes are not all the same.
        /// </summary>
        public bool IsShapeStack()
        {
            return Mode == TPadMode.LayerStack || StackSize[TV7_LayerWrapper.eTopLayer] != StackSize[TV7_LayerWrapper.eInternalLayers] ||
                   StackSize[TV7_LayerWrapper.eTopLayer] != StackSize[TV7_LayerWrapper.eBottomLayer] ||
                   StackSize[TV7_LayerWrapper.eBottomLayer] != StackSize[TV7_LayerWrapper.eInternalLayers];
        }

        /// <summary>
        /// Coordinates are given relative to the board origin, in the board's display unit, or in
        /// imperial units when there is no board.
        /// </summary>
        public override string GetState_DescriptorString()
        {
            var outUnit = TUnit.eImperial;
            var board = OwnerBoard;
            if (board != null)
                outUnit = board.GetState_DisplayUnit();
            return 
                $"Via ({RT_PCBProcs.CoordUnitToString(x - GetBoardOriginX(), outUnit)},{RT_PCBProcs.CoordUnitToString(y - GetBoardOriginY(), outUnit)}) from {BoardObj_Tools.LayerName(vLowLayer, board)} to {BoardObj_Tools.LayerName(vHighLayer, board)}";
        }

        /// <summary>
        /// Gives an empty string when there is no owner board; with no net, the net name part is
        /// empty.
        /// </summary>
        public override string GetState_DetailString()
        {
            var text = "";
            if (OwnerBoard == null)
                return text;
            var netName = "";
            if (vNet != null)
                netName = vNet.GetState_Identifier();
            var outUnit = OwnerBoard.GetState_DisplayUnit();
            text = "Net:" + netName + " Size: " + RT_PCBProcs.CoordUnitToString(Size, outUnit) +
                   " Hole: " + RT_PCBProcs.CoordUnitToString(HoleSize, outUnit);
            return text;
        }

        public override bool IntersectLayer([In] TV7_LayerWrapper aLayer)
        {
            return DMVia.IntersectLayer(aLayer);
        }

        /// <summary>
        /// A null set stands for all layers. A set holding the multi-layer or connect layer always
        /// counts as crossing. Otherwise the owner board's electrical layers are walked, and the
        /// first one that is in the set and crossed by the via gives true.
        /// </summary>
        public bool IntersectLayer(IPCB_LayerSet aLayerSet)
        {
            bool intersect = true;

            if (aLayerSet == null)
                aLayerSet = Utils.GetLayerSetUtils().AllLayers();
                
            if (aLayerSet.Contains(TV7_LayerWrapper.eMultiLayer))
                return intersect;

            if (aLayerSet.Contains(TV7_LayerWrapper.eConnectLayer) )
                return intersect;

            ILayerObjectIterator iterator = OwnerBoard.ElectricalLayerIterator();
            while (iterator.Next())
            {
                if (aLayerSet.Contains(iterator.Layer()) && IntersectLayer(iterator.Layer()))
                    return intersect;
            }

            intersect = false;
            return intersect;
        }

        /// <summary>
        /// Moves only the centre, with no layer or size refresh, unlike rotation and mirroring.
        /// </summary>
        public override void FastMoveByXY(int ax, int ay)
        {
            x += ax;
            y += ay;
        }

        public TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(TV7_LayerWrapper aLayer, bool checkForIntersection = true)
        {
            return DMVia.GetPlaneConnectionStyleForLayer(aLayer, checkForIntersection);
        }

        /// <summary>
        /// Ambiguous only for a multi-layer via in a net on a board that is touched by at least one
        /// internal-plane splitter.
        /// </summary>
        public bool GetState_IsPlaneConnectionAmbiguous()
        {
            bool result = false;
            if (OwnerBoard == null)
                return result;
            if (!InNet() || vNet == null)
                return result;
            if (Layer != TV7_LayerWrapper.eMultiLayer)
                return result;
            result = !ViaObj_Tools.InternalPlaneSplittersTouchVia((Via)PrimitiveWrapper).IsEmpty();
            return result;
        }

        /// <summary>
        /// Returns null without a board or for the Exact pair type. A pair whose start and stop
        /// layers are the same is returned at once, with no type, sub-stack or layer ordering set.
        /// </summary>
        public DrillLayerPair GenerateDrillLayerPair()
        {
            DrillLayerPair retval = null;
            if (OwnerBoard == null)
                return retval;
            if (DrillLayerPairType == TDrillLayerPairType.eDrillLayerPairType_Exact)
                return retval;
            retval = new DrillLayerPair(OwnerBoard)
            {
                LowLayer = StartLayer.LayerID,
                HighLayer = StopLayer.LayerID
            };
            if (retval.LowLayer == retval.HighLayer)
                return retval;
            retval.DrillLayerPairType = DrillLayerPairType;
            if (LayerStack != null)
                retval.SubStacks.Add(LayerStack.ID, true);
            retval.OrderLayers();
            return retval;
        }

        /// <summary>
        /// A via can be a fab test point on top only if one of its ends is the top layer; otherwise
        /// the flag is forced to false.
        /// </summary>
        public override void SetIsTestPoint_Top(bool b)
        {
            if (vLowLayer == TV7_LayerWrapper.eTopLayer || vHighLayer == TV7_LayerWrapper.eTopLayer)
                base.SetIsTestPoint_Top(b);
            else
                base.SetIsTestPoint_Top(false);
        }

        /// <summary>
        /// Same rule for the bottom side.
        /// </summary>
        public override void SetIsTestPoint_Bottom(bool b)
        {
            if (vLowLayer == TV7_LayerWrapper.eBottomLayer || vHighLayer == TV7_LayerWrapper.eBottomLayer)
                base.SetIsTestPoint_Bottom(b);
            else
                base.SetIsTestPoint_Bottom(false);
        }

        public override void SetIsAssyTestPoint_Top(bool b)
        {
            DMVia.SetProperty_IsAssyTestPointTop(b);
        }

        public override void SetIsAssyTestPoint_Bottom(bool b)
        {
            DMVia.SetProperty_IsAssyTestPointBtm(b);
        }

        public override bool IsAssyTestPoint_Top()
        {
            return DMVia.GetProperty_IsAssyTestPointTop();
        }

        public override bool IsAssyTestPoint_Bottom()
        {
            return DMVia.GetProperty_IsAssyTestPointBtm();
        }

        /// <summary>
        /// The flag comes from the rules, from the manual setting, or is false when there is no
        /// mask. It then holds only when one end of the via is on the top or bottom layer.
        /// </summary>
        public bool UseSolderMaskFromHole()
        {
            bool result;
            switch (SolderMaskExpansionMode)
            {
                case TMaskExpansionMode.eMaskExpansionMode_Rules:
                    result = DataModel.Common.PrimRuleDependentFields.TPrimRuleDependentFields.GetSolderMaskExpansionFromHole(
                        (Via)PrimitiveWrapper, SolderMaskExpansionFromHoleEdge);
                    break;
                case TMaskExpansionMode.eMaskExpansionMode_Manual:
                    result = SolderMaskExpansionFromHoleEdge;
                    break;
                default:
                    result = false;
                    break;
            }
            result = result && (vLowLayer.IsTopOrBottomLayer() || vHighLayer.IsTopOrBottomLayer());
            return result;
        }

        /// <summary>
        /// Derived from the cache state: both No and Yes mean rule-driven, Manual means manual, and
        /// any other state means no mask.
        /// </summary>
        protected override TMaskExpansionMode GetState_SolderMaskExpansionMode()
        {
            TMaskExpansionMode mode = TMaskExpansionMode.eMaskExpansionMode_NoMask;
            switch (Cache.GetProperty_SolderMaskExpansionValid())
            {
                case TCacheState.eCacheValid_No:
                case TCacheState.eCacheValid_Yes:
                    mode = TMaskExpansionMode.eMaskExpansionMode_Rules;
                    break;
                case TCacheState.eCacheValid_Manual:
                    mode = TMaskExpansionMode.eMaskExpansionMode_Manual;
                    break;
            }
            return mode;
        }

        public bool IsHoleSizeValid()
        {
            return HoleSize > 0;
        }

        /// <summary>
        /// True only when the source object is a pad that is itself a counter hole.
        /// </summary>
        public bool IsCounterHole() => SourceObject is Pad pad && pad.IsCounterHole();

        /// <summary>
        /// TopBottomBackDrill picks the top counter hole when true and the bottom one when false;
        /// null when this is not a counter hole.
        /// </summary>
        public IPCB_CounterHoleParams GetCounterHoleParams()
        {
            if (!IsCounterHole())
                return null;
            var sourcePad = (Pad) SourceObject;
            IPCB_CounterHoleParams params_ = TopBottomBackDrill ? 
                sourcePad.GetFirstTopCounterHole() : 
                sourcePad.GetFirstBottomCounterHole();
            return params_;
        }

        /// <summary>
        /// Compares with the snapshot: position, hole size and net first, then whether the via
        /// crosses each internal plane layer in its span, and last the thermal reliefs. Without a
        /// snapshot it reports no change.
        /// </summary>
        public bool HasChanged()
        {
            bool result = false;
            if (LastState == null)
                return result;
            Via via = (Via)LastState;
            result = via.x != x || 
                     via.y != y || 
                     via.HoleSize != HoleSize || 
                     via.vNet != vNet || 
                     via.InNet() != InNet() || 
                     via.GetLogicalNet() != GetLogicalNet();
            if (result)
                return result;
            var iterator = StackLayerIterator().AddFilter_InternalPlaneLayers();
            while (iterator.Next())
            {
                var layer = iterator.Layer();
                result = via.IntersectLayer((TV7_LayerWrapper)layer) != IntersectLayer((TV7_LayerWrapper)layer);
                if (result)
                    break;
            }
            if (!result)
                result = !EqualsThermalReliefs(via);
            return result;
        }

        /// <summary>
        /// Compares the cached rule values with the snapshot's cache. Because &amp;&amp; binds
        /// tighter than ||, a different bottom solder mask expansion counts only when this via uses
        /// separate expansions.
        /// </summary>
        public bool CacheHasChanged()
        {
            bool result = false;
            if (LastState == null)
                return result;
            Via via = (Via)LastState;
            var cache = Cache;
            var otherCache = via.Cache;
            result = cache.GetProperty_PlaneConnectionStyle() != otherCache.GetProperty_PlaneConnectionStyle() || 
                     cache.GetProperty_Planes() != otherCache.GetProperty_Planes() || 
                     cache.GetProperty_ReliefConductorWidth() != otherCache.GetProperty_ReliefConductorWidth() || 
                     cache.GetProperty_ReliefEntries() != otherCache.GetProperty_ReliefEntries() || 
                     cache.GetProperty_ReliefAirGap() != otherCache.GetProperty_ReliefAirGap() || 
                     cache.GetProperty_PowerPlaneReliefExpansion() != otherCache.GetProperty_PowerPlaneReliefExpansion() || 
                     cache.GetProperty_PowerPlaneClearance() != otherCache.GetProperty_PowerPlaneClearance() || 
                     cache.GetProperty_PasteMaskExpansion() != otherCache.GetProperty_PasteMaskExpansion() || 
                     cache.GetProperty_SolderMaskExpansion() != otherCache.GetProperty_SolderMaskExpansion() || 
                     cache.GetProperty_IsTentingTop() != otherCache.GetProperty_IsTentingTop() || 
                     cache.GetProperty_IsTentingBottom() != otherCache.GetProperty_IsTentingBottom() || 
                     cache.GetProperty_SolderMaskBottomExpansion() != otherCache.GetProperty_SolderMaskBottomExpansion() && 
                     cache.GetProperty_UseSeparateExpansions();
            return result;
        }

        /// <summary>
        /// A blind or buried via gets the layers between its start and stop layers; a through via
        /// gets all signal layers.
        /// </summary>
        public IPCB_LayerSet StackLayers()
        {
            IPCB_LayerSet result;
            if (IsBlindOrBuried())
            {
                result = Utils.GetLayerSetUtils().EmptySet();
                IPCB_LayerIterator iterator = StackLayerIterator();
                while (iterator.Next())
                {
                    result.Include(iterator.Layer());
                }
            }
            else
            {
                result = Utils.GetLayerSetUtils().SignalLayers();
            }
            return result;
        }

        /// <summary>
        /// Defaults to the owner board; returns null when there is none, which is why callers such
        /// as ForEachStackLayer check for null.
        /// </summary>
        public override IPCB_LayerIterator StackLayerIterator(Primitive aBoard = null)
        {
            if (aBoard == null)
                aBoard = OwnerBoard;
            if (aBoard == null)
                return null;
            return ((Board)aBoard).LayerStack.LayerIterator(StartLayer.LayerID, StopLayer.LayerID);
        }

        /// <summary>
        /// Each electrical end layer not yet in the master layer stack is inserted as a layer pair.
        /// Then the structure held off board is registered with the board's manager, and the
        /// returned instance replaces it on both sides.
        /// </summary>
        public override void On_RegisterWithPrimaryWarehouse()
        {
            base.On_RegisterWithPrimaryWarehouse();
            if ( TopSideLayer().IsElectricalLayer() && 
                !OwnerBoard.LayerObjects[TopSideLayer()].IsInLayerStack() )
                LayerObj_Tools.InsertLayerPairAutomatic(OwnerBoard.MasterLayerStack, TopSideLayer());
            if ( BottomSideLayer().IsElectricalLayer() && 
                 !OwnerBoard.LayerObjects[BottomSideLayer()].IsInLayerStack() ) 
                LayerObj_Tools.InsertLayerPairAutomatic(OwnerBoard.MasterLayerStack, BottomSideLayer());
            if (FViaStructure != null)
            {
                FViaStructure = OwnerBoard.ViaStructureManager.RegisterViaStructure(FViaStructure);
                DMVia.SetProperty_ViaStructure(FViaStructure);
            }
        }

        /// <summary>
        /// Before the base cancels registration, the board-registered structure is swapped for a
        /// replica on both sides.
        /// </summary>
        public override void On_CancelPrimaryWarehouseRegistration()
        {
            if (FViaStructure != null)
            {
                FViaStructure = FViaStructure.Replicate();
                DMVia.SetProperty_ViaStructure(FViaStructure);
            }
            base.On_CancelPrimaryWarehouseRegistration();
        }

        /// <summary>
        /// After base registration, the via goes into the stacked-via cache under its current
        /// location.
        /// </summary>
        public override void On_RegisterWithSpatialWarehouse(Primitive aBoard)
        {
            base.On_RegisterWithSpatialWarehouse(aBoard);
            AddToStackedViaCache(aBoard);
        }

        /// <summary>
        /// Removes the entry under the key stored when it was added, not under the current
        /// location.
        /// </summary>
        public override void On_CancelSpatialWarehouseRegistration(Primitive aBoard)
        {
            base.On_CancelSpatialWarehouseRegistration(aBoard);
            ((Board)aBoard).ViaManager.StackedViaCache_Remove(FStackedViaCacheKey, (Via)PrimitiveWrapper);
        }

        /// <summary>
        /// Starts from a new None-type structure and copies the current one into it; with no
        /// current structure the None-type default is returned.
        /// </summary>
        public IPCB_ViaStructure GetViaStructureReplica()
        {
            IPCB_ViaStructure vsCopy = CreateViaStructure(true, TViaStructureType.None);
            FViaStructure?.CopyTo(vsCopy);
            return vsCopy;
        }

        /// <summary>
        /// The base call gets no argument. When preserveStartEnd is set, the start and stop layers
        /// are marked as not removed, and the model is rebuilt so the end pads stay.
        /// </summary>
        public override void RemoveUnusedPads(bool preserveStartEnd = true)
        {
            base.RemoveUnusedPads();
            if (preserveStartEnd)
            {
                RemovedPads.SetProperty_Data(StartLayer.LayerID, false);
                RemovedPads.SetProperty_Data(StopLayer.LayerID, false);
                DMStackObject.RebuildModel();
            }
        }

        public bool UsePadOnPlaneLayers(TV7_LayerWrapper aLayer)
        {
            return DMVia.UsePadOnPlaneLayers(aLayer);
        }

        /// <summary>
        /// After the base defaults, the cache is reset completely, so every calculated value is
        /// worked out again on next use.
        /// </summary>
        public override void SetState_Default()
        {
            base.SetState_Default();
            Cache.HardReset();
        }

        public override void AdjustStackObject()
        {
            base.AdjustStackObject();
            // On a single-layer board the span is always set back to top to bottom.
            if (OwnerBoard != null && OwnerBoard.IsSingleLayerPCB)
            {
                vLowLayer = TV7_LayerWrapper.eTopLayer;
                vHighLayer = TV7_LayerWrapper.eBottomLayer;
            }
        }

        /// <summary>
        /// Looks up an existing board pair with the same ends and pair type; null without a board.
        /// </summary>
        public DrillLayerPair FindDrillLayerPair()
        {
            var board = OwnerBoard;
            if (board == null)
                return null;
            return board.LayerPairs.GetState_LayerPairByPair(vLowLayer, vHighLayer, DrillLayerPairType);
        }

        public TDrillLayerPairType DrillLayerPairType
        {
            get => GetState_DrillLayerPairType();
            set => SetState_DrillLayerPairType(value);
        }

        public int ShieldingRow
        {
            get => GetProperty_ShieldingRow();
            set => SetProperty_ShieldingRow(value);
        }

        /// <summary>
        /// Builds the text lines that the view settings ask for: the span, the net name, and fab
        /// and assembly test-point lines.
        /// </summary>
        public StringListContainer GetViaDisplayText(IPCBGraphicalViewConfiguration1 viewConfig)
        {
            int spanFrom = 0;
            int spanTo = 0;
            var viaText = new StringListContainer();
            if (viewConfig.GetState_ShowViaSpan())
            {
                if (OwnerBoard != null)
                {
                    if (OwnerBoard.ViaManager.GetViaSpan((Via)PrimitiveWrapper, out spanFrom, out spanTo, true))
                    {
                        // A span is shown only when both ends are positive, as "from-to", e.g.
                        // "1-4".
                        if (spanFrom > 0 && spanTo > 0)
                            viaText.Add($"{spanFrom}-{spanTo}");
                    }
                }
            }

            if (viewConfig.GetState_ShowViaNets())
            {
                if (vNet != null && InNet())
                {
                    var net = (Net)vNet;
                    if (!string.IsNullOrEmpty(net.Name))
                    {
                        viaText.Add(net.Name);
                        // The union index is shown as an offset from its threshold, e.g. 0x100003
                        // appends "[VS3]" and 0x200001 appends "[VSH1]"; the higher threshold is
                        // checked first.
                        if (UnionIndex >= 0x200000)
                        {
                            viaText[viaText.Count - 1] += $"[VSH{UnionIndex - 0x200000}]";
                        }
                        else if (UnionIndex >= 0x100000)
                        {
                            viaText[viaText.Count - 1] += $"[VS{UnionIndex - 0x100000}]";
                        }
                    }
                }
            }

            if (viewConfig.GetState_ShowTestPoints())
            {
                // Sides are joined with " & ", e.g. a via that is a test point on both sides gives
                // "Top & Bottom Fab Testpoint"; no line is added when neither side applies.
                string tpText = "";
                if (IsTestPoint_Top())
                    tpText = "Top";
                if (IsTestPoint_Bottom())
                {
                    if (!string.IsNullOrEmpty(tpText))
                        tpText += " & ";
                    tpText += "Bottom";
                }
                if (!string.IsNullOrEmpty(tpText))
                {
                    tpText += " Fab Testpoint";
                    viaText.Add(tpText);
                }
                tpText = "";
                if (IsAssyTestPoint_Top())
                    tpText = "Top";
                if (IsAssyTestPoint_Bottom())
                {
                    if (!string.IsNullOrEmpty(tpText))
                        tpText += " & ";
                    tpText += "Bottom";
                }
                if (!string.IsNullOrEmpty(tpText))
                {
                    tpText += " Assy Testpoint";
                    viaText.Add(tpText);
                }
            }
            return viaText;
        }

        public StackObject SourceObject
        {
            get => GetProperty_SourceObject();
            set => SetProperty_SourceObject(value);
        }

        public bool IsBackDrill
        {
            get => GetProperty_IsBackDrill();
            set => SetProperty_IsBackDrill(value);
        }

        public bool IsTopBackDrill => GetProperty_IsTopBackDrill();

        public bool IsBottomBackDrill => GetProperty_IsBottomBackDrill();

        public bool TopBottomBackDrill
        {
            get => GetProperty_TopBottomBackDrill();
            set => SetProperty_TopBottomBackDrill(value);
        }

        /// <summary>
        /// Counter-hole vias match only counter-hole pairs and ordinary vias only ordinary pairs.
        /// Ordinary vias compare their ends and pair type; when aBoard is another, non-null board,
        /// the ends are first mapped into that board's layers.
        /// </summary>
        public bool LayerPairEqual(Primitive aBoard, DrillLayerPair aLayerPair)
        {
            // A counter-hole via matches when its TopBottomBackDrill agrees with whether the drill
            // goes from the top.
            bool CounterHolesEqual(Via p, CounterHoleDrill counterHoleDrill)
            {
                if (((Pad)p.SourceObject).IsCounterHole())
                {
                    return p.TopBottomBackDrill == (counterHoleDrill.Params.GetDirection() ==
                                                    TCounterHoleDirection.eCounterHoleDirection_FromTop);
                }

                return false;
            }

            if (!aLayerPair.IsCounterHole() && !IsCounterHole())
            {
                TV7_LayerWrapper lowLayer = vLowLayer;
                TV7_LayerWrapper highLayer = vHighLayer;
                if ((OwnerBoard != aBoard)  && (aBoard != null))
                {
                    lowLayer = ((Board)aBoard).GetOtherBoardLayerMappings(OwnerBoard, vLowLayer);
                    highLayer = ((Board)aBoard).GetOtherBoardLayerMappings(OwnerBoard, vHighLayer);
                }
                return aLayerPair.IsSimilarTo(lowLayer, highLayer, DrillLayerPairType);
            }

            if (aLayerPair.IsCounterHole() && IsCounterHole())
                return CounterHolesEqual((Via)PrimitiveWrapper, (CounterHoleDrill)aLayerPair);
            return false;
        }

        public TViaStructureType ViaStructureType
        {
            get => GetProperty_ViaStructureType();
            set => SetProperty_ViaStructureType(value);
        }

        public IPCB_ViaStructure ViaStructure
        {
            get => GetProperty_ViaStructure();
            set => SetProperty_ViaStructure(value);
        }

        public int PatternId
        {
            get => GetProperty_PatternId();
            set => SetProperty_PatternId(value);
        }

        private int GetProperty_MaxSize()
        {
            return DMVia.GetProperty_MaxSize();
        }

        private int GetProperty_MaxSizeSignalLayers()
        {
            return DMVia.GetProperty_MaxSizeSignalLayers();
        }

        private int GetProperty_MaxSizeNoHole()
        {
            return DMVia.GetProperty_MaxSizeNoHole();
        }

        private int GetProperty_MaxSizeInternalPlanes()
        {
            return DMVia.GetProperty_MaxSizeInternalPlanes();
        }

        private void SetProperty_MaxSize(int aValue)
        {
            DMVia.SetProperty_MaxSize(aValue);
        }

        private void SetProperty_MaxSizeSignalLayers(int aValue)
        {
            DMVia.SetProperty_MaxSizeSignalLayers(aValue);
        }

        private void SetProperty_MaxSizeNoHole(int aValue)
        {
            DMVia.SetProperty_MaxSizeNoHole(aValue);
        }

        private void SetProperty_MaxSizeInternalPlanes(int aValue)
        {
            DMVia.SetProperty_MaxSizeInternalPlanes(aValue);
        }

        public TPadMode Mode
        {
            get => GetProperty_Mode();
            set => SetProperty_Mode(value);
        }

        public int MaxSize
        {
            get => GetProperty_MaxSize();
            set => SetProperty_MaxSize(value);
        }

        public int MaxSizeSignalLayers
        {
            get => GetProperty_MaxSizeSignalLayers();
            set => SetProperty_MaxSizeSignalLayers(value);
        }

        public int MaxSizeNoHole
        {
            get => GetProperty_MaxSizeNoHole();
            set => SetProperty_MaxSizeNoHole(value);
        }

        public int MaxSizeInternalPlanes
        {
            get => GetProperty_MaxSizeInternalPlanes();
            set => SetProperty_MaxSizeInternalPlanes(value);
        }

        /// <summary>
        /// The host's data model finds again which split plane the via connects to on each plane
        /// layer.
        /// </summary>
        public override void RecalculateSplitPlaneConnections()
        {
            DMStackObject.RecalculateSplitPlaneConnections();
        }

        /// <summary>
        /// The larger of the plane clearance and the relief air gap plus relief expansion, e.g.
        /// clearance 10 against 4 + 5 = 9 gives 10.
        /// </summary>
        private int GetState_MaxSplitPlaneExpansion()
        {
            return Math.Max(GetState_Calculated_PowerPlaneClearance(),
                GetState_Calculated_ReliefAirGap() + GetState_Calculated_PowerPlaneReliefExpansion());
        }

        /// <summary>
        /// A back-drill via takes the violation colour from its source object, and is false without
        /// one; other vias use the base rule.
        /// </summary>
        public override bool DrawUsingViolationColor()
        {
            bool useViolationColor = false;
            if (IsBackDrill )
            {
                if (SourceObject != null)
                    useViolationColor = SourceObject.DrawUsingViolationColor();
            }
            else
            {
                useViolationColor = base.DrawUsingViolationColor();
            }
            return useViolationColor;
        }

        /// <summary>
        /// The first check avoids locking once the value is cached. The second check under the lock
        /// keeps a thread that waited on the lock from computing again what another thread just
        /// stored. The base works out the rule value. The other calculated getters below follow the
        /// same pattern.
        /// </summary>
        public override int GetState_Calculated_ReliefConductorWidth()
        {
            if (Cache.GetProperty_ReliefConductorWidthValid() == TCacheState.eCacheValid_No)
            {
                RT_Multithread.Lock(PrimitiveWrapper);
                try
                {
                    if (Cache.GetProperty_ReliefConductorWidthValid() == TCacheState.eCacheValid_No)
                    {
                        Cache.SetProperty_ReliefConductorWidth(base.GetState_Calculated_ReliefConductorWidth());
                        Cache.SetProperty_ReliefConductorWidthValid(TCacheState.eCacheValid_Yes);
                    }
                }
                finally
                {
                    RT_Multithread.Unlock(PrimitiveWrapper);
                }
            }
            return Cache.GetProperty_ReliefConductorWidth();
        }

        public override int GetState_Calculated_ReliefEntries()
        {
            if (Cache.GetProperty_ReliefEntriesValid() == TCacheState.eCacheValid_No)
            {
                RT_Multithread.Lock(PrimitiveWrapper);
                try
                {
                    if (Cache.GetProperty_ReliefEntriesValid() == TCacheState.eCacheValid_No)
                    {
                        // The cache stores the entry count as a short, so the base result is
                        // narrowed on the way in.
                        Cache.SetProperty_ReliefEntries((short)base.GetState_Calculated_ReliefEntries());
                        Cache.SetProperty_ReliefEntriesValid(TCacheState.eCacheValid_Yes);
                    }
                }
                finally
                {
                    RT_Multithread.Unlock(PrimitiveWrapper);
                }
            }
            return Cache.GetProperty_ReliefEntries();
        }

        public override int GetState_Calculated_ReliefAirGap()
        {
            if (Cache.GetProperty_ReliefAirGapValid() == TCacheState.eCacheValid_No)
            {
                RT_Multithread.Lock(PrimitiveWrapper);
                try
                {
                    if (Cache.GetProperty_ReliefAirGapValid() == TCacheState.eCacheValid_No)
                    {
                        Cache.SetProperty_ReliefAirGap(base.GetState_Calculated_ReliefAirGap());
                        Cache.SetProperty_ReliefAirGapValid(TCacheState.eCacheValid_Yes);
                    }
                }
                finally
                {
                    RT_Multithread.Unlock(PrimitiveWrapper);
                }
            }
            return Cache.GetProperty_ReliefAirGap();
        }

        /// <summary>
        /// Any layer that is not a solder mask gives 0. Rule-driven mode fills both the top and
        /// bottom expansions. Manual mode stores the base value for the requested layer in the top
        /// slot only. Separate expansions are in use exactly when the two differ. eTopSolder then
        /// reads the top slot and any other mask layer reads the bottom slot.
        /// </summary>
        public override int GetState_Calculated_SolderMaskExpansion(TV7_LayerWrapper maskLayer)
        {
            int result = 0;
            if (!maskLayer.IsSolderMaskLayer())
                return result;
            if (Cache.GetProperty_SolderMaskExpansionValid() == TCacheState.eCacheValid_No)
            {
                RT_Multithread.Lock(PrimitiveWrapper);
                try
                {
                    if (Cache.GetProperty_SolderMaskExpansionValid() == TCacheState.eCacheValid_No)
                    {
                        if (SolderMaskExpansionMode == TMaskExpansionMode.eMaskExpansionMode_Rules)
                        {
                            Cache.SetProperty_SolderMaskExpansion(DataModel.Common.PrimRuleDependentFields.TPrimRuleDependentFields.GetSolderMaskExpansion(
                                (Via) PrimitiveWrapper, TV7_LayerWrapper.eTopSolder));
                            Cache.SetProperty_SolderMaskBottomExpansion(DataModel.Common.PrimRuleDependentFields.TPrimRuleDependentFields.GetSolderMaskExpansion(
                                (Via) PrimitiveWrapper, TV7_LayerWrapper.eBottomSolder));
                        }
                        else if (SolderMaskExpansionMode == TMaskExpansionMode.eMaskExpansionMode_Manual)
                        {
                            Cache.SetProperty_SolderMaskExpansion(base.GetState_Calculated_SolderMaskExpansion(maskLayer));
                        }
                        Cache.SetProperty_UseSeparateExpansions(
                            !(Cache.GetProperty_SolderMaskExpansion() ==
                              Cache.GetProperty_SolderMaskBottomExpansion()));
                        Cache.SetProperty_SolderMaskExpansionValid(TCacheState.eCacheValid_Yes);
                    }
                }
                finally
                {
                    RT_Multithread.Unlock(PrimitiveWrapper);
                }
            }

            if (maskLayer == TV7_LayerWrapper.eTopSolder)
                result = Cache.GetProperty_SolderMaskExpansion();
            else
                result = Cache.GetProperty_SolderMaskBottomExpansion();
            return result;
        }

        public override int GetState_Calculated_PowerPlaneClearance()
        {
            if (Cache.GetProperty_PowerPlaneClearanceValid() == TCacheState.eCacheValid_No)
            {
                RT_Multithread.Lock(PrimitiveWrapper);
                try
                {
                    if (Cache.GetProperty_PowerPlaneClearanceValid() == TCacheState.eCacheValid_No)
                    {
                        Cache.SetProperty_PowerPlaneClearance(base.GetState_Calculated_PowerPlaneClearance());
                        Cache.SetProperty_PowerPlaneClearanceValid(TCacheState.eCacheValid_Yes);
                    }
                }
                finally
                {
                    RT_Multithread.Unlock(PrimitiveWrapper);
                }
            }
            return Cache.GetProperty_PowerPlaneClearance();
        }

        public override int GetState_Calculated_PowerPlaneReliefExpansion()
        {
            if (Cache.GetProperty_PowerPlaneReliefExpansionValid() == TCacheState.eCacheValid_No)
            {
                RT_Multithread.Lock(PrimitiveWrapper);
                try
                {
                    if (Cache.GetProperty_PowerPlaneReliefExpansionValid() == TCacheState.eCacheValid_No)
                    {
                        Cache.SetProperty_PowerPlaneReliefExpansion(base.GetState_Calculated_PowerPlaneReliefExpansion());
                        Cache.SetProperty_PowerPlaneReliefExpansionValid(TCacheState.eCacheValid_Yes);
                    }
                }
                finally
                {
                    RT_Multithread.Unlock(PrimitiveWrapper);
                }
            }
            return Cache.GetProperty_PowerPlaneReliefExpansion();
        }

        /// <summary>
        /// Back-drill vias cannot be selected; the request is ignored.
        /// </summary>
        public override void SetProperty_Selected(bool b)
        {
            if (!IsBackDrill)
                base.SetProperty_Selected(b);
        }

        public void InvalidateSizes()
        {
            SizesValid = false;
        }

        public void ValidateSizes()
        {
            DMVia.ValidateSizes();
        }

        /// <summary>
        /// False when the plane cache is not valid, for layers other than internal planes, and for
        /// pads skipped by a skip via; otherwise it reads the layer's bit from the cached Planes
        /// mask.
        /// </summary>
        private bool GetProperty_IsConnectedToPlane(TV7_LayerWrapper aIndex)
        {
            bool result = false;
            if (Cache.GetProperty_PlanesValid() == TCacheState.eCacheValid_No)
                return result;
            if (!aIndex.IsInternalPlaneLayer())
                return result;
            if (DMVia.IsSkipViaSkippedPad(aIndex))
                return false;
            result = Cache.GetProperty_IsConnectedToPlane(aIndex, Cache.GetProperty_Planes());
            return result;
        }

        /// <summary>
        /// Updates the layer's bit in a copy of the Planes mask and writes the whole mask back;
        /// other layers are ignored.
        /// </summary>
        private void SetProperty_IsConnectedToPlane(TV7_LayerWrapper aIndex, bool aValue)
        {
            if (!aIndex.IsInternalPlaneLayer())
                return;
            ushort planes = Cache.GetProperty_Planes();
            Cache.SetProperty_IsConnectedToPlane(aIndex, aValue, ref planes);
            Cache.SetProperty_Planes(planes);
        }

        /// <summary>
        /// Builds a new structure of the current type without assigning it to this via.
        /// </summary>
        public IPCB_ViaStructure CreateViaStructure() => CreateViaStructure(true, ViaStructureType);

        /// <summary>
        /// Adds the surface-mount pads that touch the via to the container; true when there are any.
        /// </summary>
        public bool GetTouchingSMDPads(Container aPrims) => CollectNearPrimitives(aPrims, 0, p => p is Pad pad && pad.IsSMDPad());

        /// <summary>
        /// Like the split-plane pouring box, but sized by the pad on that layer instead of hole
        /// plus expansion; on layers the via does not cross it is the centre point and false.
        /// </summary>
        public bool GetState_BoundingRectangle_ForSplitPlane(TV7_LayerWrapper l, out int lowX, out int lowY,
            out int highX, out int highY)
        {
            if (IntersectLayer(l))
            {
                int layerSize = SizeOnLayer[l];
                lowX = x - layerSize / 2;
                lowY = y - layerSize / 2;
                highX = x + layerSize / 2;
                highY = y + layerSize / 2;
                return true;
            }

            lowX = x;
            lowY = y;
            highX = x;
            highY = y;
            return false;
        }

        public int Size
        {
            get => GetProperty_Size();
            set => SetProperty_Size(value);
        }

        /// <summary>
        /// Explicit implementation behind IsConnectedToPlane; callers reach it through the
        /// interface that property returns.
        /// </summary>
        bool _IsConnectedToPlane.this[TV7_LayerWrapper aIndex]
        {
            get => GetProperty_IsConnectedToPlane(aIndex);
            set => SetProperty_IsConnectedToPlane(aIndex, value);
        }

        public _IsConnectedToPlane IsConnectedToPlane => this;

        /// <summary>
        /// The stack sizes are copied into a temporary layer-to-size map, and CreateKeyIterator
        /// builds the iterator from it before the map is disposed.
        /// </summary>
        public override IPCB_LayerIterator DefinitionLayerIterator()
        {
            IPCB_LayerIterator iter;
            using (LayerToCoordWrapper tempLayerToCoord = new LayerToCoordWrapper())
            {
                StackSizesCopyTo(tempLayerToCoord);
                iter = ViaObj_Tools.CreateKeyIterator(tempLayerToCoord);
            }

            return iter;
        }

        /// <summary>
        /// Explicit indexer behind StackSize; SizeOnLayer, TopSize, MidSize and BotSize writes all
        /// end up here.
        /// </summary>
        int _StackSize.this[TV7_LayerWrapper aIndex]
        {
            get => GetProperty_StackSize(aIndex);
            set => SetProperty_StackSize(aIndex, value);
        }

        public _StackSize StackSize => this;

        public int HolePositiveTolerance
        {
            get => GetProperty_HolePositiveTolerance();
            set => SetProperty_HolePositiveTolerance(value);
        }

        public int HoleNegativeTolerance
        {
            get => GetProperty_HoleNegativeTolerance();
            set => SetProperty_HoleNegativeTolerance(value);
        }

        public TV7_LayerWrapper vLowLayer
        {
            get => GetProperty_vLowLayer();
            set => SetProperty_vLowLayer(value);
        }

        public TV7_LayerWrapper vHighLayer
        {
            get => GetProperty_vHighLayer();
            set => SetProperty_vHighLayer(value);
        }

        public ushort MultiLayerHighBits
        {
            get => GetProperty_MultiLayerHighBits();
            set => SetProperty_MultiLayerHighBits(value);
        }

        /// <summary>
        /// Explicit read-only indexer behind ShapeOnLayer.
        /// </summary>
        TShape _ShapeOnLayer.this[TV7_LayerWrapper aIndex] => GetProperty_ShapeOnLayer(aIndex);

        public _ShapeOnLayer ShapeOnLayer => this;

        public int TopSize
        {
            get => GetProperty_TopSize();
            set => SetProperty_TopSize(value);
        }

        public int MidSize
        {
            get => GetProperty_MidSize();
            set => SetProperty_MidSize(value);
        }

        public int BotSize
        {
            get => GetProperty_BotSize();
            set => SetProperty_BotSize(value);
        }

        public LayerObject StartLayer => (GetProperty_StartLayer());

        public LayerObject StopLayer => (GetProperty_StopLayer());
        /// <summary>
        /// Explicit indexer behind SizeOnLayer; the getter and setter reach different data-model
        /// properties.
        /// </summary>
        int _SizeOnLayer.this[TV7_LayerWrapper l]
        {
            get => GetProperty_SizeOnLayer(l);
            set => SetProperty_SizeOnLayer(l, value);
        }

        public _SizeOnLayer SizeOnLayer => this;

        /// <summary>
        /// Maps the data-model start layer back to its managed LayerObject through the client data
        /// handle; null when that object is not a client mapper.
        /// </summary>
        private LayerObject GetProperty_StartLayer()
        {
            if (DMVia.GetProperty_StartLayer() is IPCBDM_ClientMapper mapper)
                return Utils.ConvertObject<LayerObject>(mapper.GetClientDataHandle());
            return null;
        }

        /// <summary>
        /// Same mapping for the stop layer.
        /// </summary>
        private LayerObject GetProperty_StopLayer()
        {
            if (DMVia.GetProperty_StopLayer() is IPCBDM_ClientMapper mapper)
                return Utils.ConvertObject<LayerObject>(mapper.GetClientDataHandle());
            return null;
        }

        private int GetProperty_StackSize(TV7_LayerWrapper aIndex)
        {
            return DMVia.GetProperty_StackSize(aIndex);
        }

        private void SetProperty_StackSize(TV7_LayerWrapper aIndex, int aValue)
        {
            DMVia.SetProperty_StackSize(aIndex, aValue);
        }

        public bool SizesValid
        {
            get => GetProperty_SizesValid();
            set => SetProperty_SizesValid(value);
        }

        private bool GetProperty_SizesValid()
        {
            return DMVia.GetProperty_SizesValid();
        }

        private void SetProperty_SizesValid(bool aValue)
        {
            DMVia.SetProperty_SizesValid(aValue);
        }

        private bool GetProperty_ViaNeedsUpdate()
        {
            return DMVia.GetProperty_ViaNeedsUpdate();
        }

        private void SetProperty_ViaNeedsUpdate(bool aValue)
        {
            DMVia.SetProperty_ViaNeedsUpdate(aValue);
        }
    }
}
