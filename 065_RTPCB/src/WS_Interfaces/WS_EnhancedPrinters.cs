/*
 * Declares two COM-visible, IUnknown-based interfaces. One describes a single printer: its name,
 * paper kinds, exchange with option objects, document and page calls, and dimensions in pixels and
 * mils. The other is a printer set that hands out those printer objects by name, by index, or as
 * the default or virtual printer. Both rely on declaration order as vtable order.
 */
using RT_Outputs;
using WS_BasicDeclarations;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    [ComVisible(true), Guid("81EB53C7-198C-4591-9699-920377B432E6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_EnhancedPrinterInfo : IEnhancedPrinterInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        /// <summary>
        /// The count pairs with GetState_PaperKind(argIndex) to enumerate the paper kinds.
        /// </summary>
        int GetState_PaperKindCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrinterPaperKindInfo GetState_PaperKind(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrinterPaperKindInfo GetState_CurrentPaperKind();

        void SetState_CurrentPaperKind([MarshalAs(UnmanagedType.Interface)] IPrinterPaperKindInfo argPaperKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowSettings();

        void SetAsDefault();

        /// <summary>
        /// GetAddress and Canvas return raw IntPtr values with no marshalling, so the interop layer
        /// does not manage what they point to.
        /// </summary>
        IntPtr GetAddress();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVirtual();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid([MarshalAs(UnmanagedType.I1)] bool argCreatePrinterDC);

        /// <summary>
        /// Options flow both ways. SetState_FromOptions loads state from both option objects, and
        /// the two GetState_To methods write state into the object passed in.
        /// </summary>
        void SetState_FromOptions([In] [MarshalAs(UnmanagedType.Interface)] IWSM_PrinterOptions argPrinterOptions, [In] [MarshalAs(UnmanagedType.Interface)] IWSM_PageOptions argPageOptions);

        void GetState_ToPrinterOptions([In] [MarshalAs(UnmanagedType.Interface)] IWSM_PrinterOptions argPrinterOptions);

        void GetState_ToPageOptions([In] [MarshalAs(UnmanagedType.Interface)] IWSM_PageOptions argPageOptions);

        /// <summary>
        /// BeginDoc takes the title and returns an int. NewPage and EndDoc take and return nothing,
        /// so any document state must live in the printer object between these calls.
        /// </summary>
        int BeginDoc([In] [MarshalAs(UnmanagedType.BStr)] string argTitle);

        void EndDoc();

        void NewPage();

        /// <summary>
        /// Each size is offered in device pixels and again in mils, one int method apiece.
        /// </summary>
        int Pixel_PrintingWidth();

        int Pixel_PrintingHeight();

        int Pixel_PageWidth();

        int Pixel_PageHeight();

        int Pixel_MarginLeft();

        int Pixel_MarginBottom();

        /// <summary>
        /// The resolution is given separately for each axis.
        /// </summary>
        int PixelsPerInchX();

        int PixelsPerInchY();

        int Mils_PrintingWidth();

        int Mils_PrintingHeight();

        int Mils_PageWidth();

        int Mils_PageHeight();

        int Mils_MarginLeft();

        int Mils_MarginBottom();

        IntPtr Canvas();
    }

    [ComVisible(true), Guid("6FB6B279-77D7-440F-866D-8ED78A0F6E00"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_EnhancedPrinterSet
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_EnhancedPrinterInfo GetPrinterByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_EnhancedPrinterInfo DefaultPrinter();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DefaultPrinterName();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_EnhancedPrinterInfo VirtualPrinter();

        /// <summary>
        /// PrintQualities returns a TPrintQualityRec by value for an index, not an interface.
        /// </summary>
        TPrintQualityRec PrintQualities(int argIndex);

        /// <summary>
        /// PrinterCount pairs with GetInstalledPrinter(argIndex) to enumerate installed printers.
        /// </summary>
        int PrinterCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_EnhancedPrinterInfo GetInstalledPrinter(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetInitializePrinters();

        void SetInitializePrinters([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
