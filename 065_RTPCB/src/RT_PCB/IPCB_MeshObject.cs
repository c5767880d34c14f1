/*
 * Declares the COM view of a mesh object whose only member returns its list of mesh items. Each
 * item's colors, vertices and triangles are reached from that list.
 */
using Melnotro.Dxp.Interfaces.BasicEDA;
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// IPCB_MeshObject Mesh模型项集接口
    /// 描述：描述三角网格Mesh模型(3D的土地或者盒子)实现接口
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9EF9AAB2-9137-4078-A9E2-5A52BB73CC0D")]
    [ComVisible(true)]
    public interface IPCB_MeshObject {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshItemList GetMeshItems();   // 获得格网的项数组
    }
}
