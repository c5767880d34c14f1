/*
 * Turns any sequence of rows into an HTML report and asks the host to open it. Columns are found
 * by reflection on the item type. The page is built in a string builder with every text
 * HTML-encoded, then written to the temp folder under the report's name. It is opened by posting
 * an open-object command to the workspace manager. The result is false when no client is given or
 * the command is not accepted, but the file is written either way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels
{
    /// <summary>
    /// A panel list's report: an HTML table of its rows (one column per public text, number, flag or
    /// enum property), titled with the document's name, a subtitle and a caption, written to the temp
    /// folder under the report's name and opened through the client's workspace manager.
    /// </summary>
    internal static class ReportExtensions
    {
        public static bool CreateReportFromItems<T>(this IEnumerable<T> items, IClient client, string documentName,
                                                    string subtitle, string reportName, Func<IEnumerable<T>, string> caption)
        {
            // Only readable, non-indexed public instance properties of plain types become columns,
            // in the order reflection returns them. A type with none yields rows without cells.
            PropertyInfo[] columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                              .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsPlain(p.PropertyType))
                                              .ToArray();

            var html = new StringBuilder();
            html.Append("<html><head><title>").Append(Encode(reportName)).Append("</title></head><body>");
            html.Append("<h1>").Append(Encode(documentName)).Append("</h1>");
            if (!string.IsNullOrEmpty(subtitle))
            {
                html.Append("<h2>").Append(Encode(subtitle)).Append("</h2>");
            }

            // When no caption function is given, or it returns null, the report name is used
            // instead. The caption function receives the same items, so they are enumerated once
            // for it and again for the rows.
            html.Append("<h3>").Append(Encode(caption?.Invoke(items) ?? reportName)).Append("</h3><table border=\"1\"><tr>");
            foreach (PropertyInfo column in columns)
            {
                html.Append("<th>").Append(Encode(column.Name)).Append("</th>");
            }

            html.Append("</tr>");
            foreach (T item in items)
            {
                html.Append("<tr>");
                foreach (PropertyInfo column in columns)
                {
                    // A null value becomes an empty cell, because Convert.ToString returns an
                    // empty string for null. Numbers are formatted with the current culture.
                    html.Append("<td>").Append(Encode(Convert.ToString(column.GetValue(item)))).Append("</td>");
                }

                html.Append("</tr>");
            }

            html.Append("</table></body></html>");

            // A report with the same name overwrites the earlier file.
            string fileName = Path.Combine(Path.GetTempPath(), reportName + ".html");
            File.WriteAllText(fileName, html.ToString());

            string parameters = "Filename=" + fileName;
            // The client is checked only for null; the command itself is posted through Utils.
            return client != null && Utils.MessageRouterPostCommandToModule("WorkspaceManager:OpenObject", ref parameters, null);
        }

        private static bool IsPlain(Type type)
        {
            // A nullable type is judged by its underlying type, so int? counts as plain while a
            // struct such as DateTime does not.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        private static string Encode(string text) => WebUtility.HtmlEncode(text ?? string.Empty);
    }
}
