/*
 * Declares the COM view of one mesh item. Its name and layer name can be read and set, and
 * separate getters return its color, vertex and triangle lists as their own interfaces for the
 * caller to work with.
 */
using Melnotro.Dxp.Interfaces.BasicEDA;
using System;
using System.Runtime.InteropServices;

namespace RT_PCB {
    /// <summary>
    /// IPCB_MeshItem Mesh项集接口
    /// 描述：三角网格Mesh模型(3D的土地或者盒子)中的项实现接口, 保存Mesh模型项
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("243BCA41-148A-4781-91BC-020530B74A9A")]
    [ComVisible(true)]
    public interface IPCB_MeshItem {
        string GetName();                   // 格网名称
        void SetName([In] string argValue);
        string GetLayerName();              // 格网所在的层的名称
        void SetLayerName([In] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshColorList GetColorList();  // 格网用到的颜色数组
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshVertexList GetVertexList();// 格网的顶点
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshTriangleList GetTriangleList(); // 格网的三角形数组
    }
}
