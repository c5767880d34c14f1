using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary;

/// <summary>
/// A model file an implementation of a library component points at, with its parameters.
/// Valid indexes for GetParameterName and GetParameterValue run from zero to GetParameterCount
/// minus one.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IImplementationFile
{
   [return: MarshalAs(UnmanagedType.BStr)]
   String GetDescription();
   [return: MarshalAs(UnmanagedType.BStr)]
   String GetModelName();
   [return: MarshalAs(UnmanagedType.BStr)]
   String GetModelFilename();
   Int32 GetParameterCount();
   [return: MarshalAs(UnmanagedType.BStr)]
   String GetParameterName(Int32 argIndex);
   [return: MarshalAs(UnmanagedType.BStr)]
   String GetParameterValue(Int32 argIndex);
}
