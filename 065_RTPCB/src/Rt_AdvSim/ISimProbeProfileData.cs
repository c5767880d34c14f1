/*
 * Read-only COM view of one probe's settings for a profile: its identifier, an enabled flag
 * marshalled as a one-byte boolean, and a complex function value.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("D53310A9-04CE-4A6E-BCC3-56685A9A0822"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimProbeProfileData
   {
      [return: MarshalAs(UnmanagedType.BStr)]
      String GetProfileId();
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetEnabled();
      TSimComplexFunctionType GetComplexFunction();
   }
}
