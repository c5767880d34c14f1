/*
 * Abstracts a spreadsheet workbook behind one disposable interface: creating a workbook blank or
 * from a template, opening and saving it, adding and activating worksheets, reading and writing
 * cells and ranges, drawing and filling ranges, and page setup with page counting, metafile
 * rendering and PDF export.
 */
using System;

namespace Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

/// <summary>
/// Workbook formats that a new workbook can be created in, passed to CreateWorkbook and
/// CreateWorkbookTemplated.
/// </summary>
public enum ExcelFileFormat
{
    Xls,
    Xlsx,
    Xlsm,
    XlsxModern
}

public interface IExcel : IDisposable
{
    void CreateWorkbook(ExcelFileFormat fileFormat);
    void CreateWorkbookTemplated(string templateFileName, ExcelFileFormat fileFormat);
    void OpenWorkbook(string fileName);
    void SaveWorkbook(string fileName);
    string WorkbookFile { get; }

    int AddWorksheet();
    int WorksheetCount { get; }

    void ActivateWorksheet(int index);
    string WorksheetName { get; set; }

    void InsertRows(int rowPosition, int rowNumber);
    void CopyRows(int sourceTop, int sourceBottom, int targetTop, IntRange? suggestedUsedColumnRange);

    bool TryGetCellText(int row, int col, out string validText);

    bool IsFormulaCell(int row, int col);
    void SetCellValue(int row, int col, object value);
    void SetCellLink(int row, int col, string url, string text, string tip);
    void WriteRange(int top, int left, object[,] values);

    /// <summary>
    /// Used rows and columns come back as inclusive IntRange values, so ExcelExtensions.UsedCells
    /// can walk them with foreach.
    /// </summary>
    IntRange UsedRows { get; }
    IntRange UsedColsIn(int row);
    string GetCellAddress(int row, int col);

    void DrawCage(CellRange rect);
    void FillCells(CellRange rect);
    void SetColumnWidth(int col, double widthInches);
    void SetColumnsTitleForNoTemplatedWorkbook();
    void SetMarkupForNoTemplatedWorkbook();

    void ApplyPageSettings(IBomPageOptions settings);
    int GetPageCount(bool firstSheetOnly = false);
    byte[] GetPageAsMetafile(int pageIndex, out long dataSize, bool firstSheetOnly = false);
    void ExportToPdf(string fileName, bool firstSheetOnly = false);
    void AutoFitColumnSize(int col);
}
