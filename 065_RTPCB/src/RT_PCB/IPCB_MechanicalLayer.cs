/*
 * Declares the COM view of a single mechanical or mask layer object, so managed code can read and
 * change its name, usage flag, enabled and display flags, kind, and layer IDs. Layer identity is
 * available in two forms, a V7 ID and a V6 ID, and the layer's stack is reachable through
 * LayerStack. Methods bind to IUnknown vtable slots by declaration order, so the list must match
 * the native object.
 */
using Melnotro.Dxp.Interfaces.BasicEDA;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RT_PCB {
    /// <summary>
    /// IPCB_MechanicalLayer 类接口
    /// 描述：机械层/掩膜(防焊/焊储/焊膏)实现接口, 封装了Altium PCB 编辑器的文档行为,代表编辑器界面PCB Panel/Layer Stack Manager/Board Layers & Colors窗体内的单个机械层(掩膜)对象
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C23C218C-95EE-4B9A-B950-78FFD6978B9A")]
    [ComVisible(true)]
    public interface IPCB_MechanicalLayer : IPCB_LayerObject {
        // [方法]
        IntPtr I_ObjectAddress();        // COM对象的内存地址
        string GetState_LayerName();     // 机械层/掩膜(防焊/焊储/焊膏)的名称
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsedByPrims();     // 层上是否有物件
        void SetState_LayerName(string argName);
        void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);

        Basic.TV7_Layer V7_LayerID();    // 返回标识PCB中的机械（地图层,机械层,掩膜层(防焊,焊储,焊膏),钻孔层)层的唯一ID
        TV6_Layer V6_LayerID();          // 返回标识PCB机械层(地图,掩膜,机械)的ID
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackBase LayerStack();// 机械层所在的叠层对象
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();           // 检查层是否在叠层中
        /// <summary>
        /// The return is marshaled explicitly as a BSTR. The text returned depends on the display
        /// mode passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerDisplayName(TLayerNameDisplayMode argValue); // 机械层/掩膜(防焊/焊储/焊膏)的在PCB画图区域中显示时的名称
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MechLayerEnabled(); // 表示机械层是否启用
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayInSingleLayerMode(); // 表示机械层是否在PCB编辑器单层模式下显示
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LinkToSheet();      // 表示机械层是否关联到图纸
        void SetState_MechLayerEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DisplayInSingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_LinkToSheet([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The result comes back two ways: the bool return, and argMirrorLayer, an out argument the
        /// caller does not initialize. Check the return before relying on the layer value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MirroredLayer(out Basic.TV7_Layer argMirrorLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);  // 在PCB相对于参考线翻转后的层对象
        TMechanicalLayerKind GetState_Kind(); // 机械层的类型

        void SetState_Kind(TMechanicalLayerKind argValue);
    }
}
