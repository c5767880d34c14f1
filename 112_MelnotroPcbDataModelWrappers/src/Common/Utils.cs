/*
 * Turns managed wrappers, or native wrapper pointers, into IPCB interface objects through the
 * datamodel compatibility object obtained from EntryPoint.Instance. The result is cast with as, so
 * an object of another interface type comes back as null instead of throwing.
 */
using PCBDataModel.Interfaces;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers.Common;

public static class Utils
{
    public static Type ConvertManagedObjectToIPCB<Type>(BaseWrapper managedWrapper) where Type : class
    {
        // A null wrapper returns null before EntryPoint.Instance is consulted; a zero pointer is
        // handled the same way below.
        if (managedWrapper == null)
        {
            return null;
        }

        return EntryPoint.Instance.GetDatamodelCompatibility().GetIPCBByBaseImplementation(managedWrapper.Implementation) as Type;
    }

    public static Type ConvertNativeObjectToIPCB<Type>(IntPtr argNativeWrapper) where Type : class
    {
        if(argNativeWrapper == IntPtr.Zero)
        {
            return null;
        }

        return EntryPoint.Instance.GetDatamodelCompatibility().GetIPCBByNativeWrapper(argNativeWrapper) as Type;
    }

    public static RT_PCB.IPCB_Primitive ConvertPrimitive(Primitive primitive)
    {
        return ConvertManagedObjectToIPCB<RT_PCB.IPCB_Primitive>(primitive);
    }

    public static PCBInterfaces.IPCB_Board2 GetIPCBBoard(Board board)
    {
        return ConvertManagedObjectToIPCB<PCBInterfaces.IPCB_Board2>(board);
    }
}
