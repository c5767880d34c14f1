/*
 * Supplies default behaviour for a print settings repository that backs the print preview dialog
 * and also acts as its unit value converter. Every member is virtual. A few members return fixed
 * neutral answers: an empty title, false flags or a null sheet range, or they do nothing. The rest
 * throw NotImplementedException until a subclass overrides them. A derived repository therefore
 * only has to override the calls its dialog actually makes and inherits the rest.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Common.Dialogs.Common.Infrastructure;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Repositories
{
    /// <summary>
    /// Because the base implements IValueConverter, every derived repository satisfies the view
    /// model's cast from repository to IValueConverter. The conversion methods at the end still
    /// throw unless they are overridden.
    /// </summary>
    public class BasePrintPreviewDialogRepository : IPrintSettingsRepository, IValueConverter
    {
        /// <summary>
        /// Returns an empty title instead of throwing, so a subclass without a title still works.
        /// </summary>
        public virtual string GetPrintSettingsTitle() => string.Empty;
        /// <summary>
        /// The throwing defaults start here, and a subclass that keeps one fails on its first call.
        /// PrintPreviewMockRepository, for example, overrides sections, printers, page count, units
        /// and zoom step, but not the scale or page setters.
        /// </summary>
        public virtual IConfigurableSection[] GetAvailableSections() => throw new NotImplementedException();
        public virtual Printer[] GetInstalledPrinters() => throw new NotImplementedException();
        public virtual Printer GetDefaultPrinter() => throw new NotImplementedException();
        public virtual int GetPagesCount() => throw new NotImplementedException();
        public virtual void RegeneratePages() => throw new NotImplementedException();

        public virtual bool ShowPrinterSettings(Printer printer) => throw new NotImplementedException();

        public virtual void SetPrinterAsDefault(Printer printer) => throw new NotImplementedException();
        public virtual void ApplyPrinterSettings(Printer printer) => throw new NotImplementedException();
        public virtual void AddPrinter() => throw new NotImplementedException();
        public virtual void PrintToFile() => throw new NotImplementedException();

        /// <summary>
        /// Returns the page as a Task of object, so an override may load or render it
        /// asynchronously.
        /// </summary>
        public virtual Task<object> GetPreviewPage(int pageIndex) => throw new NotImplementedException();
        public virtual bool SelectSpecificArea(Window window, AreaToPrintSettings settings) => throw new NotImplementedException();
        public virtual void ToggleUnits() => throw new NotImplementedException();

        /// <summary>
        /// Each Get/Set pair from here down mirrors one value that a settings view model reads
        /// through Get and writes back through Set. ScaleAndPositionSettingsViewModel, for
        /// instance, passes SetScaleMode, SetScale and the offset and centering setters to
        /// SetAndRun when its properties change.
        /// </summary>
        public virtual ScaleMode GetScaleMode() => throw new NotImplementedException();

        public virtual void SetScaleMode(ScaleMode scaleMode) => throw new NotImplementedException();

        public virtual int GetScale() => throw new NotImplementedException();

        public virtual void SetScale(int scale) => throw new NotImplementedException();

        public virtual int GetHorizontalOffset() => throw new NotImplementedException();

        public virtual void SetHorizontalOffset(int horizontalOffset) => throw new NotImplementedException();

        public virtual int GetVerticalOffset() => throw new NotImplementedException();

        public virtual void SetVerticalOffset(int verticalOffset) => throw new NotImplementedException();

        public virtual PageColorSet GetColorSet() => throw new NotImplementedException();

        public virtual void SetColorSet(PageColorSet pageColorSet) => throw new NotImplementedException();

        public virtual string GetPageSize() => throw new NotImplementedException();

        public virtual void SetPageSize(string pageSize) => throw new NotImplementedException();

        public virtual PageOrientation GetOrientation() => throw new NotImplementedException();

        public virtual void SetOrientation(PageOrientation orientation) => throw new NotImplementedException();

        public virtual int GetStartPage() => throw new NotImplementedException();

        public virtual void SetStartPage(int value) => throw new NotImplementedException();

        public virtual int GetStopPage() => throw new NotImplementedException();

        public virtual void SetStopPage(int value) => throw new NotImplementedException();

        public virtual int GetCopies() => throw new NotImplementedException();

        public virtual void SetCopies(int value) => throw new NotImplementedException();

        public virtual PrintRange GetPrintRange() => throw new NotImplementedException();

        public virtual void SetPrintRange(PrintRange value) => throw new NotImplementedException();

        public virtual Printer GetPrinter() => throw new NotImplementedException();

        public virtual void SetPrinter(Printer value) => throw new NotImplementedException();

        public virtual bool GetEntireSheet() => throw new NotImplementedException();

        public virtual void SetEntireSheet(bool value) => throw new NotImplementedException();

        public virtual int GetTopRightPointX() => throw new NotImplementedException();

        public virtual void SetTopRightPointX(int value) => throw new NotImplementedException();

        public virtual int GetTopRightPointY() => throw new NotImplementedException();

        public virtual void SetTopRightPointY(int value) => throw new NotImplementedException();

        public virtual int GetBottomLeftPointX() => throw new NotImplementedException();

        public virtual void SetBottomLeftPointX(int value) => throw new NotImplementedException();

        public virtual int GetBottomLeftPointY() => throw new NotImplementedException();

        public virtual void SetBottomLeftPointY(int value) => throw new NotImplementedException();

        public virtual bool GetCenterByVertical() => throw new NotImplementedException();

        public virtual void SetCenterByVertical(bool value) => throw new NotImplementedException();

        public virtual bool GetCenterByHorizontal() => throw new NotImplementedException();

        public virtual void SetCenterByHorizontal(bool value) => throw new NotImplementedException();

        public virtual void Print() => throw new NotImplementedException();

        public virtual void SaveAllSettings() => throw new NotImplementedException();

        /// <summary>
        /// Restoring settings does nothing by default, so callers can invoke it on any repository
        /// without an override.
        /// </summary>
        public virtual void RestoreSettings()
        {
        }

        /// <summary>
        /// The neutral defaults from here (false, no-op, null) let the dialog ask about optional
        /// features and get "absent" back instead of an exception.
        /// </summary>
        public virtual bool IsOutJobFirstRun() => false;

        public virtual void CopyCurrentPage(int currentPreviewPage)
        {
        }

        public virtual bool CurrentPageSupported() => false;

        /// <summary>
        /// A null Tuple means no sheet range is given, so callers must check for null before
        /// reading Item1 or Item2.
        /// </summary>
        public virtual Tuple<int, int> GetCurrentSheetRange() => null;

        public virtual Units Units => throw new NotImplementedException();

        public virtual bool HasPreview => false;

        public virtual bool IsSaveAsDefaultAvailable { get; } = false;

        public virtual double ZoomStepSize => throw new NotImplementedException();

        public virtual int MinPreviewSize => throw new NotImplementedException();

        public virtual int MaxPreviewSize => throw new NotImplementedException();

        /// <summary>
        /// ShowPrintRegion and ShowGrid are the only settable auto-properties here. They start as
        /// false and keep whatever the dialog assigns.
        /// </summary>
        public virtual bool ShowPrintRegion { get; set; } = false;

        public virtual bool ShowGrid { get; set; } = false;

        public virtual bool IsExportToParametersAvailable => false;

        /// <summary>
        /// Conversions between integer coordinates and millimetres or mils throw by default. A
        /// repository whose converter is used through IValueConverter has to override all four.
        /// </summary>
        public virtual double CoordToMMs(int value) => throw new NotImplementedException();

        public virtual double CoordToMils(int value) => throw new NotImplementedException();

        public virtual int MMsToCoord(double value) => throw new NotImplementedException();

        public virtual int MilsToCoord(double argM) => throw new NotImplementedException();
    }
}
