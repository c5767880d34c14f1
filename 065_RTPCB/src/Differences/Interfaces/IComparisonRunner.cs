/*
 * Defines a COM runner that compares through a difference manager in a chosen mode and component
 * mapping method. It reports success as a one-byte bool and writes errors into a string list.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using RT_Workspace;
using RT_CommonInterfaces;
using Comparators.Interfaces;

namespace Differences.Interfaces
{
  [Guid("A8EEAD8C-7ACD-422C-9AC3-9A2DC368351C")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IComparisonRunner
  {
    [return: MarshalAs(UnmanagedType.I1)]
    bool Run([In, MarshalAs(UnmanagedType.Interface)] IDifferenceManager argDifferenceManager, TCompareMode argCompareMode, TComponentMappingMethod argComponentMappingMethod, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In, MarshalAs(UnmanagedType.Interface)] IStrings argErrors);
  }
}
