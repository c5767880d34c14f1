/*
 * Declares a COM interface over a set of parameter changes; its only member, Clear, takes and
 * returns nothing.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IParameterChanges.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterChanges
    {
        void Clear();
    }
}
