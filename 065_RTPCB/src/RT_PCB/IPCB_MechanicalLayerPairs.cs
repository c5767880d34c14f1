/*
 * Declares the COM view of a board's list of mechanical layer pairs. Pairs can be added by two
 * layer IDs, into a given layer stack, or into a stack named by ID. They can also be removed,
 * tested, counted and read back by index. A single layer can be mapped to its partner through the
 * V6 or V7 flip call. Methods bind by vtable position.
 */
using Melnotro.Dxp.Interfaces.BasicEDA;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB {
    /// <summary>
    /// IPCB_MechanicalLayerPairs 机械层对接口
    /// 描述：机械层/掩膜(防焊/焊储/焊膏)实现接口, 在当前Board的机械层名字叠中添加/删除名称对
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("33B82476-70FE-4604-A473-AAC8D20B65E0")]
    [ComVisible(true)]
    public interface IPCB_MechanicalLayerPairs {
        /// <summary>
        /// argI is a plain int index, and this declaration puts no bound on it.
        /// </summary>
        TMechanicalLayerPair GetState_LayerPair(int argI);   // 第 I 个机械层对
        void Clear();                                        // 清除当前Board的机械层对
        int Count();                                         // 已添加的层对个数
        int AddPair(Basic.TV7_Layer argLayer1, Basic.TV7_Layer argLayer2);  // 添加一个机械层对
        int AddPairToStack([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argLayerStack, Basic.TV7_Layer argLayer1, Basic.TV7_Layer argLayer2);  // 向指定叠层添加一个机械层对
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemovePair(Basic.TV7_Layer argLayer1, Basic.TV7_Layer argLayer2); // 删除已有的层对
        [return: MarshalAs(UnmanagedType.I1)]
        bool PairDefined(Basic.TV7_Layer argLayer1, Basic.TV7_Layer argLayer2); // 判断机械层对存在与否
        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerUsed(Basic.TV7_Layer argLayer);                  // 判断某个层是否被机械层对使用
        /// <summary>
        /// The layer is passed by ref, so the same variable carries the input layer in and whatever
        /// layer the native side writes back out, alongside a bool return. The V7 form sits in its
        /// own slot below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FlipLayer(ref TV6_Layer argL);                        // 取得给定PCB层在层对中翻转后的层
        [return: MarshalAs(UnmanagedType.I1)]
        bool FlipLayerV7(ref Basic.TV7_Layer argL);                // 取得给定PCB层在层对中翻转后的层
        /// <summary>
        /// Both calls marshal a StringBuilder as a UTF-16 buffer. For the export, the native side
        /// writes into it, so the builder needs enough Capacity beforehand.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        void SetState_LayerPairKind(int argI, TMechanicalLayerPairKind argKind);
        TMechanicalLayerPairKind GetState_LayerPairKind(int argI);
        int CreatePairByKind(TMechanicalLayerPairKind argKind);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerPairLayerStackID(int argI);
        /// <summary>
        /// The stack ID goes across as an input-only BSTR.
        /// </summary>
        int AddPairByStackID([In, MarshalAs(UnmanagedType.BStr)] string argLayerStack, Basic.TV7_Layer argLayer1, Basic.TV7_Layer argLayer2);
    }
}
