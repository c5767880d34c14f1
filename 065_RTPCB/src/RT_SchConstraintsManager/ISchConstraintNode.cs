/*
 * COM interface based only on IUnknown that describes one node: its designator, pin and component
 * ids, whether it is a discrete component, and its from-to index, role and order id.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager;

[ComVisible(true)]
[Guid("9F2B0759-EFBB-482F-A6E4-AF40993378A0")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchConstraintNode
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignator();
    /// <summary>
    /// Both bool getters use MarshalAs I1, so native callers receive one-byte values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsDiscreteComponent();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPinUniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetComponentUniqueId();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUsedInFromToDefinition();
    int GetFromToIndex();
    TConstraintFromToRole GetFromToRole();
    int GetFromToOrderId();
}
