/*
 * Wraps a native pad implementation in a managed class derived from StackObject. Every property,
 * indexer and method forwards to the object returned by Implementation. Wrapper arguments are
 * converted to their own Implementation on the way in, and returned native objects are turned back
 * into wrappers through GetManagedWrapper. Construction creates that implementation through
 * NativeImplementationFactory and initialises it either blank or from a data-model primitive.
 * Per-layer values are exposed as named indexers: each nested interface declares an indexer keyed
 * by TV7_LayerWrapper, Pad implements it explicitly, and a public property returns the pad itself
 * typed as that interface, so callers write pad.StackSizeX[layer].
 */
using System;
using BaseImplementation_intf;
using GraphicalViewConfigurationInterface;
using PCBDataModel.Interfaces.Pad;
using PCBDataModel.Interfaces.Primitive;
using PCBInterfaces;
using RT_ParameterList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// The interface list is what lets the indexer properties in the last region return this. Each
    /// entry is one of the nested interfaces declared inside the class. Removing an entry stops
    /// this from converting to that interface type, and it also invalidates the explicit indexer
    /// implementation for it, so both the property and the indexer would fail to compile.
    /// </summary>
    public class Pad : StackObject
          , Pad._IsConnectedToPlane
          , Pad._XSizeOnLayer
          , Pad._YSizeOnLayer
          , Pad._ShapeOnLayer
          , Pad._CornerRadius
          , Pad._CRPercentage
          , Pad._CRPercentageEx
          , Pad._CRUsePercentOnLayer
          , Pad._StackShape
          , Pad._StackSizeX
          , Pad._StackSizeY
          , Pad._StackCRPct
          , Pad._StackCRPctEx
          , Pad._StackCRSize
          , Pad._StackCRUsePercent
          , Pad._ShapeCenter
          , Pad._PadHasOffsetOnLayer
          , Pad._CustomShape
          , Pad._CustomPolyShape
          , Pad._CustomShapeKind
          , Pad._CustomShapeInfo
          , Pad._StackCornerRadius
          , Pad._IsPolyCustomShape
          , Pad._HoleSizeOnLayer

          
    {
        /// <summary>
        /// The private accessors from here to the constructors each forward one value to the
        /// same-named member of Implementation, with no checks and no stored copy. Every read
        /// therefore reflects the native object's current state, and any range or validity rule is
        /// enforced there rather than here. They are called from the public properties and explicit
        /// indexers in the last region.
        /// </summary>
        private IPCBDM_Pad GetProperty_DMPad()
        {
            return Implementation.GetProperty_DMPad();
        }

        /// <summary>
        /// This getter/setter pair backs the writable IsConnectedToPlane indexer. The layer
        /// argument is passed through unchanged in both directions.
        /// </summary>
        private bool GetProperty_IsConnectedToPlane(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_IsConnectedToPlane(l);
        }

        private void SetProperty_IsConnectedToPlane(TV7_LayerWrapper l, bool b)
        {
            Implementation.SetProperty_IsConnectedToPlane(l, b);
        }

        /// <summary>
        /// The Stack accessors come in layer-keyed getter/setter pairs and back the writable Stack
        /// indexers. The XSizeOnLayer, YSizeOnLayer, ShapeOnLayer and corner-radius OnLayer
        /// accessors further down have no setters in this class, so the Stack indexers are the
        /// per-layer values this wrapper lets a caller write.
        /// </summary>
        private TShape GetProperty_StackShape(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackShape(l);
        }

        private int GetProperty_StackSizeX(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackSizeX(l);
        }

        private int GetProperty_StackSizeY(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackSizeY(l);
        }

        /// <summary>
        /// The corner radius percentage is reachable two ways: as a byte through StackCRPct and as
        /// a double through StackCRPctEx, each with its own getter and setter. Nothing in this
        /// class keeps the two in step, so writing one does not touch the other from the wrapper's
        /// side.
        /// </summary>
        private byte GetProperty_StackCRPct(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackCRPct(l);
        }

        private double GetProperty_StackCRPctEx(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackCRPctEx(l);
        }

        /// <summary>
        /// StackCRSize carries an absolute radius as an int, and StackCRUsePercent carries a
        /// per-layer boolean. Both are forwarded exactly as given, with no check that the flag
        /// agrees with which of the size or percentage values was last written.
        /// </summary>
        private int GetProperty_StackCRSize(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackCRSize(l);
        }

        private bool GetProperty_StackCRUsePercent(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_StackCRUsePercent(l);
        }

        /// <summary>
        /// The Stack setters mirror the getters above one for one with matching types: TShape, int,
        /// byte, double and bool. A value read from one indexer can therefore be written back
        /// through the same indexer without conversion.
        /// </summary>
        private void SetProperty_StackShape(TV7_LayerWrapper l, TShape aValue)
        {
            Implementation.SetProperty_StackShape(l, aValue);
        }

        private void SetProperty_StackSizeX(TV7_LayerWrapper l, int aValue)
        {
            Implementation.SetProperty_StackSizeX(l, aValue);
        }

        private void SetProperty_StackSizeY(TV7_LayerWrapper l, int aValue)
        {
            Implementation.SetProperty_StackSizeY(l, aValue);
        }

        private void SetProperty_StackCRPct(TV7_LayerWrapper l, byte aValue)
        {
            Implementation.SetProperty_StackCRPct(l, aValue);
        }

        private void SetProperty_StackCRPctEx(TV7_LayerWrapper l, double aValue)
        {
            Implementation.SetProperty_StackCRPctEx(l, aValue);
        }

        private void SetProperty_StackCRSize(TV7_LayerWrapper l, int aValue)
        {
            Implementation.SetProperty_StackCRSize(l, aValue);
        }

        private void SetProperty_StackCRUsePercent(TV7_LayerWrapper l, bool aValue)
        {
            Implementation.SetProperty_StackCRUsePercent(l, aValue);
        }

        /// <summary>
        /// XSizeOnLayer, YSizeOnLayer and ShapeOnLayer are read-only in this class. Their writable
        /// per-layer counterparts here are StackSizeX, StackSizeY and StackShape.
        /// </summary>
        private int GetProperty_XSizeOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_XSizeOnLayer(l);
        }

        private int GetProperty_YSizeOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_YSizeOnLayer(l);
        }

        private TShape GetProperty_ShapeOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_ShapeOnLayer(l);
        }

        /// <summary>
        /// This method backs the CornerRadius indexer, while the StackCornerRadius indexer is
        /// backed by GetState_StackCornerRadius further down. The property names do not mirror
        /// their backing methods, so search by the backing method name when tracing either value.
        /// </summary>
        private int GetProperty_CornerRadiusOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_CornerRadiusOnLayer(l);
        }

        /// <summary>
        /// CRPercentage returns a byte and CRPercentageEx returns a double for the same layer
        /// argument. Both are read-only here, unlike StackCRPct and StackCRPctEx.
        /// </summary>
        private byte GetProperty_CRPercentageOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_CRPercentageOnLayer(l);
        }

        private double GetProperty_CRPercentageExOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_CRPercentageExOnLayer(l);
        }

        /// <summary>
        /// The setters for the three fixed layer groups (bottom, middle and top) come first, and
        /// the matching getters follow. Each group has separate shape, X size and Y size values,
        /// and each setter writes exactly one of them.
        /// </summary>
        private void SetProperty_BotShape(TShape aValue)
        {
            Implementation.SetProperty_BotShape(aValue);
        }

        private void SetProperty_BotXSize(int aValue)
        {
            Implementation.SetProperty_BotXSize(aValue);
        }

        private void SetProperty_BotYSize(int aValue)
        {
            Implementation.SetProperty_BotYSize(aValue);
        }

        private void SetProperty_MidShape(TShape aValue)
        {
            Implementation.SetProperty_MidShape(aValue);
        }

        private void SetProperty_MidXSize(int aValue)
        {
            Implementation.SetProperty_MidXSize(aValue);
        }

        private void SetProperty_MidYSize(int aValue)
        {
            Implementation.SetProperty_MidYSize(aValue);
        }

        private void SetProperty_TopShape(TShape aValue)
        {
            Implementation.SetProperty_TopShape(aValue);
        }

        private void SetProperty_TopXSize(int aValue)
        {
            Implementation.SetProperty_TopXSize(aValue);
        }

        private void SetProperty_TopYSize(int aValue)
        {
            Implementation.SetProperty_TopYSize(aValue);
        }

        /// <summary>
        /// These getters pair with the Bot, Mid and Top setters above and back the TopXSize through
        /// BotShape properties. None of them takes a layer argument.
        /// </summary>
        private TShape GetProperty_BotShape()
        {
            return Implementation.GetProperty_BotShape();
        }

        private int GetProperty_BotXSize()
        {
            return Implementation.GetProperty_BotXSize();
        }

        private int GetProperty_BotYSize()
        {
            return Implementation.GetProperty_BotYSize();
        }

        private TShape GetProperty_MidShape()
        {
            return Implementation.GetProperty_MidShape();
        }

        private int GetProperty_MidXSize()
        {
            return Implementation.GetProperty_MidXSize();
        }

        private int GetProperty_MidYSize()
        {
            return Implementation.GetProperty_MidYSize();
        }

        private TShape GetProperty_TopShape()
        {
            return Implementation.GetProperty_TopShape();
        }

        private int GetProperty_TopXSize()
        {
            return Implementation.GetProperty_TopXSize();
        }

        private int GetProperty_TopYSize()
        {
            return Implementation.GetProperty_TopYSize();
        }

        /// <summary>
        /// Unlike its neighbours, this reads through a GetState_ member rather than a GetProperty_
        /// one, and it backs the read-only CRUsePercentOnLayer indexer. The writable per-layer flag
        /// is StackCRUsePercent.
        /// </summary>
        private bool GetState_CRUsePercentOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetState_CRUsePercentOnLayer(l);
        }

        /// <summary>
        /// The max and min size accessors take no layer and come in X/Y pairs for several groups:
        /// plain, signal layers, no hole, and internal planes. Minimums exist only for the
        /// signal-layer group. The public properties for that group drop Size from the name, for
        /// example MaxXSignalLayers is backed by GetProperty_MaxXSizeSignalLayers.
        /// </summary>
        private int GetProperty_MaxXSize()
        {
            return Implementation.GetProperty_MaxXSize();
        }

        private int GetProperty_MaxYSize()
        {
            return Implementation.GetProperty_MaxYSize();
        }

        private int GetProperty_MaxXSizeSignalLayers()
        {
            return Implementation.GetProperty_MaxXSizeSignalLayers();
        }

        private int GetProperty_MaxYSizeSignalLayers()
        {
            return Implementation.GetProperty_MaxYSizeSignalLayers();
        }

        private int GetProperty_MaxXSizeNoHole()
        {
            return Implementation.GetProperty_MaxXSizeNoHole();
        }

        private int GetProperty_MaxYSizeNoHole()
        {
            return Implementation.GetProperty_MaxYSizeNoHole();
        }

        private int GetProperty_MaxXInternalPlanes()
        {
            return Implementation.GetProperty_MaxXInternalPlanes();
        }

        private int GetProperty_MaxYInternalPlanes()
        {
            return Implementation.GetProperty_MaxYInternalPlanes();
        }

        private int GetProperty_MinXSizeSignalLayers()
        {
            return Implementation.GetProperty_MinXSizeSignalLayers();
        }

        private int GetProperty_MinYSizeSignalLayers()
        {
            return Implementation.GetProperty_MinYSizeSignalLayers();
        }

        /// <summary>
        /// Every max and min value also has a setter. Each one forwards without comparing the value
        /// to any per-layer size or to its matching minimum or maximum, so consistency between them
        /// rests with the implementation.
        /// </summary>
        private void SetProperty_MaxXSize(int aValue)
        {
            Implementation.SetProperty_MaxXSize(aValue);
        }

        private void SetProperty_MaxYSize(int aValue)
        {
            Implementation.SetProperty_MaxYSize(aValue);
        }

        private void SetProperty_MaxXSizeSignalLayers(int aValue)
        {
            Implementation.SetProperty_MaxXSizeSignalLayers(aValue);
        }

        private void SetProperty_MaxYSizeSignalLayers(int aValue)
        {
            Implementation.SetProperty_MaxYSizeSignalLayers(aValue);
        }

        private void SetProperty_MinXSizeSignalLayers(int aValue)
        {
            Implementation.SetProperty_MinXSizeSignalLayers(aValue);
        }

        private void SetProperty_MinYSizeSignalLayers(int aValue)
        {
            Implementation.SetProperty_MinYSizeSignalLayers(aValue);
        }

        private void SetProperty_MaxXSizeNoHole(int aValue)
        {
            Implementation.SetProperty_MaxXSizeNoHole(aValue);
        }

        private void SetProperty_MaxYSizeNoHole(int aValue)
        {
            Implementation.SetProperty_MaxYSizeNoHole(aValue);
        }

        private void SetProperty_MaxXInternalPlanes(int aValue)
        {
            Implementation.SetProperty_MaxXInternalPlanes(aValue);
        }

        private void SetProperty_MaxYInternalPlanes(int aValue)
        {
            Implementation.SetProperty_MaxYInternalPlanes(aValue);
        }

        /// <summary>
        /// DrillType and HoleType use the enum types TExtendedDrillType and TExtendedHoleType.
        /// GetState_DrillType and GetState_HoleType in the public region return strings instead, so
        /// use these typed properties when the value must be stored back.
        /// </summary>
        private TExtendedDrillType GetProperty_DrillType()
        {
            return Implementation.GetProperty_DrillType();
        }

        private void SetProperty_DrillType(TExtendedDrillType aValue)
        {
            Implementation.SetProperty_DrillType(aValue);
        }

        /// <summary>
        /// The offset applied on all layers is public as XPadOffsetAll and YPadOffsetAll. Per-layer
        /// questions go through PadHasOffsetOnLayer, PadHasOffsetOnAny and
        /// GetState_Calculated_OffsetOnLayer.
        /// </summary>
        private int GetProperty_XPadOffsetAllLayers()
        {
            return Implementation.GetProperty_XPadOffsetAllLayers();
        }

        private int GetProperty_YPadOffsetAllLayers()
        {
            return Implementation.GetProperty_YPadOffsetAllLayers();
        }

        private void SetProperty_XPadOffsetAllLayers(int aValue)
        {
            Implementation.SetProperty_XPadOffsetAllLayers(aValue);
        }

        private void SetProperty_YPadOffsetAllLayers(int aValue)
        {
            Implementation.SetProperty_YPadOffsetAllLayers(aValue);
        }

        private bool GetProperty_PadHasOffsetOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_PadHasOffsetOnLayer(l);
        }

        /// <summary>
        /// PadHasOffsetOnAny has only this getter and no setter, so the public property of the same
        /// name is read-only.
        /// </summary>
        private bool GetProperty_PadHasOffsetOnAny()
        {
            return Implementation.GetProperty_PadHasOffsetOnAny();
        }

        /// <summary>
        /// This returns the implementation's TCoordPointWrapper as is. The Primitive-based results
        /// further down, by contrast, pass through GetManagedWrapper.
        /// </summary>
        private TCoordPointWrapper GetProperty_PadShapeCenterOnLayer(TV7_LayerWrapper l)
        {
            return Implementation.GetProperty_PadShapeCenterOnLayer(l);
        }

        /// <summary>
        /// The IsPadStack flag is read and written here as a plain bool. The wrapper runs none of
        /// the Stack, Top, Mid or Bot accessors when it changes.
        /// </summary>
        private bool GetProperty_IsPadStack()
        {
            return Implementation.GetProperty_IsPadStack();
        }

        private void SetProperty_IsPadStack(bool aValue)
        {
            Implementation.SetProperty_IsPadStack(aValue);
        }

        private int GetProperty_PinLength()
        {
            return Implementation.GetProperty_PinLength();
        }

        private void SetProperty_PinLength(int aValue)
        {
            Implementation.SetProperty_PinLength(aValue);
        }

        /// <summary>
        /// Pad names and the swap identifiers below are plain strings. Null and empty values are
        /// forwarded without any check in this class.
        /// </summary>
        private string GetProperty_Name()
        {
            return Implementation.GetProperty_Name();
        }

        private void SetProperty_Name(string aValue)
        {
            Implementation.SetProperty_Name(aValue);
        }

        /// <summary>
        /// The gate is described by two independent pairs, the SwapID_Gate string and the GateID
        /// int. Setting one does not touch the other on the wrapper side.
        /// </summary>
        private string GetProperty_SwapID_Gate()
        {
            return Implementation.GetProperty_SwapID_Gate();
        }

        private int GetProperty_GateID()
        {
            return Implementation.GetProperty_GateID();
        }

        private void SetProperty_SwapID_Gate(string aValue)
        {
            Implementation.SetProperty_SwapID_Gate(aValue);
        }

        private void SetProperty_GateID(int aValue)
        {
            Implementation.SetProperty_GateID(aValue);
        }

        /// <summary>
        /// ForceRectangularHole, HoleRotation, HoleType and HoleWidth are separate settings, each
        /// with its own getter and setter. Rotation is a double, while the hole width is an int
        /// like the other sizes here.
        /// </summary>
        private bool GetProperty_ForceRectangularHole()
        {
            return Implementation.GetProperty_ForceRectangularHole();
        }

        private void SetProperty_ForceRectangularHole(bool aValue)
        {
            Implementation.SetProperty_ForceRectangularHole(aValue);
        }

        private double GetProperty_HoleRotation()
        {
            return Implementation.GetProperty_HoleRotation();
        }

        private void SetProperty_HoleRotation(double aValue)
        {
            Implementation.SetProperty_HoleRotation(aValue);
        }

        private TExtendedHoleType GetProperty_HoleType()
        {
            return Implementation.GetProperty_HoleType();
        }

        private void SetProperty_HoleType(TExtendedHoleType aValue)
        {
            Implementation.SetProperty_HoleType(aValue);
        }

        private int GetProperty_HoleWidth()
        {
            return Implementation.GetProperty_HoleWidth();
        }

        private void SetProperty_HoleWidth(int aValue)
        {
            Implementation.SetProperty_HoleWidth(aValue);
        }

        private int GetProperty_PadJumperID()
        {
            return Implementation.GetProperty_PadJumperID();
        }

        private void SetProperty_PadJumperID(int aValue)
        {
            Implementation.SetProperty_PadJumperID(aValue);
        }

        /// <summary>
        /// The getter wraps the native result with GetManagedWrapper so callers receive a
        /// CalculatedPadFields. The setter does the reverse: it unwraps through
        /// aValue.Implementation, and a null argument is passed on as null instead of being
        /// dereferenced.
        /// </summary>
        private CalculatedPadFields GetProperty_CalculatedFields()
        {
            return GetManagedWrapper<CalculatedPadFields>(Implementation.GetProperty_CalculatedFields());
        }

        private void SetProperty_CalculatedFields(CalculatedPadFields aValue)
        {
            Implementation.SetProperty_CalculatedFields(aValue == null ? null : aValue.Implementation);
        }

        private TDaisyChainStyle GetProperty_DaisyChainStyle()
        {
            return Implementation.GetProperty_DaisyChainStyle();
        }

        private void SetProperty_DaisyChainStyle(TDaisyChainStyle aValue)
        {
            Implementation.SetProperty_DaisyChainStyle(aValue);
        }

        /// <summary>
        /// This backs the read-only HoleSizeOnLayer indexer. It is the one layer-keyed accessor
        /// here named by the interface that appears last in the class's list.
        /// </summary>
        private int GetProperty_HoleSizeOnLayer(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetProperty_HoleSizeOnLayer(aLayer);
        }

        /// <summary>
        /// MultiLayerHighBits is a 16-bit value that is stored and returned unchanged. Any meaning
        /// given to its individual bits is decided by the implementation.
        /// </summary>
        private ushort GetProperty_MultiLayerHighBits()
        {
            return Implementation.GetProperty_MultiLayerHighBits();
        }

        private void SetProperty_MultiLayerHighBits(ushort aValue)
        {
            Implementation.SetProperty_MultiLayerHighBits(aValue);
        }

        /// <summary>
        /// OwnerPart_ID and the Rotation pair below are ordinary scalar properties, forwarded
        /// without conversion.
        /// </summary>
        private int GetProperty_OwnerPart_ID()
        {
            return Implementation.GetProperty_OwnerPart_ID();
        }

        private void SetProperty_OwnerPart_ID(int aValue)
        {
            Implementation.SetProperty_OwnerPart_ID(aValue);
        }

        private double GetProperty_Rotation()
        {
            return Implementation.GetProperty_Rotation();
        }

        private void SetProperty_Rotation(double aValue)
        {
            Implementation.SetProperty_Rotation(aValue);
        }

        private string GetProperty_SwapID_Pad()
        {
            return Implementation.GetProperty_SwapID_Pad();
        }

        private void SetProperty_SwapID_Pad(string aValue)
        {
            Implementation.SetProperty_SwapID_Pad(aValue);
        }

        private string GetProperty_SwapID_Part()
        {
            return Implementation.GetProperty_SwapID_Part();
        }

        private void SetProperty_SwapID_Part(string aValue)
        {
            Implementation.SetProperty_SwapID_Part(aValue);
        }

        private string GetProperty_SwappedPadName()
        {
            return Implementation.GetProperty_SwappedPadName();
        }

        private void SetProperty_SwappedPadName(string aValue)
        {
            Implementation.SetProperty_SwappedPadName(aValue);
        }

        /// <summary>
        /// The SizeShapeValid flag is writable directly, alongside the InvalidateSizeShape,
        /// ValidateSizeShape and ReValidateSizeShape methods in the public region. Setting it runs
        /// none of those methods from this wrapper.
        /// </summary>
        private bool GetProperty_SizeShapeValid()
        {
            return Implementation.GetProperty_SizeShapeValid();
        }

        private void SetProperty_SizeShapeValid(bool aValue)
        {
            Implementation.SetProperty_SizeShapeValid(aValue);
        }

        /// <summary>
        /// The explicit cast leaves a null result as null, but it throws InvalidCastException if
        /// the implementation returns an object that is not an IPCB_CounterHoleParamsList.
        /// </summary>
        private IPCB_CounterHoleParamsList GetProperty_CounterHoles()
        {
            return (IPCB_CounterHoleParamsList)Implementation.GetProperty_CounterHoles();
        }

        private void SetProperty_CounterHoles(IPCB_CounterHoleParamsList aValue)
        {
            Implementation.SetProperty_CounterHoles(aValue);
        }

        /// <summary>
        /// This backs the CustomShape indexer. Reads wrap the native primitive as a Primitive;
        /// writes unwrap aShape, and a null shape reaches the implementation as null.
        /// </summary>
        private Primitive GetProperty_CustomShape(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<Primitive>(Implementation.GetProperty_CustomShape(aLayer));
        }

        private void SetProperty_CustomShape(TV7_LayerWrapper aLayer, Primitive aShape)
        {
            Implementation.SetProperty_CustomShape(aLayer, aShape == null ? null : aShape.Implementation);
        }

        /// <summary>
        /// This is the same pattern as CustomShape but typed as PolygonalShape. A null value again
        /// maps to a null implementation.
        /// </summary>
        private PolygonalShape GetProperty_CustomPolyShape(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<PolygonalShape>(Implementation.GetProperty_CustomPolyShape(aLayer));
        }

        private void SetProperty_CustomPolyShape(TV7_LayerWrapper aLayer, PolygonalShape aValue)
        {
            Implementation.SetProperty_CustomPolyShape(aLayer, aValue == null ? null : aValue.Implementation);
        }

        /// <summary>
        /// The custom shape kind is a TShapeSubKind per layer, readable and writable through the
        /// CustomShapeKind indexer.
        /// </summary>
        private TShapeSubKind GetProperty_CustomShapeKind(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetProperty_CustomShapeKind(aLayer);
        }

        private void SetProperty_CustomShapeKind(TV7_LayerWrapper aLayer, TShapeSubKind aValue)
        {
            Implementation.SetProperty_CustomShapeKind(aLayer, aValue);
        }

        /// <summary>
        /// This is read-only: the CustomShapeInfo indexer has no setter, and the result is wrapped
        /// through GetManagedWrapper.
        /// </summary>
        private CustomShapeInfo GetProperty_CustomShapeInfo(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<CustomShapeInfo>(Implementation.GetProperty_CustomShapeInfo(aLayer));
        }

        private bool GetProperty_IsPolyCustomShape(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetProperty_IsPolyCustomShape(aLayer);
        }

        /// <summary>
        /// This backs StackCornerRadius, which is read-only even though the other Stack indexers
        /// are writable.
        /// </summary>
        private int GetState_StackCornerRadius(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetState_StackCornerRadius(aLayer);
        }

        /// <summary>
        /// The top and bottom paste flags are independent booleans, each with its own getter and
        /// setter.
        /// </summary>
        private bool GetProperty_IsTopPasteEnabled()
        {
            return Implementation.GetProperty_IsTopPasteEnabled();
        }

        private void SetProperty_IsTopPasteEnabled(bool aValue)
        {
            Implementation.SetProperty_IsTopPasteEnabled(aValue);
        }

        private bool GetProperty_IsBottomPasteEnabled()
        {
            return Implementation.GetProperty_IsBottomPasteEnabled();
        }

        private void SetProperty_IsBottomPasteEnabled(bool aValue)
        {
            Implementation.SetProperty_IsBottomPasteEnabled(aValue);
        }

        /// <summary>
        /// This backs the public InEditCustomShapeLayer property, whose name differs from the
        /// backing member name.
        /// </summary>
        private TV7_LayerWrapper GetProperty_FInEditCustomShapeLayerDirect()
        {
            return Implementation.GetProperty_FInEditCustomShapeLayerDirect();
        }

        private void SetProperty_FInEditCustomShapeLayerDirect(TV7_LayerWrapper value)
        {
            Implementation.SetProperty_FInEditCustomShapeLayerDirect(value);
        }

        /// <summary>
        /// This backs the public CustomShapeCompatibilityMode property, whose name also differs
        /// from its backing member name.
        /// </summary>
        private bool GetProperty_FCustomShapeCompatibilityModeDirect()
        {
            return Implementation.GetProperty_FCustomShapeCompatibilityModeDirect();
        }

        private void SetProperty_FCustomShapeCompatibilityModeDirect(bool value)
        {
            Implementation.SetProperty_FCustomShapeCompatibilityModeDirect(value);
        }

        // Constructors
        public Pad()
            : base(false, false)
        {
            // Implementation only works once the implementation field is set, and
            // CreateImplementation below is what assigns it. The creation step therefore comes
            // before InitAfterCreation.
            InvokeCreateImplementation();
            // The parameterless InitAfterCreation sets up a blank pad. The other public
            // constructor passes a data-model primitive instead.
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// This builds the wrapper and its implementation, then initialises it from aDMPrimitive.
        /// The primitive is passed straight to InitAfterCreation.
        /// </summary>
        public Pad(IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// The two bool parameters serve only to give this constructor a distinct signature. It
        /// creates no implementation, so any member that goes through Implementation needs the
        /// implementation field set first.
        /// </summary>
        protected Pad(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// This returns a pad built by the protected constructor, which means no implementation has
        /// been created yet.
        /// </summary>
        internal static Pad CreateDefault()
        {
            return new Pad(false, false);
        }

        #region implementation wrapper overrides

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero is passed to the factory, and the result is stored in the inherited
            // implementation field that the Implementation property casts.
            implementation = NativeImplementationFactory.Instance.CreatePadImplementation(IntPtr.Zero);
            // This hands the wrapper itself to the new implementation before returning it.
            implementation.SetManagedWrapper(this);

            // The same object now held in the field is returned, so the field and the return value
            // always agree.
            return implementation;
        }

        /// <summary>
        /// Mode overrides a member of StackObject, so code holding the base type reaches the pad
        /// implementation's value.
        /// </summary>
        protected override TPadMode GetProperty_Mode()
        {
            return Implementation.GetProperty_Mode();
        }

        protected override void SetProperty_Mode(TPadMode aValue)
        {
            Implementation.SetProperty_Mode(aValue);
        }

        #endregion

        #region Public built-in stuff

        /// <summary>
        /// The four ref arguments need definitely assigned variables before the call, and the
        /// implementation may overwrite them. Together with the lines added to textLines, they
        /// carry the result back to the caller.
        /// </summary>
        public void GetPadDisplayText(
              IPCBGraphicalViewConfiguration1 aViewConfig
            , bool editingFromTos
            , StringListContainer textLines
            , ref int textWidthDivHeight
            , ref bool drawRotated
            , ref int xSpace
            , ref int ySpace
        )
        {
            // The string list is unwrapped, and a null textLines reaches the implementation as
            // null instead of throwing here.
            Implementation.GetPadDisplayText(
                  aViewConfig
                , editingFromTos
                , textLines == null ? null : textLines.Implementation
                , ref textWidthDivHeight
                , ref drawRotated
                , ref xSpace
                , ref ySpace
            );
        }

        /// <summary>
        /// DefinitionLayerIterator overrides StackObject, so base-typed callers get the pad's
        /// iterator.
        /// </summary>
        public override IPCB_LayerIterator DefinitionLayerIterator()
        {
            return Implementation.DefinitionLayerIterator();
        }

        public void ClearStackSizeAndShapes()
        {
            Implementation.ClearStackSizeAndShapes();
        }

        /// <summary>
        /// This returns void and takes a Track wrapper, whose Implementation is what the native
        /// call receives. A null track is passed on as null.
        /// </summary>
        public void Get_SlotEquivalentTrack(Track track)
        {
            Implementation.Get_SlotEquivalentTrack(track == null ? null : track.Implementation);
        }

        /// <summary>
        /// The bool return and the four ref coordinates come back together. Because they are ref,
        /// the caller must initialise lowX, lowY, highX and highY before calling.
        /// </summary>
        public bool GetState_BoundingRectangle_ForSplitPlanePouring(
            TV7_LayerWrapper l
            , ref int lowX
            , ref int lowY
            , ref int highX
            , ref int highY
        )
        {
            return Implementation.GetState_BoundingRectangle_ForSplitPlanePouring(l, ref lowX, ref lowY, ref highX, ref highY);
        }

        /// <summary>
        /// The hole bounding rectangle is returned as a TCoordRectWrapper without going through
        /// GetManagedWrapper.
        /// </summary>
        public TCoordRectWrapper GetState_HoleBR()
        {
            return Implementation.GetState_HoleBR();
        }

        /// <summary>
        /// Two pin descriptor string variants are exposed, one of which ignores a flag. Each is a
        /// separate native call, and neither is derived from the other here.
        /// </summary>
        public string GetState_PinDescriptorString()
        {
            return Implementation.GetState_PinDescriptorString();
        }

        public string GetState_PinDescriptorStringIgnoreInCompFlag()
        {
            return Implementation.GetState_PinDescriptorStringIgnoreInCompFlag();
        }

        /// <summary>
        /// This is virtual, so a subclass can replace how the plane connection style for a layer is
        /// obtained.
        /// </summary>
        public virtual TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetState_PlaneConnectionStyleForLayer(aLayer);
        }

        public bool GetState_IsPlaneConnectionAmbiguous()
        {
            return Implementation.GetState_IsPlaneConnectionAmbiguous();
        }

        /// <summary>
        /// The generated pair is wrapped through GetManagedWrapper as a DrillLayerPair.
        /// </summary>
        public DrillLayerPair GenerateDrillLayerPair()
        {
            return GetManagedWrapper<DrillLayerPair>(Implementation.GenerateDrillLayerPair());
        }

        public bool UseSolderMaskFromHole()
        {
            return Implementation.UseSolderMaskFromHole();
        }

        /// <summary>
        /// Because these are out parameters, aOffsetX and aOffsetY need no initial value and are
        /// assigned whenever the call returns normally.
        /// </summary>
        public void GetState_Calculated_OffsetOnLayer(TV7_LayerWrapper aLayer, out int aOffsetX, out int aOffsetY)
        {
            Implementation.GetState_Calculated_OffsetOnLayer(aLayer, out aOffsetX, out aOffsetY);
        }

        /// <summary>
        /// aExpansion is an int in the same coordinate units as the sizes. It is forwarded with the
        /// layer to compute an area returned as a double.
        /// </summary>
        public double GetState_AreaOnLayer(TV7_LayerWrapper aLayer, int aExpansion)
        {
            return Implementation.GetState_AreaOnLayer(aLayer, aExpansion);
        }

        /// <summary>
        /// RecalculateSplitPlaneConnections overrides StackObject and forwards to the
        /// implementation.
        /// </summary>
        public override void RecalculateSplitPlaneConnections()
        {
            Implementation.RecalculateSplitPlaneConnections();
        }

        public void UpdateCache()
        {
            Implementation.UpdateCache();
        }

        /// <summary>
        /// InvalidateSizeShape, ValidateSizeShape and ReValidateSizeShape are separate calls. This
        /// wrapper neither orders them nor changes the SizeShapeValid flag itself.
        /// </summary>
        public void InvalidateSizeShape()
        {
            Implementation.InvalidateSizeShape();
        }

        public void ValidateSizeShape()
        {
            Implementation.ValidateSizeShape();
        }

        public void ReValidateSizeShape()
        {
            Implementation.ReValidateSizeShape();
        }

        public void ResetHoleTolerance()
        {
            Implementation.ResetHoleTolerance();
        }

        /// <summary>
        /// aProc is typed as object and passed through unchecked, together with the option set.
        /// </summary>
        public void EnumCustomShapes(object aProc, TEnumCustomShapesSet aOptions)
        {
            Implementation.EnumCustomShapes(aProc, aOptions);
        }

        /// <summary>
        /// The optional parameter is spelled aAplyExtendData, and callers using a named argument
        /// must use that exact spelling. The result is wrapped as a Primitive.
        /// </summary>
        public Primitive ExtractPrimitiveOnLayer(TV7_LayerWrapper aLayer, bool aAplyExtendData = false)
        {
            return GetManagedWrapper<Primitive>(Implementation.ExtractPrimitiveOnLayer(aLayer, aAplyExtendData));
        }

        /// <summary>
        /// The extraction methods below wrap their results as PolygonalShape, CoordPointList,
        /// PolyRegion or Primitive through GetManagedWrapper.
        /// </summary>
        public PolygonalShape ExtractShapeOnLayer(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<PolygonalShape>(Implementation.ExtractShapeOnLayer(aLayer));
        }

        public CoordPointList ExtractSnapPointsOnLayer(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<CoordPointList>(Implementation.ExtractSnapPointsOnLayer(aLayer));
        }

        public PolyRegion GetState_RegionShapeOnLayer(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<PolyRegion>(Implementation.GetState_RegionShapeOnLayer(aLayer));
        }

        public Primitive GetState_ExtractedPrimitiveOnLayer(TV7_LayerWrapper aLayer)
        {
            return GetManagedWrapper<Primitive>(Implementation.GetState_ExtractedPrimitiveOnLayer(aLayer));
        }

        /// <summary>
        /// aSourceLayer and aExpansion are ref, so both must be assigned before the call. The bool
        /// return comes from the implementation alongside whatever it writes into them.
        /// </summary>
        public bool GetSourceLayerAndExpansion(TV7_LayerWrapper aLayer, ref TV7_LayerWrapper aSourceLayer, ref int aExpansion)
        {
            return Implementation.GetSourceLayerAndExpansion(aLayer, ref aSourceLayer, ref aExpansion);
        }

        public void TransformFingerToCorner(TV7_LayerWrapper aLayer)
        {
            Implementation.TransformFingerToCorner(aLayer);
        }

        public void ApplyReliefsToNewShape(TV7_LayerWrapper aLayer)
        {
            Implementation.ApplyReliefsToNewShape(aLayer);
        }

        /// <summary>
        /// AdjustLayer returns a layer that may differ from aLayer. Callers should use the returned
        /// value rather than their own argument.
        /// </summary>
        public TV7_LayerWrapper AdjustLayer(TV7_LayerWrapper aLayer)
        {
            return Implementation.AdjustLayer(aLayer);
        }

        /// <summary>
        /// The Same checks cover X size, Y size and shape, once across all signal layers and once
        /// across the mid signal layers. Each is a separate native query.
        /// </summary>
        public bool SameXSizeOnAllSignalLayers()
        {
            return Implementation.SameXSizeOnAllSignalLayers();
        }

        public bool SameYSizeOnAllSignalLayers()
        {
            return Implementation.SameYSizeOnAllSignalLayers();
        }

        public bool SameShapeOnAllSignalLayers()
        {
            return Implementation.SameShapeOnAllSignalLayers();
        }

        public bool SameXSizeOnAllMidSignalLayers()
        {
            return Implementation.SameXSizeOnAllMidSignalLayers();
        }

        public bool SameYSizeOnAllMidSignalLayers()
        {
            return Implementation.SameYSizeOnAllMidSignalLayers();
        }

        public bool SameShapeOnAllMidSignalLayers()
        {
            return Implementation.SameShapeOnAllMidSignalLayers();
        }

        /// <summary>
        /// The hole checks return a validity flag and integer X and Y hole sizes. This wrapper does
        /// not tie them to HoleWidth or HoleSizeOnLayer.
        /// </summary>
        public bool IsHoleSizeValid()
        {
            return Implementation.IsHoleSizeValid();
        }

        public int GetHoleXSize()
        {
            return Implementation.GetHoleXSize();
        }

        public int GetHoleYSize()
        {
            return Implementation.GetHoleYSize();
        }

        /// <summary>
        /// Passing no board gives null, which is forwarded as null. A supplied board is unwrapped
        /// through its Implementation.
        /// </summary>
        public override IPCB_LayerIterator StackLayerIterator(Primitive aBoard = null)
        {
            return Implementation.StackLayerIterator(aBoard == null ? null : aBoard.Implementation);
        }

        /// <summary>
        /// There is one iterator each for stack X size, stack Y size, stack shape and custom
        /// shapes, all returned as IPCB_LayerIterator.
        /// </summary>
        public IPCB_LayerIterator StackSizeX_LayerIterator()
        {
            return Implementation.StackSizeX_LayerIterator();
        }

        public IPCB_LayerIterator StackSizeY_LayerIterator()
        {
            return Implementation.StackSizeY_LayerIterator();
        }

        public IPCB_LayerIterator StackShape_LayerIterator()
        {
            return Implementation.StackShape_LayerIterator();
        }

        public IPCB_LayerIterator CustomShape_LayerIterator()
        {
            return Implementation.CustomShape_LayerIterator();
        }

        public void ConvertV3V4ToV5()
        {
            Implementation.ConvertV3V4ToV5();
        }

        /// <summary>
        /// IsSurfaceMount, IsSMDPad and IsThruHolePad are separate native queries. This class does
        /// not derive any of them from the others.
        /// </summary>
        public bool IsSurfaceMount()
        {
            return Implementation.IsSurfaceMount();
        }

        public bool PadOnGrid()
        {
            return Implementation.PadOnGrid();
        }

        public bool IsSMDPad()
        {
            return Implementation.IsSMDPad();
        }

        public bool IsThruHolePad()
        {
            return Implementation.IsThruHolePad();
        }

        /// <summary>
        /// These GetState_ methods return hole and drill details as strings. The typed values live
        /// in the HoleType, DrillType and HoleWidth properties.
        /// </summary>
        public string GetState_HoleType()
        {
            return Implementation.GetState_HoleType();
        }

        public string GetState_DrillType()
        {
            return Implementation.GetState_DrillType();
        }

        public string GetState_HoleSize()
        {
            return Implementation.GetState_HoleSize();
        }

        public string GetState_HoleString()
        {
            return Implementation.GetState_HoleString();
        }

        /// <summary>
        /// The Has queries each report whether a shape category is present. The _Strict variants
        /// are separate calls, not filters applied to the non-strict results in this class.
        /// </summary>
        public bool HasRoundedShapes()
        {
            return Implementation.HasRoundedShapes();
        }

        public bool HasOblongShapes()
        {
            return Implementation.HasOblongShapes();
        }

        public bool HasRectangularShapes()
        {
            return Implementation.HasRectangularShapes();
        }

        public bool HasSquareShapes()
        {
            return Implementation.HasSquareShapes();
        }

        public bool HasRoundedRectangularShapes()
        {
            return Implementation.HasRoundedRectangularShapes();
        }

        public bool HasRoundedRectangularShapes_Strict()
        {
            return Implementation.HasRoundedRectangularShapes_Strict();
        }

        public bool HasOctagonalShapes()
        {
            return Implementation.HasOctagonalShapes();
        }

        public bool HasCustomShapes()
        {
            return Implementation.HasCustomShapes();
        }

        public bool HasCustomEditableShapes()
        {
            return Implementation.HasCustomEditableShapes();
        }

        public bool HasCustomChamferedRectangle()
        {
            return Implementation.HasCustomChamferedRectangle();
        }

        public bool HasCustomRoundedRectangle()
        {
            return Implementation.HasCustomRoundedRectangle();
        }

        public bool HasCustomDonut()
        {
            return Implementation.HasCustomDonut();
        }

        public bool HasCustomRoundedRectangleShapes_Strict()
        {
            return Implementation.HasCustomRoundedRectangleShapes_Strict();
        }

        public bool HasCustomMaskShapes()
        {
            return Implementation.HasCustomMaskShapes();
        }

        public bool HasCustomMaskDonutShapes()
        {
            return Implementation.HasCustomMaskDonutShapes();
        }

        public bool HasCornerRadiusChamfer()
        {
            return Implementation.HasCornerRadiusChamfer();
        }

        public bool HasCornerRadiusAbsoluteValue()
        {
            return Implementation.HasCornerRadiusAbsoluteValue();
        }

        public bool IsSquarePadShapeOnLayer(TV7_LayerWrapper aLayer)
        {
            return Implementation.IsSquarePadShapeOnLayer(aLayer);
        }

        /// <summary>
        /// DefinedOnLayer and DefinedOnLayer_Strict override StackObject, so layer checks made
        /// through the base type reach the pad implementation.
        /// </summary>
        public override bool DefinedOnLayer(TV7_LayerWrapper aLayer)
        {
            return Implementation.DefinedOnLayer(aLayer);
        }

        public override bool DefinedOnLayer_Strict(TV7_LayerWrapper aLayer)
        {
            return Implementation.DefinedOnLayer_Strict(aLayer);
        }


        public bool GetState_LockedUseOwnerPadShape()
        {
            return Implementation.GetState_LockedUseOwnerPadShape();
        }

        /// <summary>
        /// HasChanged and CacheHasChanged are separate queries. UpdateCache above is a separate
        /// call that this class does not make on its own.
        /// </summary>
        public bool HasChanged()
        {
            return Implementation.HasChanged();
        }

        public bool CacheHasChanged()
        {
            return Implementation.CacheHasChanged();
        }

        public TCoordPointWrapper GetWorldPadOffset(TV7_LayerWrapper l)
        {
            return Implementation.GetWorldPadOffset(l);
        }

        public bool IsVirtualPin()
        {
            return Implementation.IsVirtualPin();
        }

        /// <summary>
        /// The container is unwrapped, and a null container is passed as null. The bool result
        /// comes from the implementation.
        /// </summary>
        public bool GetTouchingSMDPads(Container aPrims)
        {
            return Implementation.GetTouchingSMDPads(aPrims == null ? null : aPrims.Implementation);
        }

        public bool IsCounterHole()
        {
            return Implementation.IsCounterHole();
        }

        /// <summary>
        /// aUntiePrevious defaults to true here and in UpdateCounterHoles. The layer-pair result
        /// comes back as an untyped object.
        /// </summary>
        public object UpdateCounterHolesAndGetLayerPairs(
            bool aUntiePrevious = true
        )
        {
            return Implementation.UpdateCounterHolesAndGetLayerPairs(aUntiePrevious);
        }

        public void UpdateCounterHoles(
            bool aUntiePrevious = true
        )
        {
            Implementation.UpdateCounterHoles(aUntiePrevious);
        }

        public void UntieCounterHoles()
        {
            Implementation.UntieCounterHoles();
        }

        public object GetCounterHoleDiameters()
        {
            return Implementation.GetCounterHoleDiameters();
        }

        /// <summary>
        /// The first top and first bottom counter holes are returned as IPCB_CounterHoleParams
        /// without wrapping.
        /// </summary>
        public IPCB_CounterHoleParams GetFirstTopCounterHole()
        {
            return Implementation.GetFirstTopCounterHole();
        }

        public IPCB_CounterHoleParams GetFirstBottomCounterHole()
        {
            return Implementation.GetFirstBottomCounterHole();
        }

        /// <summary>
        /// This public setter also backs the Plated property near the end of the class.
        /// </summary>
        public void SetProperty_Plated(bool aValue)
        {
            Implementation.SetProperty_Plated(aValue);
        }

        /// <summary>
        /// aInvolvedPrimitives is an object passed through unchanged, and the result is an
        /// IPCB_GeometricPolygon.
        /// </summary>
        public IPCB_GeometricPolygon ConstructCustomPadShape(
            TV7_LayerWrapper aLayer
            , object aInvolvedPrimitives
        )
        {
            return Implementation.ConstructCustomPadShape(
                aLayer
                , aInvolvedPrimitives
            );
        }

        public void EditShapeOnLayer(TV7_LayerWrapper aLayer)
        {
            Implementation.EditShapeOnLayer(aLayer);
        }

        public void CreateDefaultShape(TV7_LayerWrapper aLayer)
        {
            Implementation.CreateDefaultShape(aLayer);
        }

        /// <summary>
        /// The primitive is unwrapped before linking, and a null primitive is passed as null.
        /// </summary>
        public void LinkCustomShape(Primitive aPrimitive)
        {
            Implementation.LinkCustomShape(aPrimitive == null ? null : aPrimitive.Implementation);
        }

        public void UpdateSizeForRoundedAndChamferedShapes(
            TV7_LayerWrapper aSourceLayer
        )
        {
            Implementation.UpdateSizeForRoundedAndChamferedShapes(
                aSourceLayer
            );
        }

        public void UpdatePadStructureOnLayer(
            TV7_LayerWrapper aLayer
        )
        {
            Implementation.UpdatePadStructureOnLayer(
                aLayer
            );
        }

        public void ResetMaskShapes()
        {
            Implementation.ResetMaskShapes();
        }

        public bool IsLayerForCustomMask(TV7_LayerWrapper l)
        {
            return Implementation.IsLayerForCustomMask(l);
        }

        public void AdjustCustomShapeInfo(TV7_LayerWrapper aLayer)
        {
            Implementation.AdjustCustomShapeInfo(aLayer);
        }

        public bool CopperInsideHole(
            TV7_LayerWrapper aLayer
        )
        {
            return Implementation.CopperInsideHole(aLayer);
        }

        /// <summary>
        /// Import and Export take the same four arguments in the same order, so a caller pairing
        /// them can pass identical values. aPrefix and aUseCoords are forwarded unchanged.
        /// </summary>
        public void Import_FromParameters_CornerRadiusChamfer(
              IParameterList aParameters
            , TV7_LayerWrapper aLayer
            , string aPrefix
            , bool aUseCoords
        )
        {
            Implementation.Import_FromParameters_CornerRadiusChamfer(
                  aParameters
                , aLayer
                , aPrefix
                , aUseCoords
            );
        }

        public void Export_ToParameters_CornerRadiusChamfer(
              IParameterList aParameters
            , TV7_LayerWrapper aLayer
            , string aPrefix
            , bool aUseCoords
        )
        {
            Implementation.Export_ToParameters_CornerRadiusChamfer(
                  aParameters
                , aLayer
                , aPrefix
                , aUseCoords
            );
        }

        /// <summary>
        /// This string form pairs with SetCustomPadShapeFromString, which accepts a layer and a
        /// string.
        /// </summary>
        public string GetCustomPadShapeToString(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetCustomPadShapeToString(aLayer);
        }

        public void SetCustomPadShapeFromString(TV7_LayerWrapper aLayer, string aParameters)
        {
            Implementation.SetCustomPadShapeFromString(
                aLayer, aParameters
            );
        }

        /// <summary>
        /// The percentage here is a byte, matching StackCRPct rather than the double StackCRPctEx.
        /// </summary>
        public void SetupStackPercent(
            TV7_LayerWrapper aLayer
            , byte aValue
        )
        {
            Implementation.SetupStackPercent(
                aLayer, aValue
            );
        }

        /// <summary>
        /// The four corner values come back through ref parameters, so the caller must initialise
        /// them first. The same four types appear in SetCornerRadiusInfo and
        /// GetCornerRadiusInfoOnLayer.
        /// </summary>
        public void GetCornerRadiusInfo(
              TV7_LayerWrapper aLayer
            , ref byte aCornerPct
            , ref double aCornerPctEx
            , ref int aCornerRadius
            , ref bool aCornerUsePct
        )
        {
            Implementation.GetCornerRadiusInfo(
                  aLayer
                , ref aCornerPct
                , ref aCornerPctEx
                , ref aCornerRadius
                , ref aCornerUsePct
            );
        }

        /// <summary>
        /// This takes the same four values that GetCornerRadiusInfo returns, in the same order, so
        /// a read followed by this write can pass them straight through.
        /// </summary>
        public void SetCornerRadiusInfo(
              TV7_LayerWrapper aLayer
            , byte aCornerPct
            , double aCornerPctEx
            , int aCornerRadius
            , bool aCornerUsePct
        )
        {
            Implementation.SetCornerRadiusInfo(
                  aLayer
                , aCornerPct
                , aCornerPctEx
                , aCornerRadius
                , aCornerUsePct
            );
        }

        public void GetCornerRadiusInfoOnLayer(
              TV7_LayerWrapper aLayer
            , ref byte aCornerPct
            , ref double aCornerPctEx
            , ref int aCornerRadius
            , ref bool aCornerUsePct
        )
        {
            Implementation.GetCornerRadiusInfoOnLayer(
                  aLayer
                , ref aCornerPct
                , ref aCornerPctEx
                , ref aCornerRadius
                , ref aCornerUsePct
            );
        }

        public TCoordPointWrapper GetConnectedPointOnLayer(TV7_LayerWrapper aLayer)
        {
            return Implementation.GetConnectedPointOnLayer(aLayer);
        }

        public void SetCustomShapeDefaultsOnLayer(TV7_LayerWrapper aLayer)
        {
            Implementation.SetCustomShapeDefaultsOnLayer(aLayer);
        }

        #endregion

        #region Public indexed interfaces

        /// <summary>
        /// This returns the data-model pad as an interface without wrapping it, and it has no
        /// setter.
        /// </summary>
        public IPCBDM_Pad DMPad { get { return GetProperty_DMPad(); } }
        // Indexed: PCBDM_Pad._HoleSizeOnLayer

        public _HoleSizeOnLayer HoleSizeOnLayer { get { return this; } }

        /// <summary>
        /// The indexer is implemented explicitly, so it is reachable only through the
        /// HoleSizeOnLayer property or a cast to the interface, not as pad[layer].
        /// </summary>
        int _HoleSizeOnLayer.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_HoleSizeOnLayer(l); }
        }


        /// <summary>
        /// The nested interfaces below each declare a single layer-keyed indexer. C# has no named
        /// indexed properties, so these interfaces provide them.
        /// </summary>
        public interface _HoleSizeOnLayer
        {
            int this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad.get_IsTopPasteEnabled
        public bool IsTopPasteEnabled { get { return GetProperty_IsTopPasteEnabled(); } set { SetProperty_IsTopPasteEnabled(value); } }
        // Indexed: PCBDM_Pad.get_IsBottomPasteEnabled
        public bool IsBottomPasteEnabled { get { return GetProperty_IsBottomPasteEnabled(); } set { SetProperty_IsBottomPasteEnabled(value); } }
        // Indexed: PCBDM_Pad.get_Rotation
        public double Rotation { get { return GetProperty_Rotation(); } set { SetProperty_Rotation(value); } }

        // Indexed: PCBDM_Pad.get_DaisyChainStyle
        public TDaisyChainStyle DaisyChainStyle { get { return GetProperty_DaisyChainStyle(); } set { SetProperty_DaisyChainStyle(value); } }


        // Indexed: PCBDM_Pad.get_MultiLayerHighBits
        public ushort MultiLayerHighBits { get { return GetProperty_MultiLayerHighBits(); } set { SetProperty_MultiLayerHighBits(value); } }
        // Indexed: PCBDM_Pad.get_SwapID_Pad
        public string SwapID_Pad { get { return GetProperty_SwapID_Pad(); } set { SetProperty_SwapID_Pad(value); } }
        // Indexed: PCBDM_Pad.get_SwapID_Part
        public string SwapID_Part { get { return GetProperty_SwapID_Part(); } set { SetProperty_SwapID_Part(value); } }
        // Indexed: PCBDM_Pad.get_OwnerPart_ID
        public int OwnerPart_ID { get { return GetProperty_OwnerPart_ID(); } set { SetProperty_OwnerPart_ID(value); } }
        // Indexed: PCBDM_Pad.get_SwappedPadName
        public string SwappedPadName { get { return GetProperty_SwappedPadName(); } set { SetProperty_SwappedPadName(value); } }
        // Indexed: PCBDM_Pad.get_CalculatedFields
        public CalculatedPadFields CalculatedFields { get { return GetProperty_CalculatedFields(); } set { SetProperty_CalculatedFields(value); } }
        // Indexed: PCBDM_Pad._IsConnectedToPlane
        public _IsConnectedToPlane IsConnectedToPlane { get { return this; } }

        /// <summary>
        /// This is the explicit get/set indexer that IsConnectedToPlane exposes. Both accessors go
        /// through the private pair near the top of the class.
        /// </summary>
        bool _IsConnectedToPlane.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_IsConnectedToPlane(l); }
            set { SetProperty_IsConnectedToPlane(l, value); }
        }


        public interface _IsConnectedToPlane
        {
            bool this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad.get_Mode
        public TPadMode Mode { get { return GetProperty_Mode(); } set { SetProperty_Mode(value); } }
        // Indexed: PCBDM_Pad.get_MaxXSize
        public int MaxXSize { get { return GetProperty_MaxXSize(); } set { SetProperty_MaxXSize(value); } }
        // Indexed: PCBDM_Pad.get_MaxYSize
        public int MaxYSize { get { return GetProperty_MaxYSize(); } set { SetProperty_MaxYSize(value); } }
        // Indexed: PCBDM_Pad.get_MaxXSizeSignalLayers
        public int MaxXSignalLayers { get { return GetProperty_MaxXSizeSignalLayers(); } set { SetProperty_MaxXSizeSignalLayers(value); } }
        // Indexed: PCBDM_Pad.get_MaxYSizeSignalLayers
        public int MaxYSignalLayers { get { return GetProperty_MaxYSizeSignalLayers(); } set { SetProperty_MaxYSizeSignalLayers(value); } }
        // Indexed: PCBDM_Pad.get_MinXSizeSignalLayers
        public int MinXSignalLayers { get { return GetProperty_MinXSizeSignalLayers(); } set { SetProperty_MinXSizeSignalLayers(value); } }
        // Indexed: PCBDM_Pad.get_MinYSizeSignalLayers
        public int MinYSignalLayers { get { return GetProperty_MinYSizeSignalLayers(); } set { SetProperty_MinYSizeSignalLayers(value); } }
        // Indexed: PCBDM_Pad.get_MaxXSizeNoHole
        public int MaxXSizeNoHole { get { return GetProperty_MaxXSizeNoHole(); } set { SetProperty_MaxXSizeNoHole(value); } }
        // Indexed: PCBDM_Pad.get_MaxYSizeNoHole
        public int MaxYSizeNoHole { get { return GetProperty_MaxYSizeNoHole(); } set { SetProperty_MaxYSizeNoHole(value); } }
        // Indexed: PCBDM_Pad.get_MaxXInternalPlanes
        public int MaxXInternalPlanes { get { return GetProperty_MaxXInternalPlanes(); } set { SetProperty_MaxXInternalPlanes(value); } }
        // Indexed: PCBDM_Pad.get_MaxYInternalPlanes
        public int MaxYInternalPlanes { get { return GetProperty_MaxYInternalPlanes(); } set { SetProperty_MaxYInternalPlanes(value); } }
        // Indexed: PCBDM_Pad._StackShape
        public _StackShape StackShape { get { return this; } }

        /// <summary>
        /// Writable per-layer shape. A value written here is forwarded to SetProperty_StackShape
        /// with the same layer.
        /// </summary>
        TShape _StackShape.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackShape(l); }
            set { SetProperty_StackShape(l, value); }
        }


        public interface _StackShape
        {
            TShape this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._StackSizeX
        public _StackSizeX StackSizeX { get { return this; } }

        /// <summary>
        /// Writable per-layer X and Y sizes follow the same pattern, each with its own nested
        /// interface.
        /// </summary>
        int _StackSizeX.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackSizeX(l); }
            set { SetProperty_StackSizeX(l, value); }
        }


        public interface _StackSizeX
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._StackSizeY
        public _StackSizeY StackSizeY { get { return this; } }

        int _StackSizeY.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackSizeY(l); }
            set { SetProperty_StackSizeY(l, value); }
        }


        public interface _StackSizeY
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._StackCRPct
        public _StackCRPct StackCRPct { get { return this; } }

        /// <summary>
        /// The byte and double corner percentages are separate indexers, and writing one does not
        /// update the other in this class.
        /// </summary>
        byte _StackCRPct.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackCRPct(l); }
            set { SetProperty_StackCRPct(l, value); }
        }


        public interface _StackCRPct
        {
            byte this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._StackCRPctEx
        public _StackCRPctEx StackCRPctEx { get { return this; } }

        double _StackCRPctEx.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackCRPctEx(l); }
            set { SetProperty_StackCRPctEx(l, value); }
        }


        public interface _StackCRPctEx
        {
            double this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._StackCRSize
        public _StackCRSize StackCRSize { get { return this; } }

        int _StackCRSize.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackCRSize(l); }
            set { SetProperty_StackCRSize(l, value); }
        }


        public interface _StackCRSize
        {
            int this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._StackCRUsePercent
        public _StackCRUsePercent StackCRUsePercent { get { return this; } }

        bool _StackCRUsePercent.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_StackCRUsePercent(l); }
            set { SetProperty_StackCRUsePercent(l, value); }
        }


        public interface _StackCRUsePercent
        {
            bool this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._XSizeOnLayer
        public _XSizeOnLayer XSizeOnLayer { get { return this; } }

        /// <summary>
        /// This is read-only because the interface declares only get. Writing
        /// pad.XSizeOnLayer[layer] does not compile.
        /// </summary>
        int _XSizeOnLayer.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_XSizeOnLayer(l); }
        }


        public interface _XSizeOnLayer
        {
            int this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._YSizeOnLayer
        public _YSizeOnLayer YSizeOnLayer { get { return this; } }

        int _YSizeOnLayer.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_YSizeOnLayer(l); }
        }


        public interface _YSizeOnLayer
        {
            int this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._ShapeOnLayer
        public _ShapeOnLayer ShapeOnLayer { get { return this; } }

        TShape _ShapeOnLayer.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_ShapeOnLayer(l); }
        }


        public interface _ShapeOnLayer
        {
            TShape this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._CornerRadius
        public _CornerRadius CornerRadius { get { return this; } }

        /// <summary>
        /// CornerRadius reads through GetProperty_CornerRadiusOnLayer, so the indexer name and the
        /// backing name differ.
        /// </summary>
        int _CornerRadius.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CornerRadiusOnLayer(l); }
        }


        public interface _CornerRadius
        {
            int this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._CRPercentage
        public _CRPercentage CRPercentage { get { return this; } }

        byte _CRPercentage.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CRPercentageOnLayer(l); }
        }


        public interface _CRPercentage
        {
            byte this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._CRPercentageEx
        public _CRPercentageEx CRPercentageEx { get { return this; } }

        double _CRPercentageEx.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CRPercentageExOnLayer(l); }
        }


        public interface _CRPercentageEx
        {
            double this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._CRUsePercentOnLayer
        public _CRUsePercentOnLayer CRUsePercentOnLayer { get { return this; } }

        /// <summary>
        /// This read-only flag goes through GetState_CRUsePercentOnLayer, not a GetProperty_
        /// member.
        /// </summary>
        bool _CRUsePercentOnLayer.this[TV7_LayerWrapper l]
        {
            get { return GetState_CRUsePercentOnLayer(l); }
        }


        public interface _CRUsePercentOnLayer
        {
            bool this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad.get_TopXSize
        public int TopXSize { get { return GetProperty_TopXSize(); } set { SetProperty_TopXSize(value); } }
        // Indexed: PCBDM_Pad.get_TopYSize
        public int TopYSize { get { return GetProperty_TopYSize(); } set { SetProperty_TopYSize(value); } }
        // Indexed: PCBDM_Pad.get_MidXSize
        public int MidXSize { get { return GetProperty_MidXSize(); } set { SetProperty_MidXSize(value); } }
        // Indexed: PCBDM_Pad.get_MidYSize
        public int MidYSize { get { return GetProperty_MidYSize(); } set { SetProperty_MidYSize(value); } }
        // Indexed: PCBDM_Pad.get_BotXSize
        public int BotXSize { get { return GetProperty_BotXSize(); } set { SetProperty_BotXSize(value); } }
        // Indexed: PCBDM_Pad.get_BotYSize
        public int BotYSize { get { return GetProperty_BotYSize(); } set { SetProperty_BotYSize(value); } }
        // Indexed: PCBDM_Pad.get_TopShape
        public TShape TopShape { get { return GetProperty_TopShape(); } set { SetProperty_TopShape(value); } }
        // Indexed: PCBDM_Pad.get_MidShape
        public TShape MidShape { get { return GetProperty_MidShape(); } set { SetProperty_MidShape(value); } }
        // Indexed: PCBDM_Pad.get_BotShape
        public TShape BotShape { get { return GetProperty_BotShape(); } set { SetProperty_BotShape(value); } }


        // Indexed: PCBDM_Pad.get_IsPadStack
        public bool IsPadStack { get { return GetProperty_IsPadStack(); } set { SetProperty_IsPadStack(value); } }

        // Indexed: PCBDM_Pad.get_SwapID_Gate
        public string SwapID_Gate { get { return GetProperty_SwapID_Gate(); } set { SetProperty_SwapID_Gate(value); } }
        // Indexed: PCBDM_Pad.get_GateID
        public int GateID { get { return GetProperty_GateID(); } set { SetProperty_GateID(value); } }


        // Indexed: PCBDM_Pad.get_DrillType
        public TExtendedDrillType DrillType { get { return GetProperty_DrillType(); } set { SetProperty_DrillType(value); } }
        // Indexed: PCBDM_Pad.get_HoleType
        public TExtendedHoleType HoleType { get { return GetProperty_HoleType(); } set { SetProperty_HoleType(value); } }
        // Indexed: PCBDM_Pad.get_HoleWidth
        public int HoleWidth { get { return GetProperty_HoleWidth(); } set { SetProperty_HoleWidth(value); } }
        // Indexed: PCBDM_Pad.get_XPadOffsetAllLayers
        public int XPadOffsetAll { get { return GetProperty_XPadOffsetAllLayers(); } set { SetProperty_XPadOffsetAllLayers(value); } }
        // Indexed: PCBDM_Pad.get_YPadOffsetAllLayers
        public int YPadOffsetAll { get { return GetProperty_YPadOffsetAllLayers(); } set { SetProperty_YPadOffsetAllLayers(value); } }
        // Indexed: PCBDM_Pad._ShapeCenter
        public _ShapeCenter ShapeCenter { get { return this; } }

        /// <summary>
        /// This returns the per-layer shape centre as a TCoordPointWrapper, and it is read-only.
        /// </summary>
        TCoordPointWrapper _ShapeCenter.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_PadShapeCenterOnLayer(l); }
        }


        public interface _ShapeCenter
        {
            TCoordPointWrapper this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad.get_HoleRotation
        public double HoleRotation { get { return GetProperty_HoleRotation(); } set { SetProperty_HoleRotation(value); } }
        // Indexed: PCBDM_Pad._PadHasOffsetOnLayer
        public _PadHasOffsetOnLayer PadHasOffsetOnLayer { get { return this; } }

        /// <summary>
        /// This read-only per-layer offset flag has a whole-pad counterpart in the
        /// PadHasOffsetOnAny property.
        /// </summary>
        bool _PadHasOffsetOnLayer.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_PadHasOffsetOnLayer(l); }
        }


        public interface _PadHasOffsetOnLayer
        {
            bool this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad.get_PadHasOffsetOnAny
        public bool PadHasOffsetOnAny { get { return GetProperty_PadHasOffsetOnAny(); } }
        // Indexed: PCBDM_Pad.get_PadJumperID
        public int PadJumperID { get { return GetProperty_PadJumperID(); } set { SetProperty_PadJumperID(value); } }
        // Indexed: PCBDM_Pad.get_ForceRectangularHole
        public bool ForceRectangularHole { get { return GetProperty_ForceRectangularHole(); } set { SetProperty_ForceRectangularHole(value); } }
        // Indexed: PCBDM_Pad.get_SolderMaskExpansionFromHoleEdge
        public bool SolderMaskExpansionFromHoleEdge { get { return GetProperty_SolderMaskExpansionFromHoleEdge(); } set { SetProperty_SolderMaskExpansionFromHoleEdge(value); } }
        // Indexed: PCBDM_Pad.get_Name
        public string Name { get { return GetProperty_Name(); } set { SetProperty_Name(value); } }
        // Indexed: PCBDM_Pad.get_PinLength
        public int PinLength { get { return GetProperty_PinLength(); } set { SetProperty_PinLength(value); } }
        // Indexed: PCBDM_Pad.get_SizeShapeValid
        public bool SizeShapeValid { get { return GetProperty_SizeShapeValid(); } set { SetProperty_SizeShapeValid(value); } }
        // Indexed: PCBDM_Pad.get_CounterHoles
        public IPCB_CounterHoleParamsList CounterHoles { get { return GetProperty_CounterHoles(); } set { SetProperty_CounterHoles(value); } }

        // Indexed: PCBDM_Pad.SetProperty_Plated
        public bool Plated { get { return GetProperty_Plated(); } set { SetProperty_Plated(value); } }

        // Indexed: PCBDM_Pad._CustomShape
        public _CustomShape CustomShape { get { return this; } }

        /// <summary>
        /// Reads wrap the shape as a Primitive, and writes unwrap it. A null value written here is
        /// passed as null.
        /// </summary>
        Primitive _CustomShape.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CustomShape(l); }
            set { SetProperty_CustomShape(l, value); }
        }


        public interface _CustomShape
        {
            Primitive this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad._CustomPolyShape
        public _CustomPolyShape CustomPolyShape { get { return this; } }

        /// <summary>
        /// This mirrors CustomShape for PolygonalShape values, with the same null handling.
        /// </summary>
        PolygonalShape _CustomPolyShape.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CustomPolyShape(l); }
            set { SetProperty_CustomPolyShape(l, value); }
        }


        public interface _CustomPolyShape
        {
            PolygonalShape this[TV7_LayerWrapper l] { get; set; }
        }

        // Indexed: PCBDM_Pad.get_InEditCustomShapeLayerDirect
        public TV7_LayerWrapper InEditCustomShapeLayer { get { return GetProperty_FInEditCustomShapeLayerDirect(); } set { SetProperty_FInEditCustomShapeLayerDirect(value); } }
        // Indexed: PCBDM_Pad.get_FCustomShapeCompatibilityModeDirect
        public bool CustomShapeCompatibilityMode { get { return GetProperty_FCustomShapeCompatibilityModeDirect(); } set { SetProperty_FCustomShapeCompatibilityModeDirect(value); } }


        // Indexed: PCBDM_Pad._CustomShapeKind
        public _CustomShapeKind CustomShapeKind { get { return this; } }

        /// <summary>
        /// This is read/write, unlike CustomShapeInfo below, which has only a getter.
        /// </summary>
        TShapeSubKind _CustomShapeKind.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CustomShapeKind(l); }
            set { SetProperty_CustomShapeKind(l, value); }
        }


        public interface _CustomShapeKind
        {
            TShapeSubKind this[TV7_LayerWrapper l] { get; set; }
        }


        // Indexed: PCBDM_Pad.get_CustomShapeInfo
        public _CustomShapeInfo CustomShapeInfo { get { return this; } }

        CustomShapeInfo _CustomShapeInfo.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_CustomShapeInfo(l); }
        }


        public interface _CustomShapeInfo
        {
            CustomShapeInfo this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._StackCornerRadius
        public _StackCornerRadius StackCornerRadius { get { return this; } }

        /// <summary>
        /// StackCornerRadius is read-only even though it shares the Stack prefix with the writable
        /// indexers.
        /// </summary>
        int _StackCornerRadius.this[TV7_LayerWrapper l]
        {
            get { return GetState_StackCornerRadius(l); }
        }


        public interface _StackCornerRadius
        {
            int this[TV7_LayerWrapper l] { get; }
        }


        // Indexed: PCBDM_Pad._IsPolyCustomShape
        public _IsPolyCustomShape IsPolyCustomShape { get { return this; } }

        /// <summary>
        /// This read-only per-layer flag goes through GetProperty_IsPolyCustomShape.
        /// </summary>
        bool _IsPolyCustomShape.this[TV7_LayerWrapper l]
        {
            get { return GetProperty_IsPolyCustomShape(l); }
        }


        public interface _IsPolyCustomShape
        {
            bool this[TV7_LayerWrapper l] { get; }
        }


        #endregion

        /// <summary>
        /// The new modifier hides the base Implementation so that every call in this class sees the
        /// pad-specific interface.
        /// </summary>
        internal new Padobj_intf.IPadImplementation Implementation
        {
            get
            {
                // The cast leaves a null field as null, so access before creation surfaces at the
                // call site. It throws InvalidCastException if the field holds some other
                // implementation type.
                return (Padobj_intf.IPadImplementation)implementation;
            }
        }
    }
}
