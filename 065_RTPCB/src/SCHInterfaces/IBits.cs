/*
 * Declares a COM interface over an indexed set of boolean flags. SetSize and GetSize set and
 * report a size as a 32-bit int, SetBit and GetBit write and read one flag by int index, and
 * OpenBit returns an int. Each flag crosses the COM boundary as a single byte.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace SCHInterfaces
{
// ******************************************************************
// *      Automatically Generated Code by Dssh - do not change      *
// *              Generated from Project: Schematic                 *
// ******************************************************************

using Rt_Schematic;
using SCHTypes;
using RT_Graphics;



[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D731BC03-64EB-4CF9-B6D8-6DACC18A72E5")]
public interface IBits
{
    void SetSize(
        int argValue
    );

    void SetBit(
        int argIndex,
        [MarshalAs(UnmanagedType.I1)] bool argValue
    );

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetBit(
        int argIndex
    );

    int GetSize();

    int OpenBit();

} // IBits

} // SCHInterfaces
