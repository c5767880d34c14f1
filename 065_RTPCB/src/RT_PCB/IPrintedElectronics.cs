using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// * Description: Interface to internal printed electronics DRC logic required for primitive checking and
    /// * to determine printing sequence
    /// * Details: Provides Melnotro internal printed electronics model with several assisting functions
    /// </summary>
    [ComVisible(true), Guid("F07FFCB6-C217-4418-B493-AE808980E313")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPrintedElectronics /* : IAdvanced_Unknown */
    {
        /// <summary>
        /// Method description: Identifies which primitives must be checked and which of these primitives is above and which below,
        /// as they are printed
        /// </summary>
        /// <returns>
        /// true: If the primitives must be checked
        /// false: If the primitives must not be checked
        /// </returns>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool ProducePrimitiveToCheck([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive1, [MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive2, [MarshalAsAttribute(UnmanagedType.Interface)] ref IPCB_Primitive argUpperPrimitive, [MarshalAsAttribute(UnmanagedType.Interface)] ref IPCB_Primitive argLowerPrimitive);

        /// <summary>
        /// Method description: Identifies which primitives must be checked and which of these primitives is above and which below,
        /// as they are printed, but using the TV6_Layer.ePadBottom layer, if both pads are in a grup and the working layer is TV6_Layer.ePadBottom
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.I1)] bool ProducePrimitiveToCheckOnTopLayerInGroup([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive1, [MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive2, [MarshalAsAttribute(UnmanagedType.Interface)] ref IPCB_Primitive argUpperPrimitive, [MarshalAsAttribute(UnmanagedType.Interface)] ref IPCB_Primitive argLowerPrimitive);
        /// <summary>
        /// Method description: Clears previously stored information in the printed electronics model
        /// </summary>
        void Clear();
        /// <summary>
        /// Method description: Removes primitive futher from checking
        /// </summary>
        /// <param name="argPrimitive">The primitive</param>
        void RemovePrimitive([MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        /// <summary>
        /// Method description: Extracts electrical layers that are stored in the internal printed electronics model
        /// </summary>
        /// <returns>
        /// layerset
        /// </returns>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_LayerSet GetElectricalLayers();
        /// <summary>
        /// Method description: Extracts dielectrical layers that are stored in the internal printed electronics model
        /// </summary>
        /// <returns>
        /// layerset
        /// </returns>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_LayerSet GetDielectricalLayers();

        /// <summary>
        /// Method description: Extracts the imaginary dielectrical layer between the two electrical layers that are stored in the internal printed electronics model
        /// </summary>
        /// <returns>
        /// layer
        /// </returns>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_LayerObject GetLowerDielectricBetweenTwoLayers(TV7_Layer argUpperLayer, TV7_Layer argLowerLayer);
        /// <summary>
        /// Method description: Gets the maximum clearance value starting from the currently set primitive
        /// </summary>
        int GetMaxClearance();
        /// <summary>
        /// Method description: Because of the arc approximation the path list area may be undersized or oversized.
        /// This get values returns the size of the arc approximation error.<para/>
        /// TO USE the arc approximation value, add two times this value to the path list:
        /// The clearance is checked from the path list... with a correct structured path list, the registration errors and approximations are in a range with a constant minimum clearance.<para/>
        /// The logic UseSharedPrimitive is needed to take a maximum via out of a multi layer stack, this via needs more clearance to be correct spaced.<para/>
        /// spaceMIL = addonApproximation from PG_GetCoordArcApproximation
        /// </summary>
        int GetState_ArcApproximation();
        /// <summary>
        /// Method description: Extracts the imaginary dielectrical layer between the two electrical layers that are stored in the internal printed electronics model
        /// </summary>
        /// <returns>
        /// layer
        /// </returns>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_LayerSet
        GetDielectricBetweenTwoLayers(TV7_Layer argUpperLayer, TV7_Layer argLowerLayer);
        /// <summary>
        /// Method description: Get maximum size of via or the width of the pad (could be an approximated 45 degree rotated pad)
        /// </summary>
        /// <param name="argPrimitive">The primitive to test</param>
        /// <returns>
        /// The size in Coord
        /// </returns>
        int GetMaxViaSizeOnElectricalLayers([In, MarshalAsAttribute(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    }
}
