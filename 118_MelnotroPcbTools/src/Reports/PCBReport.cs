/*
 * Builds a PCB report by forwarding every call to one designer-report object that the data-model
 * entry point creates from a title and file name. The class keeps no state of its own besides that
 * object and adds no checks or buffering. Any nesting or pairing the underlying report expects,
 * such as Start and End calls or calling WriteToFile last, must therefore be kept by the caller.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using RT_ClientServerInterface;
using RT_PCB;
using RT_Report;
using RT_Report_intf;
using IReportOutputOptions = RT_Report_intf.IReportOutputOptions;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.Tools.Reports;

/// <summary>
/// All commands are just passed throught to the IPCB_DesignerReport CommandBased interface.
/// </summary>
class PCBReport {
    /// <summary>
    /// The single report object shared by all methods; it is set once in the constructor and never
    /// replaced.
    /// </summary>
    private readonly DatamodelCompatibility_intf.IPCB_DesignerReport reportIntf;

    public PCBReport(string title, string fileName) {
        // The report is created through the entry point's tools, so a PCBReport is only usable
        // once that entry point is available.
        reportIntf = Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetTools().CreateReport(title, fileName);
    }

    /// <summary>
    /// An empty style string is the default and is passed on unchanged rather than being treated as
    /// null.
    /// </summary>
    public void StartCell(string argHtmlStyle = "") {
        reportIntf.StartCell(argHtmlStyle);
    }

    public void StartColumnHeader(TColumnDataType argColumnDataType = TColumnDataType.eTextCol) {
        reportIntf.StartColumnHeader(argColumnDataType);
    }

    public void StartColumns(bool argUseTitle = false) {
        reportIntf.StartColumns(argUseTitle);
    }

    public void StartReport(TUnit argDefaultUnits) {
        reportIntf.StartReport(argDefaultUnits);
    }

    public void StartRow(string argHtmlStyle = "") {
        reportIntf.StartRow(argHtmlStyle);
    }

    public void StartTable(string argTitle, TTableOptions argTableOptions) {
        reportIntf.StartTable(argTitle, argTableOptions);
    }

    /// <summary>
    /// Column headings are typed as object and handed through untouched, so their shape is whatever
    /// the underlying report accepts.
    /// </summary>
    public void StartTable(string argTitle, object argColumnHeadings, TTableOptions argTableOptions) {
        reportIntf.StartTable(argTitle, argColumnHeadings, argTableOptions);
    }

    /// <summary>
    /// Headings and column types are both passed as plain objects, with no conversion or length
    /// check here.
    /// </summary>
    public void StartTableFromStringList(string argTitle, object argColumnHeadings, object argColumnTypes, TTableOptions argTableOptions) {
        reportIntf.StartTableFromStringList(argTitle, argColumnHeadings, argColumnTypes, argTableOptions);
    }

    /// <summary>
    /// The In and MarshalAs attributes describe COM string marshaling and do not alter the string
    /// for a managed caller.
    /// </summary>
    public void StartSection([In][MarshalAs(UnmanagedType.BStr)] string argSectionName) {
        reportIntf.StartSection(argSectionName);
    }

    public void WriteCallBackText(string argStr, [In][MarshalAs(UnmanagedType.BStr)] string argProcess, string argParameters, IServerDocumentView argView) {
        reportIntf.WriteCallBackText(argStr, argProcess, argParameters, argView);
    }

    public void WriteCell(string argStr, string argHtmlStyle = "") {
        reportIntf.WriteCell(argStr, argHtmlStyle);
    }

    public void WriteCoordinate(int argCoord) {
        reportIntf.WriteCoordinate(argCoord);
    }

    public void WriteFrontMatter(string argName, string argValue) {
        reportIntf.WriteFrontMatter(argName, argValue);
    }

    public void WriteHeading(string argStr) {
        reportIntf.WriteHeading(argStr);
    }
    
    public void WriteJumpToPrimitiveText(string argStr, Primitive argPrimitive, IServerDocumentView argView) {
        // This is the one method that converts an argument: it unwraps the Primitive wrapper to
        // its Implementation, so a null primitive throws here before the report is reached.
        reportIntf.WriteJumpToPrimitiveText(argStr, argPrimitive.Implementation, argView);
    }

    public void WriteLine([In][MarshalAs(UnmanagedType.BStr)] string argStr) {
        reportIntf.WriteLine(argStr);
    }

    public void WriteRow(object[] argValues) {
        reportIntf.WriteRow(argValues);
    }

    /// <summary>
    /// The value and style arrays are forwarded as given, so any pairing between their lengths is
    /// left to the underlying report.
    /// </summary>
    public void WriteRow(object[] argValues, string[] argHtmlStyles) {
        reportIntf.WriteRow(argValues, argHtmlStyles);
    }

    public void WriteSectionHeading(string argStr) {
        reportIntf.WriteSectionHeading(argStr);
    }

    public void WriteUnits() {
        reportIntf.WriteUnits();
    }

    public void WriteContents() {
        reportIntf.WriteContents();
    }

    public void WriteSpace() {
        reportIntf.WriteSpace();
    }

    public string WriteToFile(string argGeneratingDocumentFilename, IReportOutputOptions argReportOutputOptions) {
        // Returns whatever string the underlying report produces, unchanged.
        return reportIntf.WriteToFile(argGeneratingDocumentFilename, argReportOutputOptions);
    }

    public void WriteText([In][MarshalAs(UnmanagedType.BStr)] string argStr, bool argPreserveLines = false) {
        reportIntf.WriteText(argStr, argPreserveLines);
    }

    public void EndCell() {
        reportIntf.EndCell();
    }

    public void EndColumnHeader() {
        reportIntf.EndColumnHeader();
    }

    public void EndColumns() {
        reportIntf.EndColumns();
    }

    public void EndTable() {
        reportIntf.EndTable();
    }

    public void EndReport() {
        reportIntf.EndReport();
    }

    public void EndRow() {
        reportIntf.EndRow();
    }

    public void EndSection() {
        reportIntf.EndSection();
    }

    /// <summary>
    /// Like the other Start calls, this only forwards and does not track whether a matching
    /// EndSubColumns follows.
    /// </summary>
    public void StartSubColumns() {
        reportIntf.StartSubColumns();
    }
    public void EndSubColumns() {
        reportIntf.EndSubColumns();
    }
}
