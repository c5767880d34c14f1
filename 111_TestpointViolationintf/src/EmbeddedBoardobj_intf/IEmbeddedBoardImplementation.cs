/*
 * Declares the COM contract, extending the rectangular primitive contract, for a host embedded
 * board. It covers the child board and its document path, row and column stepping, coordinate
 * mapping into world space, layer flipping and visibility, transmit settings, viewport state,
 * title font, origin mode and iterator filtering. Members are bound by slot, so their declared
 * order must stay as it is, including the run of viewport getters followed by their setters.
 */
using System.Runtime.InteropServices;

namespace EmbeddedBoardobj_intf
{
    /// <summary>
    /// The host's implementation of an embedded board (board array).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEmbeddedBoardImplementation : RectObj_intf.IRectangularPrimitiveImplementation
    {
        /// <summary>
        /// ForceLoadChildBoard takes and returns nothing, so a failure reaches the caller only as
        /// an exception raised from the HRESULT.
        /// </summary>
        void ForceLoadChildBoard();
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetChildBoard();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_RelativeDocumentPath();
        /// <summary>
        /// The ref ints are passed by pointer in both directions, and the bool result comes back as
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetChildBoardOffset(ref int argOffsetX, ref int argOffsetY);
        void SetFlippedLayers();
        RT_PCB.TV7_LayerWrapper GetState_FlippedLayer(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// argR and argC are plain ints passed by value, and the interface states no range for
        /// them.
        /// </summary>
        void MoveChildPrimToWorld([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0, int argR, int argC);
        /// <summary>
        /// The coordinates are passed through ref pointers, so the callee can change them in place.
        /// </summary>
        void MoveChildCoordToWorld(ref int argCoordX, ref int argCoordY, int argR, int argC);
        void DefineViewportRectGraphically();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_DocumentPath();
        void EmbeddedToChildSpace(ref int argAx, ref int argAy, int argRowStep, int argColumnStep);
        /// <summary>
        /// Out ints carry no input value: nothing is marshalled in, and the callee must write both.
        /// </summary>
        void StepOffset(out int argOffsetX, out int argOffsetY, int argRowStep, int argColumnStep);
        void SetTitleRect(int argX1, int argY1, int argX2, int argY2);
        /// <summary>
        /// The untyped graphical interface argument crosses as a VARIANT, and the result is an enum
        /// value.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUserDefaultPrimitive(object argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)] bool GetLayerPairVisible(int argLayerPairIndex);
        void SetState_DocumentPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLayerPairVisible(int argLayerPairIndex, [MarshalAs(UnmanagedType.I1)] bool argVisible);
        void UpdateDrillSymbols();
        [return: MarshalAs(UnmanagedType.I1)] bool AreLayerStacksCompatible();
        /// <summary>
        /// This overload takes both boards and a mirrored flag explicitly, and it has its own slot
        /// after the parameterless one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool AreLayerStacksCompatible([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argParentBoard, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Board argChildBoard, [MarshalAs(UnmanagedType.I1)] bool argChildBoardMirrored);
        [return: MarshalAs(UnmanagedType.I1)] bool PrimitiveFilter([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        void SetState_DocumentPathDirect([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The iterator methods trade raw IntPtr handles: these two return one and
        /// ApplyFilterToIterator takes one back. The marshaller does no conversion or lifetime
        /// handling for them.
        /// </summary>
        System.IntPtr BoardIterator_CreateFiltered();
        System.IntPtr SpatialIterator_CreateFiltered();
        void ApplyFilterToIterator(System.IntPtr argIterator);
        void CollectTransmitParameters();
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_ParameterList GetForbiddenParameterList();
        [return: MarshalAs(UnmanagedType.I1)] bool AreTransmitSettingsEqual([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_EmbeddedBoard argEmbeddedBoard);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_MirrorFlag();
        void SyncWirebondLayers();
        /// <summary>
        /// GetState_VisibleLayers and GetState_TitleText return interface pointers and have no
        /// setters here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetState_VisibleLayers();
        [return: MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation GetState_TitleText();
        void SetProperty_MirrorFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetState_FontSize();
        void SetState_FontSize(int argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_FontName();
        void SetState_FontName([MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetState_FontColor();
        void SetState_FontColor(int argValue);
        int GetProperty_X();
        void SetProperty_X(int argValue);
        int GetProperty_Y();
        void SetProperty_Y(int argValue);
        [return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.EmbeddedBoard.IPCBDM_EmbeddedBoard GetProperty_DMEmbeddedBoard();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsAnyAngleRotated();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TransmitLayersEnabled(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Transmit flags are keyed by a layer wrapper value or a BStr parameter name.
        /// GetState_TransmitParametersCount and GetState_TransmitParametersName expose the
        /// parameter names by int index.
        /// </summary>
        void SetState_TransmitLayersEnabled(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TransmitParametersEnabled([MarshalAs(UnmanagedType.BStr)] string argParameter);
        void SetState_TransmitParametersEnabled([MarshalAs(UnmanagedType.BStr)] string argParameter, [MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetState_TransmitParametersCount();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_TransmitParametersName(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TransmitDrillTable();
        void SetState_TransmitDrillTable([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TransmitLayerStackTable();
        void SetState_TransmitLayerStackTable([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TransmitDimensions();
        void SetState_TransmitDimensions([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation GetState_TransmitLayers();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TransmitBoardShape();
        void SetState_TransmitBoardShape([MarshalAs(UnmanagedType.I1)] bool argValue);
        uint GetState_StateID();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_HashID();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsSameDocViewport();
        void SetProperty_IsSameDocViewport([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// All viewport getters are declared before their setters, so moving a member beside its
        /// partner would shift every later slot.
        /// </summary>
        int GetState_ColCount();
        int GetState_ColSpacing();
        /// <summary>
        /// The rectangle types are passed and returned by value, not by reference.
        /// </summary>
        rt_basic.TRect GetState_LastViewportRect();
        int GetState_RowCount();
        int GetState_RowSpacing();
        RT_PCB.TCoordRectWrapper GetState_ViewportRect();
        double GetState_ViewportScale();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ViewportTitle();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ViewportVisible();
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetState_ViewportVisibleLayers();
        void SetState_ColCount(int argValue);
        void SetState_ColSpacing(int argValue);
        void SetState_LastViewportRect(rt_basic.TRect argValue);
        void SetState_RowCount(int argValue);
        void SetState_RowSpacing(int argValue);
        void SetState_ViewportRect(RT_PCB.TCoordRectWrapper argValue);
        void SetState_ViewportScale(double argValue);
        void SetState_ViewportTitle([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ViewportVisible([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ViewportVisibleLayers([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argValue);
        RT_PCB.TEmbeddedBoardOriginMode GetState_OriginMode();
        void SetState_OriginMode(RT_PCB.TEmbeddedBoardOriginMode argValue);
        /// <summary>
        /// The offset getters return separate X and Y ints and have no setters declared.
        /// </summary>
        int GetState_BLCornerToRefPointOffsetX();
        int GetState_BLCornerToRefPointOffsetY();
        [return: MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToLayerWrapperImplementation GetState_FlippedLayers();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsViewport();
        int GetState_RefHeight();
        int GetState_RefWidth();
        /// <summary>
        /// These two return raw IntPtr values and have no setters; the marshaller does not touch
        /// their targets.
        /// </summary>
        System.IntPtr GetState_TransmitParameters();
        System.IntPtr GetState_TransmitTextCache();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ViewConfig();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ViewConfigType();
        void SetState_ViewConfig([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ViewConfigType([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsViewport([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both InitAfterCreation overloads sit near the end, each with its own slot.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)] ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation GetState_IteratorFilter();
    }
}
