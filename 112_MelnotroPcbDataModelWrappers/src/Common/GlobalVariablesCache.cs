/*
 * Wraps an IGlobalVariables instance and keeps its own copy of the system-aborted flag, so
 * GetSystemAborted answers without calling the wrapped object. The constructor registers this
 * object as the wrapped instance's observer and then seeds the copy from it. After that, only
 * OnSystemAbortedChanged updates the copy. Every other member forwards straight to the wrapped
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using DatamodelCompatibility_intf;
using PCBDataModel.Interfaces.ObjectFactory;
using PrimitiveParameterTypes;
using StorageManagerInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers.Common;

internal class GlobalVariablesCache : IGlobalVariables, IGlobalVariablesObserver
{
    private readonly IGlobalVariables globalVariables;
    private bool SystemAborted { get; set; }

    public GlobalVariablesCache(IGlobalVariables globalVariables)
    {
        this.globalVariables = globalVariables ?? throw new ArgumentNullException(nameof(globalVariables));
        // Registering before reading the initial value means no change is missed. A notification
        // that arrives between these two lines is simply overwritten by the read of the current
        // value.
        this.globalVariables.SetGlobalVariablesObserver(this);
        SystemAborted = globalVariables.GetSystemAborted();
    }

    public void OnSystemAbortedChanged([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        SystemAborted = argValue;
    }

    public bool GetSystemAborted()
    {
        return SystemAborted;
    }

    /// <summary>
    /// The cached flag is not touched here. GetSystemAborted shows the new value only after
    /// OnSystemAbortedChanged delivers it.
    /// </summary>
    public void SetSystemAborted([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        globalVariables.SetSystemAborted(argValue);
    }

    public int GetExpressionResultsGeneration()
    {
        return globalVariables.GetExpressionResultsGeneration();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IPCBDM_ObjectFactory GetIPCBDMObjectFactory()
    {
        return globalVariables.GetIPCBDMObjectFactory();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IPCB_StorageManager GetStorageManager()
    {
        return globalVariables.GetStorageManager();
    }

    public uint DataLib0Tools_GetNextLocalUniqueID()
    {
        return globalVariables.DataLib0Tools_GetNextLocalUniqueID();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IPrimitiveParametersManager GetPrimitiveParametersManager()
    {
        return globalVariables.GetPrimitiveParametersManager();
    }

    /// <summary>
    /// Always throws NotSupportedException, because the constructor has already taken the wrapped
    /// instance's observer slot for this cache.
    /// </summary>
    public void SetGlobalVariablesObserver([In][MarshalAs(UnmanagedType.Interface)] IGlobalVariablesObserver argGlobalVariablesObserver)
    {
        throw new NotSupportedException();
    }
}
