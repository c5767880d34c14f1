/*
 * Declares the COM view of a board pad as GetState_ and SetState_ slots for its location,
 * per-layer sizes and shapes, hole and drill data, rotation, swap data, cache and template link.
 * The interface is IUnknown-based, so each declaration maps to one vtable slot in the order
 * written. Callers reach the pad only through these slots. Booleans cross as single bytes.
 * Interface results come back as managed wrappers, and a null native pointer becomes null.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Pad4 (IPCB_Pad4.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Pad : IPCB_Primitive
    {
        /// <summary>
        /// Locations come back as plain ints, the same type the location setters take, so a value
        /// read here can be written back unchanged.
        /// </summary>
        int GetState_XLocation();

        int GetState_YLocation();

        void SetState_XLocation(int argX);

        void SetState_YLocation(int argY);

        string GetState_PinDescriptorString();

        /// <summary>
        /// I1 makes the native side see a one-byte boolean rather than the wider default for COM.
        /// The same attribute is repeated on every bool in this interface, on returns and on
        /// parameters such as argValue.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToPlane(TV6_Layer argLayer);

        void SetState_IsConnectedToPlane(TV6_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        TPadMode GetState_Mode();

        void SetState_Mode(TPadMode argMode);

        /// <summary>
        /// These per-layer reads take Basic.TV7_Layer, while plane connection, width and pad offset
        /// take TV6_Layer. The two are distinct types, so the compiler rejects passing one where
        /// the other is expected.
        /// </summary>
        int GetState_XSizeOnLayer(Basic.TV7_Layer argL);

        int GetState_YSizeOnLayer(Basic.TV7_Layer argL);

        TShape GetState_ShapeOnLayer(Basic.TV7_Layer argL);

        /// <summary>
        /// Stack sizes and shapes form a separate per-layer set from the size and shape reads just
        /// above. Their own setters come later in the list.
        /// </summary>
        int GetState_XStackSizeOnLayer(Basic.TV7_Layer argL);

        int GetState_YStackSizeOnLayer(Basic.TV7_Layer argL);

        TShape GetState_StackShapeOnLayer(Basic.TV7_Layer argL);

        /// <summary>
        /// The matching setters for the top, mid and bottom size and shape reads are declared
        /// further down, apart from these getters. Keep that split, because the written order is
        /// the slot order.
        /// </summary>
        int GetState_TopXSize();

        int GetState_TopYSize();

        TShape GetState_TopShape();

        int GetState_BotXSize();

        int GetState_BotYSize();

        TShape GetState_BotShape();

        int GetState_MidXSize();

        int GetState_MidYSize();

        TShape GetState_MidShape();

        string GetState_SwapID_Pad();

        string GetState_SwapID_Part();

        string GetState_SwappedPadName();

        int GetState_OwnerPart_ID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Plated();

        void SetState_BotShape(TShape argValue);

        void SetState_BotXSize(int argValue);

        void SetState_BotYSize(int argValue);

        void SetState_MidShape(TShape argValue);

        void SetState_MidXSize(int argValue);

        void SetState_MidYSize(int argValue);

        void SetState_TopShape(TShape argValue);

        void SetState_TopXSize(int argValue);

        void SetState_TopYSize(int argValue);

        void SetState_XStackSizeOnLayer(Basic.TV7_Layer argL, int argValue);

        void SetState_YStackSizeOnLayer(Basic.TV7_Layer argL, int argValue);

        void SetState_StackShapeOnLayer(Basic.TV7_Layer argL, TShape argValue);

        void SetState_SwapID_Pad(string argValue);

        void SetState_SwapID_Part(string argValue);

        void SetState_SwappedPadName(string argValue);

        void SetState_OwnerPart_ID(int argValue);

        void SetState_Plated([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_HoleSize();

        void SetState_HoleSize(int argValue);

        /// <summary>
        /// Rotation is a double, while locations and sizes are ints. RotateAroundXY below follows
        /// the same split: the pivot is two ints and the angle is a double.
        /// </summary>
        double GetState_Rotation();

        void SetState_Rotation(double argValue);

        string GetState_Name();

        void SetState_Name(string argValue);

        int GetState_WidthOnLayer(TV6_Layer argL);

        TV7_PadCache GetState_Cache();

        void SetState_Cache(TV7_PadCache argValue);

        TExtendedDrillType GetState_DrillType();

        TExtendedHoleType GetState_HoleType();

        int GetState_HoleWidth();

        int GetState_XPadOffsetOnLayer(TV6_Layer argL);

        int GetState_YPadOffsetOnLayer(TV6_Layer argL);

        double GetState_HoleRotation();

        void SetState_DrillType(TExtendedDrillType argDrillType);

        void SetState_HoleType(TExtendedHoleType argHoleType);

        void SetState_HoleWidth(int argHoleWidth);

        void SetState_XPadOffsetOnLayer(TV6_Layer argL, int argXOffset);

        void SetState_YPadOffsetOnLayer(TV6_Layer argL, int argYOffset);

        void SetState_HoleRotation(double argHRotation);

        /// <summary>
        /// Returns the rectangle by value for one TV6_Layer, unlike the layer-free bounding methods
        /// on IPCB_Primitive.
        /// </summary>
        Basic.TCoordRect BoundingRectangleOnLayer(TV6_Layer argLayer);

        void RotateAroundXY(int argX, int argY, double argngle);

        /// <summary>
        /// The layer set arrives as a single byte and the views as a TViewInSetFlag. The polygons
        /// come back as an interface wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadPolygons GetState_Polygons(byte argLayers, TViewInSetFlag argViews);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetState_TemplateLink();

        /// <summary>
        /// These tolerance, jumper and hole-edge members are declared again on IPCB_Pad2. Each
        /// declaration holds its own slot in its own interface.
        /// </summary>
        void SetState_HoleNegativeTolerance(int argValue);

        void SetState_HolePositiveTolerance(int argValue);

        void SetState_JumperID(int argValue);

        void SetState_SolderMaskExpansionFromHoleEdge([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_HoleNegativeTolerance();

        int GetState_HolePositiveTolerance();

        int GetState_JumperID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SolderMaskExpansionFromHoleEdge();
    }
}
