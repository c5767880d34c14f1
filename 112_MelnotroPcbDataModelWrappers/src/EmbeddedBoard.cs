/*
 * Exposes a rectangular primitive that refers to a child board document, with settings for the
 * document path, the viewport, a row and column grid, mirroring, and which layers and parameters
 * are transmitted. No state is kept in the wrapper itself. Each public property calls a private
 * accessor that calls the matching implementation member. Wrapper-typed results are turned back
 * into managed wrappers through GetManagedWrapper. Three nested interfaces, implemented explicitly
 * by the class itself, let callers use indexer syntax for per-layer and per-parameter settings.
 * Construction follows the same create-then-initialize order as the other wrappers, using the
 * native factory.
 */
using System;

using Melnotro;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

using Basic;

using EmbeddedBoardobj_intf;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <!-- xml.Partial start -->


    ///  <summary>EmbeddedBoard</summary>
    ///  <remarks>This class exposes interface <see cref="Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoardobj_intf.IEmbeddedBoardImplementation"/>, inherits <see cref="Melnotro.Pcb.DataModel.Wrappers.Rectangularobj_intf.RectangularPrimitive"/></remarks>
    /// <!-- xml.Partial end -->

    public class EmbeddedBoard : RectangularPrimitive
		, Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard._TransmitLayersEnabled
        , Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard._TransmitParametersName
        , Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard._TransmitParametersEnabled
    {
        /// <summary>
        /// Lets TransmitLayersEnabled act as an indexed property. The property returns this
        /// instance typed as the interface, and the explicit implementation further down forwards
        /// each index access. So board.TransmitLayersEnabled[layer] = true becomes
        /// SetState_TransmitLayersEnabled(layer, true).
        /// </summary>
        public interface _TransmitLayersEnabled
        {
            bool this[RT_PCB.TV7_LayerWrapper aLayer] { get; set;}
        }

        /// <summary>
        /// Read-only indexer for parameter names. A caller pairs it with TransmitParametersCount to
        /// enumerate names; this wrapper checks no index range and passes the int straight through.
        /// </summary>
        public interface _TransmitParametersName
        {
            string this[int aIndex] { get;}
        }

        /// <summary>
        /// Keyed by parameter name rather than position, with both get and set; any name is passed
        /// to the implementation as is, since no lookup happens here.
        /// </summary>
        public interface _TransmitParametersEnabled
        {
            bool this[string aParameter] { get; set;}
        }

        #region construction / destruction

        
        public EmbeddedBoard() : base(false, false)
        {
            // Must run before Implementation is touched, because InitAfterCreation below reaches
            // the object through the cast of the inherited implementation field that
            // CreateImplementation assigns.
            InvokeCreateImplementation();
            
            // Parameterless initialization; the other constructor supplies a data-model primitive
            // instead.
            Implementation.InitAfterCreation();        
        }

        public EmbeddedBoard(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            
            // Initializes from an existing data-model primitive instead of from nothing; the
            // argument is not checked here.
            Implementation.InitAfterCreation(aDMPrimitive);        
        }

        /// <summary>
        /// Bypasses creation and initialization entirely, and CreateDefault relies on it. Members
        /// that go through Implementation on such an instance depend on whatever the base
        /// constructor left in the implementation field.
        /// </summary>
        protected EmbeddedBoard(bool dummy1, bool dummy2)  : base(false, false) {}

        /// <summary>Utility class to create default instance from managed wrapper class. Used in property getter as result if raw-handle to "wrap" is not valid (= null, empty) </summary>
        internal static new EmbeddedBoard CreateDefault() 
        { 
            // Hides the base CreateDefault with new, so a call through the EmbeddedBoard type
            // returns this subclass rather than a base-type default.
            return new EmbeddedBoard(false, false);
        }

        #endregion


        #region IEmbeddedBoard property accessors

        /// <!-- IEmbeddedBoardImplementation.GetState_RelativeDocumentPath -->
        private string GetState_RelativeDocumentPath()
        {
            // Each accessor in this region is a single forward to the implementation with no
            // caching. Every property read therefore issues a fresh call and reflects whatever the
            // implementation currently holds.
            return Implementation.GetState_RelativeDocumentPath();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_DocumentPath -->
        private string GetState_DocumentPath()
        {
            return Implementation.GetState_DocumentPath();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_DocumentPath -->
        private void SetState_DocumentPath(string value)
        {
            Implementation.SetState_DocumentPath(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_DocumentPathDirect -->
        private void SetState_DocumentPathDirect(string value)
        {
            Implementation.SetState_DocumentPathDirect(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetProperty_MirrorFlag -->
        private bool GetProperty_MirrorFlag()
        {
            return Implementation.GetProperty_MirrorFlag();
        }

        /// <!-- IEmbeddedBoardImplementation.SetProperty_MirrorFlag -->
        private void SetProperty_MirrorFlag(bool value)
        {
            Implementation.SetProperty_MirrorFlag(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_FontSize -->
        private int GetState_FontSize()
        {
            return Implementation.GetState_FontSize();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_FontSize -->
        private void SetState_FontSize(int value)
        {
            Implementation.SetState_FontSize(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_FontName -->
        private string GetState_FontName()
        {
            return Implementation.GetState_FontName();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_FontName -->
        private void SetState_FontName(string value)
        {
            Implementation.SetState_FontName(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_FontColor -->
        private int GetState_FontColor()
        {
            return Implementation.GetState_FontColor();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_FontColor -->
        private void SetState_FontColor(int value)
        {
            Implementation.SetState_FontColor(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetProperty_X -->
        private int GetProperty_X()
        {
            return Implementation.GetProperty_X();
        }

        /// <!-- IEmbeddedBoardImplementation.SetProperty_X -->
        private void SetProperty_X(int aValue)
        {
            Implementation.SetProperty_X(aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetProperty_Y -->
        private int GetProperty_Y()
        {
            return Implementation.GetProperty_Y();
        }

        /// <!-- IEmbeddedBoardImplementation.SetProperty_Y -->
        private void SetProperty_Y(int aValue)
        {
            Implementation.SetProperty_Y(aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetProperty_DMEmbeddedBoard -->
        private PCBDataModel.Interfaces.EmbeddedBoard.IPCBDM_EmbeddedBoard GetProperty_DMEmbeddedBoard()
        {
            return Implementation.GetProperty_DMEmbeddedBoard();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_IsAnyAngleRotated -->
        private bool GetState_IsAnyAngleRotated()
        {
            return Implementation.GetState_IsAnyAngleRotated();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitLayersEnabled -->
        private bool GetState_TransmitLayersEnabled(RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.GetState_TransmitLayersEnabled(aLayer);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_TransmitLayersEnabled -->
        private void SetState_TransmitLayersEnabled(RT_PCB.TV7_LayerWrapper aLayer, bool aValue)
        {
            Implementation.SetState_TransmitLayersEnabled(aLayer, aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitParametersEnabled -->
        private bool GetState_TransmitParametersEnabled(string aParameter)
        {
            return Implementation.GetState_TransmitParametersEnabled(aParameter);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_TransmitParametersEnabled -->
        private void SetState_TransmitParametersEnabled(string aParameter, bool aValue)
        {
            Implementation.SetState_TransmitParametersEnabled(aParameter, aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitParametersCount -->
        private int GetState_TransmitParametersCount()
        {
            return Implementation.GetState_TransmitParametersCount();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitParametersName -->
        private string GetState_TransmitParametersName(int aIndex)
        {
            return Implementation.GetState_TransmitParametersName(aIndex);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitDrillTable -->
        private bool GetState_TransmitDrillTable()
        {
            return Implementation.GetState_TransmitDrillTable();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_TransmitDrillTable -->
        private void SetState_TransmitDrillTable(bool aValue)
        {
            Implementation.SetState_TransmitDrillTable(aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitLayerStackTable -->
        private bool GetState_TransmitLayerStackTable()
        {
            return Implementation.GetState_TransmitLayerStackTable();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_TransmitLayerStackTable -->
        private void SetState_TransmitLayerStackTable(bool aValue)
        {
            Implementation.SetState_TransmitLayerStackTable(aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitDimensions -->
        private bool GetState_TransmitDimensions()
        {
            return Implementation.GetState_TransmitDimensions();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_TransmitDimensions -->
        private void SetState_TransmitDimensions(bool aValue)
        {
            Implementation.SetState_TransmitDimensions(aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitLayers -->
        private Melnotro.Pcb.DataModel.Wrappers.LayerToBooleanWrapper GetState_TransmitLayers()
        {
            // The implementation returns a handle-level object, and GetManagedWrapper maps it to a
            // LayerToBooleanWrapper; the cast repeats the generic type argument so the declared
            // return type matches.
            return (LayerToBooleanWrapper)GetManagedWrapper<LayerToBooleanWrapper>(Implementation.GetState_TransmitLayers());
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitBoardShape -->
        private bool GetState_TransmitBoardShape()
        {
            return Implementation.GetState_TransmitBoardShape();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_TransmitBoardShape -->
        private void SetState_TransmitBoardShape(bool aValue)
        {
            Implementation.SetState_TransmitBoardShape(aValue);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_StateID -->
        private uint GetState_StateID()
        {
            return Implementation.GetState_StateID();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_HashID -->
        private string GetState_HashID()
        {
            return Implementation.GetState_HashID();
        }

        /// <!-- IEmbeddedBoardImplementation.GetProperty_IsSameDocViewport -->
        private bool GetProperty_IsSameDocViewport()
        {
            return Implementation.GetProperty_IsSameDocViewport();
        }

        /// <!-- IEmbeddedBoardImplementation.SetProperty_IsSameDocViewport -->
        private void SetProperty_IsSameDocViewport(bool value)
        {
            Implementation.SetProperty_IsSameDocViewport(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ColCount -->
        private int GetState_ColCount()
        {
            return Implementation.GetState_ColCount();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ColSpacing -->
        private int GetState_ColSpacing()
        {
            return Implementation.GetState_ColSpacing();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_LastViewportRect -->
        private rt_basic.TRect GetState_LastViewportRect()
        {
            return Implementation.GetState_LastViewportRect();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_RowCount -->
        private int GetState_RowCount()
        {
            return Implementation.GetState_RowCount();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_RowSpacing -->
        private int GetState_RowSpacing()
        {
            return Implementation.GetState_RowSpacing();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewportRect -->
        private RT_PCB.TCoordRectWrapper GetState_ViewportRect()
        {
            return Implementation.GetState_ViewportRect();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewportScale -->
        private double GetState_ViewportScale()
        {
            return Implementation.GetState_ViewportScale();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewportTitle -->
        private string GetState_ViewportTitle()
        {
            return Implementation.GetState_ViewportTitle();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewportVisible -->
        private bool GetState_ViewportVisible()
        {
            return Implementation.GetState_ViewportVisible();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewportVisibleLayers -->
        private RT_PCB.IPCB_LayerSet GetState_ViewportVisibleLayers()
        {
            return Implementation.GetState_ViewportVisibleLayers();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ColCount -->
        private void SetState_ColCount(int value)
        {
            Implementation.SetState_ColCount(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ColSpacing -->
        private void SetState_ColSpacing(int value)
        {
            Implementation.SetState_ColSpacing(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_LastViewportRect -->
        private void SetState_LastViewportRect(rt_basic.TRect value)
        {
            Implementation.SetState_LastViewportRect(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_RowCount -->
        private void SetState_RowCount(int value)
        {
            Implementation.SetState_RowCount(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_RowSpacing -->
        private void SetState_RowSpacing(int value)
        {
            Implementation.SetState_RowSpacing(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ViewportRect -->
        private void SetState_ViewportRect(RT_PCB.TCoordRectWrapper value)
        {
            Implementation.SetState_ViewportRect(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ViewportScale -->
        private void SetState_ViewportScale(double value)
        {
            Implementation.SetState_ViewportScale(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ViewportTitle -->
        private void SetState_ViewportTitle(string value)
        {
            Implementation.SetState_ViewportTitle(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ViewportVisible -->
        private void SetState_ViewportVisible(bool value)
        {
            Implementation.SetState_ViewportVisible(value);
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ViewportVisibleLayers -->
        private void SetState_ViewportVisibleLayers(RT_PCB.IPCB_LayerSet value)
        {
            Implementation.SetState_ViewportVisibleLayers(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_OriginMode -->
        private RT_PCB.TEmbeddedBoardOriginMode GetState_OriginMode()
        {
            return Implementation.GetState_OriginMode();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_OriginMode -->
        private void SetState_OriginMode(RT_PCB.TEmbeddedBoardOriginMode value)
        {
            Implementation.SetState_OriginMode(value);
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_BLCornerToRefPointOffsetX -->
        private int GetState_BLCornerToRefPointOffsetX()
        {
            return Implementation.GetState_BLCornerToRefPointOffsetX();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_BLCornerToRefPointOffsetY -->
        private int GetState_BLCornerToRefPointOffsetY()
        {
            return Implementation.GetState_BLCornerToRefPointOffsetY();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_FlippedLayers -->
        private Melnotro.Pcb.DataModel.Wrappers.LayerToLayerWrapper GetState_FlippedLayers()
        {
            // Same conversion as for TransmitLayers, producing the LayerToLayerWrapper behind the
            // read-only FlippedLayers property.
            return (LayerToLayerWrapper)GetManagedWrapper<LayerToLayerWrapper>(Implementation.GetState_FlippedLayers());
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_IsViewport -->
        private bool GetState_IsViewport()
        {
            return Implementation.GetState_IsViewport();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_IteratorFilter -->
        private Melnotro.Pcb.DataModel.Wrappers.CustomPrimitiveIteratorFilterEmbeddedBoard GetState_IteratorFilter()
        {
            // Wraps the iterator filter object. PrimitiveFilter, ApplyFilterToIterator and the
            // CreateFiltered methods further down call the implementation directly rather than
            // going through this wrapper.
            return (CustomPrimitiveIteratorFilterEmbeddedBoard)GetManagedWrapper<CustomPrimitiveIteratorFilterEmbeddedBoard>(Implementation.GetState_IteratorFilter());
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_RefHeight -->
        private int GetState_RefHeight()
        {
            return Implementation.GetState_RefHeight();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_RefWidth -->
        private int GetState_RefWidth()
        {
            return Implementation.GetState_RefWidth();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitParameters -->
        private System.IntPtr GetState_TransmitParameters()
        {
            // Returned as a raw pointer with no managed wrapper, unlike the wrapper-typed getters,
            // so the caller has to know what native type lies behind it.
            return Implementation.GetState_TransmitParameters();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_TransmitTextCache -->
        private System.IntPtr GetState_TransmitTextCache()
        {
            return Implementation.GetState_TransmitTextCache();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewConfig -->
        private string GetState_ViewConfig()
        {
            // ViewConfig and ViewConfigType are both plain strings. Their getters sit in this
            // region, but the ViewConfigType setter lives beside its property.
            return Implementation.GetState_ViewConfig();
        }

        /// <!-- IEmbeddedBoardImplementation.GetState_ViewConfigType -->
        private string GetState_ViewConfigType()
        {
            return Implementation.GetState_ViewConfigType();
        }

        /// <!-- IEmbeddedBoardImplementation.SetState_ViewConfig -->
        private void SetState_ViewConfig(string value)
        {
            Implementation.SetState_ViewConfig(value);
        }

        #endregion


        #region IEmbeddedBoard interface wrappers


        /// <!-- property IEmbeddedBoardImplementation.DMEmbeddedBoard -->
        
        /// <summary>
        /// direct access to the child document(melnotro designer only)
        /// </summary>
        public PCBDataModel.Interfaces.EmbeddedBoard.IPCBDM_EmbeddedBoard DMEmbeddedBoard
        {
            // Read-only: there is no setter, so the data-model board object can only be read
            // through this wrapper.
            get { return GetProperty_DMEmbeddedBoard(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.DocumentPath -->
        
        public string DocumentPath
        {
            // Getter and setter go through the implementation's document-path state.
            // RelativeDocumentPath is a separate read-only view, and DocumentPathDirect is a
            // separate write path.
            get { return GetState_DocumentPath(); }
            set { SetState_DocumentPath(value); }
        }


        /// -- virtual property IEmbeddedBoardImplementation.DocumentPath --
        public string DocumentPathDirect
        {
            // Write-only property routed to SetState_DocumentPathDirect rather than
            // SetState_DocumentPath. Reading the value back goes through DocumentPath, since this
            // property has no getter.
            set { SetState_DocumentPathDirect(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RelativeDocumentPath -->
        
        public string RelativeDocumentPath
        {
            // Getter only; the value comes from the implementation and cannot be assigned through
            // this wrapper.
            get { return GetState_RelativeDocumentPath(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.MirrorFlag -->
        /// <returns>returns gp:boolean value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard.MirrorFlag">value type is gp:boolean</param>
        public bool MirrorFlag
        {
            // Mirroring flag forwarded unchanged. AreLayerStacksCompatible takes its own
            // childBoardMirrored argument in its second overload rather than reading this
            // property.
            get { return GetProperty_MirrorFlag(); }
            set { SetProperty_MirrorFlag(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.OriginMode -->
        
        public RT_PCB.TEmbeddedBoardOriginMode OriginMode
        {
            // The mode enum is passed both ways unchanged. The reference-point offsets read by
            // RefPointX and RefPointY are separate read-only state.
            get { return GetState_OriginMode(); }
            set { SetState_OriginMode(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewConfigType -->
        
        public string ViewConfigType
        {
            get { return GetState_ViewConfigType(); }
            // The setter calls a private method declared just below instead of an entry in the
            // accessor region; the effect is the same single forward to the implementation.
            set { SetState_ViewConfigType(value); }
        }

        /// -- Hidden metadata -- which is long form of setter of ViewConfigType
        private void SetState_ViewConfigType(string value)
        {
            Implementation.SetState_ViewConfigType(value);
        }



        /// <!-- property IEmbeddedBoardImplementation.ViewConfig -->
        
        public string ViewConfig
        {
            get { return GetState_ViewConfig(); }
            set { SetState_ViewConfig(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.FlippedLayers -->
        
        public Melnotro.Pcb.DataModel.Wrappers.LayerToLayerWrapper FlippedLayers
        {
            // Read-only here; the mapping object is produced by the implementation, and
            // SetFlippedLayers is a separate parameterless call.
            get { return GetState_FlippedLayers(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.IsViewport -->
        
        public bool IsViewport
        {
            // Reads through the private accessor but writes through the public virtual
            // SetState_IsViewport, so a subclass that overrides that method also changes what
            // assigning IsViewport does.
            get { return GetState_IsViewport(); }
            set { SetState_IsViewport(value); }
        }

        /// -- Hidden metadata -- which is long form of setter of IsViewport
        public virtual void SetState_IsViewport(bool value)
        {
            // Public and virtual, so callers may also invoke it directly. An override that skips
            // the base call leaves the implementation's viewport flag unchanged.
            Implementation.SetState_IsViewport(value);
        }



        /// <!-- property IEmbeddedBoardImplementation.ViewportTitleFontSize -->
        /// <returns>returns gp:integer value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard.ViewportTitleFontSize">value type is gp:integer</param>
        public int ViewportTitleFontSize
        {
            // The public name differs from the state it maps to: ViewportTitleFontSize reads and
            // writes the implementation's FontSize state. Likewise, FontName and FontColor back
            // the two ViewportTitleFont properties that follow.
            get { return GetState_FontSize(); }
            set { SetState_FontSize(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportTitleFontName -->
        
        public string ViewportTitleFontName
        {
            get { return GetState_FontName(); }
            set { SetState_FontName(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.VisibleLayers -->
        
        public RT_PCB.IPCB_LayerSet VisibleLayers
        {
            get { return GetState_VisibleLayers(); }
            set { SetState_ViewportVisibleLayers(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportTitleFontColor -->
        /// <returns>returns gp:integer value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard.ViewportTitleFontColor">value type is gp:integer</param>
        public int ViewportTitleFontColor
        {
            get { return GetState_FontColor(); }
            set { SetState_FontColor(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportTitleTextObj -->
        /// <returns>returns gp:Text value</returns>
        public Melnotro.Pcb.DataModel.Wrappers.Text ViewportTitleTextObj
        {
            // Read-only; goes through the public GetState_TitleText method, which wraps the
            // implementation's title text object as a managed Text.
            get { return GetState_TitleText(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RefPointX -->
        
        public int RefPointX
        {
            // Returns the implementation's BLCornerToRefPointOffsetX state unchanged; there is no
            // setter, and RefPointY below does the same for the Y offset.
            get { return GetState_BLCornerToRefPointOffsetX(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RefPointY -->
        
        public int RefPointY
        {
            get { return GetState_BLCornerToRefPointOffsetY(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RefWidth -->
        
        public int RefWidth
        {
            // RefWidth and RefHeight are read-only values taken straight from implementation
            // state, with no unit conversion in this wrapper.
            get { return GetState_RefWidth(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RefHeight -->
        
        public int RefHeight
        {
            get { return GetState_RefHeight(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.X -->
        /// <returns>returns gp:coord value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard.X">value type is gp:coord</param>
        public int X
        {
            // X and Y are plain int coordinates forwarded as is in both directions.
            get { return GetProperty_X(); }
            set { SetProperty_X(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.Y -->
        /// <returns>returns gp:coord value</returns>
        /// <param name="Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard.Y">value type is gp:coord</param>
        public int Y
        {
            get { return GetProperty_Y(); }
            set { SetProperty_Y(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.IsAnyAngleRotated -->
        
        public bool IsAnyAngleRotated
        {
            get { return GetState_IsAnyAngleRotated(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitBoardShape -->
        
        public bool TransmitBoardShape
        {
            // Each of the four Transmit boolean flags below maps one-to-one to an implementation
            // getter and setter, and setting one sends only that flag.
            get { return GetState_TransmitBoardShape(); }
            set { SetState_TransmitBoardShape(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitDrillTable -->
        
        public bool TransmitDrillTable
        {
            get { return GetState_TransmitDrillTable(); }
            set { SetState_TransmitDrillTable(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitLayerStackTable -->
        
        public bool TransmitLayerStackTable
        {
            get { return GetState_TransmitLayerStackTable(); }
            set { SetState_TransmitLayerStackTable(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitDimensions -->
        
        public bool TransmitDimensions
        {
            get { return GetState_TransmitDimensions(); }
            set { SetState_TransmitDimensions(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitLayersEnabled -->
        
        public Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard._TransmitLayersEnabled TransmitLayersEnabled
        {
            // Returns the board itself typed as the nested interface, so no extra object is
            // allocated; the indexer below does the actual forwarding.
            get { return this; }
        }

        /// <summary>
        /// Explicit interface implementation. The indexer is reachable only through a
        /// _TransmitLayersEnabled reference, such as the one TransmitLayersEnabled returns, and not
        /// on an EmbeddedBoard variable directly.
        /// </summary>
        bool _TransmitLayersEnabled.this[RT_PCB.TV7_LayerWrapper aLayer]
        {
            get { return GetState_TransmitLayersEnabled(aLayer); }
            // Writes one layer's flag; the layer value is handed over unchanged, and no layer is
            // filtered out here.
            set { SetState_TransmitLayersEnabled(aLayer, value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitParametersCount -->
        
        public int TransmitParametersCount
        {
            // Count of transmitted parameters as the implementation reports it.
            // CollectTransmitParameters is a separate call, and this getter does not invoke it.
            get { return GetState_TransmitParametersCount(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitParametersName -->
        
        public Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard._TransmitParametersName TransmitParametersName
        {
            // Returns this, as the other two indexer properties do, so every call hands back the
            // same object.
            get { return this; }
        }

        string _TransmitParametersName.this[int aIndex]
        {
            // Index passed as is; what an out-of-range index yields is decided by the
            // implementation.
            get { return GetState_TransmitParametersName(aIndex); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitParametersEnabled -->
        
        public Melnotro.Pcb.DataModel.Wrappers.EmbeddedBoard._TransmitParametersEnabled TransmitParametersEnabled
        {
            // Another self-reference: the parameters-enabled indexer is reached only through the
            // interface this property returns.
            get { return this; }
        }

        bool _TransmitParametersEnabled.this[string aParameter]
        {
            // Lookup by parameter name string; case handling and unknown names are left to the
            // implementation.
            get { return GetState_TransmitParametersEnabled(aParameter); }
            set { SetState_TransmitParametersEnabled(aParameter, value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitLayers -->
        
        public Melnotro.Pcb.DataModel.Wrappers.LayerToBooleanWrapper TransmitLayers
        {
            // Returns the whole layer-to-boolean map as one wrapper, whereas TransmitLayersEnabled
            // reads one layer per call.
            get { return GetState_TransmitLayers(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitParameters -->
        
        public System.IntPtr TransmitParameters
        {
            // Raw pointer like GetState_TransmitParameters, exposed directly as IntPtr;
            // TransmitTextCache below follows the same pattern.
            get { return GetState_TransmitParameters(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.TransmitTextCache -->
        
        public System.IntPtr TransmitTextCache
        {
            get { return GetState_TransmitTextCache(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.StateID -->
        
        public uint StateID
        {
            // StateID is read-only and unsigned; HashID further down is a separate read-only
            // string from the implementation.
            get { return GetState_StateID(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.IteratorFilter -->
        
        public Melnotro.Pcb.DataModel.Wrappers.CustomPrimitiveIteratorFilterEmbeddedBoard IteratorFilter
        {
            // Read-only; GetState_IteratorFilter does the conversion to a managed wrapper.
            get { return GetState_IteratorFilter(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.HashID -->
        
        public string HashID
        {
            get { return GetState_HashID(); }
        }


        /// <!-- property IEmbeddedBoardImplementation.IsSameDocViewport -->
        
        public bool IsSameDocViewport
        {
            // Bool flag forwarded both ways through the Property-named accessors, not the
            // State-named ones used by most viewport members.
            get { return GetProperty_IsSameDocViewport(); }
            set { SetProperty_IsSameDocViewport(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RowCount -->
        
        public int RowCount
        {
            // RowCount, ColCount, RowSpacing and ColSpacing are read and written one at a time.
            // Each value reaches the implementation as soon as it is set, with no batching or
            // range check in this wrapper.
            get { return GetState_RowCount(); }
            set { SetState_RowCount(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ColCount -->
        
        public int ColCount
        {
            get { return GetState_ColCount(); }
            set { SetState_ColCount(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.RowSpacing -->
        
        public int RowSpacing
        {
            get { return GetState_RowSpacing(); }
            set { SetState_RowSpacing(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ColSpacing -->
        
        public int ColSpacing
        {
            get { return GetState_ColSpacing(); }
            set { SetState_ColSpacing(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportScale -->
        
        public double ViewportScale
        {
            // Double passed through unchanged; no zero or negative check is done here.
            get { return GetState_ViewportScale(); }
            set { SetState_ViewportScale(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportRect -->
        
        public RT_PCB.TCoordRectWrapper ViewportRect
        {
            // Uses the coordinate-rectangle wrapper type, while LastViewportRect below uses the
            // basic TRect type, so values of the two properties are not interchangeable.
            get { return GetState_ViewportRect(); }
            set { SetState_ViewportRect(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.LastViewportRect -->
        
        public rt_basic.TRect LastViewportRect
        {
            get { return GetState_LastViewportRect(); }
            set { SetState_LastViewportRect(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportVisible -->
        
        public bool ViewportVisible
        {
            // ViewportVisible, ViewportTitle and the title font properties are independent values;
            // setting one sends only that value to the implementation.
            get { return GetState_ViewportVisible(); }
            set { SetState_ViewportVisible(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportTitle -->
        
        public string ViewportTitle
        {
            get { return GetState_ViewportTitle(); }
            set { SetState_ViewportTitle(value); }
        }


        /// <!-- property IEmbeddedBoardImplementation.ViewportVisibleLayers -->
        
        public RT_PCB.IPCB_LayerSet ViewportVisibleLayers
        {
            // Getter and setter both go through the viewport-visible-layers state of the
            // implementation.
            get { return GetState_ViewportVisibleLayers(); }
            set { SetState_ViewportVisibleLayers(value); }
        }


        #endregion


        #region IPrimitive implementation
        
        /// <!-- wrapper -->
        internal EmbeddedBoardobj_intf.IEmbeddedBoardImplementation Implementation { get { return (EmbeddedBoardobj_intf.IEmbeddedBoardImplementation)implementation; } }
        #endregion


        #region IEmbeddedBoard method wrappers

 
        /// <!-- wrapper -->
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Asks the native factory for the object with a zero handle and stores it in the
            // inherited field that Implementation casts. The wrapper is then registered on the
            // object before it is returned to the caller.
            implementation = NativeImplementationFactory.Instance.CreateEmbeddedBoardImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }




        /// <!-- IEmbeddedBoardImplementation.ForceLoadChildBoard -->
        /// <summary>
        /// load the child board
        /// </summary>
        public void ForceLoadChildBoard()
        {
            // Triggers loading of the child board inside the implementation; this wrapper adds no
            // check on whether a load already happened.
            Implementation.ForceLoadChildBoard();
        }

        

        /// <!-- IEmbeddedBoardImplementation.GetChildBoard -->

        public Melnotro.Pcb.DataModel.Wrappers.Primitive GetChildBoard()
        {
            // Wraps the returned child board as a plain Primitive, so callers needing a more
            // specific wrapper type have to cast the result.
            return (Primitive)GetManagedWrapper<Primitive>(Implementation.GetChildBoard());
        }



        /// <!-- IEmbeddedBoardImplementation.GetChildBoardOffset -->
        /// <param name="Param.offsetX">type is gp:integer</param>
        /// <param name="Param.offsetY">type is gp:integer</param>
        /// <returns>boolean value</returns>
        public bool GetChildBoardOffset(ref int offsetX, ref int offsetY)
        {
            // Offsets are passed by ref so the implementation can write them back into the
            // caller's variables. The bool result is returned as is, and the variables must be
            // definitely assigned before the call.
            return Implementation.GetChildBoardOffset(ref offsetX, ref offsetY);
        }




        /// <!-- IEmbeddedBoardImplementation.SetFlippedLayers -->
        
        public void SetFlippedLayers()
        {
            Implementation.SetFlippedLayers();
        }



        /// <!-- IEmbeddedBoardImplementation.GetState_FlippedLayer -->

        public RT_PCB.TV7_LayerWrapper GetState_FlippedLayer(RT_PCB.TV7_LayerWrapper aLayer)
        {
            // Maps one layer to its flipped counterpart through the implementation; despite the
            // GetState prefix it is a public method that takes a parameter.
            return Implementation.GetState_FlippedLayer(aLayer);
        }



        /// <!-- IEmbeddedBoardImplementation.MoveChildPrimToWorld -->
        /// <param name="Param.prim">type is classintf:Primitive</param>
        /// <param name="Param.r">type is gp:integer</param>
        /// <param name="Param.c">type is gp:integer</param>
        public void MoveChildPrimToWorld(Melnotro.Pcb.DataModel.Wrappers.Primitive prim, int r, int c)
        {
            // A null prim is sent as null instead of being dereferenced, so the wrapper itself
            // does not throw. Otherwise the primitive's own Implementation is passed together with
            // the row and column indexes r and c.
            Implementation.MoveChildPrimToWorld((prim == null)?null:prim.Implementation, r, c);
        }



        /// <!-- IEmbeddedBoardImplementation.MoveChildCoordToWorld -->
        /// <param name="Param.aCoordX">type is gp:coord</param>
        /// <param name="Param.aCoordY">type is gp:coord</param>
        /// <param name="Param.r">type is gp:integer</param>
        /// <param name="Param.c">type is gp:integer</param>
        public void MoveChildCoordToWorld(ref int aCoordX, ref int aCoordY, int r, int c)
        {
            // Coordinates are passed by ref, so the implementation can replace the caller's input
            // values; r and c are forwarded as in MoveChildPrimToWorld.
            Implementation.MoveChildCoordToWorld(ref aCoordX, ref aCoordY, r, c);
        }



        /// <!-- IEmbeddedBoardImplementation.DefineViewportRectGraphically -->
        
        public void DefineViewportRectGraphically()
        {
            // Returns nothing; the wrapper gets no result back from this call.
            Implementation.DefineViewportRectGraphically();
        }



        /// <!-- IEmbeddedBoardImplementation.EmbeddedToChildSpace -->
        /// <param name="Param.ax">type is gp:coord</param>
        /// <param name="Param.ay">type is gp:coord</param>
        /// <param name="Param.aRowStep">type is gp:integer</param>
        /// <param name="Param.aColumnStep">type is gp:integer</param>
        public void EmbeddedToChildSpace(ref int ax, ref int ay, int aRowStep, int aColumnStep)
        {
            // Same by-ref coordinate pattern as MoveChildCoordToWorld, here with row and column
            // step counts.
            Implementation.EmbeddedToChildSpace(ref ax, ref ay, aRowStep, aColumnStep);
        }



        /// <!-- IEmbeddedBoardImplementation.StepOffset -->
        /// <param name="Param.aOffsetX">type is gp:integer</param>
        /// <param name="Param.aOffsetY">type is gp:integer</param>
        /// <param name="Param.aRowStep">type is gp:integer</param>
        /// <param name="Param.aColumnStep">type is gp:integer</param>
        public void StepOffset(out int aOffsetX, out int aOffsetY, int aRowStep, int aColumnStep)
        {
            // Uses out rather than ref, so callers need not initialize aOffsetX and aOffsetY
            // before calling.
            Implementation.StepOffset(out aOffsetX, out aOffsetY, aRowStep, aColumnStep);
        }



        /// <!-- IEmbeddedBoardImplementation.SetTitleRect -->
        /// <param name="Param.x1">type is gp:integer</param>
        /// <param name="Param.y1">type is gp:integer</param>
        /// <param name="Param.x2">type is gp:integer</param>
        /// <param name="Param.y2">type is gp:integer</param>
        public void SetTitleRect(int x1, int y1, int x2, int y2)
        {
            // Four coordinates x1, y1, x2, y2 forwarded in that order; their ordering is not
            // normalized here.
            Implementation.SetTitleRect(x1, y1, x2, y2);
        }



        /// <!-- IEmbeddedBoardImplementation.Import_FromUserDefaultPrimitive -->
        public RT_PCB.TChangeScope Import_FromUserDefaultPrimitive(object aGraphicalInterface)
        {
            // The graphical interface argument is an untyped object and goes through without a
            // cast; the change scope result comes straight from the implementation.
            return Implementation.Import_FromUserDefaultPrimitive(aGraphicalInterface);
        }



        /// <!-- IEmbeddedBoardImplementation.GetLayerPairVisible -->
        /// <param name="Param.layerPairIndex">type is gp:integer</param>
        /// <returns>boolean value</returns>
        public bool GetLayerPairVisible(int layerPairIndex)
        {
            // Index-based read of a layer pair's visibility; this wrapper checks no range on
            // layerPairIndex.
            return Implementation.GetLayerPairVisible(layerPairIndex);
        }



        /// <!-- IEmbeddedBoardImplementation.SetLayerPairVisible -->
        /// <param name="Param.layerPairIndex">type is gp:integer</param>
        /// <param name="Param.visible">type is gp:boolean</param>
        public void SetLayerPairVisible(int layerPairIndex, bool visible)
        {
            // Writes one pair's visibility, using the same index as GetLayerPairVisible.
            Implementation.SetLayerPairVisible(layerPairIndex, visible);
        }



        /// <!-- IEmbeddedBoardImplementation.UpdateDrillSymbols -->
        /// <summary>
        /// update the primitive list after the child board has changed
        /// </summary>
        public void UpdateDrillSymbols()
        {
            // Parameterless and returns nothing; when to call it is left to the caller.
            Implementation.UpdateDrillSymbols();
        }



        /// <!-- IEmbeddedBoardImplementation.AreLayerStacksCompatible -->
        /// <overloads>Name:AreLayerStacksCompatible, implementation index:10</overloads>
        /// <returns>boolean value</returns>
        public bool AreLayerStacksCompatible()
        {
            // Parameterless overload; the overload below takes the parent and child boards and a
            // mirrored flag explicitly instead.
            return Implementation.AreLayerStacksCompatible();
        }



        /// <!-- IEmbeddedBoardImplementation.AreLayerStacksCompatible -->
        /// <overloads>Name:AreLayerStacksCompatible, implementation index:10</overloads>
        /// <param name="Param.parentBoard">type is classintf:PCB_Board</param>
        /// <param name="Param.childBoard">type is classintf:PCB_Board</param>
        /// <param name="Param.childBoardMirrored">type is gp:boolean</param>
        public bool AreLayerStacksCompatible(RT_PCB.IPCB_Board parentBoard, RT_PCB.IPCB_Board childBoard, bool childBoardMirrored)
        {
            // Boards are passed as interface references without any managed wrapper conversion,
            // unlike the Primitive arguments elsewhere in this class.
            return Implementation.AreLayerStacksCompatible(parentBoard, childBoard, childBoardMirrored);
        }



        /// <!-- IEmbeddedBoardImplementation.PrimitiveFilter -->
        /// <param name="Param.aPrimitive">type is classintf:Primitive</param>
        /// <returns>returns type gp:boolean</returns>
        public bool PrimitiveFilter(Melnotro.Pcb.DataModel.Wrappers.Primitive aPrimitive)
        {
            // Same null guard as MoveChildPrimToWorld; a non-null primitive is passed as its
            // implementation object, not as the managed wrapper.
            return Implementation.PrimitiveFilter((aPrimitive == null)?null:aPrimitive.Implementation);
        }



        /// <!-- IEmbeddedBoardImplementation.BoardIterator_CreateFiltered -->
        /// <returns>iterator with custom filter applied</returns>
        public System.IntPtr BoardIterator_CreateFiltered()
        {
            // Returns a raw iterator pointer. SpatialIterator_CreateFiltered is the spatial
            // counterpart, and ApplyFilterToIterator takes an iterator the caller already has.
            return Implementation.BoardIterator_CreateFiltered();
        }



        /// <!-- IEmbeddedBoardImplementation.SpatialIterator_CreateFiltered -->
        public System.IntPtr SpatialIterator_CreateFiltered()
        {
            return Implementation.SpatialIterator_CreateFiltered();
        }



        /// <!-- IEmbeddedBoardImplementation.ApplyFilterToIterator -->
        /// <param name="Param.aIterator">type is gp:__IntPtr</param>
        public void ApplyFilterToIterator(System.IntPtr aIterator)
        {
            // The pointer is passed unchanged, with no check for IntPtr.Zero here.
            Implementation.ApplyFilterToIterator(aIterator);
        }



        /// <!-- IEmbeddedBoardImplementation.CollectTransmitParameters -->
        /// <summary>
        /// Collect parameters configuration in CE.TransmitParameters
        /// </summary>
        public void CollectTransmitParameters()
        {
            // Only forwards the call; nothing collected is returned by this method.
            Implementation.CollectTransmitParameters();
        }



        /// <!-- IEmbeddedBoardImplementation.GetForbiddenParameterList -->
        /// <returns>returns primintf:IPCB_ParameterList value from <see cref="IPCB_ParameterList"/> type</returns>
        public RT_PCB.IPCB_ParameterList GetForbiddenParameterList()
        {
            // Returned as the interface type directly, without GetManagedWrapper conversion.
            return Implementation.GetForbiddenParameterList();
        }



        /// <!-- IEmbeddedBoardImplementation.AreTransmitSettingsEqual -->
        /// <param name="Param.aEmbeddedBoard">type is primintf:IPCB_EmbeddedBoard</param>
        /// <returns>boolean value</returns>
        public bool AreTransmitSettingsEqual(RT_PCB.IPCB_EmbeddedBoard aEmbeddedBoard)
        {
            // Compares against another board passed as an interface reference, not as an
            // EmbeddedBoard wrapper.
            return Implementation.AreTransmitSettingsEqual(aEmbeddedBoard);
        }



        /// <!-- IEmbeddedBoardImplementation.SyncWirebondLayers -->
        /// <summary>
        /// force the wirebond layer visibility to that of the parent layer
        /// </summary>
        public void SyncWirebondLayers()
        {
            Implementation.SyncWirebondLayers();
        }



        /// <!-- IEmbeddedBoardImplementation.GetState_VisibleLayers -->

        public RT_PCB.IPCB_LayerSet GetState_VisibleLayers()
        {
            // Public method that also serves as the getter of the VisibleLayers property.
            return Implementation.GetState_VisibleLayers();
        }



        /// <!-- IEmbeddedBoardImplementation.GetState_TitleText -->

        public Melnotro.Pcb.DataModel.Wrappers.Text GetState_TitleText()
        {
            // Converts the implementation's title text object to a managed Text through
            // GetManagedWrapper; ViewportTitleTextObj exposes the same result.
            return (Text)GetManagedWrapper<Text>(Implementation.GetState_TitleText());
        }
        #endregion

    }
}
