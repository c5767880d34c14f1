/*
 * Exposes shared settings and services over COM: registering an observer, setting and reading a
 * system-aborted flag, reading an expression-results generation number and issuing the next local
 * unique ID. It also hands out an object factory, a storage manager and a primitive-parameters
 * manager.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("BEA1FE29-171B-4F12-A83B-059349A1BBD4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGlobalVariables
    {
        void SetGlobalVariablesObserver([In, MarshalAs(UnmanagedType.Interface)] IGlobalVariablesObserver argGlobalVariablesObserver);
        /// <summary>
        /// The aborted flag crosses as a single byte in both directions, through this setter and
        /// through GetSystemAborted.
        /// </summary>
        void SetSystemAborted([MarshalAs(UnmanagedType.I1)]  bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSystemAborted();
        int GetExpressionResultsGeneration();
        uint DataLib0Tools_GetNextLocalUniqueID();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ObjectFactory.IPCBDM_ObjectFactory GetIPCBDMObjectFactory();
        [return: MarshalAs(UnmanagedType.Interface)]
        StorageManagerInterfaces.IPCB_StorageManager GetStorageManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        PrimitiveParameterTypes.IPrimitiveParametersManager GetPrimitiveParametersManager();
    }
}
