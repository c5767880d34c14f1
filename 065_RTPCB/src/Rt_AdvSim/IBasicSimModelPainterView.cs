/*
 * A COM interface that sets a model path and sets or reads a show-parameters flag; the flag
 * crosses the boundary as a one-byte I1 value in both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
   [ComVisible(true), Guid("949A9D68-DCE8-49B5-B39E-B96CAE3462CD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IBasicSimModelPainterView
   {
      void SetModelPath( [In, MarshalAs(UnmanagedType.BStr)] String argModelPath);
      void SetShowParameters([In, MarshalAs(UnmanagedType.I1)] Boolean argValue);
      [return: MarshalAs(UnmanagedType.I1)]
      Boolean GetShowParameters();
   }
}
