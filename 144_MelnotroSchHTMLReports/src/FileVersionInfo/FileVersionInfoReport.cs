/*
 * Renders compatibility entries as an HTML report body on top of HtmlReportBase.
 * AddCompatibilityData puts each entry into a forward or backward list and merges its file paths
 * into a set for that direction. AddBody then writes one section for each direction that has
 * files. Each section holds a header table with date, time, project path and sorted file links,
 * then the warnings ordered by release version, then a closing note. All entries must be added
 * before the body is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Melnotro.Dxp.Classes;
using Melnotro.Sch.Interfaces.Lib.Plotters.HtmlPlotter;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public class FileVersionInfoReport : HtmlReportBase
    {
        /// <summary>
        /// Label for the file-list row of the header table, written into the HTML as given.
        /// </summary>
        private readonly string documentsDescription;
        private readonly HashSet<string> backwardCompatibilityFileNames = new HashSet<string>();
        private readonly HashSet<string> forwardCompatibilityFileNames = new HashSet<string>();
        private readonly List<CompatibilityData> backwardCompatibility = new List<CompatibilityData>();
        private readonly List<CompatibilityData> forwardCompatibility = new List<CompatibilityData>();

        public FileVersionInfoReport(string documentsDescription)
        {
            this.documentsDescription = documentsDescription;
        }

        /// <summary>
        /// Entries whose type is neither of the two named values are ignored.
        /// </summary>
        public void AddCompatibilityData(CompatibilityData compatibilityData, IEnumerable<string> files)
        {
            if (compatibilityData.CompatibilityType == CompatibilityType.BackwardCompatibility)
            {
                AddCompatibilityDataInternal(files, compatibilityData, backwardCompatibility, backwardCompatibilityFileNames);
            }
            else if (compatibilityData.CompatibilityType == CompatibilityType.ForwardCompatibility)
            {
                AddCompatibilityDataInternal(files, compatibilityData, forwardCompatibility, forwardCompatibilityFileNames);
            }
        }

        /// <summary>
        /// Paths go into a set, so a file shared by several entries is listed once in its section,
        /// while every entry is kept in the list.
        /// </summary>
        private void AddCompatibilityDataInternal(IEnumerable<string> files, CompatibilityData compatibilityData, List<CompatibilityData> compatibility, HashSet<string> fileNames)
        {
            foreach (var file in files)
            {
                fileNames.Add(file);
            }

            compatibility.Add(compatibilityData);
        }

        /// <summary>
        /// The forward section comes first, under the previous-format heading. A section is written
        /// only when its file set is non-empty, and the spacer only when both are.
        /// </summary>
        protected override void AddBody()
        {
            if (forwardCompatibilityFileNames.Count > 0)
            {
                AddBodyInt(true, forwardCompatibilityFileNames, forwardCompatibility);
            }

            if (forwardCompatibilityFileNames.Count > 0 && backwardCompatibilityFileNames.Count > 0)
            {
                WriteString("<br><br><br>");
            }

            if (backwardCompatibilityFileNames.Count > 0)
            {
                AddBodyInt(false, backwardCompatibilityFileNames, backwardCompatibility);
            }
        }

        /// <summary>
        /// fileInOldVersion picks the heading and the closing note; the date and time cells read
        /// the clock separately as they are written.
        /// </summary>
        private void AddBodyInt(bool fileInOldVersion, HashSet<string> fileNames, List<CompatibilityData> compatibilities)
        {
            if (fileInOldVersion)
            {
                WriteString("    <h1>File in Previous Format</h1>");
            }
            else
            {
                WriteString("    <h1>File in Newer Format</h1>");
            }

            WriteString("    <table class=\"front_matter\">");
            WriteString("      <tr class=\"front_matter\">");
            WriteString("        <td class=\"front_matter_column1\">Date</td>");
            WriteString("        <td class=\"front_matter_column2\">:</td>");
            WriteString("        <td class=\"front_matter_column3\">" + DateTime.Now.ToShortDateString() + "</td>");
            WriteString("      </tr>");
            WriteString("      <tr class=\"front_matter\">");
            WriteString("        <td class=\"front_matter_column1\">Time</td>");
            WriteString("        <td class=\"front_matter_column2\">:</td>");
            WriteString("        <td class=\"front_matter_column3\">" + DateTime.Now.ToLongTimeString() + "</td>");
            WriteString("      </tr>");
            WriteString("      <tr class=\"front_matter\">");
            WriteString("        <td class=\"front_matter_column1\">Project name</td>");
            WriteString("        <td class=\"front_matter_column2\">:</td>");
            WriteString("        <td class=\"front_matter_column3\">" + WebUtility.HtmlEncode(ProjectPath) + "</td>");
            WriteString("      </tr>");
            WriteString("      <tr class=\"front_matter\">");
            WriteString("        <td class=\"front_matter_column1\">" + documentsDescription + "</td>");
            WriteString("        <td class=\"front_matter_column2\">:</td>");
            WriteString("        <td class=\"front_matter_column3\">");
            // str is empty for the first link and ", " afterwards, so files a and b come out as
            // "a, b".
            var str = string.Empty;
            // Sorted by full path with the default string comparer.
            foreach (var file in fileNames.OrderBy(f => f))
            {
                // A "constraint manager" entry, in any letter case, is not a file path; it links
                // to the schematic constraints manager of the current project.
                if (string.Equals(file, "constraint manager", StringComparison.OrdinalIgnoreCase))
                {
                    WriteString($"{str}<a href=\"dxpprocess://ConstraintsManager2:OpenSchConstraintsManager?ProjectFullPath={WebUtility.HtmlEncode(ProjectPath)}|Kind=CstrSch\" class=\"file\"><acronym title=\"Constraint Manager\">Constraint Manager</acronym></a>");
                }
                else
                {
                    // The link uses the full path, while the visible text and tooltip show only
                    // the file name.
                    var fileName = WebUtility.HtmlEncode(Path.GetFileName(file));
                    WriteString($"{str}<a href=\"file://{WebUtility.HtmlEncode(file)}\" class=\"file\"><acronym title=\"{fileName}\">{fileName}</acronym></a>");
                }

                if (string.IsNullOrEmpty(str))
                {
                    str = ", ";
                }
            }

            WriteString("        </td>");
            WriteString("      </tr>");
            WriteString("    </table>");
            WriteString("    <br>");
            WriteString("    <table>");
            WriteString("      <tr>");
            WriteString("        <th style=\"text-align : left\" colspan=\"1\" class=\"\">Version</th>");
            WriteString("        <th style=\"text-align : left\" colspan=\"1\" class=\"\">Warning</th>");
            WriteString("      </tr>");

            // Rows are ordered by ReleaseVersion with AlphaNumericComparator under the current
            // culture.
            var orderedCompatibilities = compatibilities.OrderBy(c => c.ReleaseVersion, new AlphaNumericComparator(StringComparison.CurrentCulture, false));

            foreach (var compatibility in orderedCompatibilities)
            {
                WriteString("      <tr class=\"onmouseout_even\" onmouseover=\"className = 'onmouseover_even'\" onmouseout=\"className = 'onmouseout_even'\">");
                // Version and message are HTML-encoded before being written into the cells.
                WriteString("        <td class=\"column1\">" + WebUtility.HtmlEncode(compatibility.ReleaseVersion) + "</td>");
                WriteString("        <td class=\"column2\"><b>CAUTION</b> - " + WebUtility.HtmlEncode(compatibility.Message) + "</td>");
                WriteString("      </tr>");
            }
            
            WriteString("    </table>");
            WriteString("    <br><hr>");
            // The closing note is chosen by the same flag as the heading.
            if (fileInOldVersion)
            {
                WriteString("    <p>This file was generated by <b>an earlier</b> version of Melnotro Designer.</p>");
            }
            else
            {
                WriteString("    <p>These files were generated in <b>a later version</b> of Melnotro Designer. Be aware that some data may have been added through functionality not available in your current version and will therefore not be available to you.</p>");
            }

            WriteString("    <br>");
        }
    }
}
