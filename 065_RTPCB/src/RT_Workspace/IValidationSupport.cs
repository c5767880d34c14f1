/*
 * Declares a one-method COM interface. Validate returns nothing, so the caller passes argResult as
 * an interface pointer that native code can call into.
 */
using rt_basic;
using Rt_ComponentValidation;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace;

[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("E80FB569-B797-4725-A10A-96765F39F47E")]
public interface IValidationSupport
{
    void Validate(TFileLessViolationKinds argFileLessViolationKinds, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argResult);
}
