/*
 * Loads simulation probes from a project and exposes them by index or by name.
 * UpdateProjectSchematics and the getters take no project argument, so the manager keeps state
 * between calls and acts on what the last load supplied.
 */
using System;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("C7648EAC-302A-4893-8936-EE511DE99626"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimProbeManager
   {
      void LoadFromProject([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);
      void UpdateProjectSchematics();
      [return: MarshalAs(UnmanagedType.I4)]
      Int32 GetProbeCount();
      [return: MarshalAs(UnmanagedType.Interface)]
      ISimProbe GetProbe([In, MarshalAs(UnmanagedType.I4)] Int32 argIndex);
      [return: MarshalAs(UnmanagedType.Interface)]
      ISimProbe GetProbeByName([In, MarshalAs(UnmanagedType.BStr)] String argProbeName);
   }
}
