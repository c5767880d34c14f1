using Melnotro.BOM.Common;
using Melnotro.BOM.Contracts;
using Melnotro.BOM.Schema;
using Melnotro.BOM.ViolationsReport.DataModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Xsl;

namespace Melnotro.BOM.ViolationsReport
{
    using BomIssueLevel = Melnotro.BOM.Validation.IssueLevel;

    /// <summary>
    /// Turns the issues of one BOM document into an HTML report, using an intermediate XML file and
    /// an XSL template. It also posts the same issues to the Messages view.
    /// </summary>
    public class BomViolationsReportGenerator
    {
        /// <summary>
        /// The manager supplies the issues and the document file name. That name is used in the
        /// report, the cross-probe parameters and every message.
        /// </summary>
        public BomViolationsReportGenerator(IBomManager bomManager)
        {
            BomManager = bomManager;
        }

        // the interface to the BOM document whose issues are reported
        IBomManager BomManager { get; }

        /// <summary>
        /// Write the generated BOM Violations Report's HTML content
        /// to the given export file.
        /// </summary>
        public void GenerateReport(string htmlFilePath)
        {
            // get path to HTML and CSS templates in the _Templates folder
            string templatesPath = DXP.GlobalVars.ClientApi.SpecialFolder_DesignTemplates();

            // get data for HTML XSL template from the BOM issues
            BomViolationsReport report = PrepareReportData(templatesPath);

            // write it to file
            GenerateHtmlReport(report, htmlFilePath, templatesPath);
        }

        /// <summary>
        /// Write the HTML file for the given violations report.
        /// </summary>
        void GenerateHtmlReport(BomViolationsReport report, string htmlFilePath, string templatesPath)
        {
            // create path for export file if it does not exist
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(htmlFilePath)));

            // write generated HTML-XSL data to XML
            string xmlFile = Path.ChangeExtension(htmlFilePath, ".xml");

            // convert data model into xml format
            DataContractSerializer serializer = new(typeof(BomViolationsReport));
            // The XML file sits beside the HTML file with the same name and an .xml extension. A
            // file already at that path is overwritten here and deleted after the transform.
            using (XmlWriter xmlWriter = XmlWriter.Create(xmlFile, new XmlWriterSettings()
            {
                Encoding = System.Text.Encoding.UTF8
            }))
            {
                // Element names come from the DataContract names with an empty namespace, so the
                // XSL template matches them without namespace prefixes. Renaming a DataMember
                // changes the XML the template reads.
                serializer.WriteObject(xmlWriter, report);
            }

            // read the XSL template and convert to HTML using the XSL Transform engine
            string xslFilePath = Path.Combine(templatesPath, "BOMViolationsReportHTML.xsl");
            var xslt = new XslCompiledTransform();
            // A missing or invalid template throws here, before the HTML file is created.
            xslt.Load(xslFilePath);
            using (XmlReader xmlReader = XmlReader.Create(xmlFile))
            {
                using (XmlWriter htmlWriter = XmlWriter.Create(htmlFilePath, new XmlWriterSettings()
                {
                    Encoding = System.Text.Encoding.UTF8,
                    Indent = true                        // make the html output readable
                }))
                {
                    // The doctype is written before the transform so that it comes before the root
                    // element the template emits.
                    htmlWriter.WriteDocType("html", null, null, null);
                    // write the html content
                    xslt.Transform(xmlReader, htmlWriter);
                }
            }

            // delete the XML file
            File.Delete(xmlFile);

        }

        /// <summary>
        /// Collects BOM violation data to drive the HTML-XSL conversion.
        /// Violations are grouped by level and description, highest level first.
        /// </summary>
        BomViolationsReport PrepareReportData(string templatesPath)
        {
            // ensure issues are available for the report
            if (!BomManager.IssuesAvailable())
            {
                // No file or folder is written in this case, because report data is prepared
                // before any output is created.
                throw new BomException("Issues not supported for report");
            }

            // Start high precision timer when preparing report data
            Stopwatch stopWatch = Stopwatch.StartNew();

            // Filter, group, and sort all violations by level and description.
            var sortedIssues = BomManager
                .GetIssues()
                .All
                .Where(x => x.Level != BomIssueLevel.None && x.Level != BomIssueLevel.Info)
                .GroupBy(x => (x.Level, x.Description))
                .OrderByDescending(x => x.Key.Level)
                .ThenBy(x => x.Key.Description);

            // command executed when a violation or designator is cross-probed
            const string cmdName = "ActiveBOM:CrossProbeWithDesignators";

            // Primary parameter stays the same for all issues
            IParameterList paramList = new ParameterList
            {
                ["Filename"] = BomManager.DocumentFileName
            };

            // setup report headers
            var sortedHeaders = new List<Header>
            {
                new() { Name = "Warnings", Level = IssueLevel.Warning },
                new() { Name = "Errors", Level = IssueLevel.Error },
                new() { Name = "Fatal Errors", Level = IssueLevel.FatalError },
            };

            // pre-populate time value to use the same time for both date and time fields
            DateTime now = DateTime.Now;

            // start to setup the data model
            var report = new BomViolationsReport()
            {
                Date = now.ToShortDateString(),
                Filename = BomManager.DocumentFileName,
                Time = now.ToShortTimeString(),
                ResourcePath = templatesPath,
                Violations = new BomViolations()
                {
                    Headers = sortedHeaders,
                    Issues = new List<ViolationsIssue>(),
                }
            };

            // add each grouped issue into the output model
            foreach (var sortedIssue in sortedIssues)
            {
                // The validation level is mapped to the report's own enum, which the XSL template
                // and the Messages view use.
                IssueLevel level;
                switch (sortedIssue.Key.Level)
                {
                    case BomIssueLevel.Warning:
                        level = IssueLevel.Warning;
                        break;
                    case BomIssueLevel.Error:
                        level = IssueLevel.Error;
                        break;
                    case BomIssueLevel.FatalError:
                        level = IssueLevel.FatalError;
                        break;
                    default:
                        // Levels without a report counterpart add no issue. None and Info are
                        // already removed by the filter above.
                        continue;
                }

                // get the distinct collection of designators filtered by natural string order
                var designators = sortedIssue
                    .SelectMany(x => x.Component.AsFlatten())
                    .Select(x => x.Parameters.StrValue["Designator"])
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct()
                    .OrderBy(x => x, NaturalStringComparer.Default)
                    .ToList();

                // add list of all designators related to this issue, comma-dilimited
                paramList["Designators"] = string.Join(",", designators);

                // pre-populate the cross-probe command for this issue
                var cpCmd = new CrossProbeCommand()
                {
                    CommandName = cmdName,
                    // build expected parameter format
                    Parameters = paramList.AsString(false, false, '"', false)
                };

                // initialize a new issue for storage
                var issue = new ViolationsIssue()
                {
                    Name = sortedIssue.Key.Description,
                    Level = level,
                    Designators = designators.Select(x =>
                    {
                        // each designator gets its own cross-probe command
                        paramList["Designators"] = x;

                        // paramList is shared across all designators. The issue-level command
                        // above has already captured its string with every designator, so
                        // overwriting Designators here does not change it. If cpCmd were built
                        // after this loop, it would carry only the last designator. An issue with
                        // no designators gets an empty list and an empty Designators parameter.
                        return new Designator()
                        {
                            Name = x,  // store designator name single for HTML destinations
                            CpCommand = new CrossProbeCommand()
                            {
                                CommandName = cmdName,
                                Parameters = paramList.AsString(false, false, '"', false)
                            }
                        };
                    }).ToList(),
                    CpCommand = cpCmd
                };

                // add to the overall list of issues in the report
                report.Violations.Issues.Add(issue);
            }

            // add all violations to the Messages view
            ReportIssuesInMessage(report.Violations.Issues);

            // Stop timer when all resources related to report generation have finished.
            stopWatch.Stop();

            // record to HTML
            report.ElapsedTime = stopWatch.Elapsed.ToString("hh\\:mm\\:ss");

            // ElapsedTime uses hours, minutes and seconds only, so 1.5 seconds gives "00:00:01".
            // Any whole days of a longer run are not shown.
            return report;
        }

        /// <summary>
        /// Adds each violation to the Messages view.
        /// </summary>
        void ReportIssuesInMessage(IEnumerable<ViolationsIssue> issues)
        {
            // convenient local function to get the message class of an issue
            string GetIssueMessageClass(ViolationsIssue issue)
            {
                // Any level other than Error and FatalError is shown as a warning.
                return issue.Level switch
                {
                    IssueLevel.Error => "[Error]",
                    IssueLevel.FatalError => "[Fatal Error]",
                    _ => "[Warning]",
                };
            }

            // image position in the messages image strip
            int GetImageIndex(ViolationsIssue issue)
            {
                return issue.Level switch
                {
                    IssueLevel.Error => 73,
                    IssueLevel.FatalError => 74,
                    _ => 72, // Warning
                };
            }

            // When the workspace is null, the null-conditional yields null, and no messages are
            // posted.
            var messagesManager = DXP.GlobalVars.DXPWorkSpace?.DM_MessagesManager();

            // if there is no GUI, then don't bother
            if (messagesManager is null)
            {
                return;
            }

            // Earlier messages are removed so that the panel shows only this report's issues.
            messagesManager.ClearMessages();

            string filepath = BomManager.DocumentFileName;
            // A single details item is created once and passed to every message.
            var msgItem = messagesManager.CreateMesssageItemDetails();
            foreach (var issue in issues)
            {
                // clicking any violation will perform the cross-probe command.
                messagesManager.AddMessage2(
                    GetIssueMessageClass(issue),
                    issue.Name,
                    "BOM",
                    filepath,
                    "ActiveBOM:CrossProbeWithDesignators",
                    issue.CpCommand.Parameters,
                    GetImageIndex(issue),
                    false,
                    string.Empty,
                    string.Empty,
                    msgItem);
            }
        }
    }
}
