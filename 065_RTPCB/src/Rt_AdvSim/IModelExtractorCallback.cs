/*
 * Declares a COM callback with two groups of four methods. The DependsOn methods receive a name or
 * function signature plus accompanying text and return a pointer-sized value. The StartProcessing
 * methods each take such a value back, so an identifier returned earlier can be passed in again;
 * its meaning is left to the implementer.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   /*  The "IModelExtractorCallback" interface.
    */
   [ComVisible(true), Guid("245C4D70-FEB6-457B-916C-2C6A94D119B8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IModelExtractorCallback
   {
      /// <summary>
      /// SysInt makes these identifiers 32 or 64 bits wide to match the process, so storing them in
      /// an Int32 would truncate them in a 64-bit process.
      /// </summary>
      [return: MarshalAs(UnmanagedType.SysInt)]
      IntPtr DependsOnModel([In, MarshalAs(UnmanagedType.BStr)] String argName, Int32 argType, [In, MarshalAs(UnmanagedType.BStr)] String argText);
      [return: MarshalAs(UnmanagedType.SysInt)]
      IntPtr DependsOnSubckt([In, MarshalAs(UnmanagedType.BStr)] String argName, [In, MarshalAs(UnmanagedType.BStr)] String argText);
      [return: MarshalAs(UnmanagedType.SysInt)]
      IntPtr DependsOnParam([In, MarshalAs(UnmanagedType.BStr)] String argName, [In, MarshalAs(UnmanagedType.BStr)] String argValue);
      [return: MarshalAs(UnmanagedType.SysInt)]
      IntPtr DependsOnFunc([In, MarshalAs(UnmanagedType.BStr)] String argSignature, [In, MarshalAs(UnmanagedType.BStr)] String argBody);

      void StartProcessingModel([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argId);
      void StartProcessingSubckt([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argId);
      void StartProcessingParam([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argId);
      void StartProcessingFunc([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argId);
   }
}
