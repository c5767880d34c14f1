/*
 * Defines a COM contract for symbol layout options: auto width and auto height flags, an explicit
 * width, height and pin length as integers, a sort kind, and a reverse I/O flag.
 */
using System;
using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
  [Guid("6E8B3765-8BEE-4C43-BFB1-972963E8E8DE")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_SymbolOptions
  {
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAutoWidth();
    void SetAutoWidth([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAutoHeight();
    void SetAutoHeight([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    int GetSymbolWidth();
    void SetSymbolWidth([In] int argValue);
    int GetSymbolHeight();
    void SetSymbolHeight([In] int argValue);
    int GetPinLength();
    void SetPinLength([In] int argValue);
    /// <summary>
    /// The sort kind crosses as a BSTR string rather than an enum, so nothing in its type limits
    /// which values a caller may pass.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSortKind();
    void SetSortKind([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetReverseIO();
    void SetReverseIO([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  }
}
