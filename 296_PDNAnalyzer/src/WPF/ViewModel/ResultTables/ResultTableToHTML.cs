/*
 * Turns a ResultTable into an HTML table by filling a template whose placeholders are long marker
 * strings, then splices the result into a report string. ConvertToHTML picks a template by
 * TemplateType, optionally prepends a name label, sets the table ID and fills the header row with
 * PrepareLine. It then cuts the row section out from between the content markers, fills one copy
 * per table line with PrepareLine and inserts the joined rows where the section was. PrepareLine
 * works the same way one level down: the first cell fills a fixed slot and the remaining cells
 * repeat a cell section.
 */
using PDNAnalyzer.Source_Code.Report;
using System;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public static class ResultTableToHTML
    {
        /// <summary>
        /// Selects the template; the two templates differ only in the table's CSS class,
        /// simpletable or tablesorter.
        /// </summary>
        public enum TemplateType 
        {
            Simple,
            Sortered,
        }

        /// <summary>
        /// Template markup for each TemplateType. Each marker must appear exactly as the Signature
        /// constants below spell it, because filling is plain string replacement. The Start/End
        /// marker pairs bound the sections that are repeated per row and per cell.
        /// </summary>
        static System.Collections.Generic.Dictionary<TemplateType, string> templates = new System.Collections.Generic.Dictionary<TemplateType, string>
        {
            {
                TemplateType.Simple,
                "<table id='signature96t0879g09870gj0m_commonTableTemplate_TableID' class='simpletable'>\r\n" +
                "    <thead>\r\n" +
                "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderFirstCollumnData</b></th>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsStart" +
                "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsData</b></th>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsEnd" +
                "   </thead>\r\n" +
                "   signature96t0879g09870gj0m_commonTableTemplate_ContentStart" +
                "   <tr>\r\n" +
                "       <td><b>signature96t0879g09870gj0m_commonTableTemplate_ContentFirstCollumnData</b></td>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsStart" +
                "       <td>signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsData</td>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsEnd" +
                "   </tr>\r\n" +
                "   signature96t0879g09870gj0m_commonTableTemplate_ContentEnd" +
                "</table><br/>\r\n"
            },
            {
                TemplateType.Sortered,
                "<table id='signature96t0879g09870gj0m_commonTableTemplate_TableID' class='tablesorter'>\r\n" +
                "    <thead>\r\n" +
                "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderFirstCollumnData</b></th>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsStart" +
                "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsData</b></th>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsEnd" +
                "   </thead>\r\n" +
                "   signature96t0879g09870gj0m_commonTableTemplate_ContentStart" +
                "   <tr>\r\n" +
                "       <td><b>signature96t0879g09870gj0m_commonTableTemplate_ContentFirstCollumnData</b></td>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsStart" +
                "       <td>signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsData</td>\r\n" +
                "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsEnd" +
                "   </tr>\r\n" +
                "   signature96t0879g09870gj0m_commonTableTemplate_ContentEnd" +
                "</table><br/>\r\n"
            },
        };
        /// <summary>
        /// Label placed above the table when a name is given; its TableName marker is replaced with
        /// that name.
        /// </summary>
        public const string TableNameLabelTemplate = "<left><b> signature96t0879g09870gj0m_commonTableTemplate_TableName:</left></b><br/>";

        /// <summary>
        /// Same markup as the Sortered entry of the templates dictionary; ConvertToHTML reads the
        /// dictionary, so edits to this constant do not change its output.
        /// </summary>
        public const string SorteredTableTemplate =
            "<table id='signature96t0879g09870gj0m_commonTableTemplate_TableID' class='tablesorter'>\r\n" +
            "    <thead>\r\n" +
            "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderFirstCollumnData</b></th>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsStart" +
            "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsData</b></th>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsEnd" +
            "   </thead>\r\n" +
            "   signature96t0879g09870gj0m_commonTableTemplate_ContentStart" +
            "   <tr>\r\n" +
            "       <td><b>signature96t0879g09870gj0m_commonTableTemplate_ContentFirstCollumnData</b></td>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsStart" +
            "       <td>signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsData</td>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsEnd" +
            "   </tr>\r\n" +
            "   signature96t0879g09870gj0m_commonTableTemplate_ContentEnd" +
            "</table><br/>\r\n";

        /// <summary>
        /// Same markup as the Simple entry of the templates dictionary, kept as a separate string.
        /// </summary>
        public const string SimpleTableTemplate =
            "<table id='signature96t0879g09870gj0m_commonTableTemplate_TableID' class='simpletable'>\r\n" +
            "    <thead>\r\n" +
            "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderFirstCollumnData</b></th>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsStart" +
            "       <th><b>signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsData</b></th>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_HeaderOtherCollumnsEnd" +
            "   </thead>\r\n" +
            "   signature96t0879g09870gj0m_commonTableTemplate_ContentStart" +
            "   <tr>\r\n" +
            "       <td><b>signature96t0879g09870gj0m_commonTableTemplate_ContentFirstCollumnData</b></td>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsStart" +
            "       <td>signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsData</td>\r\n" +
            "       signature96t0879g09870gj0m_commonTableTemplate_ContentOtherCollumnsEnd" +
            "   </tr>\r\n" +
            "   signature96t0879g09870gj0m_commonTableTemplate_ContentEnd" +
            "</table><br/>\r\n";

        /// <summary>
        /// Passed with the HTML formatting context to GetFullTaggedStr for every header and content
        /// cell.
        /// </summary>
        private const string LinesDividor = "<br/>";

        /// <summary>
        /// Every marker is this prefix plus a role name. The template literals repeat the full
        /// text, so changing the prefix here requires changing them too.
        /// </summary>
        private const string SignatureCommonPrefix = "signature96t0879g09870gj0m_commonTableTemplate_";
        private const string SignatureTableID = SignatureCommonPrefix + "TableID";
        private const string SignatureTableName = SignatureCommonPrefix + "TableName";
        private const string SignatureHeaderFirstCollumnData = SignatureCommonPrefix + "HeaderFirstCollumnData";
        private const string SignatureHeaderOtherCollumnsStart = SignatureCommonPrefix + "HeaderOtherCollumnsStart";
        private const string SignatureHeaderOtherCollumnsData = SignatureCommonPrefix + "HeaderOtherCollumnsData";
        private const string SignatureHeaderOtherCollumnsEnd = SignatureCommonPrefix + "HeaderOtherCollumnsEnd";

        private const string SignatureContentStart = SignatureCommonPrefix + "ContentStart";
        private const string SignatureContentEnd = SignatureCommonPrefix + "ContentEnd";
        private const string SignatureContentFirstCollumnData = SignatureCommonPrefix + "ContentFirstCollumnData";
        private const string SignatureContentOtherCollumnsStart = SignatureCommonPrefix + "ContentOtherCollumnsStart";
        private const string SignatureContentOtherCollumnsData = SignatureCommonPrefix + "ContentOtherCollumnsData";
        private const string SignatureContentOtherCollumnsEnd = SignatureCommonPrefix + "ContentOtherCollumnsEnd";

        /// <summary>
        /// If in table there are String.Empty and Null values, they would be skipped.
        /// </summary>
        private static string ConvertToHTML(this ResultTable table, string tableName, TemplateType templateType) 
        {
            // Null tables and tables without content produce an empty string, so InsertIntoReport
            // replaces the placement marker with nothing.
            if (table == null)
            {
                return "";
            }

            if (!table.HaveContent)
            {
                return "";
            }

            // The dictionary string itself is never altered; each Replace below returns a new
            // string.
            string html = templates[templateType];

            // The label is prepended before any other replacement, so it sits directly above the
            // table markup.
            if (!string.IsNullOrEmpty(tableName))
            {
                html = TableNameLabelTemplate.Replace(SignatureTableName, tableName) + html;
            }

            html = html.Replace(SignatureTableID, table.TableID);

            // The header is filled while the content markers are still in place. The header and
            // content markers differ, so this step leaves the row section untouched.
            html = PrepareLine(table.Header, html, SignatureHeaderFirstCollumnData, SignatureHeaderOtherCollumnsStart, SignatureHeaderOtherCollumnsData, SignatureHeaderOtherCollumnsEnd);

            int replaceWithContentIndex;
            // html is passed by reference, letting ExtractSignedPart update it. The returned text
            // serves as the row template, and replaceWithContentIndex records where the filled
            // rows are inserted back. Any Start/End marker text left in that template is then
            // removed so it is not repeated in every row.
            string tableContentLineTemplate = ReportUtils.ExtractSignedPart(ref html,
                SignatureContentStart,
                SignatureContentEnd,
                out replaceWithContentIndex);
            tableContentLineTemplate = tableContentLineTemplate.Replace(SignatureContentStart, "");
            tableContentLineTemplate = tableContentLineTemplate.Replace(SignatureContentEnd, "");

            string tableContent = "";
            // Each table line fills the same row template independently; for example, three lines
            // produce three <tr> blocks concatenated in table order.
            foreach (ResultTable.Line line in table.Lines)
            {
                 tableContent += PrepareLine(line, tableContentLineTemplate, SignatureContentFirstCollumnData, SignatureContentOtherCollumnsStart, SignatureContentOtherCollumnsData, SignatureContentOtherCollumnsEnd);
            }
            // All rows go back in one insert at the recorded index; an empty Lines collection
            // inserts nothing and leaves only the header.
            html = html.Insert(replaceWithContentIndex, tableContent);
            return html;
        }

        /// <summary>
        /// Fills one row template with a line's cells. Cells[0] is read unconditionally, so a line
        /// needs at least one cell, and cells 1 and up each get a copy of the cell section. For
        /// cells [Net, 1.2 V, 3 A], the first slot gets Net and two copies of the cell section get
        /// 1.2 V and 3 A, joined in order.
        /// </summary>
        private static string PrepareLine(ResultTable.Line line, string lineTemplate,
            string signatureFirstCollumnData,
            string signatureOtherCollumnsStart,
            string signatureOtherCollumnsData,
            string signatureOtherCollumnsEnd)
        {
            // The caller passes the same template for every line; Replace returns new strings, so
            // that shared template is never altered.
            string lineTemplateCopy = lineTemplate;
            lineTemplateCopy = lineTemplateCopy.Replace(signatureFirstCollumnData, line.Cells[0].GetFullTaggedStr(LinesDividor, ResultTable.FormatingContext.HTML));

            int replaceWithCellsIndex;
            // Cuts the repeating cell section out of this row, with replaceWithCellsIndex marking
            // where the filled cells are inserted back.
            string lineCellTemplate = ReportUtils.ExtractSignedPart(ref lineTemplateCopy,
                signatureOtherCollumnsStart,
                signatureOtherCollumnsEnd,
                out replaceWithCellsIndex);
            // Marker text is stripped from the cell template so each copied cell carries only its
            // markup.
            lineCellTemplate = lineCellTemplate.Replace(signatureOtherCollumnsStart, "");
            lineCellTemplate = lineCellTemplate.Replace(signatureOtherCollumnsEnd, "");

            string lineCellsJoined = "";
            // Starts at 1 because cell 0 has already filled the first-column slot; a one-cell line
            // inserts an empty string.
            for (int collumnIndex = 1; collumnIndex < line.Cells.Count; collumnIndex++)
            {
                lineCellsJoined += lineCellTemplate.Replace(signatureOtherCollumnsData, line.Cells[collumnIndex].GetFullTaggedStr(LinesDividor, ResultTable.FormatingContext.HTML));
            }
            lineTemplateCopy = lineTemplateCopy.Insert(replaceWithCellsIndex, lineCellsJoined);
            return lineTemplateCopy;
        }

        /// <summary>
        /// Fills two markers in an existing report. signatureTableID becomes the table's ID, and
        /// signatureTablePlace becomes the table HTML, or empty text when the table has no content.
        /// The report is updated through ref.
        /// </summary>
        public static void InsertIntoReport(this ResultTable table, ref string report, string tableName, string signatureTableID, string signatureTablePlace, TemplateType templateType) 
        {
            ReportUtils.ReplaceSignature(ref report, signatureTableID, table.TableID);
            string html = table.ConvertToHTML(tableName, templateType);
            ReportUtils.ReplaceSignature(ref report, signatureTablePlace, html);
        }
    }
}
