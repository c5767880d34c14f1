/*
 * Declares the netlist as three index-addressed collections: component instances, nets and net
 * classes. Each is read with a count getter followed by an indexed getter, and the slots keep that
 * count-then-item order.
 */
namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// The netlist part of a PCAD ascii file structure.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_Netlist
{
    int Get_CompInstCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_CompInst Get_CompInst(int argIndex);

    int Get_NetCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_Net Get_Net(int argIndex);

    int Get_NetClassCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCADImporter_NetClass Get_NetClass(int argIndex);
}
