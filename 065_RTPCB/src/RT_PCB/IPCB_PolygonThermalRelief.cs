/*
 * Declares the IUnknown COM contract for reading, setting, removing and editing thermal relief
 * data per layer, with each layer given as a TV7_Layer. Calls bind by vtable slot, so the
 * declaration order must stay as written.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("33B7C5A1-B5E8-4046-B5A1-E72152A791E2")]
    public interface IPCB_PolygonThermalRelief
    {
        TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer);

        void SetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefDataType argValue);

        TPadViaThermalReliefData GetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer);

        void SetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefData argReliefData);

        int GetProperty_ManualThermalReliefsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();

        void RemoveThermalRelief([In] TV7_Layer argDataForLayer);

        void SetAllThermalReliefsToRule();

        /// <summary>
        /// The data struct is passed by ref, so the callee can both read and overwrite it, and the
        /// bool result comes back separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditThermalReliefData([In] TV7_Layer argDataForLayer, ref TPadViaThermalReliefData argData);

        void EditCustomReliefOnLayer([In] TV7_Layer argLayer);
    }
}
