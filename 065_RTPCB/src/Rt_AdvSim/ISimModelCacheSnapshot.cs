/*
 * A COM interface with one method that applies a snapshot to a destination schematic document. It
 * takes the same pair of pointer-sized model-name and source-location lists, with one shared
 * count, as ISimModelCache.CreateSnapshot.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("D9B88BA0-D933-4E6B-97BE-096BA2E86ACF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimModelCacheSnapshot
   {
      void PasteTo([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDestinationDoc,
                      [In, MarshalAs(UnmanagedType.SysInt)] IntPtr argModelNameList,
                      [In, MarshalAs(UnmanagedType.SysInt)] IntPtr argSourceCacheLocationList, 
                      [In, MarshalAs(UnmanagedType.I4)] Int32 argModelListSize);
   }
}
