using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_BoardRegion (IPCB_BoardRegion.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Region : IPCB_Primitive
    {
        TRegionKind GetState_Kind();

        void SetState_Kind(TRegionKind argValue);

        string GetState_Name();

        void SetState_Name(string argValue);

        long GetState_Area();

        void SetState_CavityHeight(int argValue);

        int GetState_CavityHeight();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon GetGeometricPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Contour GetMainContour();

        int GetHoleCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Contour GetHole(int argI);

        void SetOutlineContour([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour);

        void SetGeometricPolygon([MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argGeometricPolygon);

        void RotateAroundXY(int argX, int argY, double argngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSimpleRegion();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetState_LayerStack();

        void SetState_LayerStack([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argValue);
    }
}
