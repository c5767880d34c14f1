using Melnotro.Dxp.Interfaces.BasicEDA;
using System;
using System.Runtime.InteropServices;

namespace RT_PCB {
    /// <summary>
    /// IPCB_MeshColorList Mesh颜色集合接口
    /// 描述：三角网格Mesh模型(3D的土地或者盒子)中的颜色数组实现接口
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("50BD75BF-EBA9-4DA3-ABEC-90885BB5AFCE")]
    [ComVisible(true)]
    public interface IPCB_MeshColorList {
        /// <summary>
        /// Valid indexes for Get and Delete run from 0 to GetCount()-1.
        /// </summary>
        int GetCount();                     // 颜色数组里颜色的个数
        /// <summary>
        /// Colours are packed into a 32-bit unsigned value. The channel layout is defined by the
        /// native side.
        /// </summary>
        void Add(UInt32 argValue);          // 添加颜色
        UInt32 Get(int argIndex);           // 得到第 I 个颜色
        /// <summary>
        /// Deleting shifts the later entries down, so loop backwards when deleting several.
        /// </summary>
        void Delete(int argIndex);          // 删除第 I 个颜色
        void Clear();                       // 清空颜色数组中的所有颜色
        string GetAsString();               // 用字符串描述颜色信息
    }
}
