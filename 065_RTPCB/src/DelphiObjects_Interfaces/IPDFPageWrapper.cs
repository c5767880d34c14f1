/*
 * Declares a COM contract for one page of a document wrapper. It holds size and orientation
 * setters, font, rendering and scaling settings for TextOut, link and action regions given as
 * rectangles, a model setter and metafile playback at a position and scale. It also has a way back
 * to the owning document.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using WS_Interfaces;
using rt_basic;

namespace DelphiObjects_Interfaces
{
  [Guid("8997C77A-4D17-42C3-A5C4-572999CE6001"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
  public interface IPDFPageWrapper
  {
    int GetWidth();
    void SetWidth(int argValue);
    int GetHeight();
    void SetHeight(int argValue);
    double GetTextWidth([In, MarshalAs(UnmanagedType.BStr)] string argText);
    void SetOrientation(TPDFPageOrientation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPDFDocumentWrapper GetOwner();
    void SetAction([In, MarshalAs(UnmanagedType.Interface)] IPDFActionWrapper argAction, [In] TRect argRect);
    void SetModel([In, MarshalAs(UnmanagedType.Interface)] IU3DModelPage argModel);
    void SetHyperLink([In, MarshalAs(UnmanagedType.BStr)] string argURL, [In] TRect argRect);
    void SetActiveFont([In, MarshalAs(UnmanagedType.BStr)] string argName, [In] TFontStyles argStyle, double argSize);
    void SetTextRenderingMode(int argMode);
    void SetHorizontalScaling(double argScale);
    void SetPageSize_MetaMM(int argWidthMM, int argHeightMM);
    void TextOut([In, MarshalAs(UnmanagedType.BStr)] string argText, double argX, double argY, double argOrientation);
    /// <summary>
    /// The last argument is marshaled as a one-byte boolean (I1), not the four-byte Win32 BOOL, so
    /// the native side reads a single byte.
    /// </summary>
    void PlayMetaFile([In, MarshalAs(UnmanagedType.Interface)] IMetafile argMetaFile, double argX, double argY, double argXScale, double argYScale, [MarshalAs(UnmanagedType.I1)] bool argUseEmbeddedMetafileBitmaps);
  } // IPDFPageWrapper
} // DelphiObjects_Interfaces
