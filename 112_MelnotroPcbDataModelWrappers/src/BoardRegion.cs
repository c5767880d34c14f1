/*
 * Wraps a native board-region implementation so managed code can read and edit a board region, its
 * bending lines, coverlay data, layer stack and priority. Each constructor that builds a live
 * object asks NativeImplementationFactory for an IBoardRegionImplementation, links it back to this
 * wrapper, then initialises it either empty or from an IPCBDM_Primitive. Apart from four accessor
 * properties that return this, every member forwards straight to that implementation. Wrapper
 * arguments are unwrapped to their Implementation, with null passed on as null, and returned
 * native objects are turned into wrappers by BaseWrapper.GetManagedWrapper. Lookups that need an
 * argument are exposed as nested interfaces with one indexer each, so callers write
 * region.HasPoint[x, y] or region.BendingLines[i].
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using System;
    using xPCBTypes;
    using BoardRegionObj_intf;
    using GraphicalInterface;
    using PCBDataModel.Interfaces.Primitive;
    using PCBDataModel.Interfaces.BoardRegion;
    using RT_ParameterList;
    using RT_PCB;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The four nested interfaces are implemented explicitly, so their indexers can be reached only
    /// through the BendingLines, HasLayer, HasPoint and CoverlayLayer properties, not on
    /// BoardRegion itself.
    /// </summary>
    public class BoardRegion : PolyRegion, BoardRegion._BendingLines , BoardRegion._HasLayer , BoardRegion._HasPoint , BoardRegion._CoverlayLayer
    {
        /// <summary>
        /// Creation must come first: Implementation is only a cast of the implementation field,
        /// which CreateImplementation fills, so InitAfterCreation can only be reached after it.
        /// </summary>
        public BoardRegion() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();        
        }

        /// <summary>
        /// Same order as the parameterless constructor, but the new implementation is initialised
        /// from an existing data-model primitive instead of empty.
        /// </summary>
        public BoardRegion(IPCBDM_Primitive aDMPrimitive ) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);       
        }

        /// <summary>
        /// Builds the wrapper without creating or initialising any implementation; CreateDefault
        /// uses it, and a subclass can chain here to skip this class's own creation steps.
        /// </summary>
        protected BoardRegion(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns a wrapper built by the protected constructor, so no implementation is created or
        /// initialised here.
        /// </summary>
        internal static BoardRegion CreateDefault()
        {
            return new BoardRegion(false, false);
        }

        /// <summary>
        /// Creates the native implementation with IntPtr.Zero as the factory argument, stores it in
        /// the inherited implementation field and also returns it; SetManagedWrapper pairs it with
        /// this wrapper before it is returned.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateBoardRegionImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public interface _BendingLines
        {
            BendingLine this[int aIndex]
            {
                get;
            }
        }

        public IPCBDM_BoardRegion DMBoardRegion
        {
            get
            {
                return GetProperty_DMBoardRegion();
            }
        }

        private IPCBDM_BoardRegion GetProperty_DMBoardRegion()
        {
            return Implementation.GetProperty_DMBoardRegion();
        }

        public bool IsDefault
        {
            get
            {
                return GetProperty_IsDefault();
            }
            set
            {
                SetProperty_IsDefault( value );
            }
        }

        private bool GetProperty_IsDefault()
        {
            return Implementation.GetProperty_IsDefault();
        }
        private void SetProperty_IsDefault( bool aValue )
        {
            Implementation.SetProperty_IsDefault( aValue );
        }

        /// <summary>
        /// No range check happens here; aIndex goes to the implementation unchanged and the native
        /// result is mapped to a BendingLine wrapper, while BendingLinesCount gives the count to
        /// iterate against.
        /// </summary>
        private BendingLine GetProperty_BendingLines(int aIndex)
        {
            return BaseWrapper.GetManagedWrapper<BendingLine>(Implementation.GetProperty_BendingLines(aIndex));
        }
        private int GetProperty_BendingLinesCount()
        {
            return Implementation.GetProperty_BendingLinesCount();
        }
        public int BendingLinesCount
        {
            get
            {
                return GetProperty_BendingLinesCount();
            }
        }

        /// <summary>
        /// Returns this object as the _BendingLines view, so region.BendingLines[2] resolves to the
        /// explicit indexer below and ends in GetProperty_BendingLines(2).
        /// </summary>
        public BoardRegion._BendingLines BendingLines
        {
            get
            {
                return this;
            }
        }

        BendingLine BoardRegion._BendingLines.this[int aIndex]
        {
            get
            {
                return GetProperty_BendingLines(aIndex);
            }
        }

        private bool GetProperty_Locked3D()
        {
            return Implementation.GetProperty_Locked3D();
        }
        private void SetProperty_Locked3D(bool aValue)
        {
            Implementation.SetProperty_Locked3D(aValue);
        }
        public bool Locked3D
        {
            get
            {
                return GetProperty_Locked3D();
            }
            set
            {
                SetProperty_Locked3D(value);
            }
        }

        private bool GetProperty_CustomCoverlays()
        {
            return Implementation.GetProperty_CustomCoverlays();
        }
        private void SetProperty_CustomCoverlays(bool aValue)
        {
            Implementation.SetProperty_CustomCoverlays(aValue);
        }
        public bool CustomCoverlays
        {
            get
            {
                return GetProperty_CustomCoverlays();
            }
            set
            {
                SetProperty_CustomCoverlays(value);
            }
        }

        private LayerStack GetProperty_LayerStack()
        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.GetProperty_LayerStack());
        }
        /// <summary>
        /// A null LayerStack is forwarded as null because of the ?. operator, rather than throwing
        /// here.
        /// </summary>
        private void SetProperty_LayerStack(LayerStack aValue)
        {
            Implementation.SetProperty_LayerStack(aValue?.Implementation);
        }
        public LayerStack LayerStack
        {
            get
            {
                return GetProperty_LayerStack();
            }
            set
            {
                SetProperty_LayerStack(value);
            }
        }

        private string GetProperty_LayerStackID()
        {
            return Implementation.GetProperty_LayerStackID();
        }
        private void SetProperty_LayerStackID(string aValue)
        {
            Implementation.SetProperty_LayerStackID(aValue);
        }
        /// <summary>
        /// Setting the ID only forwards the string; UpdateLayerStackByID is a separate call, and
        /// this wrapper does not make either property follow the other.
        /// </summary>
        public string LayerStackID
        {
            get
            {
                return GetProperty_LayerStackID();
            }
            set
            {
                SetProperty_LayerStackID(value);
            }
        }

        private IPCB_GeometricPolygon GetProperty_CoverlayOpeningsBottom()
        {     
            return Implementation.GetProperty_CoverlayOpeningsBottom();
        }
        private IPCB_GeometricPolygon GetProperty_CoverlayOpeningsTop()
        {
            return Implementation.GetProperty_CoverlayOpeningsTop();
        }
        public IPCB_GeometricPolygon CoverlayOpeningsTop
        {
            get
            {
                return GetProperty_CoverlayOpeningsTop();
            }
        }
        public IPCB_GeometricPolygon CoverlayOpeningsBottom
        {
            get
            {
                return GetProperty_CoverlayOpeningsBottom();
            }
        }

        /// <summary>
        /// Indexed by a solder mask layer; region.CoverlayLayer[maskLayer] returns the coverlay
        /// layer the implementation reports for it.
        /// </summary>
        public interface _CoverlayLayer
        {
            TV7_LayerWrapper this[TV7_LayerWrapper aSolderMaskLayer]
            {
                get;
            }
        }

        private TV7_LayerWrapper GetProperty_CoverlayLayer(TV7_LayerWrapper aSolderMaskLayer)
        {
            return Implementation.GetProperty_CoverlayLayer(aSolderMaskLayer);
        }
        public BoardRegion._CoverlayLayer CoverlayLayer
        {
            get
            {
                return this;
            }
        }

        TV7_LayerWrapper BoardRegion._CoverlayLayer.this[TV7_LayerWrapper aSolderMaskLayer]
        {
            get
            {
                return GetProperty_CoverlayLayer(aSolderMaskLayer);
            }
        }

        /// <summary>
        /// region.HasLayer[layer] returns the implementation's answer for that layer, with the
        /// layer passed unchanged.
        /// </summary>
        public interface _HasLayer
        {
            bool this[TV7_LayerWrapper aValue]
            {
                get;
            }
        }

        private bool GetProperty_HasLayer(TV7_LayerWrapper aValue)
        {
            return Implementation.GetProperty_HasLayer(aValue);
        }
        public BoardRegion._HasLayer HasLayer
        {
            get
            {
                return this;
            }
        }
        bool BoardRegion._HasLayer.this[TV7_LayerWrapper aValue]
        {
            get
            {
                return GetProperty_HasLayer(aValue);
            }
        }

        /// <summary>
        /// Point test in integer board coordinates, the same int type GetX and GetY return;
        /// region.HasPoint[x, y] reaches GetProperty_HasPoint(x, y).
        /// </summary>
        public interface _HasPoint
        {
            bool this[int aX, int aY]
            {
                get;
            }
        }

        private bool GetProperty_HasPoint(int aX, int aY)
        {
            return Implementation.GetProperty_HasPoint(aX, aY);
        }
        public BoardRegion._HasPoint HasPoint
        {
            get
            {
                return this;
            }
        }
        bool BoardRegion._HasPoint.this[int aX, int aY]
        {
            get
            {
                return GetProperty_HasPoint(aX, aY);
            }
        }

        public IPrimitiveWeakRef GetWeakRef()
        {
            return Implementation.GetWeakRef();
        }


        public bool IsFlex()
        {
            return Implementation.IsFlex();
        }

        public int GetX()
        {
            return Implementation.GetX();
        }

        public int GetY()
        {
            return Implementation.GetY();
        }

        /// <summary>
        /// A null BendingLine is passed on as null; what that does is left to the implementation.
        /// </summary>
        public void DeleteBendingLine(BendingLine aBendingLine)
        {
            Implementation.DeleteBendingLine(aBendingLine?.Implementation);
        }

        /// <summary>
        /// CreateBendingLine and the AddBendingLine(TCoordLine) overload both take a template line
        /// and return a wrapped BendingLine, whereas the AddBendingLine(BendingLine) overload takes
        /// an existing wrapper and returns nothing.
        /// </summary>
        public BendingLine CreateBendingLine(TCoordLine aTemplateLine)
        {
            return BaseWrapper.GetManagedWrapper<BendingLine>(Implementation.CreateBendingLine(aTemplateLine));
        }

        public TCoordLine GetBendingLinePoints(BendingLine aBendingLine)
        {
            return Implementation.GetBendingLinePoints(aBendingLine?.Implementation);
        }

        public void SetBendingLinePoints(BendingLine aBendingLine, TCoordLine aLine)
        {
            Implementation.SetBendingLinePoints(aBendingLine?.Implementation, aLine);
        }

        public IPCB_PolygonalShapesWithHoles GetBendingZoneShape()
        {
            return Implementation.GetBendingZoneShape();
        }

        public BendingLine AddBendingLine(TCoordLine aTemplateLine)
        {
            return BaseWrapper.GetManagedWrapper<BendingLine>(Implementation.AddBendingLine(aTemplateLine));
        }

        /// <summary>
        /// Virtual so a subclass can replace the hit test; this version forwards the coordinates
        /// and view unchanged.
        /// </summary>
        public virtual THitTestResult HitTest(int hitX, int hitY, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            return Implementation.HitTest(hitX, hitY, aPCBView_Graphical);
        }

        /// <summary>
        /// GetBendingLineAt and GetAnchorPointAt take the same coordinates and view as HitTest and
        /// wrap whatever object the implementation returns.
        /// </summary>
        public BendingLine GetBendingLineAt(int hitX, int hitY, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            return BaseWrapper.GetManagedWrapper<BendingLine>(Implementation.GetBendingLineAt(hitX, hitY, aPCBView_Graphical));
        }

        public AnchorPoint GetAnchorPointAt(int hitX, int hitY, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            return BaseWrapper.GetManagedWrapper<AnchorPoint>(Implementation.GetAnchorPointAt(hitX, hitY, aPCBView_Graphical));
        }

        /// <summary>
        /// Export and import cover the whole region through one IParameterList, which is handed
        /// over as is with no wrapping.
        /// </summary>
        public void Export_ToParametersAll(IParameterList parameters)
        {
            Implementation.Export_ToParametersAll(parameters);
        }

        public void Import_FromParametersAll(IParameterList parameters)
        {
            Implementation.Import_FromParametersAll(parameters);
        }

        public void ResetCoverlayOpeningsCache()
        {
            Implementation.ResetCoverlayOpeningsCache();
        }

        public void ResetCoverlayOpeningsCache(TV7_LayerWrapper aSolderMaskLayer)
        {
            Implementation.ResetCoverlayOpeningsCache(aSolderMaskLayer);
        }

        /// <summary>
        /// This region is the source and destRegion the target; aMoveLinesReletiveToBoard defaults
        /// to false and is forwarded unchanged.
        /// </summary>
        public void CopyFields(BoardRegion destRegion, bool aMoveLinesReletiveToBoard = false)
        {
            Implementation.CopyFields(destRegion?.Implementation, aMoveLinesReletiveToBoard);
        }

        public void ClearBendingLines()
        {
            Implementation.ClearBendingLines();
        }

        public void AddBendingLine(BendingLine bendingLine)
        {
            Implementation.AddBendingLine(bendingLine?.Implementation);
        }

        /// <summary>
        /// Unlike the other accessors, the priority getter and setter are public, so callers can
        /// use them or the Priority property interchangeably.
        /// </summary>
        public int GetState_Priority()
        {
            return Implementation.GetState_Priority();
        }
        public void SetState_Priority(int aValue)
        {
            Implementation.SetState_Priority(aValue);
        }
        public int Priority
        {
            get
            {
                return GetState_Priority();
            }
            set
            {
                SetState_Priority(value);
            }
        }

        /// <summary>
        /// The IsAddCoverlayRegionsAvailable and IsRemoveCoverlayRegionsAvailable checks are
        /// separate calls; AddCoverlayRegions and RemoveCoverlayRegions do not consult them in this
        /// wrapper.
        /// </summary>
        public void AddCoverlayRegions()
        {
            Implementation.AddCoverlayRegions();
        }

        public bool IsAddCoverlayRegionsAvailable()
        {
            return Implementation.IsAddCoverlayRegionsAvailable();
        }

        public void RemoveCoverlayRegions()
        {
            Implementation.RemoveCoverlayRegions();
        }

        public bool IsRemoveCoverlayRegionsAvailable()
        {
            return Implementation.IsRemoveCoverlayRegionsAvailable();
        }

        public IPCB_PolygonalShapesWithHoles GetShapeWithHoles()
        {
            return Implementation.GetShapeWithHoles();
        }

        public void UpdateLayerStackByID()
        {
            Implementation.UpdateLayerStackByID();
        }
        /// <summary>
        /// Casts the inherited implementation field to the board-region interface; if the field
        /// holds an object of another type the cast throws InvalidCastException.
        /// </summary>
        internal IBoardRegionImplementation Implementation
        {
            get
            {
                return (IBoardRegionImplementation)implementation;
            }
        }

    }
}
