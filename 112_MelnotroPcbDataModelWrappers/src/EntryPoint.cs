/*
 * Exposes the wrapper layer's factories and shared objects to COM callers. The caller first passes
 * in the native implementation factory, which NativeImplementationFactory keeps statically;
 * compatibility, tools and global variables are then fetched through it. Initialize caches the
 * global variables and the object factory taken from them, so their two getters return null until
 * it has run. ManagedImplementationFactory holds a separate static factory and rejects null.
 */
using System;
using System.Runtime.InteropServices;


namespace Melnotro.Pcb.DataModel.Wrappers;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class EntryPoint : EntryPoint_intf.IDataModelWrappersEntryPoint
{
    public static readonly EntryPoint Instance = new EntryPoint();
    private DatamodelCompatibility_intf.IGlobalVariables globalVariables;
    private PCBDataModel.Interfaces.ObjectFactory.IPCBDM_ObjectFactory pcbdmObjectFactory;

    public void SetNativeImplementationFactory(NativeImplementationFactory_intf.INativeImplementationFactory nativeImplementationFactory)
        => NativeImplementationFactory.SetFactory(nativeImplementationFactory);

    public ManagedWrapperFactory_intf.IManagedWrapperFactory GetManagedWrapperFactory()
        => new ManagedWrapperFactory();

    public DatamodelCompatibility_intf.IDatamodelCompatibility GetDatamodelCompatibility()
        => NativeImplementationFactory.GetDataModelCompatibility();

    public DatamodelCompatibility_intf.IGlobalVariables GetGlobalVariables()
        => globalVariables;

    public PCBDataModel.Interfaces.ObjectFactory.IPCBDM_ObjectFactory GetIPCBDMObjectFactory()
        => pcbdmObjectFactory;

    public DatamodelCompatibility_intf.ITools GetTools()
        => NativeImplementationFactory.GetTools();

    /// <summary>
    /// The cast throws InvalidCastException for an object that does not implement
    /// IBaseImplementation; null passes the cast unchanged.
    /// </summary>
    public static TResult GetManagedWrapper<TResult>(object baseImplementation)
       where TResult : BaseWrapper
        => BaseWrapper.GetManagedWrapper<TResult>((BaseImplementation_intf.IBaseImplementation)baseImplementation);

    internal void Initialize()
    {
        globalVariables = NativeImplementationFactory.GetGlobalVariables();
        // The object factory is read from the cached global variables, so null global variables
        // make this throw NullReferenceException.
        pcbdmObjectFactory = globalVariables.GetIPCBDMObjectFactory();
    }
}

internal static class ManagedImplementationFactory
{
    public static ManagedImplementationFactory_intf.IManagedImplementationFactory Instance;

    public static void SetFactory(ManagedImplementationFactory_intf.IManagedImplementationFactory implementationFactory)
    {
        if (implementationFactory == null) throw new ArgumentNullException(nameof(implementationFactory));

        Instance = implementationFactory;
    }
}
