/*
 * Declares the COM interface for one stack data entry of a pad template, exposing its layer,
 * shape, size, corner and thermal settings and its list of custom-shape segments as getter and
 * setter pairs. It is IUnknown-based like IPCB_PadTemplate, so its vtable follows the declared
 * member order.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D59406AA-005A-49A1-8162-11F71AB96AA3")]
    public interface IPCB_PadTemplateStackData
    {
        nint I_ObjectAddress();
        /// <summary>
        /// The byte and double forms, GetState_CRPct and GetState_CRPctEx, are separate slots that
        /// the native side must keep consistent.
        /// </summary>
        byte GetState_CRPct();
        /// <summary>
        /// TPolySegment moves by value as a struct, chosen by argIndex; SetState_CustomShape writes
        /// one at a given index.
        /// </summary>
        TPolySegment GetState_CustomShape(
        int argIndex
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CustomShapeInfo GetState_CustomShapeInfo();
        Basic.TV7_Layer GetState_Layer();
        TShape GetState_Shape();
        TShapeSubKind GetState_ShapeSubKind();
        int GetState_SizeX();
        int GetState_SizeY();
        TPadViaThermalReliefData GetState_ThermalRelief();
        void SetState_CRPct(
        [In] byte argValue
        );

        void SetState_CustomShape(
        int argIndex,
        [In] TPolySegment argValue
        );

        void SetState_Layer(
        [In] Basic.TV7_Layer argValue
        );

        void SetState_Shape(
        [In] TShape argValue
        );

        void SetState_ShapeSubKind(
        [In] TShapeSubKind argValue
        );

        void SetState_SizeX(
        [In] int argValue
        );

        void SetState_SizeY(
        [In] int argValue
        );

        void SetState_ThermalRelief(
        [In] TPadViaThermalReliefData argValue
        );

        double GetState_CRPctEx();
        int GetState_CRSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseCRPct();
        void SetState_CRPctEx(
        [In] double argValue
        );

        void SetState_CRSize(
        [In] int argValue
        );

        void SetState_UseCRPct(
        [In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Segments can be appended with AddSegment, or the count set directly with
        /// SetState_SegmentsCount, before being read back by index.
        /// </summary>
        void AddSegment(
        [In] TPolySegment argSegment
        );

        void SetState_SegmentsCount(
        int argValue
        );

        int GetState_SegmentsCount();
    }
}
