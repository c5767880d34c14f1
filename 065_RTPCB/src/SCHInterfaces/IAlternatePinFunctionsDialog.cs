/*
 * Exposes one COM method that runs a dialog for a given schematic pin and returns a boolean
 * marshalled as a single byte.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Basic;

namespace SCHInterfaces;

[ComVisible(true)]
[Guid("1D5F8166-888B-42FC-A72A-47CE2701E5AC")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAlternatePinFunctionsDialog
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool Run([In, MarshalAs(UnmanagedType.Interface)] ISchPin argSchPin);
}
