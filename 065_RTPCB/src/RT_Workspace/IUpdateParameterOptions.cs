/*
 * Declares a COM interface of paired getters and setters over parameter update options, plus a
 * name lookup and a reset. Every bool carries I1 on both the getter's return and the setter's
 * argument, so each crosses as a single byte in both directions.
 */
using RT_CommonInterfaces;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace;

[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("FF372AF1-3849-4280-BF87-CA0DAD53813D")]
public interface IUpdateParameterOptions
{
    TAddRemoveParameterOption GetAddParameters();
    void SetAddParameters(TAddRemoveParameterOption argVal);
    TAddRemoveParameterOption GetRemoveParameters();
    void SetRemoveParameters(TAddRemoveParameterOption argVal);
    [return: MarshalAs(UnmanagedType.Interface)]
    IStrings GetUpdateParameters();
    /// <summary>
    /// The list is passed as a COM interface pointer, so the callee receives a reference to the
    /// caller's IStrings object.
    /// </summary>
    void SetUpdateParameters([MarshalAs(UnmanagedType.Interface)] IStrings argVal);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPreserveParameterLocations();
    void SetPreserveParameterLocations([MarshalAs(UnmanagedType.I1)] bool argVal);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPreserveParameterVisibility();
    void SetPreserveParameterVisibility([MarshalAs(UnmanagedType.I1)] bool argVal);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPreserveAllParameters();
    void SetPreserveAllParameters([MarshalAs(UnmanagedType.I1)] bool argVal);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetUpdateParameterMode();
    void SetUpdateParameterMode([MarshalAs(UnmanagedType.I1)] bool argVal);
    /// <summary>
    /// Takes the name as a BSTR that the marshaler allocates for the call and frees afterwards, and
    /// returns a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsParameterExist([MarshalAs(UnmanagedType.BStr)] string argName);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPreserveVirtualParameters();
    void SetPreserveVirtualParameters([MarshalAs(UnmanagedType.I1)] bool argVal);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOverridePreserveParameters();
    void SetOverridePreserveParameters([MarshalAs(UnmanagedType.I1)] bool argVal);
    /// <summary>
    /// Takes no arguments and returns nothing, so any effect of the reset is visible only through
    /// the getters afterwards.
    /// </summary>
    void SetState_Default();
}
