/*
 * Exposes a document's sim model file and two operations that each take one parameter string. Each
 * returns success as a one-byte boolean and can hand back text through an in/out BSTR error
 * message. Any structure inside the parameter string is agreed between caller and implementer.
 */
using System;
using System.Runtime.InteropServices;
using RT_IntegratedLibrary;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("1B222543-312F-4710-9498-E824553BD2FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface ISimModelImplementationDocument
   {
      [return: MarshalAs(UnmanagedType.Interface)]
      IImplementationFile GetSimModelFile();

      [return: MarshalAs(UnmanagedType.I1)]
      Boolean LinkDocumentToReleaseVault([In, MarshalAs(UnmanagedType.BStr)] String argParameters, [In, Out, MarshalAs(UnmanagedType.BStr)] ref String argErrorMsg);
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean ReleaseDocument([In, MarshalAs(UnmanagedType.BStr)] String argParameters, [In, Out, MarshalAs(UnmanagedType.BStr)] ref String argErrorMsg); 
   }
}
