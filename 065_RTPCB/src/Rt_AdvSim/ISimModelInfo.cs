/*
 * Declares one COM method that returns, as a BSTR, text for an IComponentImplementation passed in
 * as an interface pointer.
 */
using System;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("A59D4A46-5A2A-4F95-980B-2A956A5DBBF8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimModelInfo
   {
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetModelText([In, MarshalAs(UnmanagedType.Interface)] IComponentImplementation argModel);
   }
}
