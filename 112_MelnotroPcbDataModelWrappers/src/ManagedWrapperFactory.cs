/*
 * Wraps implementation objects in the matching managed wrapper classes of a PCB data model and
 * hands the wrappers out to COM callers. Each Create...Wrapper method takes one implementation
 * interface, gets a wrapper from that wrapper class's static CreateDefault, stores the argument in
 * the wrapper's implementation member and returns the wrapper typed as object. The class
 * implements ManagedWrapperFactory_intf.IManagedWrapperFactory and has no fields, so the factory
 * keeps nothing between calls and the methods can be called in any order. The parameter type of
 * each method alone decides which wrapper class is built, because no method looks at the
 * implementation it receives.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System.Runtime;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
    /// reach these methods only through IManagedWrapperFactory. A public method added here without
    /// a matching member on that interface would be callable from managed code but not from COM.
    /// The attributes are written fully qualified, so they compile whether or not the using
    /// directives above stay.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal sealed class ManagedWrapperFactory : ManagedWrapperFactory_intf.IManagedWrapperFactory
    {
        /// <summary>
        /// The argument is stored without a null check, so passing null gives back a
        /// ContainedObject whose implementation member is null. The factory never looks the
        /// implementation up or caches it. Two calls with the same implementation therefore share a
        /// wrapper only if ContainedObject.CreateDefault itself returns a shared instance.
        /// </summary>
        public object CreateContainedObjectWrapper(ContainedObject_intf.IContainedObjectImplementation implementation)
        {
            // The wrapper is obtained before it is bound. Between this line and the next, its
            // implementation member holds whatever CreateDefault left there, so nothing may use
            // the wrapper until the assignment has run.
            ContainedObject tObjectWrapper = ContainedObject.CreateDefault();
            // The direct assignment needs ContainedObject to expose a writable member named
            // implementation that this assembly can reach, and that member's type must accept
            // IContainedObjectImplementation. Changing that member's name, type or visibility
            // breaks this line and the identical line in every other method of the class.
            tObjectWrapper.implementation = implementation;

            // The declared return type is object, so callers must cast the result to reach the
            // wrapper's own members. A cast to the wrong wrapper class, such as casting this
            // result to Coordinates, compiles but throws InvalidCastException at run time.
            return tObjectWrapper;
        }

        /// <summary>
        /// Builds the plural Coordinates from Coordinates_intf. CreateCoordinateWrapper further
        /// down builds the singular Coordinate from Coordobj_intf, and an implementation meant for
        /// one does not fit the other's parameter.
        /// </summary>
        public object CreateCoordinatesWrapper(Coordinates_intf.ICoordinatesImplementation implementation)
        {
            Coordinates tObjectWrapper = Coordinates.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of eleven methods whose parameter comes from Datalib0_intf. The ten
        /// that follow, Group through KeepoutPrimitive, use the same qualifier, so a change to that
        /// namespace touches all of them together.
        /// </summary>
        public object CreatePrimitiveWrapper(Datalib0_intf.IPrimitiveImplementation implementation)
        {
            Primitive tObjectWrapper = Primitive.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The parameter is typed as IGroupImplementation, so an IGroupContainerImplementation is
        /// rejected at compile time unless its type also implements this interface. Choosing the
        /// method is how the caller chooses between Group and GroupContainer.
        /// </summary>
        public object CreateGroupWrapper(Datalib0_intf.IGroupImplementation implementation)
        {
            Group tObjectWrapper = Group.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// GroupContainer gets its own method and wrapper class. The factory does no runtime
        /// dispatch, so the caller must pick this method rather than the Group one above.
        /// </summary>
        public object CreateGroupContainerWrapper(Datalib0_intf.IGroupContainerImplementation implementation)
        {
            GroupContainer tObjectWrapper = GroupContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ObjectClass, ObjectClassCluster and ComponentSubSetClass each have a separate method.
        /// The wrapper returned depends only on which method is called and never on the run-time
        /// type of the implementation passed in.
        /// </summary>
        public object CreateObjectClassWrapper(Datalib0_intf.IObjectClassImplementation implementation)
        {
            ObjectClass tObjectWrapper = ObjectClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Same three steps as the methods around it, typed to IObjectClassClusterImplementation.
        /// The method name must stay identical to the interface member for the class to keep
        /// implementing IManagedWrapperFactory.
        /// </summary>
        public object CreateObjectClassClusterWrapper(Datalib0_intf.IObjectClassClusterImplementation implementation)
        {
            ObjectClassCluster tObjectWrapper = ObjectClassCluster.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Still in the Datalib0_intf group. The parameter type and the wrapper class
        /// ComponentSubSetClass must change together, because the assignment below needs the
        /// wrapper's implementation member to accept this interface.
        /// </summary>
        public object CreateComponentSubSetClassWrapper(Datalib0_intf.IComponentSubSetClassImplementation implementation)
        {
            ComponentSubSetClass tObjectWrapper = ComponentSubSetClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This starts four component-class methods, TopSide through OutsideBoard, that differ only
        /// in parameter and wrapper type. Adding another side would need a new member on
        /// IManagedWrapperFactory as well as a method here.
        /// </summary>
        public object CreateTopSideComponentClassWrapper(Datalib0_intf.ITopSideComponentClassImplementation implementation)
        {
            TopSideComponentClass tObjectWrapper = TopSideComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Bottom-side counterpart of the method above. Swapping the two implementations between
        /// these methods would not compile, since each parameter is typed to its own interface.
        /// </summary>
        public object CreateBottomSideComponentClassWrapper(Datalib0_intf.IBottomSideComponentClassImplementation implementation)
        {
            BottomSideComponentClass tObjectWrapper = BottomSideComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Same pattern for InsideBoardComponentClass. The returned object is the wrapper itself,
        /// not the implementation, so a caller holding only the result reaches the implementation
        /// through the wrapper.
        /// </summary>
        public object CreateInsideBoardComponentClassWrapper(Datalib0_intf.IInsideBoardComponentClassImplementation implementation)
        {
            InsideBoardComponentClass tObjectWrapper = InsideBoardComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// OutsideBoardComponentClass closes the four component-class methods. The only difference
        /// from its siblings is the pair of types named here.
        /// </summary>
        public object CreateOutsideBoardComponentClassWrapper(Datalib0_intf.IOutsideBoardComponentClassImplementation implementation)
        {
            OutsideBoardComponentClass tObjectWrapper = OutsideBoardComponentClass.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// KeepoutPrimitive is the last of the eleven Datalib0_intf methods. The methods below take
        /// their parameters from other namespaces.
        /// </summary>
        public object CreateKeepoutPrimitiveWrapper(Datalib0_intf.IKeepoutPrimitiveImplementation implementation)
        {
            KeepoutPrimitive tObjectWrapper = KeepoutPrimitive.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Track, Arc, Fill and Text each take an interface from a namespace of their own:
        /// Trackobj_intf, Arcobj_intf, Fillobj_intf and Textobj_intf. Each qualifier must match the
        /// one used by the interface member exactly.
        /// </summary>
        public object CreateTrackWrapper(Trackobj_intf.ITrackImplementation implementation)
        {
            Track tObjectWrapper = Track.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Arc is wrapped the same way as Track above. A null argument is stored as it is, just as
        /// in every other method here.
        /// </summary>
        public object CreateArcWrapper(Arcobj_intf.IArcImplementation implementation)
        {
            Arc tObjectWrapper = Arc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Fill takes its parameter from Fillobj_intf. The wrapper it returns is bound before it
        /// leaves the method, so callers never see it unbound.
        /// </summary>
        public object CreateFillWrapper(Fillobj_intf.IFillImplementation implementation)
        {
            Fill tObjectWrapper = Fill.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Text wrapper from Textobj_intf. MultilineText further down is a separate wrapper class
        /// with a separate method and parameter type.
        /// </summary>
        public object CreateTextWrapper(Textobj_intf.ITextImplementation implementation)
        {
            Text tObjectWrapper = Text.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This method shares EmbeddedBoardobj_intf with CreateEmbeddedBoardWrapper just below but
        /// builds a different class, CustomPrimitiveIteratorFilterEmbeddedBoard. The two names
        /// start alike, so check the full name when choosing one.
        /// </summary>
        public object CreateCustomPrimitiveIteratorFilterEmbeddedBoardWrapper(EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation implementation)
        {
            CustomPrimitiveIteratorFilterEmbeddedBoard tObjectWrapper = CustomPrimitiveIteratorFilterEmbeddedBoard.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// EmbeddedBoard is wrapped from the second EmbeddedBoardobj_intf interface. Nothing links
        /// this wrapper to one made by the method above, even when both implementations come from
        /// the same board.
        /// </summary>
        public object CreateEmbeddedBoardWrapper(EmbeddedBoardobj_intf.IEmbeddedBoardImplementation implementation)
        {
            EmbeddedBoard tObjectWrapper = EmbeddedBoard.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RectangularPrimitive takes its parameter from RectObj_intf, a qualifier spelled with
        /// capital O, unlike Trackobj_intf and the others above. The spelling must stay as written.
        /// </summary>
        public object CreateRectangularPrimitiveWrapper(RectObj_intf.IRectangularPrimitiveImplementation implementation)
        {
            RectangularPrimitive tObjectWrapper = RectangularPrimitive.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of three SplitPlaneObj_intf methods: SplitPlane, PolyRegionTile and
        /// SplitPlaneRegion.
        /// </summary>
        public object CreateSplitPlaneWrapper(SplitPlaneObj_intf.ISplitPlaneImplementation implementation)
        {
            SplitPlane tObjectWrapper = SplitPlane.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PolyRegionTile's interface lives in SplitPlaneObj_intf, not in PolyRegionObj_intf or
        /// TilePolyRegionObj_intf. TilePolyRegion further down is a different wrapper class with
        /// its own namespace.
        /// </summary>
        public object CreatePolyRegionTileWrapper(SplitPlaneObj_intf.IPolyRegionTileImplementation implementation)
        {
            PolyRegionTile tObjectWrapper = PolyRegionTile.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SplitPlaneRegion ends the SplitPlaneObj_intf group. The method name and parameter type
        /// are fixed by IManagedWrapperFactory.
        /// </summary>
        public object CreateSplitPlaneRegionWrapper(SplitPlaneObj_intf.ISplitPlaneRegionImplementation implementation)
        {
            SplitPlaneRegion tObjectWrapper = SplitPlaneRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CoordPointList and PolyRegion below both take interfaces from PolyRegionObj_intf.
        /// CoordPointList is distinct from Coordinate and Coordinates, which have their own methods
        /// and namespaces.
        /// </summary>
        public object CreateCoordPointListWrapper(PolyRegionObj_intf.ICoordPointListImplementation implementation)
        {
            CoordPointList tObjectWrapper = CoordPointList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Wraps PolyRegion. The implementation is attached after CreateDefault returns, so any
        /// setup inside CreateDefault runs without it.
        /// </summary>
        public object CreatePolyRegionWrapper(PolyRegionObj_intf.IPolyRegionImplementation implementation)
        {
            PolyRegion tObjectWrapper = PolyRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// FromTo takes its parameter from Fromtobj_intf, spelled with lower-case t after From. The
        /// qualifier must be kept exactly for the signature to match.
        /// </summary>
        public object CreateFromToWrapper(Fromtobj_intf.IFromToImplementation implementation)
        {
            FromTo tObjectWrapper = FromTo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardRegion comes from BoardRegionObj_intf. BoardRegionsManager, with a plural s, is a
        /// separate wrapper built further down.
        /// </summary>
        public object CreateBoardRegionWrapper(BoardRegionObj_intf.IBoardRegionImplementation implementation)
        {
            BoardRegion tObjectWrapper = BoardRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ComponentBody is the only method here taking ComponentBodyObj_intf. The factory attaches
        /// the implementation and returns without further checks.
        /// </summary>
        public object CreateComponentBodyWrapper(ComponentBodyObj_intf.IComponentBodyImplementation implementation)
        {
            ComponentBody tObjectWrapper = ComponentBody.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of five Polyobj_intf methods, AbstractPolygon through
        /// SignalPlaneLayerPolygon. Each builds its own wrapper class even where the interfaces are
        /// related, because the parameter type, not any runtime check, picks the class.
        /// </summary>
        public object CreateAbstractPolygonWrapper(Polyobj_intf.IAbstractPolygonImplementation implementation)
        {
            AbstractPolygon tObjectWrapper = AbstractPolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PourablePolygon is wrapped the same way. Passing an implementation of another polygon
        /// interface here compiles only if its type also implements IPourablePolygonImplementation.
        /// </summary>
        public object CreatePourablePolygonWrapper(Polyobj_intf.IPourablePolygonImplementation implementation)
        {
            PourablePolygon tObjectWrapper = PourablePolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SignalLayerPolygon and SignalPlaneLayerPolygon, two methods further on, have similar
        /// names but different wrapper classes and parameter types.
        /// </summary>
        public object CreateSignalLayerPolygonWrapper(Polyobj_intf.ISignalLayerPolygonImplementation implementation)
        {
            SignalLayerPolygon tObjectWrapper = SignalLayerPolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CoverlayOutlinePolygon is wrapped here. CoverlayOutlineLayer further down is a layer
        /// wrapper from LayerObj_intf, not a polygon.
        /// </summary>
        public object CreateCoverlayOutlinePolygonWrapper(Polyobj_intf.ICoverlayOutlinePolygonImplementation implementation)
        {
            CoverlayOutlinePolygon tObjectWrapper = CoverlayOutlinePolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This closes the Polyobj_intf group. A null implementation yields a
        /// SignalPlaneLayerPolygon wrapper with a null implementation member.
        /// </summary>
        public object CreateSignalPlaneLayerPolygonWrapper(Polyobj_intf.ISignalPlaneLayerPolygonImplementation implementation)
        {
            SignalPlaneLayerPolygon tObjectWrapper = SignalPlaneLayerPolygon.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Three methods, for SplitBoardRegionLine, SplitBoardRegionArcPolyline and BoardOutline,
        /// take interfaces from BoardOutlineObj_intf.
        /// </summary>
        public object CreateSplitBoardRegionLineWrapper(BoardOutlineObj_intf.ISplitBoardRegionLineImplementation implementation)
        {
            SplitBoardRegionLine tObjectWrapper = SplitBoardRegionLine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SplitBoardRegionArcPolyline has its own wrapper distinct from the line variant above.
        /// The caller's choice of method is the only thing that separates them.
        /// </summary>
        public object CreateSplitBoardRegionArcPolylineWrapper(BoardOutlineObj_intf.ISplitBoardRegionArcPolylineImplementation implementation)
        {
            SplitBoardRegionArcPolyline tObjectWrapper = SplitBoardRegionArcPolyline.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardOutline ends the BoardOutlineObj_intf group. The wrapper returned is not linked by
        /// the factory to any wrapper from the split-region methods above.
        /// </summary>
        public object CreateBoardOutlineWrapper(BoardOutlineObj_intf.IBoardOutlineImplementation implementation)
        {
            BoardOutline tObjectWrapper = BoardOutline.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BendingLine takes its parameter from BendingLineObj_intf. The three steps are the same
        /// as everywhere else in the class.
        /// </summary>
        public object CreateBendingLineWrapper(BendingLineObj_intf.IBendingLineImplementation implementation)
        {
            BendingLine tObjectWrapper = BendingLine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AnchorPoint's interface sits in SplitPolyLineAbstractObj_intf together with the
        /// SplitPolyLineAbstract method below.
        /// </summary>
        public object CreateAnchorPointWrapper(SplitPolyLineAbstractObj_intf.IAnchorPointImplementation implementation)
        {
            AnchorPoint tObjectWrapper = AnchorPoint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This wraps SplitPolyLineAbstract itself. The returned object is the wrapper, so callers
        /// needing the abstract polyline behaviour go through that class.
        /// </summary>
        public object CreateSplitPolyLineAbstractWrapper(SplitPolyLineAbstractObj_intf.ISplitPolyLineAbstractImplementation implementation)
        {
            SplitPolyLineAbstract tObjectWrapper = SplitPolyLineAbstract.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TilePolyRegion comes from TilePolyRegionObj_intf. It differs from PolyRegionTile, built
        /// from SplitPlaneObj_intf further up, both in word order and in namespace.
        /// </summary>
        public object CreateTilePolyRegionWrapper(TilePolyRegionObj_intf.ITilePolyRegionImplementation implementation)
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
        public object CreateSingleLayerPadWrapper(BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadImplementation implementation)
        {
            // The body is the same three steps as every other method. Only the parameter's
            // qualifier differs.
            SingleLayerPad tObjectWrapper = SingleLayerPad.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Like the pad method just above, this parameter is written with the
        /// BrokenNetAnalyzer.Primitives_intf prefix. The prefix must stay exactly as it is for the
        /// signature to keep matching the IManagedWrapperFactory member.
        /// </summary>
        public object CreateSingleLayerPadConnectedToInternalPlaneWrapper(BrokenNetAnalyzer.Primitives_intf.ISingleLayerPadConnectedToInternalPlaneImplementation implementation)
        {
            SingleLayerPadConnectedToInternalPlane tObjectWrapper = SingleLayerPadConnectedToInternalPlane.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Connection and JumperConnection below share Connobj_intf. Each call builds only its own
        /// wrapper class.
        /// </summary>
        public object CreateConnectionWrapper(Connobj_intf.IConnectionImplementation implementation)
        {
            Connection tObjectWrapper = Connection.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// JumperConnection is wrapped through a separate interface type, so a plain
        /// IConnectionImplementation cannot be passed here unless its type also implements
        /// IJumperConnectionImplementation.
        /// </summary>
        public object CreateJumperConnectionWrapper(Connobj_intf.IJumperConnectionImplementation implementation)
        {
            JumperConnection tObjectWrapper = JumperConnection.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PinPair takes PinPairs_intf. PinPairsManager further down has its own
        /// PinPairsManager_intf namespace and wrapper.
        /// </summary>
        public object CreatePinPairWrapper(PinPairs_intf.IPinPairImplementation implementation)
        {
            PinPair tObjectWrapper = PinPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DifferentialPair comes from DifferentialPairObj_intf. The differential-pair violation
        /// and rule wrappers further down use unrelated namespaces.
        /// </summary>
        public object CreateDifferentialPairWrapper(DifferentialPairObj_intf.IDifferentialPairImplementation implementation)
        {
            DifferentialPair tObjectWrapper = DifferentialPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ClipBoard is wrapped from ClipBoardObj_intf, with capital B as in the class name. The
        /// qualifier must keep that spelling.
        /// </summary>
        public object CreateClipBoardWrapper(ClipBoardObj_intf.IClipBoardImplementation implementation)
        {
            ClipBoard tObjectWrapper = ClipBoard.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This builds the singular Coordinate from Coordobj_intf, as opposed to Coordinates near
        /// the top. Casting this result to Coordinates fails at run time.
        /// </summary>
        public object CreateCoordinateWrapper(Coordobj_intf.ICoordinateImplementation implementation)
        {
            Coordinate tObjectWrapper = Coordinate.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Complib_intf supplies the parameters of five methods here: DimensionsStorage,
        /// LibComponent and SmartUnionsStorage just below, and the two PCBComponentLibrary methods
        /// after PrimitiveCounter and BoardFabInfo.
        /// </summary>
        public object CreateDimensionsStorageWrapper(Complib_intf.IDimensionsStorageImplementation implementation)
        {
            DimensionsStorage tObjectWrapper = DimensionsStorage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LibComponent is wrapped the same way. The wrapper gains its behaviour only through the
        /// implementation stored on the next-but-one line.
        /// </summary>
        public object CreateLibComponentWrapper(Complib_intf.ILibComponentImplementation implementation)
        {
            LibComponent tObjectWrapper = LibComponent.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SmartUnionsStorage, plural, is distinct from SmartUnionObject and SmartUnionManager
        /// further down, which come from other namespaces.
        /// </summary>
        public object CreateSmartUnionsStorageWrapper(Complib_intf.ISmartUnionsStorageImplementation implementation)
        {
            SmartUnionsStorage tObjectWrapper = SmartUnionsStorage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PrimitiveCounter takes PrimitiveCounter_intf. It sits between Complib_intf methods but
        /// does not share their namespace.
        /// </summary>
        public object CreatePrimitiveCounterWrapper(PrimitiveCounter_intf.IPrimitiveCounterImplementation implementation)
        {
            PrimitiveCounter tObjectWrapper = PrimitiveCounter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardFabInfo comes from BoardFabInfo_intf. Nothing the factory does here depends on any
        /// board wrapper created earlier.
        /// </summary>
        public object CreateBoardFabInfoWrapper(BoardFabInfo_intf.IBoardFabInfoImplementation implementation)
        {
            BoardFabInfo tObjectWrapper = BoardFabInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBComponentLibrary returns to Complib_intf. Its sibling below wraps a different class
        /// even though the names share a prefix.
        /// </summary>
        public object CreatePCBComponentLibraryWrapper(Complib_intf.IPCBComponentLibraryImplementation implementation)
        {
            PCBComponentLibrary tObjectWrapper = PCBComponentLibrary.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBComponentLibraryNoServerDocument has its own interface type. The caller decides
        /// between the two library wrappers by calling the method that matches, since no selection
        /// happens inside the factory.
        /// </summary>
        public object CreatePCBComponentLibraryNoServerDocumentWrapper(Complib_intf.IPCBComponentLibraryNoServerDocumentImplementation implementation)
        {
            PCBComponentLibraryNoServerDocument tObjectWrapper = PCBComponentLibraryNoServerDocument.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Embedded is wrapped from Embedobj_intf. It is a separate class from EmbeddedBoard, which
        /// is built from EmbeddedBoardobj_intf further up.
        /// </summary>
        public object CreateEmbeddedWrapper(Embedobj_intf.IEmbeddedImplementation implementation)
        {
            Embedded tObjectWrapper = Embedded.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// NonIntrusiveGroup is a separate wrapper from Group, with its own
        /// NonIntrusiveGroupObj_intf namespace.
        /// </summary>
        public object CreateNonIntrusiveGroupWrapper(NonIntrusiveGroupObj_intf.INonIntrusiveGroupImplementation implementation)
        {
            NonIntrusiveGroup tObjectWrapper = NonIntrusiveGroup.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaCluster takes ViaClusterObj_intf. Via, ViaStyleParams and ViaManager each have their
        /// own method further down.
        /// </summary>
        public object CreateViaClusterWrapper(ViaClusterObj_intf.IViaClusterImplementation implementation)
        {
            ViaCluster tObjectWrapper = ViaCluster.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Board is wrapped from Boardobj_intf. The factory neither stores the board wrapper nor
        /// hands back an earlier one, so repeated calls depend only on what Board.CreateDefault
        /// returns.
        /// </summary>
        public object CreateBoardWrapper(Boardobj_intf.IBoardImplementation implementation)
        {
            Board tObjectWrapper = Board.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PositiveMask comes from PositiveMaskObj_intf. The related proxy and manager wrappers
        /// further down take PositiveSolderMask_intf instead.
        /// </summary>
        public object CreatePositiveMaskWrapper(PositiveMaskObj_intf.IPositiveMaskImplementation implementation)
        {
            PositiveMask tObjectWrapper = PositiveMask.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBSheet is wrapped from SheetObj_intf. The qualifier and the wrapper name differ, so
        /// searching by one will not find the other.
        /// </summary>
        public object CreatePCBSheetWrapper(SheetObj_intf.IPCBSheetImplementation implementation)
        {
            PCBSheet tObjectWrapper = PCBSheet.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The wrapper class is T3DData, while the method name uses 3DData, which C# would reject
        /// as an identifier on its own. This is the first of five methods taking
        /// AdditionalPrimitive3DInformation_intf, each building a T3D-prefixed class.
        /// </summary>
        public object Create3DDataWrapper(AdditionalPrimitive3DInformation_intf.I3DDataImplementation implementation)
        {
            T3DData tObjectWrapper = T3DData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Builds T3DTrackData. The method name must remain Create3DTrackDataWrapper to match the
        /// interface member, even though the class carries the T prefix.
        /// </summary>
        public object Create3DTrackDataWrapper(AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation implementation)
        {
            T3DTrackData tObjectWrapper = T3DTrackData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Builds T3DGroupData for the 3D group data interface. As in the rest of the class, the
        /// implementation is attached after CreateDefault returns.
        /// </summary>
        public object Create3DGroupDataWrapper(AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation implementation)
        {
            T3DGroupData tObjectWrapper = T3DGroupData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// T3DCompData follows the same T-prefix pairing between method and class name.
        /// </summary>
        public object Create3DCompDataWrapper(AdditionalPrimitive3DInformation_intf.I3DCompDataImplementation implementation)
        {
            T3DCompData tObjectWrapper = T3DCompData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// T3DRegionData closes the five AdditionalPrimitive3DInformation_intf methods.
        /// </summary>
        public object Create3DRegionDataWrapper(AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation implementation)
        {
            T3DRegionData tObjectWrapper = T3DRegionData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Positioner is the first of twenty-one Dimenobj_intf methods. The eleven dimension
        /// classes from Dimension to RadialDiameterDimension come first, then the ten positioner
        /// classes from here through RadialDiameterPositioner, with the base Positioner placed
        /// ahead of them all.
        /// </summary>
        public object CreatePositionerWrapper(Dimenobj_intf.IPositionerImplementation implementation)
        {
            Positioner tObjectWrapper = Positioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Dimension is the base dimension wrapper in this group. Each specialised dimension below
        /// has its own class, chosen only by the method the caller uses.
        /// </summary>
        public object CreateDimensionWrapper(Dimenobj_intf.IDimensionImplementation implementation)
        {
            Dimension tObjectWrapper = Dimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LinearDimension takes ILinearDimensionImplementation. LinearDiameterDimension, a few
        /// methods on, is a different class despite the shared prefix.
        /// </summary>
        public object CreateLinearDimensionWrapper(Dimenobj_intf.ILinearDimensionImplementation implementation)
        {
            LinearDimension tObjectWrapper = LinearDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AngularDimension has AngularPositioner as its counterpart further down. The factory
        /// creates each of the two independently and does not link them.
        /// </summary>
        public object CreateAngularDimensionWrapper(Dimenobj_intf.IAngularDimensionImplementation implementation)
        {
            AngularDimension tObjectWrapper = AngularDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RadialDimension is distinct from RadialDiameterDimension below. Each has its own
        /// interface and wrapper type.
        /// </summary>
        public object CreateRadialDimensionWrapper(Dimenobj_intf.IRadialDimensionImplementation implementation)
        {
            RadialDimension tObjectWrapper = RadialDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LeaderDimension is wrapped the same way. A null implementation produces a
        /// LeaderDimension wrapper holding null.
        /// </summary>
        public object CreateLeaderDimensionWrapper(Dimenobj_intf.ILeaderDimensionImplementation implementation)
        {
            LeaderDimension tObjectWrapper = LeaderDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DatumDimension follows the identical pattern within Dimenobj_intf.
        /// </summary>
        public object CreateDatumDimensionWrapper(Dimenobj_intf.IDatumDimensionImplementation implementation)
        {
            DatumDimension tObjectWrapper = DatumDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BaselineDimension takes IBaselineDimensionImplementation. The signature must match the
        /// interface member exactly.
        /// </summary>
        public object CreateBaselineDimensionWrapper(Dimenobj_intf.IBaselineDimensionImplementation implementation)
        {
            BaselineDimension tObjectWrapper = BaselineDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CenterDimension is wrapped here, and CenterPositioner further down wraps the matching
        /// positioner class.
        /// </summary>
        public object CreateCenterDimensionWrapper(Dimenobj_intf.ICenterDimensionImplementation implementation)
        {
            CenterDimension tObjectWrapper = CenterDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// OriginalDimension is the last plain-named dimension before the two diameter variants.
        /// </summary>
        public object CreateOriginalDimensionWrapper(Dimenobj_intf.IOriginalDimensionImplementation implementation)
        {
            OriginalDimension tObjectWrapper = OriginalDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LinearDiameterDimension differs from LinearDimension above in both interface and wrapper
        /// class.
        /// </summary>
        public object CreateLinearDiameterDimensionWrapper(Dimenobj_intf.ILinearDiameterDimensionImplementation implementation)
        {
            LinearDiameterDimension tObjectWrapper = LinearDiameterDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RadialDiameterDimension ends the dimension half of the Dimenobj_intf group. The
        /// positioner methods follow.
        /// </summary>
        public object CreateRadialDiameterDimensionWrapper(Dimenobj_intf.IRadialDiameterDimensionImplementation implementation)
        {
            RadialDiameterDimension tObjectWrapper = RadialDiameterDimension.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LinearPositioner starts the specialised positioners, each matching a dimension method
        /// above by name.
        /// </summary>
        public object CreateLinearPositionerWrapper(Dimenobj_intf.ILinearPositionerImplementation implementation)
        {
            LinearPositioner tObjectWrapper = LinearPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AngularPositioner is built independently of any AngularDimension wrapper.
        /// </summary>
        public object CreateAngularPositionerWrapper(Dimenobj_intf.IAngularPositionerImplementation implementation)
        {
            AngularPositioner tObjectWrapper = AngularPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RadialPositioner takes IRadialPositionerImplementation, and RadialDiameterPositioner
        /// below is a separate class.
        /// </summary>
        public object CreateRadialPositionerWrapper(Dimenobj_intf.IRadialPositionerImplementation implementation)
        {
            RadialPositioner tObjectWrapper = RadialPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CenterPositioner follows the same three steps as its siblings.
        /// </summary>
        public object CreateCenterPositionerWrapper(Dimenobj_intf.ICenterPositionerImplementation implementation)
        {
            CenterPositioner tObjectWrapper = CenterPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LeaderPositioner is wrapped here. The returned object must be cast to LeaderPositioner
        /// to reach its members.
        /// </summary>
        public object CreateLeaderPositionerWrapper(Dimenobj_intf.ILeaderPositionerImplementation implementation)
        {
            LeaderPositioner tObjectWrapper = LeaderPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DatumPositioner keeps the same pattern within Dimenobj_intf.
        /// </summary>
        public object CreateDatumPositionerWrapper(Dimenobj_intf.IDatumPositionerImplementation implementation)
        {
            DatumPositioner tObjectWrapper = DatumPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BaselinePositioner takes IBaselinePositionerImplementation.
        /// </summary>
        public object CreateBaselinePositionerWrapper(Dimenobj_intf.IBaselinePositionerImplementation implementation)
        {
            BaselinePositioner tObjectWrapper = BaselinePositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LinearDiameterPositioner is distinct from LinearPositioner above in both interface and
        /// wrapper type.
        /// </summary>
        public object CreateLinearDiameterPositionerWrapper(Dimenobj_intf.ILinearDiameterPositionerImplementation implementation)
        {
            LinearDiameterPositioner tObjectWrapper = LinearDiameterPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RadialDiameterPositioner is the last of the twenty-one Dimenobj_intf methods.
        /// </summary>
        public object CreateRadialDiameterPositionerWrapper(Dimenobj_intf.IRadialDiameterPositionerImplementation implementation)
        {
            RadialDiameterPositioner tObjectWrapper = RadialDiameterPositioner.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Violation is the general violation wrapper, taken from GenericViolation_intf. The many
        /// specific violation methods below build their own classes rather than this one.
        /// </summary>
        public object CreateViolationWrapper(GenericViolation_intf.IViolationImplementation implementation)
        {
            Violation tObjectWrapper = Violation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ClearanceViolation comes from ClearanceViolation_intf. ClearanceConstraint and
        /// ClearanceRuleWrapper further down are rule-side wrappers with different namespaces.
        /// </summary>
        public object CreateClearanceViolationWrapper(ClearanceViolation_intf.IClearanceViolationImplementation implementation)
        {
            ClearanceViolation tObjectWrapper = ClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Two methods take BaseCustomDrawViolation_intf, whose name says Draw while both wrapper
        /// classes say Drawn. The spellings must stay as written.
        /// </summary>
        public object CreateBaseCustomDrawnViolationWrapper(BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation implementation)
        {
            BaseCustomDrawnViolation tObjectWrapper = BaseCustomDrawnViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CenteredCustomDrawnViolation is the second wrapper from BaseCustomDrawViolation_intf.
        /// </summary>
        public object CreateCenteredCustomDrawnViolationWrapper(BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation implementation)
        {
            CenteredCustomDrawnViolation tObjectWrapper = CenteredCustomDrawnViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ModifiedPolygonViolation takes its interface from UnpouredPolygonViolation_intf. The
        /// class name and namespace do not share a word, so search by the class name to find this
        /// method.
        /// </summary>
        public object CreateModifiedPolygonViolationWrapper(UnpouredPolygonViolation_intf.IModifiedPolygonViolationImplementation implementation)
        {
            ModifiedPolygonViolation tObjectWrapper = ModifiedPolygonViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// NetAntennaeViolation comes from NetAntennaViolation_intf, whose spelling differs from
        /// the class name. Both must be kept as written.
        /// </summary>
        public object CreateNetAntennaeViolationWrapper(NetAntennaViolation_intf.INetAntennaeViolationImplementation implementation)
        {
            NetAntennaeViolation tObjectWrapper = NetAntennaeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of eight MinimumWidthViolation_intf methods: MinWidthViolation, five
        /// MinWidthStub variants, and the two MaxWidth violations, which also sit in this
        /// minimum-width namespace.
        /// </summary>
        public object CreateMinWidthViolationWrapper(MinimumWidthViolation_intf.IMinWidthViolationImplementation implementation)
        {
            MinWidthViolation tObjectWrapper = MinWidthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MinWidthStubTrackViolation is the first stub variant. Each stub kind has its own
        /// interface and wrapper.
        /// </summary>
        public object CreateMinWidthStubTrackViolationWrapper(MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation implementation)
        {
            MinWidthStubTrackViolation tObjectWrapper = MinWidthStubTrackViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The arc stub variant follows the same pattern. Passing a track stub implementation here
        /// compiles only if its type also implements the arc interface.
        /// </summary>
        public object CreateMinWidthStubArcViolationWrapper(MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation implementation)
        {
            MinWidthStubArcViolation tObjectWrapper = MinWidthStubArcViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Fill stub variant from MinimumWidthViolation_intf.
        /// </summary>
        public object CreateMinWidthStubFillViolationWrapper(MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation implementation)
        {
            MinWidthStubFillViolation tObjectWrapper = MinWidthStubFillViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Via stub variant, built the same way as the others in this group.
        /// </summary>
        public object CreateMinWidthStubViaViolationWrapper(MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation implementation)
        {
            MinWidthStubViaViolation tObjectWrapper = MinWidthStubViaViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Pad stub variant, the last of the five MinWidthStub methods.
        /// </summary>
        public object CreateMinWidthStubPadViolationWrapper(MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation implementation)
        {
            MinWidthStubPadViolation tObjectWrapper = MinWidthStubPadViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxWidthTrackViolation is declared in MinimumWidthViolation_intf despite the MaxWidth
        /// name, so the qualifier must not be changed to match the class.
        /// </summary>
        public object CreateMaxWidthTrackViolationWrapper(MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation implementation)
        {
            MaxWidthTrackViolation tObjectWrapper = MaxWidthTrackViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxWidthArcViolation closes the eight MinimumWidthViolation_intf methods.
        /// </summary>
        public object CreateMaxWidthArcViolationWrapper(MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation implementation)
        {
            MaxWidthArcViolation tObjectWrapper = MaxWidthArcViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxOvershootRiseViolation takes an interface from its own
        /// SI_MaxOvershootRiseViolation_intf namespace. Each SI_ violation here, and those further
        /// down, has a namespace named after its class.
        /// </summary>
        public object CreateSI_MaxOvershootRiseViolationWrapper(SI_MaxOvershootRiseViolation_intf.ISI_MaxOvershootRiseViolationImplementation implementation)
        {
            SI_MaxOvershootRiseViolation tObjectWrapper = SI_MaxOvershootRiseViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxSignalBaseValueViolation follows the same one-namespace-per-class pairing.
        /// </summary>
        public object CreateSI_MaxSignalBaseValueViolationWrapper(SI_MaxSignalBaseValueViolation_intf.ISI_MaxSignalBaseValueViolationImplementation implementation)
        {
            SI_MaxSignalBaseValueViolation tObjectWrapper = SI_MaxSignalBaseValueViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxSlopeRisingEdgeViolation is wrapped here. Its falling-edge counterpart,
        /// SI_MaxSlopeFallEdgeViolation, comes much further down.
        /// </summary>
        public object CreateSI_MaxSlopeRisingEdgeViolationWrapper(SI_MaxSlopeRisingEdgeViolation_intf.ISI_MaxSlopeRisingEdgeViolationImplementation implementation)
        {
            SI_MaxSlopeRisingEdgeViolation tObjectWrapper = SI_MaxSlopeRisingEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxUndershootFallViolation is wrapped the same way.
        /// </summary>
        public object CreateSI_MaxUndershootFallViolationWrapper(SI_MaxUndershootFallViolation_intf.ISI_MaxUndershootFallViolationImplementation implementation)
        {
            SI_MaxUndershootFallViolation tObjectWrapper = SI_MaxUndershootFallViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxUndershootRiseViolation is distinct from the fall variant just above.
        /// </summary>
        public object CreateSI_MaxUndershootRiseViolationWrapper(SI_MaxUndershootRiseViolation_intf.ISI_MaxUndershootRiseViolationImplementation implementation)
        {
            SI_MaxUndershootRiseViolation tObjectWrapper = SI_MaxUndershootRiseViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MinSignalTopValueViolation ends this run of SI_ violations. SI_MaxMinImpedance and
        /// SI_MaxOvershootFall follow a few methods later.
        /// </summary>
        public object CreateSI_MinSignalTopValueViolationWrapper(SI_MinSignalTopValueViolation_intf.ISI_MinSignalTopValueViolationImplementation implementation)
        {
            SI_MinSignalTopValueViolation tObjectWrapper = SI_MinSignalTopValueViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// StarvedThermalViolation takes StarvedThermalViolation_intf.
        /// </summary>
        public object CreateStarvedThermalViolationWrapper(StarvedThermalViolation_intf.IStarvedThermalViolationImplementation implementation)
        {
            StarvedThermalViolation tObjectWrapper = StarvedThermalViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// WirebondLengthViolation is one of three wirebond violation wrappers, alongside
        /// WirebondMargin and WirebondWireToWire further down.
        /// </summary>
        public object CreateWirebondLengthViolationWrapper(WirebondLengthViolation_intf.IWirebondLengthViolationImplementation implementation)
        {
            WirebondLengthViolation tObjectWrapper = WirebondLengthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PhaseMatchingViolatedArea shares MatchedNetLengthsViolation_intf with the method below
        /// but is a separate wrapper class.
        /// </summary>
        public object CreatePhaseMatchingViolatedAreaWrapper(MatchedNetLengthsViolation_intf.IPhaseMatchingViolatedAreaImplementation implementation)
        {
            PhaseMatchingViolatedArea tObjectWrapper = PhaseMatchingViolatedArea.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MatchedNetLengthsViolation is the second MatchedNetLengthsViolation_intf wrapper. The
        /// factory does not associate it with any PhaseMatchingViolatedArea.
        /// </summary>
        public object CreateMatchedNetLengthsViolationWrapper(MatchedNetLengthsViolation_intf.IMatchedNetLengthsViolationImplementation implementation)
        {
            MatchedNetLengthsViolation tObjectWrapper = MatchedNetLengthsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaximumViaCountViolation comes from MaximumViaCountViolation_intf. The matching rule
        /// wrapper, MaximumViaCountRule, is built further down.
        /// </summary>
        public object CreateMaximumViaCountViolationWrapper(MaximumViaCountViolation_intf.IMaximumViaCountViolationImplementation implementation)
        {
            MaximumViaCountViolation tObjectWrapper = MaximumViaCountViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinLengthViolation is wrapped here. MaxMinLengthConstraint on the rule side is a
        /// separate class.
        /// </summary>
        public object CreateMaxMinLengthViolationWrapper(MaxMinLengthViolation_intf.IMaxMinLengthViolationImplementation implementation)
        {
            MaxMinLengthViolation tObjectWrapper = MaxMinLengthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoomConfinementViolation comes from RoomConfinementViolation_intf, while the confinement
        /// rule wrappers use Rule_Confinement_intf.
        /// </summary>
        public object CreateRoomConfinementViolationWrapper(RoomConfinementViolation_intf.IRoomConfinementViolationImplementation implementation)
        {
            RoomConfinementViolation tObjectWrapper = RoomConfinementViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingNeckDownViolation is wrapped here. SMDNeckDownViolation further down is a
        /// separate class.
        /// </summary>
        public object CreateRoutingNeckDownViolationWrapper(RoutingNeckDownViolation_intf.IRoutingNeckDownViolationImplementation implementation)
        {
            RoutingNeckDownViolation tObjectWrapper = RoutingNeckDownViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxMinImpedanceViolation takes its own _intf namespace, like the other SI_
        /// violations.
        /// </summary>
        public object CreateSI_MaxMinImpedanceViolationWrapper(SI_MaxMinImpedanceViolation_intf.ISI_MaxMinImpedanceViolationImplementation implementation)
        {
            SI_MaxMinImpedanceViolation tObjectWrapper = SI_MaxMinImpedanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxOvershootFallViolation sits apart from its rise counterpart above. Both are
        /// independent wrapper classes.
        /// </summary>
        public object CreateSI_MaxOvershootFallViolationWrapper(SI_MaxOvershootFallViolation_intf.ISI_MaxOvershootFallViolationImplementation implementation)
        {
            SI_MaxOvershootFallViolation tObjectWrapper = SI_MaxOvershootFallViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of nineteen TestpointViolation_intf methods: two TestpointSingleObj
        /// wrappers, six TPUViolation_ wrappers and eleven TPSViolation_ wrappers. All of their
        /// parameters use this one qualifier.
        /// </summary>
        public object CreateTestpointSingleObjViolationWrapper(TestpointViolation_intf.ITestpointSingleObjViolationImplementation implementation)
        {
            TestpointSingleObjViolation tObjectWrapper = TestpointSingleObjViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TestpointSingleObjSizeViolation is a separate class from TestpointSingleObjViolation
        /// just above.
        /// </summary>
        public object CreateTestpointSingleObjSizeViolationWrapper(TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation implementation)
        {
            TestpointSingleObjSizeViolation tObjectWrapper = TestpointSingleObjSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPUViolation_IllegalTented starts the six TPUViolation_ methods. The underscore in each
        /// class name is part of the identifier and must be kept.
        /// </summary>
        public object CreateTPUViolation_IllegalTentedWrapper(TestpointViolation_intf.ITPUViolation_IllegalTentedImplementation implementation)
        {
            TPUViolation_IllegalTented tObjectWrapper = TPUViolation_IllegalTented.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPUViolation_MissingStyleRule follows the same pattern.
        /// </summary>
        public object CreateTPUViolation_MissingStyleRuleWrapper(TestpointViolation_intf.ITPUViolation_MissingStyleRuleImplementation implementation)
        {
            TPUViolation_MissingStyleRule tObjectWrapper = TPUViolation_MissingStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPUViolation_MissingSingleTP is wrapped here. It differs from MissingLeafTP below only
        /// in its interface and class.
        /// </summary>
        public object CreateTPUViolation_MissingSingleTPWrapper(TestpointViolation_intf.ITPUViolation_MissingSingleTPImplementation implementation)
        {
            TPUViolation_MissingSingleTP tObjectWrapper = TPUViolation_MissingSingleTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPUViolation_IllegalTP, wrapped the same way.
        /// </summary>
        public object CreateTPUViolation_IllegalTPWrapper(TestpointViolation_intf.ITPUViolation_IllegalTPImplementation implementation)
        {
            TPUViolation_IllegalTP tObjectWrapper = TPUViolation_IllegalTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPUViolation_MissingLeafTP, built through the same three steps.
        /// </summary>
        public object CreateTPUViolation_MissingLeafTPWrapper(TestpointViolation_intf.ITPUViolation_MissingLeafTPImplementation implementation)
        {
            TPUViolation_MissingLeafTP tObjectWrapper = TPUViolation_MissingLeafTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPUViolation_IllegalNonLeafTP closes the six TPUViolation_ methods.
        /// </summary>
        public object CreateTPUViolation_IllegalNonLeafTPWrapper(TestpointViolation_intf.ITPUViolation_IllegalNonLeafTPImplementation implementation)
        {
            TPUViolation_IllegalNonLeafTP tObjectWrapper = TPUViolation_IllegalNonLeafTP.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_MinMaxHoleSize starts the eleven TPSViolation_ methods. It is unrelated to
        /// MaxMinHoleSizeViolation further down, which has its own namespace.
        /// </summary>
        public object CreateTPSViolation_MinMaxHoleSizeWrapper(TestpointViolation_intf.ITPSViolation_MinMaxHoleSizeImplementation implementation)
        {
            TPSViolation_MinMaxHoleSize tObjectWrapper = TPSViolation_MinMaxHoleSize.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_MinMaxShapeSize follows the same pattern.
        /// </summary>
        public object CreateTPSViolation_MinMaxShapeSizeWrapper(TestpointViolation_intf.ITPSViolation_MinMaxShapeSizeImplementation implementation)
        {
            TPSViolation_MinMaxShapeSize tObjectWrapper = TPSViolation_MinMaxShapeSize.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_IllegalTPSide is wrapped here. IllegalObjSide below is a different class.
        /// </summary>
        public object CreateTPSViolation_IllegalTPSideWrapper(TestpointViolation_intf.ITPSViolation_IllegalTPSideImplementation implementation)
        {
            TPSViolation_IllegalTPSide tObjectWrapper = TPSViolation_IllegalTPSide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_IllegalObjSide, wrapped the same way.
        /// </summary>
        public object CreateTPSViolation_IllegalObjSideWrapper(TestpointViolation_intf.ITPSViolation_IllegalObjSideImplementation implementation)
        {
            TPSViolation_IllegalObjSide tObjectWrapper = TPSViolation_IllegalObjSide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_OffGrid, built through the same three steps.
        /// </summary>
        public object CreateTPSViolation_OffGridWrapper(TestpointViolation_intf.ITPSViolation_OffGridImplementation implementation)
        {
            TPSViolation_OffGrid tObjectWrapper = TPSViolation_OffGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_IllegalUnderComp takes its own interface from TestpointViolation_intf.
        /// </summary>
        public object CreateTPSViolation_IllegalUnderCompWrapper(TestpointViolation_intf.ITPSViolation_IllegalUnderCompImplementation implementation)
        {
            TPSViolation_IllegalUnderComp tObjectWrapper = TPSViolation_IllegalUnderComp.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_MinSpacing is wrapped the same way.
        /// </summary>
        public object CreateTPSViolation_MinSpacingWrapper(TestpointViolation_intf.ITPSViolation_MinSpacingImplementation implementation)
        {
            TPSViolation_MinSpacing tObjectWrapper = TPSViolation_MinSpacing.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_CompBodyClrnc starts four clearance-named TPSViolation_ wrappers.
        /// </summary>
        public object CreateTPSViolation_CompBodyClrncWrapper(TestpointViolation_intf.ITPSViolation_CompBodyClrncImplementation implementation)
        {
            TPSViolation_CompBodyClrnc tObjectWrapper = TPSViolation_CompBodyClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_BoardEdgeClrnc, wrapped the same way.
        /// </summary>
        public object CreateTPSViolation_BoardEdgeClrncWrapper(TestpointViolation_intf.ITPSViolation_BoardEdgeClrncImplementation implementation)
        {
            TPSViolation_BoardEdgeClrnc tObjectWrapper = TPSViolation_BoardEdgeClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_PadHoleClrnc, distinct from the via variant below.
        /// </summary>
        public object CreateTPSViolation_PadHoleClrncWrapper(TestpointViolation_intf.ITPSViolation_PadHoleClrncImplementation implementation)
        {
            TPSViolation_PadHoleClrnc tObjectWrapper = TPSViolation_PadHoleClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TPSViolation_ViaHoleClrnc is the last of the nineteen TestpointViolation_intf methods.
        /// </summary>
        public object CreateTPSViolation_ViaHoleClrncWrapper(TestpointViolation_intf.ITPSViolation_ViaHoleClrncImplementation implementation)
        {
            TPSViolation_ViaHoleClrnc tObjectWrapper = TPSViolation_ViaHoleClrnc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PermittedLayersViolation takes PermittedLayersViolation_intf. PermittedLayersRule
        /// further down is its rule-side wrapper.
        /// </summary>
        public object CreatePermittedLayersViolationWrapper(PermittedLayersViolation_intf.IPermittedLayersViolationImplementation implementation)
        {
            PermittedLayersViolation tObjectWrapper = PermittedLayersViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingLayersViolation is wrapped here. It is separate from PermittedLayersViolation
        /// above.
        /// </summary>
        public object CreateRoutingLayersViolationWrapper(RoutingLayersViolation_intf.IRoutingLayersViolationImplementation implementation)
        {
            RoutingLayersViolation tObjectWrapper = RoutingLayersViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// HoleToHoleViolation comes from HoleToHoleViolation_intf. The rule-side class is
        /// HoleToHoleClearanceConstraint.
        /// </summary>
        public object CreateHoleToHoleViolationWrapper(HoleToHoleViolation_intf.IHoleToHoleViolationImplementation implementation)
        {
            HoleToHoleViolation tObjectWrapper = HoleToHoleViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MinimumAnnularRingViolation is wrapped here. The rule wrapper further down is named
        /// MinimumAnnularRing with no suffix, so casting to the shorter name yields the rule class,
        /// not this violation.
        /// </summary>
        public object CreateMinimumAnnularRingViolationWrapper(MinimumAnnularRingViolation_intf.IMinimumAnnularRingViolationImplementation implementation)
        {
            MinimumAnnularRingViolation tObjectWrapper = MinimumAnnularRingViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MinSolderMaskSliverViolation uses Min, while its rule counterpart further down is
        /// MinimumSolderMaskSliverRule. The two spellings are not interchangeable.
        /// </summary>
        public object CreateMinSolderMaskSliverViolationWrapper(MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation implementation)
        {
            MinSolderMaskSliverViolation tObjectWrapper = MinSolderMaskSliverViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SilkToSolderMaskClearanceViolation takes its own _intf namespace.
        /// </summary>
        public object CreateSilkToSolderMaskClearanceViolationWrapper(SilkToSolderMaskClearanceViolation_intf.ISilkToSolderMaskClearanceViolationImplementation implementation)
        {
            SilkToSolderMaskClearanceViolation tObjectWrapper = SilkToSolderMaskClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDToCornerViolation is wrapped here. SMDToCornerConstraint is the rule-side class.
        /// </summary>
        public object CreateSMDToCornerViolationWrapper(SMDToCornerViolation_intf.ISMDToCornerViolationImplementation implementation)
        {
            SMDToCornerViolation tObjectWrapper = SMDToCornerViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// WirebondMarginViolation is the second wirebond violation wrapper.
        /// </summary>
        public object CreateWirebondMarginViolationWrapper(WirebondMarginViolation_intf.IWirebondMarginViolationImplementation implementation)
        {
            WirebondMarginViolation tObjectWrapper = WirebondMarginViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// WirebondWireToWireViolation is the third wirebond violation wrapper.
        /// </summary>
        public object CreateWirebondWireToWireViolationWrapper(WirebondWireToWireViolation_intf.IWirebondWireToWireViolationImplementation implementation)
        {
            WirebondWireToWireViolation tObjectWrapper = WirebondWireToWireViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ZAxisClearanceViolation comes from ZAxisClearanceViolation_intf.
        /// </summary>
        public object CreateZAxisClearanceViolationWrapper(ZAxisClearanceViolation_intf.IZAxisClearanceViolationImplementation implementation)
        {
            ZAxisClearanceViolation tObjectWrapper = ZAxisClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// UnconnectedPinViolation spells Unconnected with a lower-case c. The rule wrapper further
        /// down is UnConnectedPinRule, and each name must match its own interface exactly.
        /// </summary>
        public object CreateUnconnectedPinViolationWrapper(UnconnectedPinViolation_intf.IUnconnectedPinViolationImplementation implementation)
        {
            UnconnectedPinViolation tObjectWrapper = UnconnectedPinViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AcuteAngleViolation is wrapped here. The rule class further down is named just
        /// AcuteAngle.
        /// </summary>
        public object CreateAcuteAngleViolationWrapper(AcuteAngleViolation_intf.IAcuteAngleViolationImplementation implementation)
        {
            AcuteAngleViolation tObjectWrapper = AcuteAngleViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BackdrillViolation spells Backdrill as one lower-case word, while the rule is
        /// BackDrillingRule. Keep each spelling as written.
        /// </summary>
        public object CreateBackdrillViolationWrapper(BackdrillViolation_intf.IBackdrillViolationImplementation implementation)
        {
            BackdrillViolation tObjectWrapper = BackdrillViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardOutlineClearanceViolation is wrapped here. BoardOutlineClearanceConstraint is its
        /// rule-side class.
        /// </summary>
        public object CreateBoardOutlineClearanceViolationWrapper(BoardOutlineClearanceViolation_intf.IBoardOutlineClearanceViolationImplementation implementation)
        {
            BoardOutlineClearanceViolation tObjectWrapper = BoardOutlineClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CreepageViolation takes CreepageViolation_intf.
        /// </summary>
        public object CreateCreepageViolationWrapper(CreepageViolation_intf.ICreepageViolationImplementation implementation)
        {
            CreepageViolation tObjectWrapper = CreepageViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinComponentHeightViolation is wrapped here, while the related rule class is
        /// MaxMinHeightConstraint without Component.
        /// </summary>
        public object CreateMaxMinComponentHeightViolationWrapper(MaxMinComponentHeightViolation_intf.IMaxMinComponentHeightViolationImplementation implementation)
        {
            MaxMinComponentHeightViolation tObjectWrapper = MaxMinComponentHeightViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ReturnPathViolation comes from ReturnPathViolation_intf.
        /// </summary>
        public object CreateReturnPathViolationWrapper(ReturnPathViolation_intf.IReturnPathViolationImplementation implementation)
        {
            ReturnPathViolation tObjectWrapper = ReturnPathViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingTopologyViolation is wrapped the same way.
        /// </summary>
        public object CreateRoutingTopologyViolationWrapper(RoutingTopologyViolation_intf.IRoutingTopologyViolationImplementation implementation)
        {
            RoutingTopologyViolation tObjectWrapper = RoutingTopologyViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingViaStyleViolation is distinct from the RoutingViaStyleRule built further down.
        /// </summary>
        public object CreateRoutingViaStyleViolationWrapper(RoutingViaStyleViolation_intf.IRoutingViaStyleViolationImplementation implementation)
        {
            RoutingViaStyleViolation tObjectWrapper = RoutingViaStyleViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ShortCircuitViolation is wrapped here. ShortCircuitConstraint is the rule-side class.
        /// </summary>
        public object CreateShortCircuitViolationWrapper(ShortCircuitViolation_intf.IShortCircuitViolationImplementation implementation)
        {
            ShortCircuitViolation tObjectWrapper = ShortCircuitViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDPADEntryViolation keeps the upper-case PAD in both the class and the namespace names.
        /// </summary>
        public object CreateSMDPADEntryViolationWrapper(SMDPADEntryViolation_intf.ISMDPADEntryViolationImplementation implementation)
        {
            SMDPADEntryViolation tObjectWrapper = SMDPADEntryViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DaisyChainStubViolation is wrapped here. The rule-side class is
        /// DaisyChainStubLengthConstraint.
        /// </summary>
        public object CreateDaisyChainStubViolationWrapper(DaisyChainStubViolation_intf.IDaisyChainStubViolationImplementation implementation)
        {
            DaisyChainStubViolation tObjectWrapper = DaisyChainStubViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Three methods take LayerPairsViolation_intf: LayerPairsViolation, ViaLayerPairsViolation
        /// and PadLayerPairsViolation.
        /// </summary>
        public object CreateLayerPairsViolationWrapper(LayerPairsViolation_intf.ILayerPairsViolationImplementation implementation)
        {
            LayerPairsViolation tObjectWrapper = LayerPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaLayerPairsViolation is the via-specific class from the same namespace.
        /// </summary>
        public object CreateViaLayerPairsViolationWrapper(LayerPairsViolation_intf.IViaLayerPairsViolationImplementation implementation)
        {
            ViaLayerPairsViolation tObjectWrapper = ViaLayerPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PadLayerPairsViolation ends the LayerPairsViolation_intf group.
        /// </summary>
        public object CreatePadLayerPairsViolationWrapper(LayerPairsViolation_intf.IPadLayerPairsViolationImplementation implementation)
        {
            PadLayerPairsViolation tObjectWrapper = PadLayerPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of seven MaxMinHoleSizeViolation_intf methods, covering the general
        /// hole size, via hole, pad slot height and width, round and square pad holes, and counter
        /// holes.
        /// </summary>
        public object CreateMaxMinHoleSizeViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation implementation)
        {
            MaxMinHoleSizeViolation tObjectWrapper = MaxMinHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinViaHoleSizeViolation takes the via-specific interface.
        /// </summary>
        public object CreateMaxMinViaHoleSizeViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinViaHoleSizeViolationImplementation implementation)
        {
            MaxMinViaHoleSizeViolation tObjectWrapper = MaxMinViaHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinPadSlotHeightViolation is distinct from the slot width variant just below.
        /// </summary>
        public object CreateMaxMinPadSlotHeightViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinPadSlotHeightViolationImplementation implementation)
        {
            MaxMinPadSlotHeightViolation tObjectWrapper = MaxMinPadSlotHeightViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinPadSlotWidthViolation, wrapped the same way.
        /// </summary>
        public object CreateMaxMinPadSlotWidthViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinPadSlotWidthViolationImplementation implementation)
        {
            MaxMinPadSlotWidthViolation tObjectWrapper = MaxMinPadSlotWidthViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinPadRndHoleSizeViolation keeps the abbreviation Rnd as written in both interface
        /// and class.
        /// </summary>
        public object CreateMaxMinPadRndHoleSizeViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinPadRndHoleSizeViolationImplementation implementation)
        {
            MaxMinPadRndHoleSizeViolation tObjectWrapper = MaxMinPadRndHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinPadSqHoleSizeViolation keeps Sq as written.
        /// </summary>
        public object CreateMaxMinPadSqHoleSizeViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinPadSqHoleSizeViolationImplementation implementation)
        {
            MaxMinPadSqHoleSizeViolation tObjectWrapper = MaxMinPadSqHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinCounterHoleSizeViolation is the last of the seven MaxMinHoleSizeViolation_intf
        /// methods.
        /// </summary>
        public object CreateMaxMinCounterHoleSizeViolationWrapper(MaxMinHoleSizeViolation_intf.IMaxMinCounterHoleSizeViolationImplementation implementation)
        {
            MaxMinCounterHoleSizeViolation tObjectWrapper = MaxMinCounterHoleSizeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ParallelSegmentViolation and EmptyParallelSegmentViolation below share
        /// ParallelSegmentViolation_intf.
        /// </summary>
        public object CreateParallelSegmentViolationWrapper(ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation implementation)
        {
            ParallelSegmentViolation tObjectWrapper = ParallelSegmentViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// EmptyParallelSegmentViolation is its own class. The factory never turns an empty case
        /// into the plain one or the other way round.
        /// </summary>
        public object CreateEmptyParallelSegmentViolationWrapper(ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation implementation)
        {
            EmptyParallelSegmentViolation tObjectWrapper = EmptyParallelSegmentViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DiffPairsViolation takes its parameter from DifferentialPairsViolation_intf. The
        /// namespace spells the word out while the class abbreviates it.
        /// </summary>
        public object CreateDiffPairsViolationWrapper(DifferentialPairsViolation_intf.IDiffPairsViolationImplementation implementation)
        {
            DiffPairsViolation tObjectWrapper = DiffPairsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SilkToSilkClearanceViolation_intf supplies both this method and the board-region one
        /// below.
        /// </summary>
        public object CreateSilkToSilkClearanceViolationWrapper(SilkToSilkClearanceViolation_intf.ISilkToSilkClearanceViolationImplementation implementation)
        {
            SilkToSilkClearanceViolation tObjectWrapper = SilkToSilkClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SilkToBoardRegionClearanceViolation lives in SilkToSilkClearanceViolation_intf, while
        /// its rule counterpart has a namespace of its own. The qualifier here must stay
        /// SilkToSilk.
        /// </summary>
        public object CreateSilkToBoardRegionClearanceViolationWrapper(SilkToSilkClearanceViolation_intf.ISilkToBoardRegionClearanceViolationImplementation implementation)
        {
            SilkToBoardRegionClearanceViolation tObjectWrapper = SilkToBoardRegionClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDNeckDownViolation is wrapped here. It is separate from RoutingNeckDownViolation
        /// above.
        /// </summary>
        public object CreateSMDNeckDownViolationWrapper(SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation implementation)
        {
            SMDNeckDownViolation tObjectWrapper = SMDNeckDownViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDToPlaneViolation takes SMDToPlaneViolation_intf.
        /// </summary>
        public object CreateSMDToPlaneViolationWrapper(SMDToPlaneViolation_intf.ISMDToPlaneViolationImplementation implementation)
        {
            SMDToPlaneViolation tObjectWrapper = SMDToPlaneViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaUnderSMDViolation and PadUnderSMDViolation below share ViaUnderSMDViolation_intf.
        /// </summary>
        public object CreateViaUnderSMDViolationWrapper(ViaUnderSMDViolation_intf.IViaUnderSMDViolationImplementation implementation)
        {
            ViaUnderSMDViolation tObjectWrapper = ViaUnderSMDViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PadUnderSMDViolation takes its interface from the Via-named namespace, so the qualifier
        /// must not be renamed to match the class.
        /// </summary>
        public object CreatePadUnderSMDViolationWrapper(ViaUnderSMDViolation_intf.IPadUnderSMDViolationImplementation implementation)
        {
            PadUnderSMDViolation tObjectWrapper = PadUnderSMDViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DisconnectedSubnetsViolation and UnplatedPadViolation below share
        /// BrokenNetViolation_intf. Neither class name contains BrokenNet.
        /// </summary>
        public object CreateDisconnectedSubnetsViolationWrapper(BrokenNetViolation_intf.IDisconnectedSubnetsViolationImplementation implementation)
        {
            DisconnectedSubnetsViolation tObjectWrapper = DisconnectedSubnetsViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// UnplatedPadViolation is the second BrokenNetViolation_intf wrapper.
        /// </summary>
        public object CreateUnplatedPadViolationWrapper(BrokenNetViolation_intf.IUnplatedPadViolationImplementation implementation)
        {
            UnplatedPadViolation tObjectWrapper = UnplatedPadViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BrokenSplitPlaneViolation and DeadCopperSplitPlaneViolation below share
        /// BrokenSplitPlaneViolation_intf.
        /// </summary>
        public object CreateBrokenSplitPlaneViolationWrapper(BrokenSplitPlaneViolation_intf.IBrokenSplitPlaneViolationImplementation implementation)
        {
            BrokenSplitPlaneViolation tObjectWrapper = BrokenSplitPlaneViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DeadCopperSplitPlaneViolation is the second wrapper from that namespace.
        /// </summary>
        public object CreateDeadCopperSplitPlaneViolationWrapper(BrokenSplitPlaneViolation_intf.IDeadCopperSplitPlaneViolationImplementation implementation)
        {
            DeadCopperSplitPlaneViolation tObjectWrapper = DeadCopperSplitPlaneViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ComponentClearanceViolation and ComponentClearance1Violation below share
        /// ComponentClearanceViolation_intf.
        /// </summary>
        public object CreateComponentClearanceViolationWrapper(ComponentClearanceViolation_intf.IComponentClearanceViolationImplementation implementation)
        {
            ComponentClearanceViolation tObjectWrapper = ComponentClearanceViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ComponentClearance1Violation has the digit 1 inside its name. It is a separate class
        /// from the one above, so the two must not be swapped.
        /// </summary>
        public object CreateComponentClearance1ViolationWrapper(ComponentClearanceViolation_intf.IComponentClearance1ViolationImplementation implementation)
        {
            ComponentClearance1Violation tObjectWrapper = ComponentClearance1Violation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_FlightTimeFallEdgeViolation takes SI_FlightTimeFallingEdgeViolation_intf. The class
        /// says Fall while the namespace says Falling.
        /// </summary>
        public object CreateSI_FlightTimeFallEdgeViolationWrapper(SI_FlightTimeFallingEdgeViolation_intf.ISI_FlightTimeFallEdgeViolationImplementation implementation)
        {
            SI_FlightTimeFallEdgeViolation tObjectWrapper = SI_FlightTimeFallEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_FlightTimeRiseEdgeViolation likewise pairs Rise in the class with Rising in
        /// SI_FlightTimeRisingEdgeViolation_intf.
        /// </summary>
        public object CreateSI_FlightTimeRiseEdgeViolationWrapper(SI_FlightTimeRisingEdgeViolation_intf.ISI_FlightTimeRiseEdgeViolationImplementation implementation)
        {
            SI_FlightTimeRiseEdgeViolation tObjectWrapper = SI_FlightTimeRiseEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SI_MaxSlopeFallEdgeViolation pairs Fall with SI_MaxSlopeFallingEdgeViolation_intf,
        /// unlike SI_MaxSlopeRisingEdgeViolation further up, which uses Rising in both names.
        /// </summary>
        public object CreateSI_MaxSlopeFallEdgeViolationWrapper(SI_MaxSlopeFallingEdgeViolation_intf.ISI_MaxSlopeFallEdgeViolationImplementation implementation)
        {
            SI_MaxSlopeFallEdgeViolation tObjectWrapper = SI_MaxSlopeFallEdgeViolation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of twenty-one LayerObj_intf methods, which cover the layer kinds,
        /// drill layer pairs, impedance profiles and the three layer stack classes.
        /// </summary>
        public object CreateLayerObjectWrapper(LayerObj_intf.ILayerObjectImplementation implementation)
        {
            LayerObject tObjectWrapper = LayerObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PhysicalLayer is wrapped the same way. Each layer kind is a separate class, picked only
        /// by the method called.
        /// </summary>
        public object CreatePhysicalLayerWrapper(LayerObj_intf.IPhysicalLayerImplementation implementation)
        {
            PhysicalLayer tObjectWrapper = PhysicalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MechanicalLayer is distinct from MechanicalLayerPairs further down in this group.
        /// </summary>
        public object CreateMechanicalLayerWrapper(LayerObj_intf.IMechanicalLayerImplementation implementation)
        {
            MechanicalLayer tObjectWrapper = MechanicalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CoverlayOutlineLayer is a layer wrapper and differs from CoverlayOutlinePolygon, built
        /// from Polyobj_intf further up.
        /// </summary>
        public object CreateCoverlayOutlineLayerWrapper(LayerObj_intf.ICoverlayOutlineLayerImplementation implementation)
        {
            CoverlayOutlineLayer tObjectWrapper = CoverlayOutlineLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DielectricLayer takes IDielectricLayerImplementation.
        /// </summary>
        public object CreateDielectricLayerWrapper(LayerObj_intf.IDielectricLayerImplementation implementation)
        {
            DielectricLayer tObjectWrapper = DielectricLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SolderMaskLayer is wrapped here, separate from PasteMaskLayer below.
        /// </summary>
        public object CreateSolderMaskLayerWrapper(LayerObj_intf.ISolderMaskLayerImplementation implementation)
        {
            SolderMaskLayer tObjectWrapper = SolderMaskLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// OverlayLayer follows the same pattern.
        /// </summary>
        public object CreateOverlayLayerWrapper(LayerObj_intf.IOverlayLayerImplementation implementation)
        {
            OverlayLayer tObjectWrapper = OverlayLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PasteMaskLayer, wrapped the same way.
        /// </summary>
        public object CreatePasteMaskLayerWrapper(LayerObj_intf.IPasteMaskLayerImplementation implementation)
        {
            PasteMaskLayer tObjectWrapper = PasteMaskLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ElectricalLayer has its own class, separate from SignalLayer and InternalPlane below.
        /// </summary>
        public object CreateElectricalLayerWrapper(LayerObj_intf.IElectricalLayerImplementation implementation)
        {
            ElectricalLayer tObjectWrapper = ElectricalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// InternalPlane is wrapped here. PlaneManager further down is a different class with its
        /// own namespace.
        /// </summary>
        public object CreateInternalPlaneWrapper(LayerObj_intf.IInternalPlaneImplementation implementation)
        {
            InternalPlane tObjectWrapper = InternalPlane.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SignalLayer takes ISignalLayerImplementation from LayerObj_intf.
        /// </summary>
        public object CreateSignalLayerWrapper(LayerObj_intf.ISignalLayerImplementation implementation)
        {
            SignalLayer tObjectWrapper = SignalLayer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillLayerPairSubstacks is distinct from DrillLayerPair just below.
        /// </summary>
        public object CreateDrillLayerPairSubstacksWrapper(LayerObj_intf.IDrillLayerPairSubstacksImplementation implementation)
        {
            DrillLayerPairSubstacks tObjectWrapper = DrillLayerPairSubstacks.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillLayerPair is wrapped the same way.
        /// </summary>
        public object CreateDrillLayerPairWrapper(LayerObj_intf.IDrillLayerPairImplementation implementation)
        {
            DrillLayerPair tObjectWrapper = DrillLayerPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CounterHoleDrill takes its interface from LayerObj_intf rather than from a
        /// drill-specific namespace.
        /// </summary>
        public object CreateCounterHoleDrillWrapper(LayerObj_intf.ICounterHoleDrillImplementation implementation)
        {
            CounterHoleDrill tObjectWrapper = CounterHoleDrill.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerPairList is unrelated to the LayerPairs violation and rule wrappers, which use
        /// their own namespaces.
        /// </summary>
        public object CreateLayerPairListWrapper(LayerObj_intf.ILayerPairListImplementation implementation)
        {
            LayerPairList tObjectWrapper = LayerPairList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MechanicalLayerPairs follows the same pattern.
        /// </summary>
        public object CreateMechanicalLayerPairsWrapper(LayerObj_intf.IMechanicalLayerPairsImplementation implementation)
        {
            MechanicalLayerPairs tObjectWrapper = MechanicalLayerPairs.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ImpedanceProfile and TraceImpedance below are in LayerObj_intf, while ImpedanceEvaluator
        /// further down uses ImpedanceCalculation_intf.
        /// </summary>
        public object CreateImpedanceProfileWrapper(LayerObj_intf.IImpedanceProfileImplementation implementation)
        {
            ImpedanceProfile tObjectWrapper = ImpedanceProfile.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TraceImpedance is wrapped the same way.
        /// </summary>
        public object CreateTraceImpedanceWrapper(LayerObj_intf.ITraceImpedanceImplementation implementation)
        {
            TraceImpedance tObjectWrapper = TraceImpedance.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerStack is the first of three stack wrappers here. BoardLayerStack and
        /// MasterLayerStack below are separate classes.
        /// </summary>
        public object CreateLayerStackWrapper(LayerObj_intf.ILayerStackImplementation implementation)
        {
            LayerStack tObjectWrapper = LayerStack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardLayerStack is wrapped here. BoardLayerSet further down belongs to
        /// BoardLayerSets_intf and is unrelated.
        /// </summary>
        public object CreateBoardLayerStackWrapper(LayerObj_intf.IBoardLayerStackImplementation implementation)
        {
            BoardLayerStack tObjectWrapper = BoardLayerStack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MasterLayerStack is the last of the twenty-one LayerObj_intf methods.
        /// </summary>
        public object CreateMasterLayerStackWrapper(LayerObj_intf.IMasterLayerStackImplementation implementation)
        {
            MasterLayerStack tObjectWrapper = MasterLayerStack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Comp takes Compobj_intf. The name is used as it stands.
        /// </summary>
        public object CreateCompWrapper(Compobj_intf.ICompImplementation implementation)
        {
            Comp tObjectWrapper = Comp.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Net is wrapped from Netobj_intf.
        /// </summary>
        public object CreateNetWrapper(Netobj_intf.INetImplementation implementation)
        {
            Net tObjectWrapper = Net.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CalculatedPadFields and Pad below share Padobj_intf. Each builds its own wrapper.
        /// </summary>
        public object CreateCalculatedPadFieldsWrapper(Padobj_intf.ICalculatedPadFieldsImplementation implementation)
        {
            CalculatedPadFields tObjectWrapper = CalculatedPadFields.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Pad is wrapped the same way. SingleLayerPad further up is a separate class from another
        /// namespace.
        /// </summary>
        public object CreatePadWrapper(Padobj_intf.IPadImplementation implementation)
        {
            Pad tObjectWrapper = Pad.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Via takes Viaobj_intf.
        /// </summary>
        public object CreateViaWrapper(Viaobj_intf.IViaImplementation implementation)
        {
            Via tObjectWrapper = Via.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaStyleParams comes from ViaStyleParams_intf.
        /// </summary>
        public object CreateViaStyleParamsWrapper(ViaStyleParams_intf.IViaStyleParamsImplementation implementation)
        {
            ViaStyleParams tObjectWrapper = ViaStyleParams.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of six Model_intf methods: Model, ModelGeneric, ModelExtruded,
        /// ModelCylinder, ModelSphere and RealModel.
        /// </summary>
        public object CreateModelWrapper(Model_intf.IModelImplementation implementation)
        {
            Model tObjectWrapper = Model.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ModelGeneric is wrapped the same way.
        /// </summary>
        public object CreateModelGenericWrapper(Model_intf.IModelGenericImplementation implementation)
        {
            ModelGeneric tObjectWrapper = ModelGeneric.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ModelExtruded takes IModelExtrudedImplementation.
        /// </summary>
        public object CreateModelExtrudedWrapper(Model_intf.IModelExtrudedImplementation implementation)
        {
            ModelExtruded tObjectWrapper = ModelExtruded.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ModelCylinder follows the same pattern.
        /// </summary>
        public object CreateModelCylinderWrapper(Model_intf.IModelCylinderImplementation implementation)
        {
            ModelCylinder tObjectWrapper = ModelCylinder.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ModelSphere, wrapped the same way.
        /// </summary>
        public object CreateModelSphereWrapper(Model_intf.IModelSphereImplementation implementation)
        {
            ModelSphere tObjectWrapper = ModelSphere.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RealModel ends the Model_intf group and has no Model prefix.
        /// </summary>
        public object CreateRealModelWrapper(Model_intf.IRealModelImplementation implementation)
        {
            RealModel tObjectWrapper = RealModel.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PolygonalShape takes PolygonalShapeObj_intf.
        /// </summary>
        public object CreatePolygonalShapeWrapper(PolygonalShapeObj_intf.IPolygonalShapeImplementation implementation)
        {
            PolygonalShape tObjectWrapper = PolygonalShape.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The three CustomShape methods each take a namespace named after their own class.
        /// </summary>
        public object CreateCustomShapeDonutParametersWrapper(CustomShapeDonutParameters_intf.ICustomShapeDonutParametersImplementation implementation)
        {
            CustomShapeDonutParameters tObjectWrapper = CustomShapeDonutParameters.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CustomShapeInfo is wrapped the same way.
        /// </summary>
        public object CreateCustomShapeInfoWrapper(CustomShapeInfo_intf.ICustomShapeInfoImplementation implementation)
        {
            CustomShapeInfo tObjectWrapper = CustomShapeInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CustomShapeRectParameters is the third CustomShape wrapper.
        /// </summary>
        public object CreateCustomShapeRectParametersWrapper(CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation implementation)
        {
            CustomShapeRectParameters tObjectWrapper = CustomShapeRectParameters.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AbstractTunableSegmentList takes AbstractAccordionObject_intf, not
        /// AccordionTunableObject_intf, which supplies TunableSegmentList further down.
        /// </summary>
        public object CreateAbstractTunableSegmentListWrapper(AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation implementation)
        {
            AbstractTunableSegmentList tObjectWrapper = AbstractTunableSegmentList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AccordionObject and AccordionNetSignalCalculator below share AccordionObject_intf.
        /// </summary>
        public object CreateAccordionObjectWrapper(AccordionObject_intf.IAccordionObjectImplementation implementation)
        {
            AccordionObject tObjectWrapper = AccordionObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AccordionNetSignalCalculator is the second AccordionObject_intf wrapper.
        /// </summary>
        public object CreateAccordionNetSignalCalculatorWrapper(AccordionObject_intf.IAccordionNetSignalCalculatorImplementation implementation)
        {
            AccordionNetSignalCalculator tObjectWrapper = AccordionNetSignalCalculator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AccordionObjectDiffPair has its own AccordionObjectDiffPair_intf.
        /// </summary>
        public object CreateAccordionObjectDiffPairWrapper(AccordionObjectDiffPair_intf.IAccordionObjectDiffPairImplementation implementation)
        {
            AccordionObjectDiffPair tObjectWrapper = AccordionObjectDiffPair.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// FakeAccordion takes FakeAccordion_intf. The name is used as it stands.
        /// </summary>
        public object CreateFakeAccordionWrapper(FakeAccordion_intf.IFakeAccordionImplementation implementation)
        {
            FakeAccordion tObjectWrapper = FakeAccordion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SmartUnionObject and MoveableSmartUnionObject below share SmartUnionObject_intf.
        /// </summary>
        public object CreateSmartUnionObjectWrapper(SmartUnionObject_intf.ISmartUnionObjectImplementation implementation)
        {
            SmartUnionObject tObjectWrapper = SmartUnionObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MoveableSmartUnionObject is wrapped the same way.
        /// </summary>
        public object CreateMoveableSmartUnionObjectWrapper(SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation implementation)
        {
            MoveableSmartUnionObject tObjectWrapper = MoveableSmartUnionObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TunableDiffSegmentList and TunableDiffTrackSegment below come from
        /// AccordionTunableObjectDiffPair_intf. The non-diff versions appear further down under
        /// AccordionTunableObject_intf.
        /// </summary>
        public object CreateTunableDiffSegmentListWrapper(AccordionTunableObjectDiffPair_intf.ITunableDiffSegmentListImplementation implementation)
        {
            TunableDiffSegmentList tObjectWrapper = TunableDiffSegmentList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TunableDiffTrackSegment is the second diff-pair tunable wrapper.
        /// </summary>
        public object CreateTunableDiffTrackSegmentWrapper(AccordionTunableObjectDiffPair_intf.ITunableDiffTrackSegmentImplementation implementation)
        {
            TunableDiffTrackSegment tObjectWrapper = TunableDiffTrackSegment.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SmartUnionCustomTableObject_intf supplies three wrappers: the columns collection here, a
        /// single column, and the table object.
        /// </summary>
        public object CreateSmartUnionCustomTableColumnsWrapper(SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation implementation)
        {
            SmartUnionCustomTableColumns tObjectWrapper = SmartUnionCustomTableColumns.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SmartUnionCustomTableColumn, singular, is a different class from the plural one above.
        /// </summary>
        public object CreateSmartUnionCustomTableColumnWrapper(SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation implementation)
        {
            SmartUnionCustomTableColumn tObjectWrapper = SmartUnionCustomTableColumn.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SmartUnionCustomTableObject ends this group.
        /// </summary>
        public object CreateSmartUnionCustomTableObjectWrapper(SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation implementation)
        {
            SmartUnionCustomTableObject tObjectWrapper = SmartUnionCustomTableObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillTable, DrillTableColumns and DrillTableColumn take DrillTableObject_intf.
        /// </summary>
        public object CreateDrillTableWrapper(DrillTableObject_intf.IDrillTableImplementation implementation)
        {
            DrillTable tObjectWrapper = DrillTable.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillTableColumns, plural, is wrapped here.
        /// </summary>
        public object CreateDrillTableColumnsWrapper(DrillTableObject_intf.IDrillTableColumnsImplementation implementation)
        {
            DrillTableColumns tObjectWrapper = DrillTableColumns.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillTableColumn, singular, is wrapped here.
        /// </summary>
        public object CreateDrillTableColumnWrapper(DrillTableObject_intf.IDrillTableColumnImplementation implementation)
        {
            DrillTableColumn tObjectWrapper = DrillTableColumn.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TunableTrackSegment and TunableSegmentList below use AccordionTunableObject_intf,
        /// separate from the diff-pair versions above.
        /// </summary>
        public object CreateTunableTrackSegmentWrapper(AccordionTunableObject_intf.ITunableTrackSegmentImplementation implementation)
        {
            TunableTrackSegment tObjectWrapper = TunableTrackSegment.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TunableSegmentList is distinct from AbstractTunableSegmentList, which comes from another
        /// namespace.
        /// </summary>
        public object CreateTunableSegmentListWrapper(AccordionTunableObject_intf.ITunableSegmentListImplementation implementation)
        {
            TunableSegmentList tObjectWrapper = TunableSegmentList.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerStackTable, LayerStackTableColumn and LayerStackTableColumns take
        /// LayerStackTableObject_intf. Here the singular column comes before the plural.
        /// </summary>
        public object CreateLayerStackTableWrapper(LayerStackTableObject_intf.ILayerStackTableImplementation implementation)
        {
            LayerStackTable tObjectWrapper = LayerStackTable.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerStackTableColumn, singular, is wrapped here.
        /// </summary>
        public object CreateLayerStackTableColumnWrapper(LayerStackTableObject_intf.ILayerStackTableColumnImplementation implementation)
        {
            LayerStackTableColumn tObjectWrapper = LayerStackTableColumn.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerStackTableColumns, plural, closes this table group.
        /// </summary>
        public object CreateLayerStackTableColumnsWrapper(LayerStackTableObject_intf.ILayerStackTableColumnsImplementation implementation)
        {
            LayerStackTableColumns tObjectWrapper = LayerStackTableColumns.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Four methods take ReuseBlock_intf: ReuseBlock, ReuseBlockManager, ReuseBlockUnionMapper
        /// and ReuseBlockSnippet.
        /// </summary>
        public object CreateReuseBlockWrapper(ReuseBlock_intf.IReuseBlockImplementation implementation)
        {
            ReuseBlock tObjectWrapper = ReuseBlock.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ReuseBlockManager is wrapped the same way.
        /// </summary>
        public object CreateReuseBlockManagerWrapper(ReuseBlock_intf.IReuseBlockManagerImplementation implementation)
        {
            ReuseBlockManager tObjectWrapper = ReuseBlockManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ReuseBlockUnionMapper follows the same pattern.
        /// </summary>
        public object CreateReuseBlockUnionMapperWrapper(ReuseBlock_intf.IReuseBlockUnionMapperImplementation implementation)
        {
            ReuseBlockUnionMapper tObjectWrapper = ReuseBlockUnionMapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ReuseBlockSnippet ends the ReuseBlock_intf group.
        /// </summary>
        public object CreateReuseBlockSnippetWrapper(ReuseBlock_intf.IReuseBlockSnippetImplementation implementation)
        {
            ReuseBlockSnippet tObjectWrapper = ReuseBlockSnippet.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MultilineText takes MultilineTextObject_intf and is separate from Text above.
        /// </summary>
        public object CreateMultilineTextWrapper(MultilineTextObject_intf.IMultilineTextImplementation implementation)
        {
            MultilineText tObjectWrapper = MultilineText.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// OLEMetaDataObject takes MetaDataSmartUnion_intf. The class name is kept as written.
        /// </summary>
        public object CreateOLEMetaDataObjectWrapper(MetaDataSmartUnion_intf.IOLEMetaDataObjectImplementation implementation)
        {
            OLEMetaDataObject tObjectWrapper = OLEMetaDataObject.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaShieldingSU comes from ViaShielding_intf, while ViaShieldingOptions further down uses
        /// ViaShielding_Options_intf with an underscore.
        /// </summary>
        public object CreateViaShieldingSUWrapper(ViaShielding_intf.IViaShieldingSUImplementation implementation)
        {
            ViaShieldingSU tObjectWrapper = ViaShieldingSU.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaStitchingSU comes from ViaStitching_intf. Its options wrapper, ViaStitchFloodOptions,
        /// uses ViaStitching_Options_intf.
        /// </summary>
        public object CreateViaStitchingSUWrapper(ViaStitching_intf.IViaStitchingSUImplementation implementation)
        {
            ViaStitchingSU tObjectWrapper = ViaStitchingSU.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RectangleTool takes RectangleToolObject_intf.
        /// </summary>
        public object CreateRectangleToolWrapper(RectangleToolObject_intf.IRectangleToolImplementation implementation)
        {
            RectangleTool tObjectWrapper = RectangleTool.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaShieldingOptions takes its interface from ViaShielding_Options_intf. The underscore
        /// before Options is part of the qualifier.
        /// </summary>
        public object CreateViaShieldingOptionsWrapper(ViaShielding_Options_intf.IViaShieldingOptionsImplementation implementation)
        {
            ViaShieldingOptions tObjectWrapper = ViaShieldingOptions.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaStitchFloodOptions says ViaStitch in the class name but ViaStitching in the
        /// namespace.
        /// </summary>
        public object CreateViaStitchFloodOptionsWrapper(ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation implementation)
        {
            ViaStitchFloodOptions tObjectWrapper = ViaStitchFloodOptions.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// From here the rule-side wrappers mostly take namespaces named Rule_ followed by the
        /// rule. ShortCircuitConstraint comes from Rule_ShortCircuit_intf.
        /// </summary>
        public object CreateShortCircuitConstraintWrapper(Rule_ShortCircuit_intf.IShortCircuitConstraintImplementation implementation)
        {
            ShortCircuitConstraint tObjectWrapper = ShortCircuitConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinWidthConstraint takes Rule_MaxMinWidth_intf.
        /// </summary>
        public object CreateMaxMinWidthConstraintWrapper(Rule_MaxMinWidth_intf.IMaxMinWidthConstraintImplementation implementation)
        {
            MaxMinWidthConstraint tObjectWrapper = MaxMinWidthConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ComponentClearanceConstraint is the rule-side counterpart of the component clearance
        /// violations above, but the factory does not link them.
        /// </summary>
        public object CreateComponentClearanceConstraintWrapper(Rule_ComponentClearance_intf.IComponentClearanceConstraintImplementation implementation)
        {
            ComponentClearanceConstraint tObjectWrapper = ComponentClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MatchedNetLengthsConstraint takes Rule_MatchedNetLengths_intf.
        /// </summary>
        public object CreateMatchedNetLengthsConstraintWrapper(Rule_MatchedNetLengths_intf.IMatchedNetLengthsConstraintImplementation implementation)
        {
            MatchedNetLengthsConstraint tObjectWrapper = MatchedNetLengthsConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingTopologyRule takes Rule_RoutingTopology_intf.
        /// </summary>
        public object CreateRoutingTopologyRuleWrapper(Rule_RoutingTopology_intf.IRoutingTopologyRuleImplementation implementation)
        {
            RoutingTopologyRule tObjectWrapper = RoutingTopologyRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingViaStyleRule is distinct from RoutingViaStyleViolation above.
        /// </summary>
        public object CreateRoutingViaStyleRuleWrapper(Rule_RoutingViaStyle_intf.IRoutingViaStyleRuleImplementation implementation)
        {
            RoutingViaStyleRule tObjectWrapper = RoutingViaStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PowerPlaneConnectStyleRule and PowerPlaneClearanceRule below each have their own Rule_
        /// namespace.
        /// </summary>
        public object CreatePowerPlaneConnectStyleRuleWrapper(Rule_PowerPlaneConnectStyle_intf.IPowerPlaneConnectStyleRuleImplementation implementation)
        {
            PowerPlaneConnectStyleRule tObjectWrapper = PowerPlaneConnectStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PowerPlaneClearanceRule, wrapped the same way.
        /// </summary>
        public object CreatePowerPlaneClearanceRuleWrapper(Rule_PowerPlaneClearance_intf.IPowerPlaneClearanceRuleImplementation implementation)
        {
            PowerPlaneClearanceRule tObjectWrapper = PowerPlaneClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PasteMaskExpansionRule takes Rule_PasteMaskExpansion_intf.
        /// </summary>
        public object CreatePasteMaskExpansionRuleWrapper(Rule_PasteMaskExpansion_intf.IPasteMaskExpansionRuleImplementation implementation)
        {
            PasteMaskExpansionRule tObjectWrapper = PasteMaskExpansionRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SolderMaskExpansionRule takes Rule_SolderMaskExpansion_intf.
        /// </summary>
        public object CreateSolderMaskExpansionRuleWrapper(Rule_SolderMaskExpansion_intf.ISolderMaskExpansionRuleImplementation implementation)
        {
            SolderMaskExpansionRule tObjectWrapper = SolderMaskExpansionRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PolygonConnectStyleRule takes Rule_PolygonConnectStyle_intf.
        /// </summary>
        public object CreatePolygonConnectStyleRuleWrapper(Rule_PolygonConnectStyle_intf.IPolygonConnectStyleRuleImplementation implementation)
        {
            PolygonConnectStyleRule tObjectWrapper = PolygonConnectStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The method name doubles Wrapper because the class is itself named ClearanceRuleWrapper.
        /// Its namespace, ClearanceRuleWrapper_intf, has no Rule_ prefix.
        /// </summary>
        public object CreateClearanceRuleWrapperWrapper(ClearanceRuleWrapper_intf.IClearanceRuleWrapperImplementation implementation)
        {
            ClearanceRuleWrapper tObjectWrapper = ClearanceRuleWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// FanoutControlRule takes Rule_FanoutControl_intf.
        /// </summary>
        public object CreateFanoutControlRuleWrapper(Rule_FanoutControl_intf.IFanoutControlRuleImplementation implementation)
        {
            FanoutControlRule tObjectWrapper = FanoutControlRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinLengthConstraint is the rule-side class for MaxMinLengthViolation.
        /// </summary>
        public object CreateMaxMinLengthConstraintWrapper(Rule_MaxMinLength_intf.IMaxMinLengthConstraintImplementation implementation)
        {
            MaxMinLengthConstraint tObjectWrapper = MaxMinLengthConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ConfinementRegion and ConfinementConstraint below share Rule_Confinement_intf.
        /// </summary>
        public object CreateConfinementRegionWrapper(Rule_Confinement_intf.IConfinementRegionImplementation implementation)
        {
            ConfinementRegion tObjectWrapper = ConfinementRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ConfinementConstraint is the second Rule_Confinement_intf wrapper.
        /// </summary>
        public object CreateConfinementConstraintWrapper(Rule_Confinement_intf.IConfinementConstraintImplementation implementation)
        {
            ConfinementConstraint tObjectWrapper = ConfinementConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BrokenNetRule takes Rule_BrokenNet_intf. It differs from BrokenNetViolation_intf and
        /// BrokenNetAnalyzer.Primitives_intf above.
        /// </summary>
        public object CreateBrokenNetRuleWrapper(Rule_BrokenNet_intf.IBrokenNetRuleImplementation implementation)
        {
            BrokenNetRule tObjectWrapper = BrokenNetRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ComponentRotationsRule takes Rule_ComponentRotations_intf.
        /// </summary>
        public object CreateComponentRotationsRuleWrapper(Rule_ComponentRotations_intf.IComponentRotationsRuleImplementation implementation)
        {
            ComponentRotationsRule tObjectWrapper = ComponentRotationsRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleFlightTime_RisingEdge carries the Rule prefix inside the class name. Its
        /// falling-edge counterpart comes much further down.
        /// </summary>
        public object CreateRuleFlightTime_RisingEdgeWrapper(Rule_FlightTimeRisingEdge_intf.IRuleFlightTime_RisingEdgeImplementation implementation)
        {
            RuleFlightTime_RisingEdge tObjectWrapper = RuleFlightTime_RisingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinHoleSizeConstraint is the rule-side class for the hole-size violations.
        /// </summary>
        public object CreateMaxMinHoleSizeConstraintWrapper(Rule_MaxMinHoleSize_intf.IMaxMinHoleSizeConstraintImplementation implementation)
        {
            MaxMinHoleSizeConstraint tObjectWrapper = MaxMinHoleSizeConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleMaxSignalBaseValue keeps the Rule prefix in the class name, while MaxUndershootFall
        /// just below has none. Each name must stay as written.
        /// </summary>
        public object CreateRuleMaxSignalBaseValueWrapper(Rule_MaxSignalBaseValue_intf.IRuleMaxSignalBaseValueImplementation implementation)
        {
            RuleMaxSignalBaseValue tObjectWrapper = RuleMaxSignalBaseValue.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxUndershootFall has no Rule prefix or suffix, though its namespace is
        /// Rule_MaxUndershootFall_intf.
        /// </summary>
        public object CreateMaxUndershootFallWrapper(Rule_MaxUndershootFall_intf.IMaxUndershootFallImplementation implementation)
        {
            MaxUndershootFall tObjectWrapper = MaxUndershootFall.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MinimumSolderMaskSliverRule spells out Minimum, unlike MinSolderMaskSliverViolation
        /// above.
        /// </summary>
        public object CreateMinimumSolderMaskSliverRuleWrapper(Rule_MinimumSolderMaskSliver_intf.IMinimumSolderMaskSliverRuleImplementation implementation)
        {
            MinimumSolderMaskSliverRule tObjectWrapper = MinimumSolderMaskSliverRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// NetsToIgnoreRule takes Rule_NetsToIgnore_intf.
        /// </summary>
        public object CreateNetsToIgnoreRuleWrapper(Rule_NetsToIgnore_intf.INetsToIgnoreRuleImplementation implementation)
        {
            NetsToIgnoreRule tObjectWrapper = NetsToIgnoreRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The class here is just AcuteAngle, the rule-side wrapper. AcuteAngleViolation above is a
        /// different class.
        /// </summary>
        public object CreateAcuteAngleWrapper(Rule_AcuteAngle_intf.IAcuteAngleImplementation implementation)
        {
            AcuteAngle tObjectWrapper = AcuteAngle.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BackDrillingRule capitalises Drilling, unlike BackdrillViolation above.
        /// </summary>
        public object CreateBackDrillingRuleWrapper(Rule_BackDrilling_intf.IBackDrillingRuleImplementation implementation)
        {
            BackDrillingRule tObjectWrapper = BackDrillingRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PermittedLayersRule is the rule-side class for PermittedLayersViolation.
        /// </summary>
        public object CreatePermittedLayersRuleWrapper(Rule_PermittedLayers_intf.IPermittedLayersRuleImplementation implementation)
        {
            PermittedLayersRule tObjectWrapper = PermittedLayersRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingPriorityRule takes Rule_RoutingPriority_intf.
        /// </summary>
        public object CreateRoutingPriorityRuleWrapper(Rule_RoutingPriority_intf.IRoutingPriorityRuleImplementation implementation)
        {
            RoutingPriorityRule tObjectWrapper = RoutingPriorityRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDToCornerConstraint takes Rule_SMDToCorner_intf.
        /// </summary>
        public object CreateSMDToCornerConstraintWrapper(Rule_SMDToCorner_intf.ISMDToCornerConstraintImplementation implementation)
        {
            SMDToCornerConstraint tObjectWrapper = SMDToCornerConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// HoleToHoleClearanceConstraint adds Clearance to the name, unlike HoleToHoleViolation
        /// above.
        /// </summary>
        public object CreateHoleToHoleClearanceConstraintWrapper(Rule_HoleToHoleClearance_intf.IHoleToHoleClearanceConstraintImplementation implementation)
        {
            HoleToHoleClearanceConstraint tObjectWrapper = HoleToHoleClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MinimumAnnularRing is the rule-side wrapper and carries no Rule or Constraint suffix.
        /// </summary>
        public object CreateMinimumAnnularRingWrapper(Rule_MinimumAnnularRing_intf.IMinimumAnnularRingImplementation implementation)
        {
            MinimumAnnularRing tObjectWrapper = MinimumAnnularRing.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SilkToSolderMaskClearanceRule takes Rule_SilkToSolderMaskClearance_intf.
        /// </summary>
        public object CreateSilkToSolderMaskClearanceRuleWrapper(Rule_SilkToSolderMaskClearance_intf.ISilkToSolderMaskClearanceRuleImplementation implementation)
        {
            SilkToSolderMaskClearanceRule tObjectWrapper = SilkToSolderMaskClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDNeckDownConstraint takes Rule_SMDNeckDown_intf.
        /// </summary>
        public object CreateSMDNeckDownConstraintWrapper(Rule_SMDNeckDown_intf.ISMDNeckDownConstraintImplementation implementation)
        {
            SMDNeckDownConstraint tObjectWrapper = SMDNeckDownConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDToPlaneConstraint takes Rule_SMDToPlane_intf.
        /// </summary>
        public object CreateSMDToPlaneConstraintWrapper(Rule_SMDToPlane_intf.ISMDToPlaneConstraintImplementation implementation)
        {
            SMDToPlaneConstraint tObjectWrapper = SMDToPlaneConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CreepageRule takes Rule_Creepage_intf.
        /// </summary>
        public object CreateCreepageRuleWrapper(Rule_Creepage_intf.ICreepageRuleImplementation implementation)
        {
            CreepageRule tObjectWrapper = CreepageRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxMinHeightConstraint takes Rule_MaxMinHeight_intf, and its violation counterpart is
        /// MaxMinComponentHeightViolation.
        /// </summary>
        public object CreateMaxMinHeightConstraintWrapper(Rule_MaxMinHeight_intf.IMaxMinHeightConstraintImplementation implementation)
        {
            MaxMinHeightConstraint tObjectWrapper = MaxMinHeightConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ParallelSegmentConstraint takes Rule_ParallelSegment_intf.
        /// </summary>
        public object CreateParallelSegmentConstraintWrapper(Rule_ParallelSegment_intf.IParallelSegmentConstraintImplementation implementation)
        {
            ParallelSegmentConstraint tObjectWrapper = ParallelSegmentConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingNeckDownRule takes Rule_RoutingNeckDown_intf.
        /// </summary>
        public object CreateRoutingNeckDownRuleWrapper(Rule_RoutingNeckDown_intf.IRoutingNeckDownRuleImplementation implementation)
        {
            RoutingNeckDownRule tObjectWrapper = RoutingNeckDownRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SilkToSilkClearanceRule takes Rule_SilkToSilkClearance_intf.
        /// </summary>
        public object CreateSilkToSilkClearanceRuleWrapper(Rule_SilkToSilkClearance_intf.ISilkToSilkClearanceRuleImplementation implementation)
        {
            SilkToSilkClearanceRule tObjectWrapper = SilkToSilkClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaximumViaCountRule takes Rule_MaximumViaCount_intf.
        /// </summary>
        public object CreateMaximumViaCountRuleWrapper(Rule_MaximumViaCount_intf.IMaximumViaCountRuleImplementation implementation)
        {
            MaximumViaCountRule tObjectWrapper = MaximumViaCountRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SMDPADEntryConstraint keeps the upper-case PAD as written.
        /// </summary>
        public object CreateSMDPADEntryConstraintWrapper(Rule_SMDPADEntry_intf.ISMDPADEntryConstraintImplementation implementation)
        {
            SMDPADEntryConstraint tObjectWrapper = SMDPADEntryConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViasUnderSMDConstraint uses the plural Vias, while the violation class above is
        /// ViaUnderSMDViolation.
        /// </summary>
        public object CreateViasUnderSMDConstraintWrapper(Rule_ViasUnderSMD_intf.IViasUnderSMDConstraintImplementation implementation)
        {
            ViasUnderSMDConstraint tObjectWrapper = ViasUnderSMDConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// WirebondRule takes Rule_Wirebond_intf.
        /// </summary>
        public object CreateWirebondRuleWrapper(Rule_Wirebond_intf.IWirebondRuleImplementation implementation)
        {
            WirebondRule tObjectWrapper = WirebondRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ZAxisClearanceRule takes Rule_ZAxisClearance_intf.
        /// </summary>
        public object CreateZAxisClearanceRuleWrapper(Rule_ZAxisClearance_intf.IZAxisClearanceRuleImplementation implementation)
        {
            ZAxisClearanceRule tObjectWrapper = ZAxisClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleMaxMinImpedance keeps the Rule prefix in the class name.
        /// </summary>
        public object CreateRuleMaxMinImpedanceWrapper(Rule_MaxMinImpedance_intf.IRuleMaxMinImpedanceImplementation implementation)
        {
            RuleMaxMinImpedance tObjectWrapper = RuleMaxMinImpedance.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxOvershootFall has no Rule prefix, like MaxUndershootFall above.
        /// </summary>
        public object CreateMaxOvershootFallWrapper(Rule_MaxOvershootFall_intf.IMaxOvershootFallImplementation implementation)
        {
            MaxOvershootFall tObjectWrapper = MaxOvershootFall.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleMaxSlopeFallingEdge keeps the Rule prefix and spells out Falling.
        /// </summary>
        public object CreateRuleMaxSlopeFallingEdgeWrapper(Rule_MaxSlopeFallingEdge_intf.IRuleMaxSlopeFallingEdgeImplementation implementation)
        {
            RuleMaxSlopeFallingEdge tObjectWrapper = RuleMaxSlopeFallingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxUndershootRise has no Rule prefix.
        /// </summary>
        public object CreateMaxUndershootRiseWrapper(Rule_MaxUndershootRise_intf.IMaxUndershootRiseImplementation implementation)
        {
            MaxUndershootRise tObjectWrapper = MaxUndershootRise.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleMinSignalTopValue keeps the Rule prefix.
        /// </summary>
        public object CreateRuleMinSignalTopValueWrapper(Rule_MinSignalTopValue_intf.IRuleMinSignalTopValueImplementation implementation)
        {
            RuleMinSignalTopValue tObjectWrapper = RuleMinSignalTopValue.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DaisyChainStubLengthConstraint takes Rule_DaisyChainStubLength_intf.
        /// </summary>
        public object CreateDaisyChainStubLengthConstraintWrapper(Rule_DaisyChainStubLength_intf.IDaisyChainStubLengthConstraintImplementation implementation)
        {
            DaisyChainStubLengthConstraint tObjectWrapper = DaisyChainStubLengthConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingCornerStyleRule takes Rule_RoutingCornerStyle_intf.
        /// </summary>
        public object CreateRoutingCornerStyleRuleWrapper(Rule_RoutingCornerStyle_intf.IRoutingCornerStyleRuleImplementation implementation)
        {
            RoutingCornerStyleRule tObjectWrapper = RoutingCornerStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SignalStimulus has no Rule suffix, though it takes Rule_SignalStimulus_intf.
        /// </summary>
        public object CreateSignalStimulusWrapper(Rule_SignalStimulus_intf.ISignalStimulusImplementation implementation)
        {
            SignalStimulus tObjectWrapper = SignalStimulus.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleSupplyNets keeps the Rule prefix.
        /// </summary>
        public object CreateRuleSupplyNetsWrapper(Rule_SupplyNets_intf.IRuleSupplyNetsImplementation implementation)
        {
            RuleSupplyNets tObjectWrapper = RuleSupplyNets.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// UnConnectedPinRule capitalises Connected, while its namespace Rule_UnconnectedPin_intf
        /// does not. Each spelling must match its declaration.
        /// </summary>
        public object CreateUnConnectedPinRuleWrapper(Rule_UnconnectedPin_intf.IUnConnectedPinRuleImplementation implementation)
        {
            UnConnectedPinRule tObjectWrapper = UnConnectedPinRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleFlightTime_FallingEdge is the falling-edge counterpart of RuleFlightTime_RisingEdge
        /// further up.
        /// </summary>
        public object CreateRuleFlightTime_FallingEdgeWrapper(Rule_FlightTimeFallingEdge_intf.IRuleFlightTime_FallingEdgeImplementation implementation)
        {
            RuleFlightTime_FallingEdge tObjectWrapper = RuleFlightTime_FallingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerPairsRule takes Rule_LayerPairs_intf.
        /// </summary>
        public object CreateLayerPairsRuleWrapper(Rule_LayerPairs_intf.ILayerPairsRuleImplementation implementation)
        {
            LayerPairsRule tObjectWrapper = LayerPairsRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaxOvershootRise has no Rule prefix, like the other overshoot and undershoot rule
        /// classes.
        /// </summary>
        public object CreateMaxOvershootRiseWrapper(Rule_MaxOvershootRise_intf.IMaxOvershootRiseImplementation implementation)
        {
            MaxOvershootRise tObjectWrapper = MaxOvershootRise.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RuleMaxSlopeRisingEdge keeps the Rule prefix.
        /// </summary>
        public object CreateRuleMaxSlopeRisingEdgeWrapper(Rule_MaxSlopeRisingEdge_intf.IRuleMaxSlopeRisingEdgeImplementation implementation)
        {
            RuleMaxSlopeRisingEdge tObjectWrapper = RuleMaxSlopeRisingEdge.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CheckNetAntennaeRule takes Rule_NetAntennae_intf. The class name adds Check in front.
        /// </summary>
        public object CreateCheckNetAntennaeRuleWrapper(Rule_NetAntennae_intf.ICheckNetAntennaeRuleImplementation implementation)
        {
            CheckNetAntennaeRule tObjectWrapper = CheckNetAntennaeRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ReturnPathRule takes Rule_ReturnPath_intf.
        /// </summary>
        public object CreateReturnPathRuleWrapper(Rule_ReturnPath_intf.IReturnPathRuleImplementation implementation)
        {
            ReturnPathRule tObjectWrapper = ReturnPathRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RoutingLayersRule takes Rule_RoutingLayers_intf.
        /// </summary>
        public object CreateRoutingLayersRuleWrapper(Rule_RoutingLayers_intf.IRoutingLayersRuleImplementation implementation)
        {
            RoutingLayersRule tObjectWrapper = RoutingLayersRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SilkToBoardRegionClearanceRule has its own namespace, unlike the matching violation,
        /// which shares SilkToSilkClearanceViolation_intf.
        /// </summary>
        public object CreateSilkToBoardRegionClearanceRuleWrapper(Rule_SilkToBoardRegionClearance_intf.ISilkToBoardRegionClearanceRuleImplementation implementation)
        {
            SilkToBoardRegionClearanceRule tObjectWrapper = SilkToBoardRegionClearanceRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ModifiedPolygonRule takes Rule_UnpouredPolygon_intf, mirroring the name split of
        /// ModifiedPolygonViolation above.
        /// </summary>
        public object CreateModifiedPolygonRuleWrapper(Rule_UnpouredPolygon_intf.IModifiedPolygonRuleImplementation implementation)
        {
            ModifiedPolygonRule tObjectWrapper = ModifiedPolygonRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DifferentialPairsRoutingRule takes Rule_DifferentialPairs_intf.
        /// </summary>
        public object CreateDifferentialPairsRoutingRuleWrapper(Rule_DifferentialPairs_intf.IDifferentialPairsRoutingRuleImplementation implementation)
        {
            DifferentialPairsRoutingRule tObjectWrapper = DifferentialPairsRoutingRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ClearanceConstraint is one of four clearance constraint wrappers here, each with its own
        /// Rule_ namespace.
        /// </summary>
        public object CreateClearanceConstraintWrapper(Rule_Clearance_intf.IClearanceConstraintImplementation implementation)
        {
            ClearanceConstraint tObjectWrapper = ClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardOutlineClearanceConstraint takes Rule_BoardOutlineClearance_intf.
        /// </summary>
        public object CreateBoardOutlineClearanceConstraintWrapper(Rule_BoardOutlineClearance_intf.IBoardOutlineClearanceConstraintImplementation implementation)
        {
            BoardOutlineClearanceConstraint tObjectWrapper = BoardOutlineClearanceConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ClearanceGapByLayerConstraint takes Rule_ClearanceGapByLayer_intf.
        /// </summary>
        public object CreateClearanceGapByLayerConstraintWrapper(Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation implementation)
        {
            ClearanceGapByLayerConstraint tObjectWrapper = ClearanceGapByLayerConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ClearanceMatrixConstraint is distinct from the ClearanceMatrixInfrastructure wrappers
        /// further down.
        /// </summary>
        public object CreateClearanceMatrixConstraintWrapper(Rule_ClearanceMatrix_intf.IClearanceMatrixConstraintImplementation implementation)
        {
            ClearanceMatrixConstraint tObjectWrapper = ClearanceMatrixConstraint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TestPointUsage and AssyTestPointUsage below share Rule_TestPointUsage_intf.
        /// </summary>
        public object CreateTestPointUsageWrapper(Rule_TestPointUsage_intf.ITestPointUsageImplementation implementation)
        {
            TestPointUsage tObjectWrapper = TestPointUsage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AssyTestPointUsage is the second Rule_TestPointUsage_intf wrapper.
        /// </summary>
        public object CreateAssyTestPointUsageWrapper(Rule_TestPointUsage_intf.IAssyTestPointUsageImplementation implementation)
        {
            AssyTestPointUsage tObjectWrapper = AssyTestPointUsage.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TestPointStyleRule takes Rule_TestpointStyle_intf, which spells Testpoint with
        /// lower-case p, unlike the class.
        /// </summary>
        public object CreateTestPointStyleRuleWrapper(Rule_TestpointStyle_intf.ITestPointStyleRuleImplementation implementation)
        {
            TestPointStyleRule tObjectWrapper = TestPointStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AssyTestPointStyleRule shares that lower-case-p namespace.
        /// </summary>
        public object CreateAssyTestPointStyleRuleWrapper(Rule_TestpointStyle_intf.IAssyTestPointStyleRuleImplementation implementation)
        {
            AssyTestPointStyleRule tObjectWrapper = AssyTestPointStyleRule.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ClearanceMatrixInfrastructure and SameClearanceMatrixInfrastructure below share
        /// ClearanceMatrixInfrastructure_intf.
        /// </summary>
        public object CreateClearanceMatrixInfrastructureWrapper(ClearanceMatrixInfrastructure_intf.IClearanceMatrixInfrastructureImplementation implementation)
        {
            ClearanceMatrixInfrastructure tObjectWrapper = ClearanceMatrixInfrastructure.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SameClearanceMatrixInfrastructure is a separate class from the one above.
        /// </summary>
        public object CreateSameClearanceMatrixInfrastructureWrapper(ClearanceMatrixInfrastructure_intf.ISameClearanceMatrixInfrastructureImplementation implementation)
        {
            SameClearanceMatrixInfrastructure tObjectWrapper = SameClearanceMatrixInfrastructure.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Wirebond takes WirebondObj_intf.
        /// </summary>
        public object CreateWirebondWrapper(WirebondObj_intf.IWirebondImplementation implementation)
        {
            Wirebond tObjectWrapper = Wirebond.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// WirebondTemplate takes WirebondTemplate_intf.
        /// </summary>
        public object CreateWirebondTemplateWrapper(WirebondTemplate_intf.IWirebondTemplateImplementation implementation)
        {
            WirebondTemplate tObjectWrapper = WirebondTemplate.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// WireLoopJedec takes WireLoopJedec_intf. The name is used as it stands.
        /// </summary>
        public object CreateWireLoopJedecWrapper(WireLoopJedec_intf.IWireLoopJedecImplementation implementation)
        {
            WireLoopJedec tObjectWrapper = WireLoopJedec.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The container wrappers mostly come in pairs of a container and its iterator, each pair
        /// sharing one namespace. BucketListContainer starts them.
        /// </summary>
        public object CreateBucketListContainerWrapper(BucketListContainer_intf.IBucketListContainerImplementation implementation)
        {
            BucketListContainer tObjectWrapper = BucketListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BucketListContainerIterator is built independently of any BucketListContainer wrapper.
        /// </summary>
        public object CreateBucketListContainerIteratorWrapper(BucketListContainer_intf.IBucketListContainerIteratorImplementation implementation)
        {
            BucketListContainerIterator tObjectWrapper = BucketListContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// FTreeContainer takes FTreeContainer_intf.
        /// </summary>
        public object CreateFTreeContainerWrapper(FTreeContainer_intf.IFTreeContainerImplementation implementation)
        {
            FTreeContainer tObjectWrapper = FTreeContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// FTreeContainerIterator is the iterator half of that pair.
        /// </summary>
        public object CreateFTreeContainerIteratorWrapper(FTreeContainer_intf.IFTreeContainerIteratorImplementation implementation)
        {
            FTreeContainerIterator tObjectWrapper = FTreeContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ListContainer_intf supplies this method, the iterator and SortedListContainer below, and
        /// ListHashContainer at the very end of the class.
        /// </summary>
        public object CreateListContainerWrapper(ListContainer_intf.IListContainerImplementation implementation)
        {
            ListContainer tObjectWrapper = ListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ListContainerIterator is wrapped the same way.
        /// </summary>
        public object CreateListContainerIteratorWrapper(ListContainer_intf.IListContainerIteratorImplementation implementation)
        {
            ListContainerIterator tObjectWrapper = ListContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SortedListContainer is a separate class from ListContainer, chosen only by which method
        /// is called.
        /// </summary>
        public object CreateSortedListContainerWrapper(ListContainer_intf.ISortedListContainerImplementation implementation)
        {
            SortedListContainer tObjectWrapper = SortedListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// The method name doubles Wrapper because the class is PCBDMContainerIteratorWrapper. Its
        /// parameter is qualified with PCBDMSupport.SafeContainerWrapper_intf.
        /// </summary>
        public object CreatePCBDMContainerIteratorWrapperWrapper(PCBDMSupport.SafeContainerWrapper_intf.IPCBDMContainerIteratorWrapperImplementation implementation)
        {
            PCBDMContainerIteratorWrapper tObjectWrapper = PCBDMContainerIteratorWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBDMSafeContainerWrapper likewise produces a WrapperWrapper method name and shares that
        /// qualifier.
        /// </summary>
        public object CreatePCBDMSafeContainerWrapperWrapper(PCBDMSupport.SafeContainerWrapper_intf.IPCBDMSafeContainerWrapperImplementation implementation)
        {
            PCBDMSafeContainerWrapper tObjectWrapper = PCBDMSafeContainerWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// StringListContainer takes StringListContainer_intf and has no iterator method here.
        /// </summary>
        public object CreateStringListContainerWrapper(StringListContainer_intf.IStringListContainerImplementation implementation)
        {
            StringListContainer tObjectWrapper = StringListContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// QuadTreeContainer takes QuadTreeContainer_intf.
        /// </summary>
        public object CreateQuadTreeContainerWrapper(QuadTreeContainer_intf.IQuadTreeContainerImplementation implementation)
        {
            QuadTreeContainer tObjectWrapper = QuadTreeContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// QuadTreeContainerIterator is the iterator half of that pair.
        /// </summary>
        public object CreateQuadTreeContainerIteratorWrapper(QuadTreeContainer_intf.IQuadTreeContainerIteratorImplementation implementation)
        {
            QuadTreeContainerIterator tObjectWrapper = QuadTreeContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// STreeContainer takes STreeContainer_intf.
        /// </summary>
        public object CreateSTreeContainerWrapper(STreeContainer_intf.ISTreeContainerImplementation implementation)
        {
            STreeContainer tObjectWrapper = STreeContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// STreeContainerIterator is the iterator half of that pair.
        /// </summary>
        public object CreateSTreeContainerIteratorWrapper(STreeContainer_intf.ISTreeContainerIteratorImplementation implementation)
        {
            STreeContainerIterator tObjectWrapper = STreeContainerIterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// StringHashMap takes its interface from ObjectClassHash_intf. The namespace and class
        /// names do not match, so search by the class name.
        /// </summary>
        public object CreateStringHashMapWrapper(ObjectClassHash_intf.IStringHashMapImplementation implementation)
        {
            StringHashMap tObjectWrapper = StringHashMap.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerHashWrapper_intf supplies six wrapper classes whose own names end in Wrapper, so
        /// each method name ends in WrapperWrapper.
        /// </summary>
        public object CreateCustomLayerHashWrapperWrapper(LayerHashWrapper_intf.ICustomLayerHashWrapperImplementation implementation)
        {
            CustomLayerHashWrapper tObjectWrapper = CustomLayerHashWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerToCoordWrapper is built through the same three steps.
        /// </summary>
        public object CreateLayerToCoordWrapperWrapper(LayerHashWrapper_intf.ILayerToCoordWrapperImplementation implementation)
        {
            LayerToCoordWrapper tObjectWrapper = LayerToCoordWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerToBooleanWrapper follows the same pattern.
        /// </summary>
        public object CreateLayerToBooleanWrapperWrapper(LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation implementation)
        {
            LayerToBooleanWrapper tObjectWrapper = LayerToBooleanWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerToGPCPolygonWrapper keeps GPC as written.
        /// </summary>
        public object CreateLayerToGPCPolygonWrapperWrapper(LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation implementation)
        {
            LayerToGPCPolygonWrapper tObjectWrapper = LayerToGPCPolygonWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerToLayerWrapper is wrapped the same way.
        /// </summary>
        public object CreateLayerToLayerWrapperWrapper(LayerHashWrapper_intf.ILayerToLayerWrapperImplementation implementation)
        {
            LayerToLayerWrapper tObjectWrapper = LayerToLayerWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerToObjectWrapper is the last of the six LayerHashWrapper_intf methods.
        /// </summary>
        public object CreateLayerToObjectWrapperWrapper(LayerHashWrapper_intf.ILayerToObjectWrapperImplementation implementation)
        {
            LayerToObjectWrapper tObjectWrapper = LayerToObjectWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PinPairsManager takes PinPairsManager_intf, separate from PinPair above.
        /// </summary>
        public object CreatePinPairsManagerWrapper(PinPairsManager_intf.IPinPairsManagerImplementation implementation)
        {
            PinPairsManager tObjectWrapper = PinPairsManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// TrivialUnionManager takes UnionManager_intf. CreateUnionNamesWrapper near the end
        /// qualifies its parameter with global::PCB.UnionManager_intf instead.
        /// </summary>
        public object CreateTrivialUnionManagerWrapper(UnionManager_intf.ITrivialUnionManagerImplementation implementation)
        {
            TrivialUnionManager tObjectWrapper = TrivialUnionManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// AdditionalBoardRoutingInformation takes AdditionalBoardRoutingInformation_intf.
        /// </summary>
        public object CreateAdditionalBoardRoutingInformationWrapper(AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation implementation)
        {
            AdditionalBoardRoutingInformation tObjectWrapper = AdditionalBoardRoutingInformation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SmartUnionManager takes SmartUnionManager_intf.
        /// </summary>
        public object CreateSmartUnionManagerWrapper(SmartUnionManager_intf.ISmartUnionManagerImplementation implementation)
        {
            SmartUnionManager tObjectWrapper = SmartUnionManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SimulationManager takes PCBSimulation_intf, which does not share the class name.
        /// </summary>
        public object CreateSimulationManagerWrapper(PCBSimulation_intf.ISimulationManagerImplementation implementation)
        {
            SimulationManager tObjectWrapper = SimulationManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardRegionsManager takes BoardRegionsManager_intf.
        /// </summary>
        public object CreateBoardRegionsManagerWrapper(BoardRegionsManager_intf.IBoardRegionsManagerImplementation implementation)
        {
            BoardRegionsManager tObjectWrapper = BoardRegionsManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Three selection filter wrappers and SelectedObjects take TSelectedObjectsClass_intf.
        /// GroupHighlightManager sits between them but comes from HighlightManager_intf.
        /// </summary>
        public object CreatePcbDocumentSelectionFilterWrapper(TSelectedObjectsClass_intf.IPcbDocumentSelectionFilterImplementation implementation)
        {
            PcbDocumentSelectionFilter tObjectWrapper = PcbDocumentSelectionFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PcbDocument3DSelectionFilter is a separate class from the 2D filter above.
        /// </summary>
        public object CreatePcbDocument3DSelectionFilterWrapper(TSelectedObjectsClass_intf.IPcbDocument3DSelectionFilterImplementation implementation)
        {
            PcbDocument3DSelectionFilter tObjectWrapper = PcbDocument3DSelectionFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PcbLibrarySelectionFilter is the library-side filter from the same namespace.
        /// </summary>
        public object CreatePcbLibrarySelectionFilterWrapper(TSelectedObjectsClass_intf.IPcbLibrarySelectionFilterImplementation implementation)
        {
            PcbLibrarySelectionFilter tObjectWrapper = PcbLibrarySelectionFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// GroupHighlightManager takes HighlightManager_intf.
        /// </summary>
        public object CreateGroupHighlightManagerWrapper(HighlightManager_intf.IGroupHighlightManagerImplementation implementation)
        {
            GroupHighlightManager tObjectWrapper = GroupHighlightManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SelectedObjects shares TSelectedObjectsClass_intf with the filters above.
        /// </summary>
        public object CreateSelectedObjectsWrapper(TSelectedObjectsClass_intf.ISelectedObjectsImplementation implementation)
        {
            SelectedObjects tObjectWrapper = SelectedObjects.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViewManager takes ViewManager_intf.
        /// </summary>
        public object CreateViewManagerWrapper(ViewManager_intf.IViewManagerImplementation implementation)
        {
            ViewManager tObjectWrapper = ViewManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SpecialSpatialWarehouse_intf supplies three wrappers with near-identical names, so
        /// choose among them by the full class name.
        /// </summary>
        public object CreateSpecialSpatialWarehouseWrapper(SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseImplementation implementation)
        {
            SpecialSpatialWarehouse tObjectWrapper = SpecialSpatialWarehouse.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This method builds SpecialSpatialWarehouseSafeWrapper, whose class name ends in Wrapper,
        /// so the method name ends in WrapperWrapper.
        /// </summary>
        public object CreateSpecialSpatialWarehouseSafeWrapperWrapper(SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeWrapperImplementation implementation)
        {
            SpecialSpatialWarehouseSafeWrapper tObjectWrapper = SpecialSpatialWarehouseSafeWrapper.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This method builds SpecialSpatialWarehouseSafe. Its method name ends in a single Wrapper
        /// and differs from the one just above by one word.
        /// </summary>
        public object CreateSpecialSpatialWarehouseSafeWrapper(SpecialSpatialWarehouse_intf.ISpecialSpatialWarehouseSafeImplementation implementation)
        {
            SpecialSpatialWarehouseSafe tObjectWrapper = SpecialSpatialWarehouseSafe.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MaskRegion, PositiveMaskProxy and PositiveMaskManager take PositiveSolderMask_intf, not
        /// PositiveMaskObj_intf, which supplies PositiveMask further up.
        /// </summary>
        public object CreateMaskRegionWrapper(PositiveSolderMask_intf.IMaskRegionImplementation implementation)
        {
            MaskRegion tObjectWrapper = MaskRegion.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PositiveMaskProxy is wrapped the same way.
        /// </summary>
        public object CreatePositiveMaskProxyWrapper(PositiveSolderMask_intf.IPositiveMaskProxyImplementation implementation)
        {
            PositiveMaskProxy tObjectWrapper = PositiveMaskProxy.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PositiveMaskManager ends the PositiveSolderMask_intf group.
        /// </summary>
        public object CreatePositiveMaskManagerWrapper(PositiveSolderMask_intf.IPositiveMaskManagerImplementation implementation)
        {
            PositiveMaskManager tObjectWrapper = PositiveMaskManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SelectionHistory takes SelectionHistory_intf.
        /// </summary>
        public object CreateSelectionHistoryWrapper(SelectionHistory_intf.ISelectionHistoryImplementation implementation)
        {
            SelectionHistory tObjectWrapper = SelectionHistory.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// SelectionMemoryManager takes SelectionMemory_intf.
        /// </summary>
        public object CreateSelectionMemoryManagerWrapper(SelectionMemory_intf.ISelectionMemoryManagerImplementation implementation)
        {
            SelectionMemoryManager tObjectWrapper = SelectionMemoryManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillManager_intf supplies four wrappers: HoleHash, HoleSizeClassifier, HoleSizeFilter
        /// and DrillManager.
        /// </summary>
        public object CreateHoleHashWrapper(DrillManager_intf.IHoleHashImplementation implementation)
        {
            HoleHash tObjectWrapper = HoleHash.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// HoleSizeClassifier is wrapped the same way.
        /// </summary>
        public object CreateHoleSizeClassifierWrapper(DrillManager_intf.IHoleSizeClassifierImplementation implementation)
        {
            HoleSizeClassifier tObjectWrapper = HoleSizeClassifier.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// HoleSizeFilter follows the same pattern.
        /// </summary>
        public object CreateHoleSizeFilterWrapper(DrillManager_intf.IHoleSizeFilterImplementation implementation)
        {
            HoleSizeFilter tObjectWrapper = HoleSizeFilter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DrillManager ends the DrillManager_intf group.
        /// </summary>
        public object CreateDrillManagerWrapper(DrillManager_intf.IDrillManagerImplementation implementation)
        {
            DrillManager tObjectWrapper = DrillManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PrintedElectronicsPrimitives takes a parameter qualified with
        /// PrintedElectronics.Classes_intf. That prefix must stay exactly as written for the
        /// signature to match.
        /// </summary>
        public object CreatePrintedElectronicsPrimitivesWrapper(PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation implementation)
        {
            PrintedElectronicsPrimitives tObjectWrapper = PrintedElectronicsPrimitives.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlaneManager takes PlaneManager_intf.
        /// </summary>
        public object CreatePlaneManagerWrapper(PlaneManager_intf.IPlaneManagerImplementation implementation)
        {
            PlaneManager tObjectWrapper = PlaneManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// VariantData takes ProjectVariants_intf.
        /// </summary>
        public object CreateVariantDataWrapper(ProjectVariants_intf.IVariantDataImplementation implementation)
        {
            VariantData tObjectWrapper = VariantData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBExpressionEvaluator and PCBExpressionEngine below share
        /// ExpressionScriptVariables_intf.
        /// </summary>
        public object CreatePCBExpressionEvaluatorWrapper(ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation implementation)
        {
            PCBExpressionEvaluator tObjectWrapper = PCBExpressionEvaluator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PCBExpressionEngine is a separate class from the evaluator above and from
        /// ExpressionManager further down.
        /// </summary>
        public object CreatePCBExpressionEngineWrapper(ExpressionScriptVariables_intf.IPCBExpressionEngineImplementation implementation)
        {
            PCBExpressionEngine tObjectWrapper = PCBExpressionEngine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ImpedanceEvaluator takes ImpedanceCalculation_intf.
        /// </summary>
        public object CreateImpedanceEvaluatorWrapper(ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation implementation)
        {
            ImpedanceEvaluator tObjectWrapper = ImpedanceEvaluator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CustomReliefInfo and LayerToCustomReliefInfo below share PcbCustomRelief_intf.
        /// </summary>
        public object CreateCustomReliefInfoWrapper(PcbCustomRelief_intf.ICustomReliefInfoImplementation implementation)
        {
            CustomReliefInfo tObjectWrapper = CustomReliefInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// LayerToCustomReliefInfo is not among the LayerHashWrapper_intf classes above and has no
        /// Wrapper suffix.
        /// </summary>
        public object CreateLayerToCustomReliefInfoWrapper(PcbCustomRelief_intf.ILayerToCustomReliefInfoImplementation implementation)
        {
            LayerToCustomReliefInfo tObjectWrapper = LayerToCustomReliefInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ConnectivityGraph_intf supplies four wrappers: Link, ConnectivityGraph, FindPath and
        /// Vert.
        /// </summary>
        public object CreateLinkWrapper(ConnectivityGraph_intf.ILinkImplementation implementation)
        {
            Link tObjectWrapper = Link.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ConnectivityGraph is wrapped the same way.
        /// </summary>
        public object CreateConnectivityGraphWrapper(ConnectivityGraph_intf.IConnectivityGraphImplementation implementation)
        {
            ConnectivityGraph tObjectWrapper = ConnectivityGraph.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// FindPath follows the same pattern.
        /// </summary>
        public object CreateFindPathWrapper(ConnectivityGraph_intf.IFindPathImplementation implementation)
        {
            FindPath tObjectWrapper = FindPath.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Vert ends the ConnectivityGraph_intf group. The name is used as it stands.
        /// </summary>
        public object CreateVertWrapper(ConnectivityGraph_intf.IVertImplementation implementation)
        {
            Vert tObjectWrapper = Vert.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// Axis takes AxisObj_intf.
        /// </summary>
        public object CreateAxisWrapper(AxisObj_intf.IAxisImplementation implementation)
        {
            Axis tObjectWrapper = Axis.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DiePadBondInfo takes DiePadBondInfo_intf.
        /// </summary>
        public object CreateDiePadBondInfoWrapper(DiePadBondInfo_intf.IDiePadBondInfoImplementation implementation)
        {
            DiePadBondInfo tObjectWrapper = DiePadBondInfo.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CursorSnapOptions takes CursorSnapOptions_intf.
        /// </summary>
        public object CreateCursorSnapOptionsWrapper(CursorSnapOptions_intf.ICursorSnapOptionsImplementation implementation)
        {
            CursorSnapOptions tObjectWrapper = CursorSnapOptions.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ElectricalCalculation takes ElectricalCalculation_intf.
        /// </summary>
        public object CreateElectricalCalculationWrapper(ElectricalCalculation_intf.IElectricalCalculationImplementation implementation)
        {
            ElectricalCalculation tObjectWrapper = ElectricalCalculation.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ExpressionManager takes ExpressionManagerObj_intf, separate from
        /// ExpressionScriptVariables_intf above.
        /// </summary>
        public object CreateExpressionManagerWrapper(ExpressionManagerObj_intf.IExpressionManagerImplementation implementation)
        {
            ExpressionManager tObjectWrapper = ExpressionManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardLayerSet and BoardLayerSetManager below share BoardLayerSets_intf.
        /// </summary>
        public object CreateBoardLayerSetWrapper(BoardLayerSets_intf.IBoardLayerSetImplementation implementation)
        {
            BoardLayerSet tObjectWrapper = BoardLayerSet.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// BoardLayerSetManager is the second BoardLayerSets_intf wrapper.
        /// </summary>
        public object CreateBoardLayerSetManagerWrapper(BoardLayerSets_intf.IBoardLayerSetManagerImplementation implementation)
        {
            BoardLayerSetManager tObjectWrapper = BoardLayerSetManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViaManager's parameter is qualified with ViaTypeSupport.ViaManager_intf. The extra
        /// prefix must stay for the signature to match.
        /// </summary>
        public object CreateViaManagerWrapper(ViaTypeSupport.ViaManager_intf.IViaManagerImplementation implementation)
        {
            ViaManager tObjectWrapper = ViaManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// GridManager_intf supplies GridManager, GridManagerPcbLib and PlacementGuides_Iterator.
        /// </summary>
        public object CreateGridManagerWrapper(GridManager_intf.IGridManagerImplementation implementation)
        {
            GridManager tObjectWrapper = GridManager.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// GridManagerPcbLib is a separate class from GridManager above.
        /// </summary>
        public object CreateGridManagerPcbLibWrapper(GridManager_intf.IGridManagerPcbLibImplementation implementation)
        {
            GridManagerPcbLib tObjectWrapper = GridManagerPcbLib.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlacementGuides_Iterator keeps the underscore and plural Guides as written. It is not in
        /// GridsNGuides_intf like PlacementGuide below.
        /// </summary>
        public object CreatePlacementGuides_IteratorWrapper(GridManager_intf.IPlacementGuides_IteratorImplementation implementation)
        {
            PlacementGuides_Iterator tObjectWrapper = PlacementGuides_Iterator.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This is the first of twelve GridsNGuides_intf methods, which cover placement guides, the
        /// grid kinds and the guide shapes.
        /// </summary>
        public object CreatePlacementGuideWrapper(GridsNGuides_intf.IPlacementGuideImplementation implementation)
        {
            PlacementGuide tObjectWrapper = PlacementGuide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlacementGrid is wrapped the same way.
        /// </summary>
        public object CreatePlacementGridWrapper(GridsNGuides_intf.IPlacementGridImplementation implementation)
        {
            PlacementGrid tObjectWrapper = PlacementGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// CartesianGrid is distinct from MCADCartesianGrid below.
        /// </summary>
        public object CreateCartesianGridWrapper(GridsNGuides_intf.ICartesianGridImplementation implementation)
        {
            CartesianGrid tObjectWrapper = CartesianGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// DefaultBoardGridProxy follows the same pattern.
        /// </summary>
        public object CreateDefaultBoardGridProxyWrapper(GridsNGuides_intf.IDefaultBoardGridProxyImplementation implementation)
        {
            DefaultBoardGridProxy tObjectWrapper = DefaultBoardGridProxy.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PolarGrid is distinct from MCADPolarGrid below.
        /// </summary>
        public object CreatePolarGridWrapper(GridsNGuides_intf.IPolarGridImplementation implementation)
        {
            PolarGrid tObjectWrapper = PolarGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MCADCartesianGrid keeps MCAD as written.
        /// </summary>
        public object CreateMCADCartesianGridWrapper(GridsNGuides_intf.IMCADCartesianGridImplementation implementation)
        {
            MCADCartesianGrid tObjectWrapper = MCADCartesianGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// MCADPolarGrid is wrapped the same way.
        /// </summary>
        public object CreateMCADPolarGridWrapper(GridsNGuides_intf.IMCADPolarGridImplementation implementation)
        {
            MCADPolarGrid tObjectWrapper = MCADPolarGrid.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RealPlacementGuide is a separate class from PlacementGuide above.
        /// </summary>
        public object CreateRealPlacementGuideWrapper(GridsNGuides_intf.IRealPlacementGuideImplementation implementation)
        {
            RealPlacementGuide tObjectWrapper = RealPlacementGuide.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlacementGuideLine starts four guide-shape wrappers.
        /// </summary>
        public object CreatePlacementGuideLineWrapper(GridsNGuides_intf.IPlacementGuideLineImplementation implementation)
        {
            PlacementGuideLine tObjectWrapper = PlacementGuideLine.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlacementGuideGPCPoly keeps GPCPoly as written.
        /// </summary>
        public object CreatePlacementGuideGPCPolyWrapper(GridsNGuides_intf.IPlacementGuideGPCPolyImplementation implementation)
        {
            PlacementGuideGPCPoly tObjectWrapper = PlacementGuideGPCPoly.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlacementGuideSnapPoint follows the same pattern.
        /// </summary>
        public object CreatePlacementGuideSnapPointWrapper(GridsNGuides_intf.IPlacementGuideSnapPointImplementation implementation)
        {
            PlacementGuideSnapPoint tObjectWrapper = PlacementGuideSnapPoint.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// PlacementGuideArc is the last of the twelve GridsNGuides_intf methods.
        /// </summary>
        public object CreatePlacementGuideArcWrapper(GridsNGuides_intf.IPlacementGuideArcImplementation implementation)
        {
            PlacementGuideArc tObjectWrapper = PlacementGuideArc.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// RouteGuideData takes AutoRouteGuide_intf, which does not share the class name.
        /// </summary>
        public object CreateRouteGuideDataWrapper(AutoRouteGuide_intf.IRouteGuideDataImplementation implementation)
        {
            RouteGuideData tObjectWrapper = RouteGuideData.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViolationGetter and ViolationReport below share ViolationReport_intf. Neither is the
        /// Violation wrapper from GenericViolation_intf.
        /// </summary>
        public object CreateViolationGetterWrapper(ViolationReport_intf.IViolationGetterImplementation implementation)
        {
            ViolationGetter tObjectWrapper = ViolationGetter.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ViolationReport is the second ViolationReport_intf wrapper.
        /// </summary>
        public object CreateViolationReportWrapper(ViolationReport_intf.IViolationReportImplementation implementation)
        {
            ViolationReport tObjectWrapper = ViolationReport.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// This interface lives under Melnotro.PCBDataModel.Interfaces.global::PCB.UnionManager_intf.
        /// TrivialUnionManager, earlier in this file, uses UnionManager_intf without the PCB
        /// segment. These are different namespaces, so keep each one as written.
        /// </summary>
        public object CreateUnionNamesWrapper(global::PCB.UnionManager_intf.IUnionNamesImplementation implementation)
        {
            // The global:: alias makes name lookup for this parameter start at the root namespace,
            // so the enclosing Melnotro.Pcb.DataModel.Wrappers namespace plays no part in
            // resolving PCB.UnionManager_intf. Removing global:: could make the compiler resolve
            // PCB relative to the enclosing namespaces instead.
            UnionNames tObjectWrapper = UnionNames.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ThickDiffPairTrack takes ThickDiffPairTrackObj_intf. It is separate from Track and from
        /// the tunable diff-pair track segments above.
        /// </summary>
        public object CreateThickDiffPairTrackWrapper(ThickDiffPairTrackObj_intf.IThickDiffPairTrackImplementation implementation)
        {
            ThickDiffPairTrack tObjectWrapper = ThickDiffPairTrack.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

        /// <summary>
        /// ListHashContainer takes ListContainer_intf like the list containers further up. It sits
        /// apart from them, so a search of that namespace should include this method.
        /// </summary>
        public object CreateListHashContainerWrapper(ListContainer_intf.IListHashContainerImplementation implementation)
        {
            ListHashContainer tObjectWrapper = ListHashContainer.CreateDefault();
            tObjectWrapper.implementation = implementation;

            return tObjectWrapper;
        }

    }
}
