/*
 * The dialog reads and writes every print setting through this contract, one getter and setter
 * pair per setting, so the dialog does not depend on where settings are stored. It also covers the
 * printer actions (settings, default, add, print to file), the page preview and printing, and
 * saving or restoring all settings. Start and stop pages, copies and the print range make up the
 * printer block. The scale mode, scale, offsets and centring flags make up the scale and position
 * block. The four corner coordinates and the entire-sheet flag describe the area to print.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// What the print preview dialog reads and writes through its document's print settings: the
    /// sections, printers, page, scale, area and range settings, the preview pages and printing.
    /// </summary>
    public interface IPrintSettingsRepository
    {
        string GetPrintSettingsTitle();

        IConfigurableSection[] GetAvailableSections();

        Printer[] GetInstalledPrinters();

        Printer GetDefaultPrinter();

        /// <summary>
        /// GetPagesCount bounds the pageIndex passed to GetPreviewPage.
        /// </summary>
        int GetPagesCount();

        /// <summary>
        /// Regenerates the document's pages for the current settings.
        /// </summary>
        void RegeneratePages();

        bool ShowPrinterSettings(Printer printer);

        void SetPrinterAsDefault(Printer printer);

        void ApplyPrinterSettings(Printer printer);

        void AddPrinter();

        void PrintToFile();

        /// <summary>
        /// Returns the preview of one page asynchronously, as an untyped object.
        /// </summary>
        Task<object> GetPreviewPage(int pageIndex);

        /// <summary>
        /// Gets the window and the area settings, and answers with a bool.
        /// </summary>
        bool SelectSpecificArea(Window window, AreaToPrintSettings settings);

        void ToggleUnits();

        ScaleMode GetScaleMode();

        void SetScaleMode(ScaleMode scaleMode);

        int GetScale();

        void SetScale(int scale);

        int GetHorizontalOffset();

        void SetHorizontalOffset(int horizontalOffset);

        int GetVerticalOffset();

        void SetVerticalOffset(int verticalOffset);

        PageColorSet GetColorSet();

        void SetColorSet(PageColorSet pageColorSet);

        string GetPageSize();

        void SetPageSize(string pageSize);

        PageOrientation GetOrientation();

        void SetOrientation(PageOrientation orientation);

        int GetStartPage();

        void SetStartPage(int value);

        int GetStopPage();

        void SetStopPage(int value);

        int GetCopies();

        void SetCopies(int value);

        PrintRange GetPrintRange();

        void SetPrintRange(PrintRange value);

        Printer GetPrinter();

        void SetPrinter(Printer value);

        bool GetEntireSheet();

        void SetEntireSheet(bool value);

        /// <summary>
        /// The area's corners are given as integer X and Y pairs.
        /// </summary>
        int GetTopRightPointX();

        void SetTopRightPointX(int value);

        int GetTopRightPointY();

        void SetTopRightPointY(int value);

        int GetBottomLeftPointX();

        void SetBottomLeftPointX(int value);

        int GetBottomLeftPointY();

        void SetBottomLeftPointY(int value);

        bool GetCenterByVertical();

        void SetCenterByVertical(bool value);

        bool GetCenterByHorizontal();

        void SetCenterByHorizontal(bool value);

        void Print();

        /// <summary>
        /// SaveAllSettings writes the current settings and RestoreSettings reads them back.
        /// </summary>
        void SaveAllSettings();

        void RestoreSettings();

        bool IsOutJobFirstRun();

        void CopyCurrentPage(int currentPreviewPage);

        bool CurrentPageSupported();

        /// <summary>
        /// The current sheet's range as a pair of integers.
        /// </summary>
        Tuple<int, int> GetCurrentSheetRange();

        Units Units { get; }

        bool HasPreview { get; }

        bool IsSaveAsDefaultAvailable { get; }

        /// <summary>
        /// The zoom step and the minimum and maximum preview sizes bound how far the preview can be
        /// zoomed.
        /// </summary>
        double ZoomStepSize { get; }

        int MinPreviewSize { get; }

        int MaxPreviewSize { get; }

        /// <summary>
        /// Whether the print region and the grid are drawn can be read and switched.
        /// </summary>
        bool ShowPrintRegion { get; set; }

        bool ShowGrid { get; set; }

        bool IsExportToParametersAvailable { get; }
    }
}
