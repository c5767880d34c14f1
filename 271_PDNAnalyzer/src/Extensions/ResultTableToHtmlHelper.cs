/*
 * Renders a ResultTable as an HTML table and places it in a report string. Two table templates,
 * differing only in CSS class, hold placeholder tokens. ConvertToHTML picks one by
 * TableTemplateType, can prefix a bold name label, fills in the table id, fills the header through
 * PrepareLine, then cuts out the row template between the content markers and inserts one filled
 * copy per table line. PrepareLine fills the first-column placeholder and repeats the other-column
 * block once per remaining non-null cell. InsertIntoReport writes the table id and the finished
 * HTML into two placeholders of the report.
 */
#region

using System;
using System.Collections.Generic;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable;
using PDNAnalyzer.Helpers;

#endregion

namespace PDNAnalyzer.Extensions
{
    public static class ResultTableToHtmlHelper
    {
        public const string TableNameLabelTemplate = "<left><b> " + TableNameSignature + ":</left></b>" + LinesDividor;

        #region Main HTML Templates

        /// <summary>
        /// The blocks between the *Start and *End tokens are repeat templates: each is cut out and
        /// filled once per column or row, so both tokens must stay around exactly the markup to
        /// repeat.
        /// </summary>
        public const string SorteredTableTemplate =
            "<table id='" + TableIDSignature + "' class='tablesorter'>\r\n" +
            "    <thead>\r\n" +
            "       <th><b>" + HeaderFirstCollumnDataSignature + "</b></th>\r\n" +
            "       " + HeaderOtherCollumnsStart + "       <th><b>" + HeaderOtherCollumnsDataSignature + "</b></th>\r\n" +
            "       " + HeaderOtherCollumnsEnd + "   </thead>\r\n" +
            "   " + ContentStart + "   <tr>\r\n" +
            "       <td><b>" + ContentFirstCollumnDataSignature + "</b></td>\r\n" +
            "       " + ContentOtherCollumnsStart + "       <td>" + ContentOtherCollumnsDataSignature + "</td>\r\n" +
            "       " + ContentOtherCollumnsEnd + "   </tr>\r\n" +
            "   " + ContentEnd + "</table>" + LinesDividor + "\r\n";

        public const string SimpleTableTemplate =
            "<table id='" + TableIDSignature + "' class='simpletable'>\r\n" +
            "    <thead>\r\n" +
            "       <th><b>" + HeaderFirstCollumnDataSignature + "</b></th>\r\n" +
            "       " + HeaderOtherCollumnsStart + "       <th><b>" + HeaderOtherCollumnsDataSignature + "</b></th>\r\n" +
            "       " + HeaderOtherCollumnsEnd + "   </thead>\r\n" +
            "   " + ContentStart + "   <tr>\r\n" +
            "       <td><b>" + ContentFirstCollumnDataSignature + "</b></td>\r\n" +
            "       " + ContentOtherCollumnsStart + "       <td>" + ContentOtherCollumnsDataSignature + "</td>\r\n" +
            "       " + ContentOtherCollumnsEnd + "   </tr>\r\n" +
            "   " + ContentEnd + "</table>" + LinesDividor + "\r\n";

        #region normal HTML table

        /// <summary>
        /// These initializers read only constants, which are fixed at compile time, so the
        /// signature constants may be declared further down.
        /// </summary>
        private static readonly Dictionary<TableTemplateType, string> templates = new Dictionary<TableTemplateType, string>()
        {
            {
                TableTemplateType.Simple,
                SimpleTableTemplate
            },
            {
                TableTemplateType.Sortered,
                SorteredTableTemplate
            }
        };
        #endregion

        #endregion

        private const string LinesDividor = @"<br/>";

        /// <summary>
        /// Every placeholder starts with this prefix and is found by plain string replacement, so
        /// the prefix must be text that never occurs in real table content or markup.
        /// </summary>
        private const string MainSignature = "signature96t0879g09870gj0m_commonTableTemplate_";


        private const string TableIDSignature = MainSignature + "TableID";
        private const string TableNameSignature = MainSignature + "TableName";

        #region headers
        private const string HeaderFirstCollumnDataSignature = MainSignature + "HeaderFirstCollumnData";
        private const string HeaderOtherCollumnsStart = MainSignature + "HeaderOtherCollumnsStart";
        private const string HeaderOtherCollumnsDataSignature = MainSignature + "HeaderOtherCollumnsData";
        private const string HeaderOtherCollumnsEnd = MainSignature + "HeaderOtherCollumnsEnd";
        #endregion

        #region Contents

        private const string ContentStart = MainSignature + "ContentStart";
        private const string ContentEnd = MainSignature + "ContentEnd";

        private const string ContentFirstCollumnDataSignature = MainSignature + "ContentFirstCollumnData";

        private const string ContentOtherCollumnsStart = MainSignature + "ContentOtherCollumnsStart";
        private const string ContentOtherCollumnsDataSignature = MainSignature + "ContentOtherCollumnsData";
        private const string ContentOtherCollumnsEnd = MainSignature + "ContentOtherCollumnsEnd";

        #endregion

        #region Convertation to strings

        private static string ConvertToHTML(this ResultTable table, string tableName, TableTemplateType tableTemplateType)
        {
            // A null table or one without content yields an empty string, so InsertIntoReport
            // clears the placeholder instead of drawing an empty table.
            if (table == null) return "";
            if (!table.HaveContent) return "";
            // The dictionary indexer throws KeyNotFoundException for any TableTemplateType other
            // than Simple and Sortered.
            string htmlTemplate = templates[tableTemplateType];

            if (!string.IsNullOrEmpty(tableName))
            {
                htmlTemplate = TableNameLabelTemplate.Replace(TableNameSignature, tableName) + htmlTemplate;
            }


            htmlTemplate = htmlTemplate.Replace(TableIDSignature, table.TableId); //replace table id

            // Header and content use separate marker names, so this pass expands only the header
            // cells.
            htmlTemplate = PrepareLine(table.Header, htmlTemplate,
                                      HeaderFirstCollumnDataSignature, HeaderOtherCollumnsStart,
                                      HeaderOtherCollumnsDataSignature, HeaderOtherCollumnsEnd);

            int templatePos;
            // templatePos receives the position where the row block sat; the filled rows are
            // inserted there later.
            string template = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlTemplate, ContentStart, ContentEnd, out templatePos, false);

            // The extracted text still carries its start and end tokens, which are stripped so
            // they don't appear in every row.
            template = template.Replace(ContentStart, ""); //replace start and end to "" (part of others data)
            template = template.Replace(ContentEnd, "");


            string rowsHtml = "";
            // Rows are concatenated in table.Lines order; an empty Lines leaves a table with only
            // its header.
            foreach (var line in table.Lines)
            {
                rowsHtml += PrepareLine(line, template,
                                           ContentFirstCollumnDataSignature, ContentOtherCollumnsStart,
                                           ContentOtherCollumnsDataSignature, ContentOtherCollumnsEnd);
            }

            htmlTemplate = htmlTemplate.Insert(templatePos, rowsHtml); //insert data to html template 
            return htmlTemplate;
        }

        private static string PrepareLine(Line line, string lineTemplate,
                                     string signatureFirstCollumnData, string signatureOtherCollumnsStart,
                                     string signatureOtherCollumnsData, string signatureOtherCollumnsEnd)
        {
            string htmlLineTemplate = lineTemplate;
            // Cells[0] is read without a check, so every line needs at least one cell; its text is
            // rendered by GetFullTaggedStr with the <br/> divider.
            htmlLineTemplate = htmlLineTemplate.Replace(signatureFirstCollumnData, line.Cells[0].GetFullTaggedStr(LinesDividor, TableFormatingContext.HTML));
            int lineTemplateEnd;
            string customLineTemplate = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlLineTemplate,
                            signatureOtherCollumnsStart, signatureOtherCollumnsEnd, out lineTemplateEnd, false); //extract part of line template
            customLineTemplate = customLineTemplate.Replace(signatureOtherCollumnsStart, ""); //replace start and end to ""
            customLineTemplate = customLineTemplate.Replace(signatureOtherCollumnsEnd, "");
            string customData = "";

            // Columns start at index 1 because the first cell has its own placeholder; null cells
            // are skipped, so such a row gets fewer cells. Example: cells [A, B, null, D] give A
            // as the first column plus two cells, B and D.
            for (int i = 1; i < line.Cells.Count; i++)
            {
                if (line.Cells[i] != null)
                {
                    customData += customLineTemplate.Replace(signatureOtherCollumnsData, line.Cells[i].GetFullTaggedStr(LinesDividor, TableFormatingContext.HTML));
                }
            }
          
            htmlLineTemplate = htmlLineTemplate.Insert(lineTemplateEnd, customData); //insert custom data to line template

            // The value "#ffffff00" counts as no colour; any other code is written as an inline
            // background-color on the row's <tr> tag.
            if (!line.ColorCode.Equals("#ffffff00")) //if tabled hase DataColorCode
            {
                htmlLineTemplate = htmlLineTemplate.Replace("<tr>", "<tr style=\"background-color:" + line.ColorCode + ";\">");
            }
            return htmlLineTemplate;
        }

        private static string ConvertColorToHex(System.Drawing.Color color)
        {
            // Alpha is dropped and digits are upper-case: Color.FromArgb(255, 0, 128) gives
            // "#FF0080".
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        public static void InsertIntoReport(this ResultTable table, ref string report, string tableName, string signatureTableID, string signatureTablePlace, TableTemplateType tableTemplateType)
        {
            // The id placeholder is replaced even for a null table, with an empty string, so the
            // id token is filled in either case.
            ExportReportToHtmlHelper.ReplaceSignature(ref report, signatureTableID, table == null ? "" : table.TableId);
            string htmltable = ConvertToHTML(table, tableName, tableTemplateType);
            // For a null or empty table, this writes an empty string into the place signature.
            ExportReportToHtmlHelper.ReplaceSignature(ref report, signatureTablePlace, htmltable);
        }
        #endregion
    }
}
