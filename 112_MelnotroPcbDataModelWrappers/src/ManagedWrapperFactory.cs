namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System.Runtime;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible factory that pairs each implementation interface with its managed wrapper type.
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// methods only through IManagedWrapperFactory; every public method here must stay on that
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal sealed class ManagedWrapperFactory : Melnotro.PCBDataModel.Interfaces.ManagedWrapperFactory_intf.IManagedWrapperFactory
    {
        /// <summary>
        /// Every method follows the same pattern: build a default wrapper, attach the
        /// implementation, and return the wrapper as object. The return type is object because the
        /// interface returns object. Callers have to cast the result to the concrete wrapper type
        /// they expect.
        /// </summary>
        public object CreateContainedObjectWrapper(Melnotro.PCBDataModel.Interfaces.ContainedObject_intf.IContainedObjectImplementation implementation)
        {
            // A new wrapper is created on every call, and nothing is cached. Two calls with the
            // same implementation therefore give two distinct wrappers, so reference equality
            // between wrappers cannot be used to tell whether they wrap the same implementation.
            ContainedObject tObjectWrapper = ContainedObject.CreateDefault();
            // The implementation is attached only after CreateDefault returns, so anything
            // CreateDefault does runs while the field still holds its default value. The argument
            // is not checked here, so a null implementation is stored as given.
            tObjectWrapper.implementation = implementation;

            // The wrapper is returned as soon as its field is set. No other state is attached, so
            // a wrapper's behaviour depends only on its type and on the implementation it holds.
            return tObjectWrapper;
        }

        public object CreateCoordinatesWrapper(Melnotro.PCBDataModel.Interfaces.Coordinates_intf.ICoordinatesImplementation implementation)
        {
            Coordinates tObjectWrapper = Coordinates.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePrimitiveWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IPrimitiveImplementation implementation)
        {
            Primitive tObjectWrapper = Primitive.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateGroupWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IGroupImplementation implementation)
        {
            Group tObjectWrapper = Group.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateGroupContainerWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IGroupContainerImplementation implementation)
        {
            GroupContainer tObjectWrapper = GroupContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateObjectClassWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IObjectClassImplementation implementation)
        {
            ObjectClass tObjectWrapper = ObjectClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateObjectClassClusterWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IObjectClassClusterImplementation implementation)
        {
            ObjectClassCluster tObjectWrapper = ObjectClassCluster.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateComponentSubSetClassWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IComponentSubSetClassImplementation implementation)
        {
            ComponentSubSetClass tObjectWrapper = ComponentSubSetClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTopSideComponentClassWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.ITopSideComponentClassImplementation implementation)
        {
            TopSideComponentClass tObjectWrapper = TopSideComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBottomSideComponentClassWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IBottomSideComponentClassImplementation implementation)
        {
            BottomSideComponentClass tObjectWrapper = BottomSideComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateInsideBoardComponentClassWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IInsideBoardComponentClassImplementation implementation)
        {
            InsideBoardComponentClass tObjectWrapper = InsideBoardComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateOutsideBoardComponentClassWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IOutsideBoardComponentClassImplementation implementation)
        {
            OutsideBoardComponentClass tObjectWrapper = OutsideBoardComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateKeepoutPrimitiveWrapper(Melnotro.PCBDataModel.Interfaces.Datalib0_intf.IKeepoutPrimitiveImplementation implementation)
        {
            KeepoutPrimitive tObjectWrapper = KeepoutPrimitive.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTrackWrapper(Melnotro.PCBDataModel.Interfaces.Trackobj_intf.ITrackImplementation implementation)
        {
            Track tObjectWrapper = Track.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateArcWrapper(Melnotro.PCBDataModel.Interfaces.Arcobj_intf.IArcImplementation implementation)
        {
            Arc tObjectWrapper = Arc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFillWrapper(Melnotro.PCBDataModel.Interfaces.Fillobj_intf.IFillImplementation implementation)
        {
            Fill tObjectWrapper = Fill.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTextWrapper(Melnotro.PCBDataModel.Interfaces.Textobj_intf.ITextImplementation implementation)
        {
            Text tObjectWrapper = Text.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCustomPrimitiveIteratorFilterEmbeddedBoardWrapper(Melnotro.PCBDataModel.Interfaces.EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation implementation)
        {
            CustomPrimitiveIteratorFilterEmbeddedBoard tObjectWrapper = CustomPrimitiveIteratorFilterEmbeddedBoard.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateEmbeddedBoardWrapper(Melnotro.PCBDataModel.Interfaces.EmbeddedBoardobj_intf.IEmbeddedBoardImplementation implementation)
        {
            EmbeddedBoard tObjectWrapper = EmbeddedBoard.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRectangularPrimitiveWrapper(Melnotro.PCBDataModel.Interfaces.RectObj_intf.IRectangularPrimitiveImplementation implementation)
        {
            RectangularPrimitive tObjectWrapper = RectangularPrimitive.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSplitPlaneWrapper(Melnotro.PCBDataModel.Interfaces.SplitPlaneObj_intf.ISplitPlaneImplementation implementation)
        {
            SplitPlane tObjectWrapper = SplitPlane.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePolyRegionTileWrapper(Melnotro.PCBDataModel.Interfaces.SplitPlaneObj_intf.IPolyRegionTileImplementation implementation)
        {
            PolyRegionTile tObjectWrapper = PolyRegionTile.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSplitPlaneRegionWrapper(Melnotro.PCBDataModel.Interfaces.SplitPlaneObj_intf.ISplitPlaneRegionImplementation implementation)
        {
            SplitPlaneRegion tObjectWrapper = SplitPlaneRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCoordPointListWrapper(Melnotro.PCBDataModel.Interfaces.PolyRegionObj_intf.ICoordPointListImplementation implementation)
        {
            CoordPointList tObjectWrapper = CoordPointList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePolyRegionWrapper(Melnotro.PCBDataModel.Interfaces.PolyRegionObj_intf.IPolyRegionImplementation implementation)
        {
            PolyRegion tObjectWrapper = PolyRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFromToWrapper(Melnotro.PCBDataModel.Interfaces.Fromtobj_intf.IFromToImplementation implementation)
        {
            FromTo tObjectWrapper = FromTo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardRegionWrapper(Melnotro.PCBDataModel.Interfaces.BoardRegionObj_intf.IBoardRegionImplementation implementation)
        {
            BoardRegion tObjectWrapper = BoardRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateComponentBodyWrapper(Melnotro.PCBDataModel.Interfaces.ComponentBodyObj_intf.IComponentBodyImplementation implementation)
        {
            ComponentBody tObjectWrapper = ComponentBody.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAbstractPolygonWrapper(Melnotro.PCBDataModel.Interfaces.Polyobj_intf.IAbstractPolygonImplementation implementation)
        {
            AbstractPolygon tObjectWrapper = AbstractPolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePourablePolygonWrapper(Melnotro.PCBDataModel.Interfaces.Polyobj_intf.IPourablePolygonImplementation implementation)
        {
            PourablePolygon tObjectWrapper = PourablePolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSignalLayerPolygonWrapper(Melnotro.PCBDataModel.Interfaces.Polyobj_intf.ISignalLayerPolygonImplementation implementation)
        {
            SignalLayerPolygon tObjectWrapper = SignalLayerPolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCoverlayOutlinePolygonWrapper(Melnotro.PCBDataModel.Interfaces.Polyobj_intf.ICoverlayOutlinePolygonImplementation implementation)
        {
            CoverlayOutlinePolygon tObjectWrapper = CoverlayOutlinePolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSignalPlaneLayerPolygonWrapper(Melnotro.PCBDataModel.Interfaces.Polyobj_intf.ISignalPlaneLayerPolygonImplementation implementation)
        {
            SignalPlaneLayerPolygon tObjectWrapper = SignalPlaneLayerPolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSplitBoardRegionLineWrapper(Melnotro.PCBDataModel.Interfaces.BoardOutlineObj_intf.ISplitBoardRegionLineImplementation implementation)
        {
            SplitBoardRegionLine tObjectWrapper = SplitBoardRegionLine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSplitBoardRegionArcPolylineWrapper(Melnotro.PCBDataModel.Interfaces.BoardOutlineObj_intf.ISplitBoardRegionArcPolylineImplementation implementation)
        {
            SplitBoardRegionArcPolyline tObjectWrapper = SplitBoardRegionArcPolyline.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardOutlineWrapper(Melnotro.PCBDataModel.Interfaces.BoardOutlineObj_intf.IBoardOutlineImplementation implementation)
        {
            BoardOutline tObjectWrapper = BoardOutline.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBendingLineWrapper(Melnotro.PCBDataModel.Interfaces.BendingLineObj_intf.IBendingLineImplementation implementation)
        {
            BendingLine tObjectWrapper = BendingLine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAnchorPointWrapper(Melnotro.PCBDataModel.Interfaces.SplitPolyLineAbstractObj_intf.IAnchorPointImplementation implementation)
        {
            AnchorPoint tObjectWrapper = AnchorPoint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSplitPolyLineAbstractWrapper(Melnotro.PCBDataModel.Interfaces.SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation implementation)
        {
            SplitPolyLineAbstract tObjectWrapper = SplitPolyLineAbstract.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTilePolyRegionWrapper(Melnotro.PCBDataModel.Interfaces.TilePolyRegionObj_intf.ITilePolyRegionImplementation implementation)
        {
            TilePolyRegion tObjectWrapper = TilePolyRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This interface comes from the Melnotro.PCB.DataModel namespace, not
        /// Melnotro.PCBDataModel like almost all the others. Keep the exact namespace when editing,
        /// or the method will no longer match its interface member.
        /// </summary>
        public object CreateSingleLayerPadWrapper(Melnotro.PCB.DataModel.Interfaces.BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadImplementation implementation)
        {
            SingleLayerPad tObjectWrapper = SingleLayerPad.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSingleLayerPadConnectedToInternalPlaneWrapper(Melnotro.PCB.DataModel.Interfaces.BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadConnectedToInternalPlaneImplementation implementation)
        {
            SingleLayerPadConnectedToInternalPlane tObjectWrapper = SingleLayerPadConnectedToInternalPlane.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateConnectionWrapper(Melnotro.PCBDataModel.Interfaces.Connobj_intf.IConnectionImplementation implementation)
        {
            Connection tObjectWrapper = Connection.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateJumperConnectionWrapper(Melnotro.PCBDataModel.Interfaces.Connobj_intf.IJumperConnectionImplementation implementation)
        {
            JumperConnection tObjectWrapper = JumperConnection.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePinPairWrapper(Melnotro.PCBDataModel.Interfaces.PinPairs_intf.IPinPairImplementation implementation)
        {
            PinPair tObjectWrapper = PinPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDifferentialPairWrapper(Melnotro.PCBDataModel.Interfaces.DifferentialPairObj_intf.IDifferentialPairImplementation implementation)
        {
            DifferentialPair tObjectWrapper = DifferentialPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateClipBoardWrapper(Melnotro.PCBDataModel.Interfaces.ClipBoardObj_intf.IClipBoardImplementation implementation)
        {
            ClipBoard tObjectWrapper = ClipBoard.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCoordinateWrapper(Melnotro.PCBDataModel.Interfaces.Coordobj_intf.ICoordinateImplementation implementation)
        {
            Coordinate tObjectWrapper = Coordinate.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDimensionsStorageWrapper(Melnotro.PCBDataModel.Interfaces.Complib_intf.IDimensionsStorageImplementation implementation)
        {
            DimensionsStorage tObjectWrapper = DimensionsStorage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLibComponentWrapper(Melnotro.PCBDataModel.Interfaces.Complib_intf.ILibComponentImplementation implementation)
        {
            LibComponent tObjectWrapper = LibComponent.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSmartUnionsStorageWrapper(Melnotro.PCBDataModel.Interfaces.Complib_intf.ISmartUnionsStorageImplementation implementation)
        {
            SmartUnionsStorage tObjectWrapper = SmartUnionsStorage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePrimitiveCounterWrapper(Melnotro.PCBDataModel.Interfaces.PrimitiveCounter_intf.IPrimitiveCounterImplementation implementation)
        {
            PrimitiveCounter tObjectWrapper = PrimitiveCounter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardFabInfoWrapper(Melnotro.PCBDataModel.Interfaces.BoardFabInfo_intf.IBoardFabInfoImplementation implementation)
        {
            BoardFabInfo tObjectWrapper = BoardFabInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePCBComponentLibraryWrapper(Melnotro.PCBDataModel.Interfaces.Complib_intf.IPCBComponentLibraryImplementation implementation)
        {
            PCBComponentLibrary tObjectWrapper = PCBComponentLibrary.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePCBComponentLibraryNoServerDocumentWrapper(Melnotro.PCBDataModel.Interfaces.Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation implementation)
        {
            PCBComponentLibraryNoServerDocument tObjectWrapper = PCBComponentLibraryNoServerDocument.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateEmbeddedWrapper(Melnotro.PCBDataModel.Interfaces.Embedobj_intf.IEmbeddedImplementation implementation)
        {
            Embedded tObjectWrapper = Embedded.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateNonIntrusiveGroupWrapper(Melnotro.PCBDataModel.Interfaces.NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation implementation)
        {
            NonIntrusiveGroup tObjectWrapper = NonIntrusiveGroup.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaClusterWrapper(Melnotro.PCBDataModel.Interfaces.ViaClusterObj_intf.IViaClusterImplementation implementation)
        {
            ViaCluster tObjectWrapper = ViaCluster.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardWrapper(Melnotro.PCBDataModel.Interfaces.Boardobj_intf.IBoardImplementation implementation)
        {
            Board tObjectWrapper = Board.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePositiveMaskWrapper(Melnotro.PCBDataModel.Interfaces.PositiveMaskObj_intf.IPositiveMaskImplementation implementation)
        {
            PositiveMask tObjectWrapper = PositiveMask.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePCBSheetWrapper(Melnotro.PCBDataModel.Interfaces.SheetObj_intf.IPCBSheetImplementation implementation)
        {
            PCBSheet tObjectWrapper = PCBSheet.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The method name starts with a digit after "Create", but the wrapper type is T3DData. The
        /// T prefix is needed because a C# type name cannot begin with a digit. The same mapping
        /// applies to the other Create3D... methods below.
        /// </summary>
        public object Create3DDataWrapper(Melnotro.PCBDataModel.Interfaces.AdditionalPrimitive3DInformation_intf.I3DDataImplementation implementation)
        {
            T3DData tObjectWrapper = T3DData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object Create3DTrackDataWrapper(Melnotro.PCBDataModel.Interfaces.AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation implementation)
        {
            T3DTrackData tObjectWrapper = T3DTrackData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object Create3DGroupDataWrapper(Melnotro.PCBDataModel.Interfaces.AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation implementation)
        {
            T3DGroupData tObjectWrapper = T3DGroupData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object Create3DCompDataWrapper(Melnotro.PCBDataModel.Interfaces.AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation implementation)
        {
            T3DCompData tObjectWrapper = T3DCompData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object Create3DRegionDataWrapper(Melnotro.PCBDataModel.Interfaces.AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation implementation)
        {
            T3DRegionData tObjectWrapper = T3DRegionData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IPositionerImplementation implementation)
        {
            Positioner tObjectWrapper = Positioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IDimensionImplementation implementation)
        {
            Dimension tObjectWrapper = Dimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLinearDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ILinearDimensionImplementation implementation)
        {
            LinearDimension tObjectWrapper = LinearDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAngularDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IAngularDimensionImplementation implementation)
        {
            AngularDimension tObjectWrapper = AngularDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRadialDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IRadialDimensionImplementation implementation)
        {
            RadialDimension tObjectWrapper = RadialDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLeaderDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ILeaderDimensionImplementation implementation)
        {
            LeaderDimension tObjectWrapper = LeaderDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDatumDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IDatumDimensionImplementation implementation)
        {
            DatumDimension tObjectWrapper = DatumDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBaselineDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IBaselineDimensionImplementation implementation)
        {
            BaselineDimension tObjectWrapper = BaselineDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCenterDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ICenterDimensionImplementation implementation)
        {
            CenterDimension tObjectWrapper = CenterDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateOriginalDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IOriginalDimensionImplementation implementation)
        {
            OriginalDimension tObjectWrapper = OriginalDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLinearDiameterDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ILinearDiameterDimensionImplementation implementation)
        {
            LinearDiameterDimension tObjectWrapper = LinearDiameterDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRadialDiameterDimensionWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IRadialDiameterDimensionImplementation implementation)
        {
            RadialDiameterDimension tObjectWrapper = RadialDiameterDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLinearPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ILinearPositionerImplementation implementation)
        {
            LinearPositioner tObjectWrapper = LinearPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAngularPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IAngularPositionerImplementation implementation)
        {
            AngularPositioner tObjectWrapper = AngularPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRadialPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IRadialPositionerImplementation implementation)
        {
            RadialPositioner tObjectWrapper = RadialPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCenterPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ICenterPositionerImplementation implementation)
        {
            CenterPositioner tObjectWrapper = CenterPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLeaderPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ILeaderPositionerImplementation implementation)
        {
            LeaderPositioner tObjectWrapper = LeaderPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDatumPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IDatumPositionerImplementation implementation)
        {
            DatumPositioner tObjectWrapper = DatumPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBaselinePositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IBaselinePositionerImplementation implementation)
        {
            BaselinePositioner tObjectWrapper = BaselinePositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLinearDiameterPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.ILinearDiameterPositionerImplementation implementation)
        {
            LinearDiameterPositioner tObjectWrapper = LinearDiameterPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRadialDiameterPositionerWrapper(Melnotro.PCBDataModel.Interfaces.Dimenobj_intf.IRadialDiameterPositionerImplementation implementation)
        {
            RadialDiameterPositioner tObjectWrapper = RadialDiameterPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViolationWrapper(Melnotro.PCBDataModel.Interfaces.GenericViolation_intf.IViolationImplementation implementation)
        {
            Violation tObjectWrapper = Violation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.ClearanceViolation_intf.IClearanceViolationImplementation implementation)
        {
            ClearanceViolation tObjectWrapper = ClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBaseCustomDrawnViolationWrapper(Melnotro.PCBDataModel.Interfaces.BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation implementation)
        {
            BaseCustomDrawnViolation tObjectWrapper = BaseCustomDrawnViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCenteredCustomDrawnViolationWrapper(Melnotro.PCBDataModel.Interfaces.BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation implementation)
        {
            CenteredCustomDrawnViolation tObjectWrapper = CenteredCustomDrawnViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModifiedPolygonViolationWrapper(Melnotro.PCBDataModel.Interfaces.UnpouredPolygonViolation_intf.IModifiedPolygonViolationImplementation implementation)
        {
            ModifiedPolygonViolation tObjectWrapper = ModifiedPolygonViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateNetAntennaeViolationWrapper(Melnotro.PCBDataModel.Interfaces.NetAntennaViolation_intf.INetAntennaeViolationImplementation implementation)
        {
            NetAntennaeViolation tObjectWrapper = NetAntennaeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinWidthViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMinWidthViolationImplementation implementation)
        {
            MinWidthViolation tObjectWrapper = MinWidthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinWidthStubTrackViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation implementation)
        {
            MinWidthStubTrackViolation tObjectWrapper = MinWidthStubTrackViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinWidthStubArcViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation implementation)
        {
            MinWidthStubArcViolation tObjectWrapper = MinWidthStubArcViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinWidthStubFillViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation implementation)
        {
            MinWidthStubFillViolation tObjectWrapper = MinWidthStubFillViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinWidthStubViaViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation implementation)
        {
            MinWidthStubViaViolation tObjectWrapper = MinWidthStubViaViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinWidthStubPadViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation implementation)
        {
            MinWidthStubPadViolation tObjectWrapper = MinWidthStubPadViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxWidthTrackViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation implementation)
        {
            MaxWidthTrackViolation tObjectWrapper = MaxWidthTrackViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxWidthArcViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation implementation)
        {
            MaxWidthArcViolation tObjectWrapper = MaxWidthArcViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxOvershootRiseViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation implementation)
        {
            SI_MaxOvershootRiseViolation tObjectWrapper = SI_MaxOvershootRiseViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxSignalBaseValueViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation implementation)
        {
            SI_MaxSignalBaseValueViolation tObjectWrapper = SI_MaxSignalBaseValueViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxSlopeRisingEdgeViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation implementation)
        {
            SI_MaxSlopeRisingEdgeViolation tObjectWrapper = SI_MaxSlopeRisingEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxUndershootFallViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation implementation)
        {
            SI_MaxUndershootFallViolation tObjectWrapper = SI_MaxUndershootFallViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxUndershootRiseViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxUndershootRiseViolation_intf.ISI_MaxUndershootRiseViolationImplementation implementation)
        {
            SI_MaxUndershootRiseViolation tObjectWrapper = SI_MaxUndershootRiseViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MinSignalTopValueViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MinSignalTopValueViolation_intf.ISI_MinSignalTopValueViolationImplementation implementation)
        {
            SI_MinSignalTopValueViolation tObjectWrapper = SI_MinSignalTopValueViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateStarvedThermalViolationWrapper(Melnotro.PCBDataModel.Interfaces.StarvedThermalViolation_intf.IStarvedThermalViolationImplementation implementation)
        {
            StarvedThermalViolation tObjectWrapper = StarvedThermalViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWirebondLengthViolationWrapper(Melnotro.PCBDataModel.Interfaces.WirebondLengthViolation_intf.IWirebondLengthViolationImplementation implementation)
        {
            WirebondLengthViolation tObjectWrapper = WirebondLengthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePhaseMatchingViolatedAreaWrapper(Melnotro.PCBDataModel.Interfaces.MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation implementation)
        {
            PhaseMatchingViolatedArea tObjectWrapper = PhaseMatchingViolatedArea.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMatchedNetLengthsViolationWrapper(Melnotro.PCBDataModel.Interfaces.MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation implementation)
        {
            MatchedNetLengthsViolation tObjectWrapper = MatchedNetLengthsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaximumViaCountViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation implementation)
        {
            MaximumViaCountViolation tObjectWrapper = MaximumViaCountViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinLengthViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation implementation)
        {
            MaxMinLengthViolation tObjectWrapper = MaxMinLengthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoomConfinementViolationWrapper(Melnotro.PCBDataModel.Interfaces.RoomConfinementViolation_intf.IRoomConfinementViolationImplementation implementation)
        {
            RoomConfinementViolation tObjectWrapper = RoomConfinementViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingNeckDownViolationWrapper(Melnotro.PCBDataModel.Interfaces.RoutingNeckDownViolation_intf.IRoutingNeckDownViolationImplementation implementation)
        {
            RoutingNeckDownViolation tObjectWrapper = RoutingNeckDownViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxMinImpedanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation implementation)
        {
            SI_MaxMinImpedanceViolation tObjectWrapper = SI_MaxMinImpedanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxOvershootFallViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation implementation)
        {
            SI_MaxOvershootFallViolation tObjectWrapper = SI_MaxOvershootFallViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTestpointSingleObjViolationWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITestpointSingleObjViolationImplementation implementation)
        {
            TestpointSingleObjViolation tObjectWrapper = TestpointSingleObjViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTestpointSingleObjSizeViolationWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation implementation)
        {
            TestpointSingleObjSizeViolation tObjectWrapper = TestpointSingleObjSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPUViolation_IllegalTentedWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation implementation)
        {
            TPUViolation_IllegalTented tObjectWrapper = TPUViolation_IllegalTented.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPUViolation_MissingStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation implementation)
        {
            TPUViolation_MissingStyleRule tObjectWrapper = TPUViolation_MissingStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPUViolation_MissingSingleTPWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation implementation)
        {
            TPUViolation_MissingSingleTP tObjectWrapper = TPUViolation_MissingSingleTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPUViolation_IllegalTPWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPUViolation_IllegalTPImplementation implementation)
        {
            TPUViolation_IllegalTP tObjectWrapper = TPUViolation_IllegalTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPUViolation_MissingLeafTPWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation implementation)
        {
            TPUViolation_MissingLeafTP tObjectWrapper = TPUViolation_MissingLeafTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPUViolation_IllegalNonLeafTPWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation implementation)
        {
            TPUViolation_IllegalNonLeafTP tObjectWrapper = TPUViolation_IllegalNonLeafTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_MinMaxHoleSizeWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation implementation)
        {
            TPSViolation_MinMaxHoleSize tObjectWrapper = TPSViolation_MinMaxHoleSize.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_MinMaxShapeSizeWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation implementation)
        {
            TPSViolation_MinMaxShapeSize tObjectWrapper = TPSViolation_MinMaxShapeSize.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_IllegalTPSideWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation implementation)
        {
            TPSViolation_IllegalTPSide tObjectWrapper = TPSViolation_IllegalTPSide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_IllegalObjSideWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation implementation)
        {
            TPSViolation_IllegalObjSide tObjectWrapper = TPSViolation_IllegalObjSide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_OffGridWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_OffGridImplementation implementation)
        {
            TPSViolation_OffGrid tObjectWrapper = TPSViolation_OffGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_IllegalUnderCompWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation implementation)
        {
            TPSViolation_IllegalUnderComp tObjectWrapper = TPSViolation_IllegalUnderComp.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_MinSpacingWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_MinSpacingImplementation implementation)
        {
            TPSViolation_MinSpacing tObjectWrapper = TPSViolation_MinSpacing.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_CompBodyClrncWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_CompBodyClrncImplementation implementation)
        {
            TPSViolation_CompBodyClrnc tObjectWrapper = TPSViolation_CompBodyClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_BoardEdgeClrncWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_BoardEdgeClrncImplementation implementation)
        {
            TPSViolation_BoardEdgeClrnc tObjectWrapper = TPSViolation_BoardEdgeClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_PadHoleClrncWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_PadHoleClrncImplementation implementation)
        {
            TPSViolation_PadHoleClrnc tObjectWrapper = TPSViolation_PadHoleClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTPSViolation_ViaHoleClrncWrapper(Melnotro.PCBDataModel.Interfaces.TestpointViolation_intf.ITPSViolation_ViaHoleClrncImplementation implementation)
        {
            TPSViolation_ViaHoleClrnc tObjectWrapper = TPSViolation_ViaHoleClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePermittedLayersViolationWrapper(Melnotro.PCBDataModel.Interfaces.PermittedLayersViolation_intf.IPermittedLayersViolationImplementation implementation)
        {
            PermittedLayersViolation tObjectWrapper = PermittedLayersViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingLayersViolationWrapper(Melnotro.PCBDataModel.Interfaces.RoutingLayersViolation_intf.IRoutingLayersViolationImplementation implementation)
        {
            RoutingLayersViolation tObjectWrapper = RoutingLayersViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateHoleToHoleViolationWrapper(Melnotro.PCBDataModel.Interfaces.HoleToHoleViolation_intf.IHoleToHoleViolationImplementation implementation)
        {
            HoleToHoleViolation tObjectWrapper = HoleToHoleViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinimumAnnularRingViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation implementation)
        {
            MinimumAnnularRingViolation tObjectWrapper = MinimumAnnularRingViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinSolderMaskSliverViolationWrapper(Melnotro.PCBDataModel.Interfaces.MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation implementation)
        {
            MinSolderMaskSliverViolation tObjectWrapper = MinSolderMaskSliverViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSilkToSolderMaskClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.SilkToSolderMaskClearanceViolation_intf.ISilkToSolderMaskClearanceViolationImplementation implementation)
        {
            SilkToSolderMaskClearanceViolation tObjectWrapper = SilkToSolderMaskClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDToCornerViolationWrapper(Melnotro.PCBDataModel.Interfaces.SMDToCornerViolation_intf.ISMDToCornerViolationImplementation implementation)
        {
            SMDToCornerViolation tObjectWrapper = SMDToCornerViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWirebondMarginViolationWrapper(Melnotro.PCBDataModel.Interfaces.WirebondMarginViolation_intf.IWirebondMarginViolationImplementation implementation)
        {
            WirebondMarginViolation tObjectWrapper = WirebondMarginViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWirebondWireToWireViolationWrapper(Melnotro.PCBDataModel.Interfaces.WirebondWireToWireViolation_intf.IWirebondWireToWireViolationImplementation implementation)
        {
            WirebondWireToWireViolation tObjectWrapper = WirebondWireToWireViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateZAxisClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.ZAxisClearanceViolation_intf.IZAxisClearanceViolationImplementation implementation)
        {
            ZAxisClearanceViolation tObjectWrapper = ZAxisClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateUnconnectedPinViolationWrapper(Melnotro.PCBDataModel.Interfaces.UnconnectedPinViolation_intf.IUnconnectedPinViolationImplementation implementation)
        {
            UnconnectedPinViolation tObjectWrapper = UnconnectedPinViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAcuteAngleViolationWrapper(Melnotro.PCBDataModel.Interfaces.AcuteAngleViolation_intf.IAcuteAngleViolationImplementation implementation)
        {
            AcuteAngleViolation tObjectWrapper = AcuteAngleViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBackdrillViolationWrapper(Melnotro.PCBDataModel.Interfaces.BackdrillViolation_intf.IBackdrillViolationImplementation implementation)
        {
            BackdrillViolation tObjectWrapper = BackdrillViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardOutlineClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation implementation)
        {
            BoardOutlineClearanceViolation tObjectWrapper = BoardOutlineClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCreepageViolationWrapper(Melnotro.PCBDataModel.Interfaces.CreepageViolation_intf.ICreepageViolationImplementation implementation)
        {
            CreepageViolation tObjectWrapper = CreepageViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinComponentHeightViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation implementation)
        {
            MaxMinComponentHeightViolation tObjectWrapper = MaxMinComponentHeightViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateReturnPathViolationWrapper(Melnotro.PCBDataModel.Interfaces.ReturnPathViolation_intf.IReturnPathViolationImplementation implementation)
        {
            ReturnPathViolation tObjectWrapper = ReturnPathViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingTopologyViolationWrapper(Melnotro.PCBDataModel.Interfaces.RoutingTopologyViolation_intf.IRoutingTopologyViolationImplementation implementation)
        {
            RoutingTopologyViolation tObjectWrapper = RoutingTopologyViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingViaStyleViolationWrapper(Melnotro.PCBDataModel.Interfaces.RoutingViaStyleViolation_intf.IRoutingViaStyleViolationImplementation implementation)
        {
            RoutingViaStyleViolation tObjectWrapper = RoutingViaStyleViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateShortCircuitViolationWrapper(Melnotro.PCBDataModel.Interfaces.ShortCircuitViolation_intf.IShortCircuitViolationImplementation implementation)
        {
            ShortCircuitViolation tObjectWrapper = ShortCircuitViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDPADEntryViolationWrapper(Melnotro.PCBDataModel.Interfaces.SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation implementation)
        {
            SMDPADEntryViolation tObjectWrapper = SMDPADEntryViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDaisyChainStubViolationWrapper(Melnotro.PCBDataModel.Interfaces.DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation implementation)
        {
            DaisyChainStubViolation tObjectWrapper = DaisyChainStubViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerPairsViolationWrapper(Melnotro.PCBDataModel.Interfaces.LayerPairsViolation_intf.ILayerPairsViolationImplementation implementation)
        {
            LayerPairsViolation tObjectWrapper = LayerPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaLayerPairsViolationWrapper(Melnotro.PCBDataModel.Interfaces.LayerPairsViolation_intf.IViaLayerPairsViolationImplementation implementation)
        {
            ViaLayerPairsViolation tObjectWrapper = ViaLayerPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePadLayerPairsViolationWrapper(Melnotro.PCBDataModel.Interfaces.LayerPairsViolation_intf.IPadLayerPairsViolationImplementation implementation)
        {
            PadLayerPairsViolation tObjectWrapper = PadLayerPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinHoleSizeViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation implementation)
        {
            MaxMinHoleSizeViolation tObjectWrapper = MaxMinHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinViaHoleSizeViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation implementation)
        {
            MaxMinViaHoleSizeViolation tObjectWrapper = MaxMinViaHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinPadSlotHeightViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation implementation)
        {
            MaxMinPadSlotHeightViolation tObjectWrapper = MaxMinPadSlotHeightViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinPadSlotWidthViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation implementation)
        {
            MaxMinPadSlotWidthViolation tObjectWrapper = MaxMinPadSlotWidthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinPadRndHoleSizeViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation implementation)
        {
            MaxMinPadRndHoleSizeViolation tObjectWrapper = MaxMinPadRndHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinPadSqHoleSizeViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation implementation)
        {
            MaxMinPadSqHoleSizeViolation tObjectWrapper = MaxMinPadSqHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinCounterHoleSizeViolationWrapper(Melnotro.PCBDataModel.Interfaces.MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation implementation)
        {
            MaxMinCounterHoleSizeViolation tObjectWrapper = MaxMinCounterHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateParallelSegmentViolationWrapper(Melnotro.PCBDataModel.Interfaces.ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation implementation)
        {
            ParallelSegmentViolation tObjectWrapper = ParallelSegmentViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateEmptyParallelSegmentViolationWrapper(Melnotro.PCBDataModel.Interfaces.ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation implementation)
        {
            EmptyParallelSegmentViolation tObjectWrapper = EmptyParallelSegmentViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDiffPairsViolationWrapper(Melnotro.PCBDataModel.Interfaces.DifferentialPairsViolation_intf.IDiffPairsViolationImplementation implementation)
        {
            DiffPairsViolation tObjectWrapper = DiffPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSilkToSilkClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.SilkToSilkClearanceViolation_intf.ISilkToSilkClearanceViolationImplementation implementation)
        {
            SilkToSilkClearanceViolation tObjectWrapper = SilkToSilkClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSilkToBoardRegionClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.SilkToSilkClearanceViolation_intf.ISilkToBoardRegionClearanceViolationImplementation implementation)
        {
            SilkToBoardRegionClearanceViolation tObjectWrapper = SilkToBoardRegionClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDNeckDownViolationWrapper(Melnotro.PCBDataModel.Interfaces.SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation implementation)
        {
            SMDNeckDownViolation tObjectWrapper = SMDNeckDownViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDToPlaneViolationWrapper(Melnotro.PCBDataModel.Interfaces.SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation implementation)
        {
            SMDToPlaneViolation tObjectWrapper = SMDToPlaneViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaUnderSMDViolationWrapper(Melnotro.PCBDataModel.Interfaces.ViaUnderSMDViolation_intf.IViaUnderSMDViolationImplementation implementation)
        {
            ViaUnderSMDViolation tObjectWrapper = ViaUnderSMDViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePadUnderSMDViolationWrapper(Melnotro.PCBDataModel.Interfaces.ViaUnderSMDViolation_intf.IPadUnderSMDViolationImplementation implementation)
        {
            PadUnderSMDViolation tObjectWrapper = PadUnderSMDViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDisconnectedSubnetsViolationWrapper(Melnotro.PCBDataModel.Interfaces.BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation implementation)
        {
            DisconnectedSubnetsViolation tObjectWrapper = DisconnectedSubnetsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateUnplatedPadViolationWrapper(Melnotro.PCBDataModel.Interfaces.BrokenNetViolation_intf.IUnplatedPadViolationImplementation implementation)
        {
            UnplatedPadViolation tObjectWrapper = UnplatedPadViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBrokenSplitPlaneViolationWrapper(Melnotro.PCBDataModel.Interfaces.BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation implementation)
        {
            BrokenSplitPlaneViolation tObjectWrapper = BrokenSplitPlaneViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDeadCopperSplitPlaneViolationWrapper(Melnotro.PCBDataModel.Interfaces.BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation implementation)
        {
            DeadCopperSplitPlaneViolation tObjectWrapper = DeadCopperSplitPlaneViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateComponentClearanceViolationWrapper(Melnotro.PCBDataModel.Interfaces.ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation implementation)
        {
            ComponentClearanceViolation tObjectWrapper = ComponentClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateComponentClearance1ViolationWrapper(Melnotro.PCBDataModel.Interfaces.ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation implementation)
        {
            ComponentClearance1Violation tObjectWrapper = ComponentClearance1Violation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_FlightTimeFallEdgeViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_FlightTimeFallingEdgeViolation_intf.ISI_FlightTimeFallEdgeViolationImplementation implementation)
        {
            SI_FlightTimeFallEdgeViolation tObjectWrapper = SI_FlightTimeFallEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_FlightTimeRiseEdgeViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation implementation)
        {
            SI_FlightTimeRiseEdgeViolation tObjectWrapper = SI_FlightTimeRiseEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSI_MaxSlopeFallEdgeViolationWrapper(Melnotro.PCBDataModel.Interfaces.SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation implementation)
        {
            SI_MaxSlopeFallEdgeViolation tObjectWrapper = SI_MaxSlopeFallEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerObjectWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ILayerObjectImplementation implementation)
        {
            LayerObject tObjectWrapper = LayerObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePhysicalLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IPhysicalLayerImplementation implementation)
        {
            PhysicalLayer tObjectWrapper = PhysicalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMechanicalLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IMechanicalLayerImplementation implementation)
        {
            MechanicalLayer tObjectWrapper = MechanicalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCoverlayOutlineLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ICoverlayOutlineLayerImplementation implementation)
        {
            CoverlayOutlineLayer tObjectWrapper = CoverlayOutlineLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDielectricLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IDielectricLayerImplementation implementation)
        {
            DielectricLayer tObjectWrapper = DielectricLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSolderMaskLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ISolderMaskLayerImplementation implementation)
        {
            SolderMaskLayer tObjectWrapper = SolderMaskLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateOverlayLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IOverlayLayerImplementation implementation)
        {
            OverlayLayer tObjectWrapper = OverlayLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePasteMaskLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IPasteMaskLayerImplementation implementation)
        {
            PasteMaskLayer tObjectWrapper = PasteMaskLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateElectricalLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IElectricalLayerImplementation implementation)
        {
            ElectricalLayer tObjectWrapper = ElectricalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateInternalPlaneWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IInternalPlaneImplementation implementation)
        {
            InternalPlane tObjectWrapper = InternalPlane.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSignalLayerWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ISignalLayerImplementation implementation)
        {
            SignalLayer tObjectWrapper = SignalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDrillLayerPairSubstacksWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IDrillLayerPairSubstacksImplementation implementation)
        {
            DrillLayerPairSubstacks tObjectWrapper = DrillLayerPairSubstacks.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDrillLayerPairWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IDrillLayerPairImplementation implementation)
        {
            DrillLayerPair tObjectWrapper = DrillLayerPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCounterHoleDrillWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ICounterHoleDrillImplementation implementation)
        {
            CounterHoleDrill tObjectWrapper = CounterHoleDrill.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerPairListWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ILayerPairListImplementation implementation)
        {
            LayerPairList tObjectWrapper = LayerPairList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMechanicalLayerPairsWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IMechanicalLayerPairsImplementation implementation)
        {
            MechanicalLayerPairs tObjectWrapper = MechanicalLayerPairs.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateImpedanceProfileWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IImpedanceProfileImplementation implementation)
        {
            ImpedanceProfile tObjectWrapper = ImpedanceProfile.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTraceImpedanceWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ITraceImpedanceImplementation implementation)
        {
            TraceImpedance tObjectWrapper = TraceImpedance.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerStackWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.ILayerStackImplementation implementation)
        {
            LayerStack tObjectWrapper = LayerStack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardLayerStackWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IBoardLayerStackImplementation implementation)
        {
            BoardLayerStack tObjectWrapper = BoardLayerStack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMasterLayerStackWrapper(Melnotro.PCBDataModel.Interfaces.LayerObj_intf.IMasterLayerStackImplementation implementation)
        {
            MasterLayerStack tObjectWrapper = MasterLayerStack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCompWrapper(Melnotro.PCBDataModel.Interfaces.Compobj_intf.ICompImplementation implementation)
        {
            Comp tObjectWrapper = Comp.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateNetWrapper(Melnotro.PCBDataModel.Interfaces.Netobj_intf.INetImplementation implementation)
        {
            Net tObjectWrapper = Net.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCalculatedPadFieldsWrapper(Melnotro.PCBDataModel.Interfaces.Padobj_intf.ICalculatedPadFieldsImplementation implementation)
        {
            CalculatedPadFields tObjectWrapper = CalculatedPadFields.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePadWrapper(Melnotro.PCBDataModel.Interfaces.Padobj_intf.IPadImplementation implementation)
        {
            Pad tObjectWrapper = Pad.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaWrapper(Melnotro.PCBDataModel.Interfaces.Viaobj_intf.IViaImplementation implementation)
        {
            Via tObjectWrapper = Via.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaStyleParamsWrapper(Melnotro.PCBDataModel.Interfaces.ViaStyleParams_intf.IViaStyleParamsImplementation implementation)
        {
            ViaStyleParams tObjectWrapper = ViaStyleParams.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModelWrapper(Melnotro.PCBDataModel.Interfaces.Model_intf.IModelImplementation implementation)
        {
            Model tObjectWrapper = Model.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModelGenericWrapper(Melnotro.PCBDataModel.Interfaces.Model_intf.IModelGenericImplementation implementation)
        {
            ModelGeneric tObjectWrapper = ModelGeneric.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModelExtrudedWrapper(Melnotro.PCBDataModel.Interfaces.Model_intf.IModelExtrudedImplementation implementation)
        {
            ModelExtruded tObjectWrapper = ModelExtruded.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModelCylinderWrapper(Melnotro.PCBDataModel.Interfaces.Model_intf.IModelCylinderImplementation implementation)
        {
            ModelCylinder tObjectWrapper = ModelCylinder.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModelSphereWrapper(Melnotro.PCBDataModel.Interfaces.Model_intf.IModelSphereImplementation implementation)
        {
            ModelSphere tObjectWrapper = ModelSphere.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRealModelWrapper(Melnotro.PCBDataModel.Interfaces.Model_intf.IRealModelImplementation implementation)
        {
            RealModel tObjectWrapper = RealModel.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePolygonalShapeWrapper(Melnotro.PCBDataModel.Interfaces.PolygonalShapeObj_intf.IPolygonalShapeImplementation implementation)
        {
            PolygonalShape tObjectWrapper = PolygonalShape.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCustomShapeDonutParametersWrapper(Melnotro.PCBDataModel.Interfaces.CustomShapeDonutParameters_intf.ICustomShapeDonutParametersImplementation implementation)
        {
            CustomShapeDonutParameters tObjectWrapper = CustomShapeDonutParameters.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCustomShapeInfoWrapper(Melnotro.PCBDataModel.Interfaces.CustomShapeInfo_intf.ICustomShapeInfoImplementation implementation)
        {
            CustomShapeInfo tObjectWrapper = CustomShapeInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCustomShapeRectParametersWrapper(Melnotro.PCBDataModel.Interfaces.CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation implementation)
        {
            CustomShapeRectParameters tObjectWrapper = CustomShapeRectParameters.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAbstractTunableSegmentListWrapper(Melnotro.PCBDataModel.Interfaces.AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation implementation)
        {
            AbstractTunableSegmentList tObjectWrapper = AbstractTunableSegmentList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAccordionObjectWrapper(Melnotro.PCBDataModel.Interfaces.AccordionObject_intf.IAccordionObjectImplementation implementation)
        {
            AccordionObject tObjectWrapper = AccordionObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAccordionNetSignalCalculatorWrapper(Melnotro.PCBDataModel.Interfaces.AccordionObject_intf.IAccordionNetSignalCalculatorImplementation implementation)
        {
            AccordionNetSignalCalculator tObjectWrapper = AccordionNetSignalCalculator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAccordionObjectDiffPairWrapper(Melnotro.PCBDataModel.Interfaces.AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation implementation)
        {
            AccordionObjectDiffPair tObjectWrapper = AccordionObjectDiffPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFakeAccordionWrapper(Melnotro.PCBDataModel.Interfaces.FakeAccordion_intf.IFakeAccordionImplementation implementation)
        {
            FakeAccordion tObjectWrapper = FakeAccordion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSmartUnionObjectWrapper(Melnotro.PCBDataModel.Interfaces.SmartUnionObject_intf.ISmartUnionObjectImplementation implementation)
        {
            SmartUnionObject tObjectWrapper = SmartUnionObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMoveableSmartUnionObjectWrapper(Melnotro.PCBDataModel.Interfaces.SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation implementation)
        {
            MoveableSmartUnionObject tObjectWrapper = MoveableSmartUnionObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTunableDiffSegmentListWrapper(Melnotro.PCBDataModel.Interfaces.AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation implementation)
        {
            TunableDiffSegmentList tObjectWrapper = TunableDiffSegmentList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTunableDiffTrackSegmentWrapper(Melnotro.PCBDataModel.Interfaces.AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation implementation)
        {
            TunableDiffTrackSegment tObjectWrapper = TunableDiffTrackSegment.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSmartUnionCustomTableColumnsWrapper(Melnotro.PCBDataModel.Interfaces.SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation implementation)
        {
            SmartUnionCustomTableColumns tObjectWrapper = SmartUnionCustomTableColumns.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSmartUnionCustomTableColumnWrapper(Melnotro.PCBDataModel.Interfaces.SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation implementation)
        {
            SmartUnionCustomTableColumn tObjectWrapper = SmartUnionCustomTableColumn.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSmartUnionCustomTableObjectWrapper(Melnotro.PCBDataModel.Interfaces.SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation implementation)
        {
            SmartUnionCustomTableObject tObjectWrapper = SmartUnionCustomTableObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDrillTableWrapper(Melnotro.PCBDataModel.Interfaces.DrillTableObject_intf.IDrillTableImplementation implementation)
        {
            DrillTable tObjectWrapper = DrillTable.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDrillTableColumnsWrapper(Melnotro.PCBDataModel.Interfaces.DrillTableObject_intf.IDrillTableColumnsImplementation implementation)
        {
            DrillTableColumns tObjectWrapper = DrillTableColumns.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDrillTableColumnWrapper(Melnotro.PCBDataModel.Interfaces.DrillTableObject_intf.IDrillTableColumnImplementation implementation)
        {
            DrillTableColumn tObjectWrapper = DrillTableColumn.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTunableTrackSegmentWrapper(Melnotro.PCBDataModel.Interfaces.AccordionTunableObject_intf.ITunableTrackSegmentImplementation implementation)
        {
            TunableTrackSegment tObjectWrapper = TunableTrackSegment.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTunableSegmentListWrapper(Melnotro.PCBDataModel.Interfaces.AccordionTunableObject_intf.ITunableSegmentListImplementation implementation)
        {
            TunableSegmentList tObjectWrapper = TunableSegmentList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerStackTableWrapper(Melnotro.PCBDataModel.Interfaces.LayerStackTableObject_intf.ILayerStackTableImplementation implementation)
        {
            LayerStackTable tObjectWrapper = LayerStackTable.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerStackTableColumnWrapper(Melnotro.PCBDataModel.Interfaces.LayerStackTableObject_intf.ILayerStackTableColumnImplementation implementation)
        {
            LayerStackTableColumn tObjectWrapper = LayerStackTableColumn.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerStackTableColumnsWrapper(Melnotro.PCBDataModel.Interfaces.LayerStackTableObject_intf.ILayerStackTableColumnsImplementation implementation)
        {
            LayerStackTableColumns tObjectWrapper = LayerStackTableColumns.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateReuseBlockWrapper(Melnotro.PCBDataModel.Interfaces.ReuseBlock_intf.IReuseBlockImplementation implementation)
        {
            ReuseBlock tObjectWrapper = ReuseBlock.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateReuseBlockManagerWrapper(Melnotro.PCBDataModel.Interfaces.ReuseBlock_intf.IReuseBlockManagerImplementation implementation)
        {
            ReuseBlockManager tObjectWrapper = ReuseBlockManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateReuseBlockUnionMapperWrapper(Melnotro.PCBDataModel.Interfaces.ReuseBlock_intf.IReuseBlockUnionMapperImplementation implementation)
        {
            ReuseBlockUnionMapper tObjectWrapper = ReuseBlockUnionMapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateReuseBlockSnippetWrapper(Melnotro.PCBDataModel.Interfaces.ReuseBlock_intf.IReuseBlockSnippetImplementation implementation)
        {
            ReuseBlockSnippet tObjectWrapper = ReuseBlockSnippet.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMultilineTextWrapper(Melnotro.PCBDataModel.Interfaces.MultilineTextObject_intf.IMultilineTextImplementation implementation)
        {
            MultilineText tObjectWrapper = MultilineText.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateOLEMetaDataObjectWrapper(Melnotro.PCBDataModel.Interfaces.MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation implementation)
        {
            OLEMetaDataObject tObjectWrapper = OLEMetaDataObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaShieldingSUWrapper(Melnotro.PCBDataModel.Interfaces.ViaShielding_intf.IViaShieldingSUImplementation implementation)
        {
            ViaShieldingSU tObjectWrapper = ViaShieldingSU.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaStitchingSUWrapper(Melnotro.PCBDataModel.Interfaces.ViaStitching_intf.IViaStitchingSUImplementation implementation)
        {
            ViaStitchingSU tObjectWrapper = ViaStitchingSU.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRectangleToolWrapper(Melnotro.PCBDataModel.Interfaces.RectangleToolObject_intf.IRectangleToolImplementation implementation)
        {
            RectangleTool tObjectWrapper = RectangleTool.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaShieldingOptionsWrapper(Melnotro.PCBDataModel.Interfaces.ViaShielding_Options_intf.IViaShieldingOptionsImplementation implementation)
        {
            ViaShieldingOptions tObjectWrapper = ViaShieldingOptions.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaStitchFloodOptionsWrapper(Melnotro.PCBDataModel.Interfaces.ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation implementation)
        {
            ViaStitchFloodOptions tObjectWrapper = ViaStitchFloodOptions.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateShortCircuitConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation implementation)
        {
            ShortCircuitConstraint tObjectWrapper = ShortCircuitConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinWidthConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxMinWidth_intf.IMaxMinWidthConstraintImplementation implementation)
        {
            MaxMinWidthConstraint tObjectWrapper = MaxMinWidthConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateComponentClearanceConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation implementation)
        {
            ComponentClearanceConstraint tObjectWrapper = ComponentClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMatchedNetLengthsConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation implementation)
        {
            MatchedNetLengthsConstraint tObjectWrapper = MatchedNetLengthsConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingTopologyRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation implementation)
        {
            RoutingTopologyRule tObjectWrapper = RoutingTopologyRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingViaStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation implementation)
        {
            RoutingViaStyleRule tObjectWrapper = RoutingViaStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePowerPlaneConnectStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation implementation)
        {
            PowerPlaneConnectStyleRule tObjectWrapper = PowerPlaneConnectStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePowerPlaneClearanceRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation implementation)
        {
            PowerPlaneClearanceRule tObjectWrapper = PowerPlaneClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePasteMaskExpansionRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation implementation)
        {
            PasteMaskExpansionRule tObjectWrapper = PasteMaskExpansionRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSolderMaskExpansionRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation implementation)
        {
            SolderMaskExpansionRule tObjectWrapper = SolderMaskExpansionRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePolygonConnectStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation implementation)
        {
            PolygonConnectStyleRule tObjectWrapper = PolygonConnectStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The doubled "WrapperWrapper" in the name is intended: the wrapped type is itself called
        /// ClearanceRuleWrapper. Renaming the method would break the interface contract. The same
        /// applies to the other ...WrapperWrapper methods.
        /// </summary>
        public object CreateClearanceRuleWrapperWrapper(Melnotro.PCBDataModel.Interfaces.ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation implementation)
        {
            ClearanceRuleWrapper tObjectWrapper = ClearanceRuleWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFanoutControlRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_FanoutControl_intf.IFanoutControlRuleImplementation implementation)
        {
            FanoutControlRule tObjectWrapper = FanoutControlRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinLengthConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation implementation)
        {
            MaxMinLengthConstraint tObjectWrapper = MaxMinLengthConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateConfinementRegionWrapper(Melnotro.PCBDataModel.Interfaces.Rule_Confinement_intf.IConfinementRegionImplementation implementation)
        {
            ConfinementRegion tObjectWrapper = ConfinementRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateConfinementConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_Confinement_intf.IConfinementConstraintImplementation implementation)
        {
            ConfinementConstraint tObjectWrapper = ConfinementConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBrokenNetRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_BrokenNet_intf.IBrokenNetRuleImplementation implementation)
        {
            BrokenNetRule tObjectWrapper = BrokenNetRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateComponentRotationsRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation implementation)
        {
            ComponentRotationsRule tObjectWrapper = ComponentRotationsRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleFlightTime_RisingEdgeWrapper(Melnotro.PCBDataModel.Interfaces.Rule_FlightTimeRisingEdge_intf.IRuleFlightTime_RisingEdgeImplementation implementation)
        {
            RuleFlightTime_RisingEdge tObjectWrapper = RuleFlightTime_RisingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinHoleSizeConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation implementation)
        {
            MaxMinHoleSizeConstraint tObjectWrapper = MaxMinHoleSizeConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleMaxSignalBaseValueWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxSignalBaseValue_intf.IRuleMaxSignalBaseValueImplementation implementation)
        {
            RuleMaxSignalBaseValue tObjectWrapper = RuleMaxSignalBaseValue.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxUndershootFallWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxUndershootFall_intf.IMaxUndershootFallImplementation implementation)
        {
            MaxUndershootFall tObjectWrapper = MaxUndershootFall.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinimumSolderMaskSliverRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MinimumSolderMaskSliver_intf.IMinimumSolderMaskSliverRuleImplementation implementation)
        {
            MinimumSolderMaskSliverRule tObjectWrapper = MinimumSolderMaskSliverRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateNetsToIgnoreRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation implementation)
        {
            NetsToIgnoreRule tObjectWrapper = NetsToIgnoreRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAcuteAngleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_AcuteAngle_intf.IAcuteAngleImplementation implementation)
        {
            AcuteAngle tObjectWrapper = AcuteAngle.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBackDrillingRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_BackDrilling_intf.IBackDrillingRuleImplementation implementation)
        {
            BackDrillingRule tObjectWrapper = BackDrillingRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePermittedLayersRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation implementation)
        {
            PermittedLayersRule tObjectWrapper = PermittedLayersRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingPriorityRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation implementation)
        {
            RoutingPriorityRule tObjectWrapper = RoutingPriorityRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDToCornerConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation implementation)
        {
            SMDToCornerConstraint tObjectWrapper = SMDToCornerConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateHoleToHoleClearanceConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation implementation)
        {
            HoleToHoleClearanceConstraint tObjectWrapper = HoleToHoleClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMinimumAnnularRingWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MinimumAnnularRing_intf.IMinimumAnnularRingImplementation implementation)
        {
            MinimumAnnularRing tObjectWrapper = MinimumAnnularRing.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSilkToSolderMaskClearanceRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation implementation)
        {
            SilkToSolderMaskClearanceRule tObjectWrapper = SilkToSolderMaskClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDNeckDownConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation implementation)
        {
            SMDNeckDownConstraint tObjectWrapper = SMDNeckDownConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDToPlaneConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation implementation)
        {
            SMDToPlaneConstraint tObjectWrapper = SMDToPlaneConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCreepageRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_Creepage_intf.ICreepageRuleImplementation implementation)
        {
            CreepageRule tObjectWrapper = CreepageRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxMinHeightConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation implementation)
        {
            MaxMinHeightConstraint tObjectWrapper = MaxMinHeightConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateParallelSegmentConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation implementation)
        {
            ParallelSegmentConstraint tObjectWrapper = ParallelSegmentConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingNeckDownRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation implementation)
        {
            RoutingNeckDownRule tObjectWrapper = RoutingNeckDownRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSilkToSilkClearanceRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation implementation)
        {
            SilkToSilkClearanceRule tObjectWrapper = SilkToSilkClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaximumViaCountRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation implementation)
        {
            MaximumViaCountRule tObjectWrapper = MaximumViaCountRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSMDPADEntryConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation implementation)
        {
            SMDPADEntryConstraint tObjectWrapper = SMDPADEntryConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViasUnderSMDConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ViasUnderSMD_intf.IViasUnderSMDConstraintImplementation implementation)
        {
            ViasUnderSMDConstraint tObjectWrapper = ViasUnderSMDConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWirebondRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_Wirebond_intf.IWirebondRuleImplementation implementation)
        {
            WirebondRule tObjectWrapper = WirebondRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateZAxisClearanceRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ZAxisClearance_intf.IZAxisClearanceRuleImplementation implementation)
        {
            ZAxisClearanceRule tObjectWrapper = ZAxisClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleMaxMinImpedanceWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation implementation)
        {
            RuleMaxMinImpedance tObjectWrapper = RuleMaxMinImpedance.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxOvershootFallWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxOvershootFall_intf.IMaxOvershootFallImplementation implementation)
        {
            MaxOvershootFall tObjectWrapper = MaxOvershootFall.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleMaxSlopeFallingEdgeWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxSlopeFallingEdge_intf.IRuleMaxSlopeFallingEdgeImplementation implementation)
        {
            RuleMaxSlopeFallingEdge tObjectWrapper = RuleMaxSlopeFallingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxUndershootRiseWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxUndershootRise_intf.IMaxUndershootRiseImplementation implementation)
        {
            MaxUndershootRise tObjectWrapper = MaxUndershootRise.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleMinSignalTopValueWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MinSignalTopValue_intf.IRuleMinSignalTopValueImplementation implementation)
        {
            RuleMinSignalTopValue tObjectWrapper = RuleMinSignalTopValue.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDaisyChainStubLengthConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation implementation)
        {
            DaisyChainStubLengthConstraint tObjectWrapper = DaisyChainStubLengthConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingCornerStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation implementation)
        {
            RoutingCornerStyleRule tObjectWrapper = RoutingCornerStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSignalStimulusWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SignalStimulus_intf.ISignalStimulusImplementation implementation)
        {
            SignalStimulus tObjectWrapper = SignalStimulus.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleSupplyNetsWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SupplyNets_intf.IRuleSupplyNetsImplementation implementation)
        {
            RuleSupplyNets tObjectWrapper = RuleSupplyNets.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateUnConnectedPinRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_UnconnectedPin_intf.IUnConnectedPinRuleImplementation implementation)
        {
            UnConnectedPinRule tObjectWrapper = UnConnectedPinRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleFlightTime_FallingEdgeWrapper(Melnotro.PCBDataModel.Interfaces.Rule_FlightTimeFallingEdge_intf.IRuleFlightTime_FallingEdgeImplementation implementation)
        {
            RuleFlightTime_FallingEdge tObjectWrapper = RuleFlightTime_FallingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerPairsRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_LayerPairs_intf.ILayerPairsRuleImplementation implementation)
        {
            LayerPairsRule tObjectWrapper = LayerPairsRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaxOvershootRiseWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxOvershootRise_intf.IMaxOvershootRiseImplementation implementation)
        {
            MaxOvershootRise tObjectWrapper = MaxOvershootRise.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRuleMaxSlopeRisingEdgeWrapper(Melnotro.PCBDataModel.Interfaces.Rule_MaxSlopeRisingEdge_intf.IRuleMaxSlopeRisingEdgeImplementation implementation)
        {
            RuleMaxSlopeRisingEdge tObjectWrapper = RuleMaxSlopeRisingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCheckNetAntennaeRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation implementation)
        {
            CheckNetAntennaeRule tObjectWrapper = CheckNetAntennaeRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateReturnPathRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ReturnPath_intf.IReturnPathRuleImplementation implementation)
        {
            ReturnPathRule tObjectWrapper = ReturnPathRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRoutingLayersRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation implementation)
        {
            RoutingLayersRule tObjectWrapper = RoutingLayersRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSilkToBoardRegionClearanceRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation implementation)
        {
            SilkToBoardRegionClearanceRule tObjectWrapper = SilkToBoardRegionClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateModifiedPolygonRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_UnpouredPolygon_intf.IModifiedPolygonRuleImplementation implementation)
        {
            ModifiedPolygonRule tObjectWrapper = ModifiedPolygonRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDifferentialPairsRoutingRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_DifferentialPairs_intf.IDifferentialPairsRoutingRuleImplementation implementation)
        {
            DifferentialPairsRoutingRule tObjectWrapper = DifferentialPairsRoutingRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateClearanceConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_Clearance_intf.IClearanceConstraintImplementation implementation)
        {
            ClearanceConstraint tObjectWrapper = ClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardOutlineClearanceConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation implementation)
        {
            BoardOutlineClearanceConstraint tObjectWrapper = BoardOutlineClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateClearanceGapByLayerConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation implementation)
        {
            ClearanceGapByLayerConstraint tObjectWrapper = ClearanceGapByLayerConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateClearanceMatrixConstraintWrapper(Melnotro.PCBDataModel.Interfaces.Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation implementation)
        {
            ClearanceMatrixConstraint tObjectWrapper = ClearanceMatrixConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTestPointUsageWrapper(Melnotro.PCBDataModel.Interfaces.Rule_TestPointUsage_intf.ITestPointUsageImplementation implementation)
        {
            TestPointUsage tObjectWrapper = TestPointUsage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAssyTestPointUsageWrapper(Melnotro.PCBDataModel.Interfaces.Rule_TestPointUsage_intf.IAssyTestPointUsageImplementation implementation)
        {
            AssyTestPointUsage tObjectWrapper = AssyTestPointUsage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTestPointStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_TestpointStyle_intf.ITestPointStyleRuleImplementation implementation)
        {
            TestPointStyleRule tObjectWrapper = TestPointStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAssyTestPointStyleRuleWrapper(Melnotro.PCBDataModel.Interfaces.Rule_TestpointStyle_intf.IAssyTestPointStyleRuleImplementation implementation)
        {
            AssyTestPointStyleRule tObjectWrapper = AssyTestPointStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateClearanceMatrixInfrastructureWrapper(Melnotro.PCBDataModel.Interfaces.ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation implementation)
        {
            ClearanceMatrixInfrastructure tObjectWrapper = ClearanceMatrixInfrastructure.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSameClearanceMatrixInfrastructureWrapper(Melnotro.PCBDataModel.Interfaces.ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation implementation)
        {
            SameClearanceMatrixInfrastructure tObjectWrapper = SameClearanceMatrixInfrastructure.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWirebondWrapper(Melnotro.PCBDataModel.Interfaces.WirebondObj_intf.IWirebondImplementation implementation)
        {
            Wirebond tObjectWrapper = Wirebond.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWirebondTemplateWrapper(Melnotro.PCBDataModel.Interfaces.WirebondTemplate_intf.IWirebondTemplateImplementation implementation)
        {
            WirebondTemplate tObjectWrapper = WirebondTemplate.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateWireLoopJedecWrapper(Melnotro.PCBDataModel.Interfaces.WireLoopJedec_intf.IWireLoopJedecImplementation implementation)
        {
            WireLoopJedec tObjectWrapper = WireLoopJedec.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBucketListContainerWrapper(Melnotro.PCBDataModel.Interfaces.BucketListContainer_intf.IBucketListContainerImplementation implementation)
        {
            BucketListContainer tObjectWrapper = BucketListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBucketListContainerIteratorWrapper(Melnotro.PCBDataModel.Interfaces.BucketListContainer_intf.IBucketListContainerIteratorImplementation implementation)
        {
            BucketListContainerIterator tObjectWrapper = BucketListContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFTreeContainerWrapper(Melnotro.PCBDataModel.Interfaces.FTreeContainer_intf.IFTreeContainerImplementation implementation)
        {
            FTreeContainer tObjectWrapper = FTreeContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFTreeContainerIteratorWrapper(Melnotro.PCBDataModel.Interfaces.FTreeContainer_intf.IFTreeContainerIteratorImplementation implementation)
        {
            FTreeContainerIterator tObjectWrapper = FTreeContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateListContainerWrapper(Melnotro.PCBDataModel.Interfaces.ListContainer_intf.IListContainerImplementation implementation)
        {
            ListContainer tObjectWrapper = ListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateListContainerIteratorWrapper(Melnotro.PCBDataModel.Interfaces.ListContainer_intf.IListContainerIteratorImplementation implementation)
        {
            ListContainerIterator tObjectWrapper = ListContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSortedListContainerWrapper(Melnotro.PCBDataModel.Interfaces.ListContainer_intf.ISortedListContainerImplementation implementation)
        {
            SortedListContainer tObjectWrapper = SortedListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBDMContainerIteratorWrapper and PCBDMSafeContainerWrapper are themselves wrapper
        /// types. The factory gives them one more wrapper layer, just like any other
        /// implementation.
        /// </summary>
        public object CreatePCBDMContainerIteratorWrapperWrapper(Melnotro.PCBDataModel.Interfaces.PCBDMSupport.SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation implementation)
        {
            PCBDMContainerIteratorWrapper tObjectWrapper = PCBDMContainerIteratorWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePCBDMSafeContainerWrapperWrapper(Melnotro.PCBDataModel.Interfaces.PCBDMSupport.SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation implementation)
        {
            PCBDMSafeContainerWrapper tObjectWrapper = PCBDMSafeContainerWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateStringListContainerWrapper(Melnotro.PCBDataModel.Interfaces.StringListContainer_intf.IStringListContainerImplementation implementation)
        {
            StringListContainer tObjectWrapper = StringListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateQuadTreeContainerWrapper(Melnotro.PCBDataModel.Interfaces.QuadTreeContainer_intf.IQuadTreeContainerImplementation implementation)
        {
            QuadTreeContainer tObjectWrapper = QuadTreeContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateQuadTreeContainerIteratorWrapper(Melnotro.PCBDataModel.Interfaces.QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation implementation)
        {
            QuadTreeContainerIterator tObjectWrapper = QuadTreeContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSTreeContainerWrapper(Melnotro.PCBDataModel.Interfaces.STreeContainer_intf.ISTreeContainerImplementation implementation)
        {
            STreeContainer tObjectWrapper = STreeContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSTreeContainerIteratorWrapper(Melnotro.PCBDataModel.Interfaces.STreeContainer_intf.ISTreeContainerIteratorImplementation implementation)
        {
            STreeContainerIterator tObjectWrapper = STreeContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateStringHashMapWrapper(Melnotro.PCBDataModel.Interfaces.ObjectClassHash_intf.IStringHashMapImplementation implementation)
        {
            StringHashMap tObjectWrapper = StringHashMap.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCustomLayerHashWrapperWrapper(Melnotro.PCBDataModel.Interfaces.LayerHashWrapper_intf.ICustomLayerHashWrapperImplementation implementation)
        {
            CustomLayerHashWrapper tObjectWrapper = CustomLayerHashWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerToCoordWrapperWrapper(Melnotro.PCBDataModel.Interfaces.LayerHashWrapper_intf.ILayerToCoordWrapperImplementation implementation)
        {
            LayerToCoordWrapper tObjectWrapper = LayerToCoordWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerToBooleanWrapperWrapper(Melnotro.PCBDataModel.Interfaces.LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation implementation)
        {
            LayerToBooleanWrapper tObjectWrapper = LayerToBooleanWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerToGPCPolygonWrapperWrapper(Melnotro.PCBDataModel.Interfaces.LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation implementation)
        {
            LayerToGPCPolygonWrapper tObjectWrapper = LayerToGPCPolygonWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerToLayerWrapperWrapper(Melnotro.PCBDataModel.Interfaces.LayerHashWrapper_intf.ILayerToLayerWrapperImplementation implementation)
        {
            LayerToLayerWrapper tObjectWrapper = LayerToLayerWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerToObjectWrapperWrapper(Melnotro.PCBDataModel.Interfaces.LayerHashWrapper_intf.ILayerToObjectWrapperImplementation implementation)
        {
            LayerToObjectWrapper tObjectWrapper = LayerToObjectWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePinPairsManagerWrapper(Melnotro.PCBDataModel.Interfaces.PinPairsManager_intf.IPinPairsManagerImplementation implementation)
        {
            PinPairsManager tObjectWrapper = PinPairsManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateTrivialUnionManagerWrapper(Melnotro.PCBDataModel.Interfaces.UnionManager_intf.ITrivialUnionManagerImplementation implementation)
        {
            TrivialUnionManager tObjectWrapper = TrivialUnionManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAdditionalBoardRoutingInformationWrapper(Melnotro.PCBDataModel.Interfaces.AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation implementation)
        {
            AdditionalBoardRoutingInformation tObjectWrapper = AdditionalBoardRoutingInformation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSmartUnionManagerWrapper(Melnotro.PCBDataModel.Interfaces.SmartUnionManager_intf.ISmartUnionManagerImplementation implementation)
        {
            SmartUnionManager tObjectWrapper = SmartUnionManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSimulationManagerWrapper(Melnotro.PCBDataModel.Interfaces.PCBSimulation_intf.ISimulationManagerImplementation implementation)
        {
            SimulationManager tObjectWrapper = SimulationManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardRegionsManagerWrapper(Melnotro.PCBDataModel.Interfaces.BoardRegionsManager_intf.IBoardRegionsManagerImplementation implementation)
        {
            BoardRegionsManager tObjectWrapper = BoardRegionsManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePcbDocumentSelectionFilterWrapper(Melnotro.PCBDataModel.Interfaces.TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation implementation)
        {
            PcbDocumentSelectionFilter tObjectWrapper = PcbDocumentSelectionFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePcbDocument3DSelectionFilterWrapper(Melnotro.PCBDataModel.Interfaces.TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation implementation)
        {
            PcbDocument3DSelectionFilter tObjectWrapper = PcbDocument3DSelectionFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePcbLibrarySelectionFilterWrapper(Melnotro.PCBDataModel.Interfaces.TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation implementation)
        {
            PcbLibrarySelectionFilter tObjectWrapper = PcbLibrarySelectionFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateGroupHighlightManagerWrapper(Melnotro.PCBDataModel.Interfaces.HighlightManager_intf.IGroupHighlightManagerImplementation implementation)
        {
            GroupHighlightManager tObjectWrapper = GroupHighlightManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSelectedObjectsWrapper(Melnotro.PCBDataModel.Interfaces.TSelectedObjectsClass_intf.ISelectedObjectsImplementation implementation)
        {
            SelectedObjects tObjectWrapper = SelectedObjects.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViewManagerWrapper(Melnotro.PCBDataModel.Interfaces.ViewManager_intf.IViewManagerImplementation implementation)
        {
            ViewManager tObjectWrapper = ViewManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSpecialSpatialWarehouseWrapper(Melnotro.PCBDataModel.Interfaces.SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation implementation)
        {
            SpecialSpatialWarehouse tObjectWrapper = SpecialSpatialWarehouse.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Two similar methods sit next to each other here.
        /// CreateSpecialSpatialWarehouseSafeWrapperWrapper wraps the type
        /// SpecialSpatialWarehouseSafeWrapper. CreateSpecialSpatialWarehouseSafeWrapper, below,
        /// wraps the type SpecialSpatialWarehouseSafe. Their names differ only by the trailing
        /// "Wrapper", so pick the one whose parameter type matches the implementation.
        /// </summary>
        public object CreateSpecialSpatialWarehouseSafeWrapperWrapper(Melnotro.PCBDataModel.Interfaces.SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation implementation)
        {
            SpecialSpatialWarehouseSafeWrapper tObjectWrapper = SpecialSpatialWarehouseSafeWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Despite the name, this method wraps SpecialSpatialWarehouseSafe, not
        /// SpecialSpatialWarehouseSafeWrapper. The parameter type
        /// ISpecialSpatialWarehouseSafeImplementation decides which wrapper is built.
        /// </summary>
        public object CreateSpecialSpatialWarehouseSafeWrapper(Melnotro.PCBDataModel.Interfaces.SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation implementation)
        {
            SpecialSpatialWarehouseSafe tObjectWrapper = SpecialSpatialWarehouseSafe.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMaskRegionWrapper(Melnotro.PCBDataModel.Interfaces.PositiveSolderMask_intf.IMaskRegionImplementation implementation)
        {
            MaskRegion tObjectWrapper = MaskRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePositiveMaskProxyWrapper(Melnotro.PCBDataModel.Interfaces.PositiveSolderMask_intf.IPositiveMaskProxyImplementation implementation)
        {
            PositiveMaskProxy tObjectWrapper = PositiveMaskProxy.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePositiveMaskManagerWrapper(Melnotro.PCBDataModel.Interfaces.PositiveSolderMask_intf.IPositiveMaskManagerImplementation implementation)
        {
            PositiveMaskManager tObjectWrapper = PositiveMaskManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSelectionHistoryWrapper(Melnotro.PCBDataModel.Interfaces.SelectionHistory_intf.ISelectionHistoryImplementation implementation)
        {
            SelectionHistory tObjectWrapper = SelectionHistory.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateSelectionMemoryManagerWrapper(Melnotro.PCBDataModel.Interfaces.SelectionMemory_intf.ISelectionMemoryManagerImplementation implementation)
        {
            SelectionMemoryManager tObjectWrapper = SelectionMemoryManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateHoleHashWrapper(Melnotro.PCBDataModel.Interfaces.DrillManager_intf.IHoleHashImplementation implementation)
        {
            HoleHash tObjectWrapper = HoleHash.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateHoleSizeClassifierWrapper(Melnotro.PCBDataModel.Interfaces.DrillManager_intf.IHoleSizeClassifierImplementation implementation)
        {
            HoleSizeClassifier tObjectWrapper = HoleSizeClassifier.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateHoleSizeFilterWrapper(Melnotro.PCBDataModel.Interfaces.DrillManager_intf.IHoleSizeFilterImplementation implementation)
        {
            HoleSizeFilter tObjectWrapper = HoleSizeFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDrillManagerWrapper(Melnotro.PCBDataModel.Interfaces.DrillManager_intf.IDrillManagerImplementation implementation)
        {
            DrillManager tObjectWrapper = DrillManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePrintedElectronicsPrimitivesWrapper(Melnotro.PCBDataModel.Interfaces.PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation implementation)
        {
            PrintedElectronicsPrimitives tObjectWrapper = PrintedElectronicsPrimitives.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlaneManagerWrapper(Melnotro.PCBDataModel.Interfaces.PlaneManager_intf.IPlaneManagerImplementation implementation)
        {
            PlaneManager tObjectWrapper = PlaneManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateVariantDataWrapper(Melnotro.PCBDataModel.Interfaces.ProjectVariants_intf.IVariantDataImplementation implementation)
        {
            VariantData tObjectWrapper = VariantData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePCBExpressionEvaluatorWrapper(Melnotro.PCBDataModel.Interfaces.ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation implementation)
        {
            PCBExpressionEvaluator tObjectWrapper = PCBExpressionEvaluator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePCBExpressionEngineWrapper(Melnotro.PCBDataModel.Interfaces.ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation implementation)
        {
            PCBExpressionEngine tObjectWrapper = PCBExpressionEngine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateImpedanceEvaluatorWrapper(Melnotro.PCBDataModel.Interfaces.ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation implementation)
        {
            ImpedanceEvaluator tObjectWrapper = ImpedanceEvaluator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCustomReliefInfoWrapper(Melnotro.PCBDataModel.Interfaces.PcbCustomRelief_intf.ICustomReliefInfoImplementation implementation)
        {
            CustomReliefInfo tObjectWrapper = CustomReliefInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLayerToCustomReliefInfoWrapper(Melnotro.PCBDataModel.Interfaces.PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation implementation)
        {
            LayerToCustomReliefInfo tObjectWrapper = LayerToCustomReliefInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateLinkWrapper(Melnotro.PCBDataModel.Interfaces.ConnectivityGraph_intf.ILinkImplementation implementation)
        {
            Link tObjectWrapper = Link.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateConnectivityGraphWrapper(Melnotro.PCBDataModel.Interfaces.ConnectivityGraph_intf.IConnectivityGraphImplementation implementation)
        {
            ConnectivityGraph tObjectWrapper = ConnectivityGraph.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateFindPathWrapper(Melnotro.PCBDataModel.Interfaces.ConnectivityGraph_intf.IFindPathImplementation implementation)
        {
            FindPath tObjectWrapper = FindPath.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateVertWrapper(Melnotro.PCBDataModel.Interfaces.ConnectivityGraph_intf.IVertImplementation implementation)
        {
            Vert tObjectWrapper = Vert.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateAxisWrapper(Melnotro.PCBDataModel.Interfaces.AxisObj_intf.IAxisImplementation implementation)
        {
            Axis tObjectWrapper = Axis.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDiePadBondInfoWrapper(Melnotro.PCBDataModel.Interfaces.DiePadBondInfo_intf.IDiePadBondInfoImplementation implementation)
        {
            DiePadBondInfo tObjectWrapper = DiePadBondInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCursorSnapOptionsWrapper(Melnotro.PCBDataModel.Interfaces.CursorSnapOptions_intf.ICursorSnapOptionsImplementation implementation)
        {
            CursorSnapOptions tObjectWrapper = CursorSnapOptions.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateElectricalCalculationWrapper(Melnotro.PCBDataModel.Interfaces.ElectricalCalculation_intf.IElectricalCalculationImplementation implementation)
        {
            ElectricalCalculation tObjectWrapper = ElectricalCalculation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateExpressionManagerWrapper(Melnotro.PCBDataModel.Interfaces.ExpressionManagerObj_intf.IExpressionManagerImplementation implementation)
        {
            ExpressionManager tObjectWrapper = ExpressionManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardLayerSetWrapper(Melnotro.PCBDataModel.Interfaces.BoardLayerSets_intf.IBoardLayerSetImplementation implementation)
        {
            BoardLayerSet tObjectWrapper = BoardLayerSet.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateBoardLayerSetManagerWrapper(Melnotro.PCBDataModel.Interfaces.BoardLayerSets_intf.IBoardLayerSetManagerImplementation implementation)
        {
            BoardLayerSetManager tObjectWrapper = BoardLayerSetManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViaManagerWrapper(Melnotro.PCBDataModel.Interfaces.ViaTypeSupport.ViaManager_intf.IViaManagerImplementation implementation)
        {
            ViaManager tObjectWrapper = ViaManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateGridManagerWrapper(Melnotro.PCBDataModel.Interfaces.GridManager_intf.IGridManagerImplementation implementation)
        {
            GridManager tObjectWrapper = GridManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateGridManagerPcbLibWrapper(Melnotro.PCBDataModel.Interfaces.GridManager_intf.IGridManagerPcbLibImplementation implementation)
        {
            GridManagerPcbLib tObjectWrapper = GridManagerPcbLib.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGuides_IteratorWrapper(Melnotro.PCBDataModel.Interfaces.GridManager_intf.IPlacementGuides_IteratorImplementation implementation)
        {
            PlacementGuides_Iterator tObjectWrapper = PlacementGuides_Iterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGuideWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPlacementGuideImplementation implementation)
        {
            PlacementGuide tObjectWrapper = PlacementGuide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGridWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPlacementGridImplementation implementation)
        {
            PlacementGrid tObjectWrapper = PlacementGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateCartesianGridWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.ICartesianGridImplementation implementation)
        {
            CartesianGrid tObjectWrapper = CartesianGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateDefaultBoardGridProxyWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IDefaultBoardGridProxyImplementation implementation)
        {
            DefaultBoardGridProxy tObjectWrapper = DefaultBoardGridProxy.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePolarGridWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPolarGridImplementation implementation)
        {
            PolarGrid tObjectWrapper = PolarGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMCADCartesianGridWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IMCADCartesianGridImplementation implementation)
        {
            MCADCartesianGrid tObjectWrapper = MCADCartesianGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateMCADPolarGridWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IMCADPolarGridImplementation implementation)
        {
            MCADPolarGrid tObjectWrapper = MCADPolarGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRealPlacementGuideWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IRealPlacementGuideImplementation implementation)
        {
            RealPlacementGuide tObjectWrapper = RealPlacementGuide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGuideLineWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPlacementGuideLineImplementation implementation)
        {
            PlacementGuideLine tObjectWrapper = PlacementGuideLine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGuideGPCPolyWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPlacementGuideGPCPolyImplementation implementation)
        {
            PlacementGuideGPCPoly tObjectWrapper = PlacementGuideGPCPoly.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGuideSnapPointWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPlacementGuideSnapPointImplementation implementation)
        {
            PlacementGuideSnapPoint tObjectWrapper = PlacementGuideSnapPoint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreatePlacementGuideArcWrapper(Melnotro.PCBDataModel.Interfaces.GridsNGuides_intf.IPlacementGuideArcImplementation implementation)
        {
            PlacementGuideArc tObjectWrapper = PlacementGuideArc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateRouteGuideDataWrapper(Melnotro.PCBDataModel.Interfaces.AutoRouteGuide_intf.IRouteGuideDataImplementation implementation)
        {
            RouteGuideData tObjectWrapper = RouteGuideData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViolationGetterWrapper(Melnotro.PCBDataModel.Interfaces.ViolationReport_intf.IViolationGetterImplementation implementation)
        {
            ViolationGetter tObjectWrapper = ViolationGetter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateViolationReportWrapper(Melnotro.PCBDataModel.Interfaces.ViolationReport_intf.IViolationReportImplementation implementation)
        {
            ViolationReport tObjectWrapper = ViolationReport.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This interface lives under Melnotro.PCBDataModel.Interfaces.PCB.UnionManager_intf.
        /// TrivialUnionManager, earlier in this file, uses UnionManager_intf without the PCB
        /// segment. These are different namespaces, so keep each one as written.
        /// </summary>
        public object CreateUnionNamesWrapper(Melnotro.PCBDataModel.Interfaces.PCB.UnionManager_intf.IUnionNamesImplementation implementation)
        {
            UnionNames tObjectWrapper = UnionNames.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        public object CreateThickDiffPairTrackWrapper(Melnotro.PCBDataModel.Interfaces.ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation implementation)
        {
            ThickDiffPairTrack tObjectWrapper = ThickDiffPairTrack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ListHashContainer comes after the other ListContainer_intf types instead of being
        /// grouped with them. The order of methods in this class does not matter to callers,
        /// because COM dispatch goes through the interface members.
        /// </summary>
        public object CreateListHashContainerWrapper(Melnotro.PCBDataModel.Interfaces.ListContainer_intf.IListHashContainerImplementation implementation)
        {
            ListHashContainer tObjectWrapper = ListHashContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

    }
}
