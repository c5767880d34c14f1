/*
 * Declares the COM contract for a native settings object whose distances, flags and modes are each
 * written and read through a setter/getter pair over an IUnknown vtable. Distances and lengths
 * travel as 32-bit ints, flags as one-byte bools, and the layer scope and fill-region action as
 * enum values. Calls bind by slot position, so the declared order must stay as written.
 */
using MIDL_rt_pcb_0028_v0000;
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// IPCB_SilkscreenClipperSettings Interface
/// </summary>
[ComVisible(true)]
[Guid("6ADF2A11-D22A-4EB7-A0CD-6F5726F7E6B7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_SilkscreenClipperSettings
{
   void SetDistanceToSolderMask
      ([In                          ] int  argValue);
   int  GetDistanceToSolderMask
      ();

   void SetMinimumLength
      ([In                          ] int  argValue);
   int  GetMinimumLength
      ();

   void SetSelectedOnly
      ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetSelectedOnly
      ();

   void SetDistanceToBoardShape
      ([In                          ] int  argValue);
   int  GetDistanceToBoardShape
      ();

   void SetIncludeLockedPrims
      ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetIncludeLockedPrims
      ();

   void SetLayerScope
      ([In                          ] TOverlayLayerScope argValue);
   TOverlayLayerScope GetLayerScope
      ();

   void SetMoveText
      ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetMoveText
      ();

   void SetUseBoardClearanceRule
      ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetUseBoardClearanceRule
      ();

   void SetUseToSolderHoleRule
      ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetUseToSolderHoleRule
      ();

   void SetDeleteOutside
      ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetDeleteOutside
      ();

   void SetFillRegionAction
      ([In                          ] TProcessAction argValue);
   TProcessAction GetFillRegionAction
      ();

   void SetMaxMoveDistance
      ([In                          ] int  argValue);
   int  GetMaxMoveDistance
      ();

   /// <summary>
   /// Unlike the earlier pairs, the getter is declared before the setter. Swapping these two would
   /// send each call to the other method's slot.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetUseClearanceToExposedCopper
      ();
   void SetUseClearanceToExposedCopper
         ([In, MarshalAs (UnmanagedType.I1)] bool argValue);
}
