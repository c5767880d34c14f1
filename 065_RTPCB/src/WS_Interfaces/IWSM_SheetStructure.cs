/*
 * Declares a COM-visible, IUnknown-based interface for a sheet-structure entry, with getters for
 * designator, image index and target path plus a cross-probe call whose flag crosses as one byte.
 */
using System;
using System.Runtime.InteropServices;
using melnotro_workspace;
using DelphiTypes2;
using pas2net;
using Rt_Schematic;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("9EFC20FD-D6A4-4FBF-BCB8-1D353BE3804A")]
  public interface IWSM_SheetStructure
  {
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetDesignator();

    int GetImageIndex();

    [return: MarshalAs(UnmanagedType.BStr)]
    String GetTargetPath();

    void CrossProbe([MarshalAs(UnmanagedType.I1)] bool argOnlyIfOpen);
  }
}
