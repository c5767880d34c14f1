using Melnotro.Dxp.Interfaces.BasicEDA;
using System;
using System.Runtime.InteropServices;

namespace RT_PCB {
    /// <summary>
    /// IPCB_MeshItemList Mesh项集接口
    /// 描述：三角网格Mesh模型(3D的土地或者盒子)中的项数组实现接口
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6D872099-F122-4913-8135-C572BF147F48")]
    [ComVisible(true)]
    public interface IPCB_MeshItemList {
        /// <summary>
        /// Valid indexes for Get and Delete run from 0 to GetCount()-1.
        /// </summary>
        int GetCount();                     // 项个数
        /// <summary>
        /// [In] means the item reference is handed to the list and not copied back.
        /// </summary>
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPCB_MeshItem argValue); // 添加项
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MeshItem Get(int argIndex);    // 获得第 I 个项
        /// <summary>
        /// Deleting shifts the later items down, so delete in reverse order inside a loop.
        /// </summary>
        void Delete(int argIndex);          // 删除第 I 个项
        void Clear();                       // 清空所有项
    }
}
