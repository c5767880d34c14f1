/*
 * Gives COM access to a clearances matrix as two indexed collections, rules and scopes, each read
 * against its own count, plus a one-byte flag for same-net clearances.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IClearancesMatrix.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClearancesMatrix : IDMObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearancesMatrixRule DM_Rule(int argIndex);
        int DM_RulesCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SameNetClearances();
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearancesMatrixScope DM_Scope(int argIndex);
        int DM_ScopesCount();
    }
}
