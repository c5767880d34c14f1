/*
 * Builds the HTML fragments for the detail area of an SI analysis report: constraint tables for
 * classes and nets, chart and screenshot image blocks, and a small script that folds table rows.
 * GenerateFullReportItemsSection drives the work. For each selected net class it writes a foldable
 * header with the class results. It then adds either one nested foldable block per net (for
 * predefined classes) or one block for the whole class, built from GenerateNetsTableSection,
 * GenerateSuperClassNetTableSection and GenerateImageSection. Each row's cells come from
 * CalculateValues. The data-group and data-subgroup attributes written here must match the
 * selectors in the emitted toggle script, while InsertReportDetails and RemoveReportDetailsSection
 * edit a finished report string by exact text replacement of a fixed placeholder row.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.Properties;
using SIAnalyzer.Repositories;
using System.IO.Compression;
using System.Text;

namespace SIAnalyzer.HtmlExport
{
    /// <summary>
    /// Static HTML builders with no fields apart from constants. Output is returned as strings or
    /// written back through a ref parameter. The zip archive handle lives in a local of
    /// GenerateFullReportItemsSection and is shared by every screenshot copy in one call.
    /// </summary>
    public class ReportPartDetail
    {
        /// <summary>
        /// Status words and colours for the status cells. FailedText is also searched for inside
        /// each class's status string to choose that heading's colour, so renaming it changes that
        /// check as well.
        /// </summary>
        const string FailedText = "Failed";
        const string FailedColor = "#E77878";
        const string PassedText = "Passed";
        const string PassedColor = "#67BE5E";
        /// <summary>
        /// Swaps the template's placeholder detail row for a foldable row whose button shows
        /// detailHeader and whose panel holds detailsSection. Matching is ordinal and exact,
        /// including the tabs and line breaks inside the literal, so a template with different
        /// whitespace or line endings is left unchanged and no error is raised. Every occurrence is
        /// replaced, and both arguments are inserted as raw HTML without encoding.
        /// </summary>
        public static void InsertReportDetails(ref string htmlReport, string detailHeader, string detailsSection)
        {
            htmlReport = htmlReport.Replace(
                        @"<tr>
			<td style=""padding: 0px;"">
				<button class=""foldButton"" width=""100%""><b>signature96t0879g09870gj0m_ReportSignature_Header_Report</b></button>
				<div class=""foldablePanel"">
					<H2 id=""signature96t0879g09870gj0m_ReportSignature_Content_Report""></H2>
					<br/>
				</div>
			</td>
		</tr>",
                        $@"<tr>
			<td style=""padding: 0px;"">
				<button class=""foldButton"" width=""100%""><b>{detailHeader}</b></button>
				<div class=""foldablePanel"">
					<div>{detailsSection}</div>
					<br/>
				</div>
			</td>
		</tr>");
        }
        /// <summary>
        /// Deletes the same placeholder row. The literal must stay identical to the one in
        /// InsertReportDetails, so an edit to one needs the same edit to the other. Once either
        /// method has run on a string, the other finds nothing to replace.
        /// </summary>
        public static void RemoveReportDetailsSection(ref string htmlReport)
        {
            htmlReport = htmlReport.Replace(
                        @"<tr>
			<td style=""padding: 0px;"">
				<button class=""foldButton"" width=""100%""><b>signature96t0879g09870gj0m_ReportSignature_Header_Report</b></button>
				<div class=""foldablePanel"">
					<H2 id=""signature96t0879g09870gj0m_ReportSignature_Content_Report""></H2>
					<br/>
				</div>
			</td>
		</tr>",
                        $@"");
        }

        /// <summary>
        /// Builds the "Constraints Check" table for one net class. Each net gets a header row with
        /// net-level results, followed by a row for each of its net items. A differential pair adds
        /// a middle level: a P and an N sub-group header, each followed by that leg's items.
        /// netClassId must be a key of the selected-nets dictionary; otherwise FirstOrDefault
        /// yields the default pair, whose Value is null for a reference type, and the loop below
        /// fails.
        /// </summary>
        public static string GenerateNetsTableSection(IReport reportData, string netClassId)
        {
            // Scans the pairs for a key equal to netClassId instead of using an indexer, so a
            // missing key yields the default pair rather than an exception at this line.
            var selectedNetsOfClass = reportData.GetSelectedNetsDictionary().FirstOrDefault(x => x.Key.Equals(netClassId));

            var reportString = new StringBuilder();
            reportString.AppendLine("\n<br />");
            reportString.AppendLine("<H2>Constraints Check:</H2>");
            reportString.AppendLine("<br />");
            // The header order (Nets, Status, Impedance, Delay, IL, RL) must match the order of
            // the td cells appended to every row below; a new column needs a cell added in all six
            // row shapes.
            reportString.AppendLine($"<table id=\"detailTable\">");
            reportString.AppendLine($"\t<thead>");
            reportString.AppendLine($"\t\t<tr class=\"headerClass\">");
            reportString.AppendLine($"\t\t\t<th>Nets</th>");
            reportString.AppendLine($"\t\t\t<th>Status</th>");
            reportString.AppendLine($"\t\t\t<th>Impedance</th>");
            reportString.AppendLine($"\t\t\t<th>Delay</th>");
            reportString.AppendLine($"\t\t\t<th>Insertion Losses (IL)</th>");
            reportString.AppendLine($"\t\t\t<th>Return Losses (RL)</th>");
            reportString.AppendLine($"\t\t</tr>");
            reportString.AppendLine($"\t</thead>");
            reportString.AppendLine($"\t<tbody>");

            // Declared once outside the loop. CalculateValues assigns every one of them through
            // out parameters on each call, so no value carries over from one item to the next.
            bool impedanceViolation, delayViolation, insertionLossesViolation, returnLossesViolation, anyViolation;
            string impedanceDisplayValue, delayDisplayValue, insertionLossesDisplayValue, returnLossesDisplayValue;
            impedanceViolation = delayViolation = insertionLossesViolation = returnLossesViolation = false;
            impedanceDisplayValue = delayDisplayValue = insertionLossesDisplayValue = returnLossesDisplayValue = "";

            foreach (var net in selectedNetsOfClass.Value)
            {
                // Group key shared by the net's header row, as the toggle argument, and by every
                // child row, as data-group. For example, a net with Id 7 gives "netGroup7". Two
                // nets with the same Id in one table would answer the same toggle.
                var groupRowName = $"netGroup{net.Id}";

                // A pair renders as a three-level tree: pair header, P and N sub-group headers,
                // then item rows. A single-ended net skips the middle level.
                if (net.IsDifferentialPair)
                {
                    // The as cast gives null when the processed result isn't a differential-pair
                    // result. The P and N header cells use null-conditional access, so their
                    // impedance and delay then print as empty text followed by the unit, for
                    // example just "Ohm" and "ps".
                    var result = net.ProcessedResult as IDiffPairProcessedResult;

                    string statusText = net.HasAnyViolation ? FailedText : PassedText;
                    string statusColor = net.HasAnyViolation ? FailedColor : PassedColor;
                    // Values come from the net's main checked results. A missing result becomes 0
                    // through ??, and Math.Abs drops the sign, so a magnitude of -12.6 dB at 8.2
                    // GHz shows as "13dB, 8GHz" after the "0" format rounds both. These four
                    // numbers are reused unchanged for the pair header and both sub-group headers.
                    var insertionLossesMagnitude = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0);
                    var insertionLossesFrequency = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0);
                    var returnLossesMagnitude = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0);
                    var returnLossesFrequency = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Frequency ?? 0);

                    reportString.AppendLine($"\t\t<tr onclick=\"toggleGroupVisibility('{groupRowName}')\">");
                    // The pair header names both legs: the P net name, a slash, then the N net
                    // name taken from DiffPairNet.
                    reportString.AppendLine($"\t\t\t<td>{net.Name}/{net.DiffPairNet.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                    // Each metric cell puts the value in a span, appends " (Custom)" when the net
                    // has a custom constraint for that metric, and adds an error icon when the net
                    // violates it. The icon receives the metric name and the group key. Impedance
                    // is the longest section's value rounded to a whole ohm, so 49.6 prints as
                    // "50Ohm".
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.ImpedanceOfLongestSection.Impedance:0}Ohm{GetCustomConstraintText(net.GetHasCustomImpedanceConstraint())}</span>{GetErrorIconIfNecessary(net.HasImpedanceViolation, "impedance", groupRowName)}</td>");
                    // MaxDelaySec is in seconds and is multiplied by 1e12 to show picoseconds. For
                    // example, 1.234e-10 s becomes 123.4 and prints as "123ps".
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.MaxDelaySec * 1e12:0}ps{GetCustomConstraintText(net.GetHasCustomDelayConstraint())}</span>{GetErrorIconIfNecessary(net.HasDelayViolation, "delay", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomInsertionLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasInsertionLossesViolation, "insertionLosses", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomReturnLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasReturnLossesViolation, "returnLosses", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t</tr>");

                    var subGroupRowName1 = $"{groupRowName}_subGroup{1}";
                    // Sub-group keys append the leg number to the group key: "netGroup7_subGroup1"
                    // for P and "netGroup7_subGroup2" for N. Each sub-group header row carries
                    // data-group but not data-subgroup, so collapsing the pair hides the header,
                    // while toggling the leg hides only that leg's item rows.
                    var subGroupRowName2 = $"{groupRowName}_subGroup{2}";

                    //-- P subGroup
                    reportString.AppendLine($"\t\t<tr onclick=\"toggleSubGroupVisibility('{subGroupRowName1}')\" class=\"{groupRowName} subgroup-row\" data-group='{groupRowName}'>");
                    reportString.AppendLine($"\t\t\t<td>{net.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                    // Leg-specific impedance and delay come from the pair result's Positive
                    // fields. The IL and RL cells repeat the pair-level figures computed above.
                    reportString.AppendLine($"\t\t\t<td>{result?.ImpedanceOfLongestSectionPositive.Impedance:0}Ohm</td>");
                    reportString.AppendLine($"\t\t\t<td>{result?.MaxDelaySecPositive * 1e12:0}ps</td>");
                    reportString.AppendLine($"\t\t\t<td>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz</td>");
                    reportString.AppendLine($"\t\t\t<td>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz</td>");
                    reportString.AppendLine($"\t\t</tr>");

                    // An item belongs to the P leg when its NetId equals the pair's own Id. The N
                    // loop filters on DiffPairNet.Id, so an item matching neither Id gets no row
                    // under a pair.
                    foreach (var netInItem in net.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult.Where(x => x.NetId.Equals(net.Id)))
                    {
                        // The pair wrapper, not the leg, is passed as the parent, so every
                        // per-item lookup goes through the pair's own results.
                        CalculateValues(net, netInItem, out impedanceViolation, out delayViolation, out insertionLossesViolation, out returnLossesViolation, out anyViolation, out impedanceDisplayValue, out delayDisplayValue, out insertionLossesDisplayValue, out returnLossesDisplayValue);

                        // These variables are reused from the header rows. After this loop they
                        // hold the status of the last P item processed, so the N header row below
                        // shows the net-level status instead.
                        statusText = anyViolation ? FailedText : PassedText;
                        statusColor = anyViolation ? FailedColor : PassedColor;

                        // Item rows carry both keys: data-group so collapsing the pair hides them,
                        // and data-subgroup so the leg header can toggle them alone. The group key
                        // also appears as a CSS class next to "subgroup-row2".
                        reportString.AppendLine($"\t\t<tr class=\"{groupRowName} {subGroupRowName1} subgroup-row2\" data-group='{groupRowName}' data-subgroup='{subGroupRowName1}'>");
                        reportString.AppendLine($"\t\t\t<td>{netInItem.Name}</td>");
                        reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                        // GetColorStyle adds a style attribute only for a violated metric, so
                        // passing metric cells keep the default colour while the status cell is
                        // coloured either way.
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(impedanceViolation, FailedColor)}>{impedanceDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(delayViolation, FailedColor)}>{delayDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(insertionLossesViolation, FailedColor)}>{insertionLossesDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(returnLossesViolation, FailedColor)}>{returnLossesDisplayValue}</td>");
                        reportString.AppendLine($"\t\t</tr>");
                    }

                    //-- N subGroup
                    reportString.AppendLine($"\t\t<tr onclick=\"toggleSubGroupVisibility('{subGroupRowName2}')\" class=\"{groupRowName} subgroup-row\" data-group='{groupRowName}'>");
                    reportString.AppendLine($"\t\t\t<td>{net.DiffPairNet.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{(net.HasAnyViolation ? FailedColor : PassedColor)}\">{(net.HasAnyViolation ? FailedText : PassedText)}</td>");
                    reportString.AppendLine($"\t\t\t<td>{result?.ImpedanceOfLongestSectionNegative.Impedance:0}Ohm</td>");
                    reportString.AppendLine($"\t\t\t<td>{result?.MaxDelaySecNegative * 1e12:0}ps</td>");
                    reportString.AppendLine($"\t\t\t<td>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz</td>");
                    reportString.AppendLine($"\t\t\t<td>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz</td>");
                    reportString.AppendLine($"\t\t</tr>");

                    // Same item layout as the P loop, keyed to the N sub-group and filtered to
                    // items whose NetId is the N net's Id.
                    foreach (var netInItem in net.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult.Where(x => x.NetId.Equals(net.DiffPairNet.Id)))
                    {
                        CalculateValues(net, netInItem, out impedanceViolation, out delayViolation, out insertionLossesViolation, out returnLossesViolation, out anyViolation, out impedanceDisplayValue, out delayDisplayValue, out insertionLossesDisplayValue, out returnLossesDisplayValue);

                        statusText = anyViolation ? FailedText : PassedText;
                        statusColor = anyViolation ? FailedColor : PassedColor;

                        reportString.AppendLine($"\t\t<tr class=\"{groupRowName} {subGroupRowName2} subgroup-row2\" data-group='{groupRowName}' data-subgroup='{subGroupRowName2}'>");
                        reportString.AppendLine($"\t\t\t<td>{netInItem.Name}</td>");
                        reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(impedanceViolation, FailedColor)}>{impedanceDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(delayViolation, FailedColor)}>{delayDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(insertionLossesViolation, FailedColor)}>{insertionLossesDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(returnLossesViolation, FailedColor)}>{returnLossesDisplayValue}</td>");
                        reportString.AppendLine($"\t\t</tr>");
                    }
                }
                else
                {
                    // Single-ended nets get the same header row, with custom-constraint text and
                    // icons, followed by a flat list of item rows.
                    string statusText = net.HasAnyViolation ? FailedText : PassedText;

                    string statusColor = net.HasAnyViolation ? FailedColor : PassedColor;


                    double insertionLossesMagnitude = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0);
                    double insertionLossesFrequency = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0);
                    double returnLossesMagnitude = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0);
                    double returnLossesFrequency = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Frequency ?? 0);

                    reportString.AppendLine($"\t\t<tr onclick=\"toggleGroupVisibility('{groupRowName}')\">");
                    reportString.AppendLine($"\t\t\t<td>{net.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.ImpedanceOfLongestSection.Impedance:0}Ohm{GetCustomConstraintText(net.GetHasCustomImpedanceConstraint())}</span>{GetErrorIconIfNecessary(net.HasImpedanceViolation, "impedance", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.MaxDelaySec * 1e12:0}ps{GetCustomConstraintText(net.GetHasCustomDelayConstraint())}</span>{GetErrorIconIfNecessary(net.HasDelayViolation, "delay", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomInsertionLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasInsertionLossesViolation, "insertionLosses", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomReturnLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasReturnLossesViolation, "returnLosses", groupRowName)}</td>");
                    reportString.AppendLine($"\t\t</tr>");

                    // No NetId filter here, so every item in the processed result is listed under
                    // the net.
                    foreach (var netInItem in net.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult)
                    {
                        CalculateValues(net, netInItem, out impedanceViolation, out delayViolation, out insertionLossesViolation, out returnLossesViolation, out anyViolation, out impedanceDisplayValue, out delayDisplayValue, out insertionLossesDisplayValue, out returnLossesDisplayValue);

                        statusText = anyViolation ? FailedText : PassedText;
                        statusColor = anyViolation ? FailedColor : PassedColor;

                        // Only data-group is set because there is no leg level; the net header
                        // shows or hides all of these rows at once.
                        reportString.AppendLine($"\t\t<tr class=\"{groupRowName} subgroup-row2\" data-group='{groupRowName}'>");
                        reportString.AppendLine($"\t\t\t<td>{netInItem.Name}</td>");
                        reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(impedanceViolation, FailedColor)}>{impedanceDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(delayViolation, FailedColor)}>{delayDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(insertionLossesViolation, FailedColor)}>{insertionLossesDisplayValue}</td>");
                        reportString.AppendLine($"\t\t\t<td {GetColorStyle(returnLossesViolation, FailedColor)}>{returnLossesDisplayValue}</td>");
                        reportString.AppendLine($"\t\t</tr>");
                    }
                }
            }

            reportString.AppendLine($"\t</tbody>");
            reportString.AppendLine($"</table>");
            reportString.AppendLine($"<br />");

            return reportString.ToString();
        }

        /// <summary>
        /// Builds the same constraints table for a single net; it is used inside each net's
        /// foldable block for predefined classes. The group key prefix is "superNetGroup" instead
        /// of "netGroup", so this table and a class table never share a data-group value, even for
        /// the same net Id. The row layout otherwise mirrors GenerateNetsTableSection, so a layout
        /// change in one usually needs the same change in the other.
        /// </summary>
        public static string GenerateSuperClassNetTableSection(INetConstraintsWrapperDataModel net)
        {
            var reportString = new StringBuilder();

            reportString.AppendLine("\n<br />");
            reportString.AppendLine("<H2>Constraints Check:</H2>");
            reportString.AppendLine("<br />");
            reportString.AppendLine($"<table id=\"detailTable\">");
            reportString.AppendLine($"\t<thead>");
            reportString.AppendLine($"\t\t<tr class=\"headerClass\">");
            reportString.AppendLine($"\t\t\t<th>Nets</th>");
            reportString.AppendLine($"\t\t\t<th>Status</th>");
            reportString.AppendLine($"\t\t\t<th>Impedance</th>");
            reportString.AppendLine($"\t\t\t<th>Delay</th>");
            reportString.AppendLine($"\t\t\t<th>Insertion Losses (IL)</th>");
            reportString.AppendLine($"\t\t\t<th>Return Losses (RL)</th>");
            reportString.AppendLine($"\t\t</tr>");
            reportString.AppendLine($"\t</thead>");
            reportString.AppendLine($"\t<tbody>");

            bool impedanceViolation, delayViolation, insertionLossesViolation, returnLossesViolation, anyViolation;
            string impedanceDisplayValue, delayDisplayValue, insertionLossesDisplayValue, returnLossesDisplayValue;
            impedanceViolation = delayViolation = insertionLossesViolation = returnLossesViolation = false;
            impedanceDisplayValue = delayDisplayValue = insertionLossesDisplayValue = returnLossesDisplayValue = "";

            // For example, Id 7 gives "superNetGroup7", and its leg keys become
            // "superNetGroup7_subGroup1" and "superNetGroup7_subGroup2".
            var groupRowName = $"superNetGroup{net.Id}";

            if (net.IsDifferentialPair)
            {
                // A null result from this cast leaves the P and N impedance and delay cells with
                // only their unit, as in the class table.
                var result = net.ProcessedResult as IDiffPairProcessedResult;

                string statusText = net.HasAnyViolation ? FailedText : PassedText;
                string statusColor = net.HasAnyViolation ? FailedColor : PassedColor;
                var insertionLossesMagnitude = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0);
                var insertionLossesFrequency = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0);
                var returnLossesMagnitude = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0);
                var returnLossesFrequency = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Frequency ?? 0);

                reportString.AppendLine($"\t\t<tr onclick=\"toggleGroupVisibility('{groupRowName}')\">");
                reportString.AppendLine($"\t\t\t<td>{net.Name}/{net.DiffPairNet.Name}</td>");
                reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.ImpedanceOfLongestSection.Impedance:0}Ohm{GetCustomConstraintText(net.GetHasCustomImpedanceConstraint())}</span>{GetErrorIconIfNecessary(net.HasImpedanceViolation, "impedance", groupRowName)}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.MaxDelaySec * 1e12:0}ps{GetCustomConstraintText(net.GetHasCustomDelayConstraint())}</span>{GetErrorIconIfNecessary(net.HasDelayViolation, "delay", groupRowName)}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomInsertionLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasInsertionLossesViolation, "insertionLosses", groupRowName)}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomReturnLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasReturnLossesViolation, "returnLosses", groupRowName)}</td>");
                reportString.AppendLine($"\t\t</tr>");

                var subGroupRowName1 = $"{groupRowName}_subGroup{1}";
                var subGroupRowName2 = $"{groupRowName}_subGroup{2}";

                //-- P subGroup
                reportString.AppendLine($"\t\t<tr onclick=\"toggleSubGroupVisibility('{subGroupRowName1}')\" class=\"{groupRowName} subgroup-row\" data-group='{groupRowName}'>");
                reportString.AppendLine($"\t\t\t<td>{net.Name}</td>");
                reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                reportString.AppendLine($"\t\t\t<td>{result?.ImpedanceOfLongestSectionPositive.Impedance:0}Ohm</td>");
                reportString.AppendLine($"\t\t\t<td>{result?.MaxDelaySecPositive * 1e12:0}ps</td>");
                reportString.AppendLine($"\t\t\t<td>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz</td>");
                reportString.AppendLine($"\t\t\t<td>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz</td>");
                reportString.AppendLine($"\t\t</tr>");

                // P-leg items are those whose NetId equals the net's own Id; the N loop further
                // down uses DiffPairNet.Id.
                foreach (var netInItem in net.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult.Where(x => x.NetId.Equals(net.Id)))
                {
                    CalculateValues(net, netInItem, out impedanceViolation, out delayViolation, out insertionLossesViolation, out returnLossesViolation, out anyViolation, out impedanceDisplayValue, out delayDisplayValue, out insertionLossesDisplayValue, out returnLossesDisplayValue);

                    statusText = anyViolation ? FailedText : PassedText;
                    statusColor = anyViolation ? FailedColor : PassedColor;

                    reportString.AppendLine($"\t\t<tr class=\"{groupRowName} {subGroupRowName1} subgroup-row2\" data-group='{groupRowName}' data-subgroup='{subGroupRowName1}'>");
                    reportString.AppendLine($"\t\t\t<td>{netInItem.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(impedanceViolation, FailedColor)}>{impedanceDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(delayViolation, FailedColor)}>{delayDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(insertionLossesViolation, FailedColor)}>{insertionLossesDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(returnLossesViolation, FailedColor)}>{returnLossesDisplayValue}</td>");
                    reportString.AppendLine($"\t\t</tr>");
                }

                //-- N subGroup
                reportString.AppendLine($"\t\t<tr onclick=\"toggleSubGroupVisibility('{subGroupRowName2}')\" class=\"{groupRowName} subgroup-row\" data-group='{groupRowName}'>");
                reportString.AppendLine($"\t\t\t<td>{net.DiffPairNet.Name}</td>");
                reportString.AppendLine($"\t\t\t<td style=\"color:{(net.HasAnyViolation ? FailedColor : PassedColor)}\">{(net.HasAnyViolation ? FailedText : PassedText)}</td>");
                reportString.AppendLine($"\t\t\t<td>{result?.ImpedanceOfLongestSectionNegative.Impedance:0}Ohm</td>");
                reportString.AppendLine($"\t\t\t<td>{result?.MaxDelaySecNegative * 1e12:0}ps</td>");
                reportString.AppendLine($"\t\t\t<td>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz</td>");
                reportString.AppendLine($"\t\t\t<td>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz</td>");
                reportString.AppendLine($"\t\t</tr>");

                foreach (var netInItem in net.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult.Where(x => x.NetId.Equals(net.DiffPairNet.Id)))
                {
                    CalculateValues(net, netInItem, out impedanceViolation, out delayViolation, out insertionLossesViolation, out returnLossesViolation, out anyViolation, out impedanceDisplayValue, out delayDisplayValue, out insertionLossesDisplayValue, out returnLossesDisplayValue);

                    statusText = anyViolation ? FailedText : PassedText;
                    statusColor = anyViolation ? FailedColor : PassedColor;

                    reportString.AppendLine($"\t\t<tr class=\"{groupRowName} {subGroupRowName2} subgroup-row2\" data-group='{groupRowName}' data-subgroup='{subGroupRowName2}'>");
                    reportString.AppendLine($"\t\t\t<td>{netInItem.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(impedanceViolation, FailedColor)}>{impedanceDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(delayViolation, FailedColor)}>{delayDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(insertionLossesViolation, FailedColor)}>{insertionLossesDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(returnLossesViolation, FailedColor)}>{returnLossesDisplayValue}</td>");
                    reportString.AppendLine($"\t\t</tr>");
                }
            }
            else
            {
                string statusText = net.HasAnyViolation ? FailedText : PassedText;

                string statusColor = net.HasAnyViolation ? FailedColor : PassedColor;


                double insertionLossesMagnitude = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0);
                double insertionLossesFrequency = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0);
                double returnLossesMagnitude = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0);
                double returnLossesFrequency = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Frequency ?? 0);

                reportString.AppendLine($"\t\t<tr onclick=\"toggleGroupVisibility('{groupRowName}')\">");
                reportString.AppendLine($"\t\t\t<td>{net.Name}</td>");
                reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.ImpedanceOfLongestSection.Impedance:0}Ohm{GetCustomConstraintText(net.GetHasCustomImpedanceConstraint())}</span>{GetErrorIconIfNecessary(net.HasImpedanceViolation, "impedance", groupRowName)}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{net.ProcessedResult.MaxDelaySec * 1e12:0}ps{GetCustomConstraintText(net.GetHasCustomDelayConstraint())}</span>{GetErrorIconIfNecessary(net.HasDelayViolation, "delay", groupRowName)}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomInsertionLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasInsertionLossesViolation, "insertionLosses", groupRowName)}</td>");
                reportString.AppendLine($"\t\t\t<td class=\"icon-text\"><span>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz{GetCustomConstraintText(net.GetHasCustomReturnLossesConstraint())}</span>{GetErrorIconIfNecessary(net.HasReturnLossesViolation, "returnLosses", groupRowName)}</td>");
                reportString.AppendLine($"\t\t</tr>");

                // Every item of a single-ended net is listed, with no NetId filter.
                foreach (var netInItem in net.ProcessedResult.NetItemsTransmissionLineWithCalculatedResult)
                {
                    CalculateValues(net, netInItem, out impedanceViolation, out delayViolation, out insertionLossesViolation, out returnLossesViolation, out anyViolation, out impedanceDisplayValue, out delayDisplayValue, out insertionLossesDisplayValue, out returnLossesDisplayValue);

                    statusText = anyViolation ? FailedText : PassedText;
                    statusColor = anyViolation ? FailedColor : PassedColor;

                    reportString.AppendLine($"\t\t<tr class=\"{groupRowName} subgroup-row2\"  data-group='{groupRowName}'>");
                    reportString.AppendLine($"\t\t\t<td>{netInItem.Name}</td>");
                    reportString.AppendLine($"\t\t\t<td style=\"color:{statusColor}\">{statusText}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(impedanceViolation, FailedColor)}>{impedanceDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(delayViolation, FailedColor)}>{delayDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(insertionLossesViolation, FailedColor)}>{insertionLossesDisplayValue}</td>");
                    reportString.AppendLine($"\t\t\t<td {GetColorStyle(returnLossesViolation, FailedColor)}>{returnLossesDisplayValue}</td>");
                    reportString.AppendLine($"\t\t</tr>");
                }
            }

            reportString.AppendLine($"\t</tbody>");
            reportString.AppendLine($"</table>");
            reportString.AppendLine($"<br />");

            return reportString.ToString();
        }

        /// <summary>
        /// Returns an attribute fragment for a td tag. For example, (true, FailedColor) yields
        /// style="color:" followed by that colour and a closing quote; false yields an empty
        /// string, which leaves only a space inside the tag.
        /// </summary>
        static string GetColorStyle(bool isColor, string color)
        {
            if (!isColor) return "";

            return "style=\"color:" + color + "\"";
        }

        /// <summary>
        /// The suffix goes inside the value span right after the unit, giving text such as "50Ohm
        /// (Custom)"; with no custom constraint nothing is added.
        /// </summary>
        static string GetCustomConstraintText(bool isCustomConstraint)
        {
            if (!isCustomConstraint) return "";

            return " (Custom)";
        }

        /// <summary>
        /// Unlike GetColorStyle, both outcomes get a colour. The two literals equal PassedColor and
        /// FailedColor but are written out here, so editing those constants doesn't change this
        /// method's output.
        /// </summary>
        public static string GetResultColorStyle(bool isViolation)
        {
            if (!isViolation) return "style=\"color:#67BE5E\"";

            return "style=\"color:#E77878\"";
        }

        /// <summary>
        /// Lazily yields screenshots: first the class's images, skipped when the class is null,
        /// then each selected net's images in sequence order. Cast throws InvalidCastException at
        /// the first image that isn't a PcbScreenshotImage. Because this is an iterator, that
        /// exception surfaces while the caller enumerates, not at the call itself.
        /// </summary>
        internal static IEnumerable<PcbScreenshotImage> EnumerateScreenshots(INetworkClassDataModel classDataModel, IEnumerable<INetConstraintsWrapperDataModel> selectedNets)
        {
            if (classDataModel is not null)
            {
                foreach (var image in classDataModel.Images.Cast<PcbScreenshotImage>())
                {
                    yield return image;
                }
            }
            foreach (var net in selectedNets)
            {
                foreach (var image in net.Images.Cast<PcbScreenshotImage>())
                {
                    yield return image;
                }
            }
        }

        /// <summary>
        /// Writes a heading, an optional caption and an img element. The source is imageFolder +
        /// "/" + imageFile exactly as given: callers pass the relative "Images" for charts and an
        /// absolute folder for screenshots. A null or empty txt omits the caption and its line
        /// break, and nothing here is HTML-encoded.
        /// </summary>
        public static string GenerateImageSection(string sectionName, string imageFolder, string imageFile, string? txt = null)
        {
            var reportString = new StringBuilder();

            reportString.AppendLine($"<H2>{sectionName}</H2>");
            reportString.AppendLine("<br />");

            if (!string.IsNullOrEmpty(txt))
            {
                reportString.AppendLine($"<left>{txt}</left>");
                reportString.AppendLine($"<br />");
            }

            reportString.AppendLine($"<div id=\"image\"><img src=\"{imageFolder}/{imageFile}\"></img></div> <br />");

            return reportString.ToString();
        }
        /// <summary>
        /// Returns an empty string when there is no violation, leaving only the value span in the
        /// cell. Otherwise it returns the icon markup from ReportPartIcons, built from the metric
        /// name and group key.
        /// </summary>
        private static string GetErrorIconIfNecessary(bool isViolationOf, string name, string groupName)
        {
            if (!isViolationOf) return "";

            return ReportPartIcons.GenerateErrorIcon(name, groupName);
        }
        /// <summary>
        /// Both toggle functions select rows by attribute, read the state from the first match,
        /// then set every match to the opposite state. Example: a pair's P items are hidden, and
        /// the pair header is clicked; the first match is the P header, which is visible, so all
        /// rows are hidden. A second click finds that header hidden and shows every row, including
        /// the P items that were hidden before. If no row matches, for example a single-ended net
        /// with no items, rows[0] is undefined and reading classList throws.
        /// </summary>
        public static string GenerateNetsTableSectionScript()
        {
            return
@"					<script>
                        function toggleGroupVisibility(groupName){
                            var rows = document.querySelectorAll(`tr[data-group='${groupName}']`)
                            var isHidden = rows[0].classList.contains('hidden');
                            rows.forEach(row => {
                                if (isHidden){
                                    row.classList.remove('hidden');
                                } else {
                                    row.classList.add('hidden');
                                }
                            });
                        }

                        function toggleSubGroupVisibility(subGroupName){
                            var rows = document.querySelectorAll(`tr[data-subgroup='${subGroupName}']`)
                            var isHidden = rows[0].classList.contains('hidden');

                            rows.forEach(row => {
                                if (isHidden){
                                    row.classList.remove('hidden');
                                } else {
                                    row.classList.add('hidden');
                                }
                            });
                        }
                    </script>";
        }

        /// <summary>
        /// Builds the full item list of the report, one foldable table per selected net class. Each
        /// header shows the class name, its status string and four class-level values; a column is
        /// coloured as failed when any net of the class violates that metric. The panel holds the
        /// class or per-net content, then the toggle script. Preconditions: each class key must
        /// exist in the calculated-values dictionary with at least five strings, and when a chart
        /// flag is set the image cache must hold that chart; First throws otherwise.
        /// </summary>
        public static string GenerateFullReportItemsSection(IReport reportData, ISIADocument document, ISIARepository repository, string reportTemplateFileFullPath)
        {
            var reportString = new StringBuilder();

            // Both dictionaries are keyed by class Id, and the loop below pairs them through that
            // key.
            var selectedNetsDictionary = reportData.GetSelectedNetsDictionary();
            var netReportDataDictionary = reportData.GetCalculatedNetClassValuesDictionary();

            // Concrete casts supply WorkingDirectory, FullDocumentFilePath and
            // GetScreenshotDescription; any other implementation of the interfaces makes these
            // casts throw InvalidCastException.
            var docObj = (SIADocument)document;
            // Screenshot folder: working directory, then "HTMLReport", then the template's
            // directory, then "Images". Path.Combine drops everything before a rooted segment, so
            // a template path of C:\r\t.html gives C:\r\Images, while a bare file name yields an
            // empty directory that Combine skips.
            var copyImageFolder = Path.Combine(docObj.WorkingDirectory, "HTMLReport", Path.GetDirectoryName(reportTemplateFileFullPath), "Images");
            var repositoryObj = (SIARepository)repository;
            // Opened lazily, if at all, through the ref argument of CopyFileTo and shared by every
            // screenshot copy across all classes.
            ZipArchive? zip = null;
            try
            {
                foreach (var item in selectedNetsDictionary)
                {
                    // netClass is null when no network class has this Id. Its name then prints as
                    // empty, the class takes the non-predefined branch, and EnumerateScreenshots
                    // skips class images.
                    INetworkClassDataModel? netClass = document.NetworkClasses.FirstOrDefault(x => x.Id.Equals(item.Key));
                    // First throws InvalidOperationException when the calculated values lack this
                    // class. The key it finds is then used to index both dictionaries.
                    string key = netReportDataDictionary.Keys.First(x => x.Equals(item.Key));
                    // Indices 0 to 3 hold the class's impedance, delay, IL and RL texts and index
                    // 4 its status text. The heading uses the failed style whenever index 4
                    // contains FailedText.
                    string[] netValues = netReportDataDictionary[key];
                    // Holds every selected net of the class, whatever its status. The four Any
                    // checks below mark a class column as failed as soon as one net violates that
                    // metric.
                    List<INetConstraintsWrapperDataModel> netsWithViolations = selectedNetsDictionary[key].ToList();

                    bool impedanceViolationOfAnyNetInClass;
                    bool delayViolationOfAnyNetInClass;
                    bool insertionLossesViolationOfAnyNetInClass;
                    bool returnLossesViolationOfAnyNetInClass;
                    impedanceViolationOfAnyNetInClass = netsWithViolations.Any(x => x.HasImpedanceViolation);
                    delayViolationOfAnyNetInClass = netsWithViolations.Any(x => x.HasDelayViolation);
                    insertionLossesViolationOfAnyNetInClass = netsWithViolations.Any(x => x.HasInsertionLossesViolation);
                    returnLossesViolationOfAnyNetInClass = netsWithViolations.Any(x => x.HasReturnLossesViolation);

                    // The button's flex layout puts the name and status block and the four value
                    // cells on one line. The foldable panel opened at the end of this header holds
                    // the class content and is closed after the script.
                    reportString.AppendLine($@"					<table id=""fullReportItem"" class=""fullReportItem-table"" width=""100%"" padding=""4px"">
						<tr>
							<td >
								<button class=""foldButton"" >
									<b width=""100%"" style=""display: flex; align-items: center; justify-content: space-between;"">
											<table class=""align-columns"" width=""100%"" >
												<td>");
                    reportString.AppendLine($@"					                <h>{netClass?.Name}</h>");
                    reportString.AppendLine($@"					                <h> • </h>");
                    reportString.AppendLine($@"					                <h {GetResultColorStyle(netValues[4].Contains(FailedText))}>{netValues[4]}</h>");
                    reportString.AppendLine($@"				                </td>");
                    reportString.AppendLine($@"				                <td {GetResultColorStyle(impedanceViolationOfAnyNetInClass)}>{netValues[0]}</td>");
                    reportString.AppendLine($@"				                <td {GetResultColorStyle(delayViolationOfAnyNetInClass)}>{netValues[1]}</td>");
                    reportString.AppendLine($@"				                <td {GetResultColorStyle(insertionLossesViolationOfAnyNetInClass)}>{netValues[2]}</td>");
                    reportString.AppendLine($@"				                <td {GetResultColorStyle(returnLossesViolationOfAnyNetInClass)}>{netValues[3]}</td>");
                    reportString.AppendLine($@"					        </table>
									</b>
								</button>
								<div class=""foldablePanel secondFoldablePanel"">");

                    // Predefined classes get one nested foldable block per net, each with its own
                    // summary line, table, charts and screenshots. Other classes, and unknown Ids,
                    // get one class-wide table, class-level charts and the combined screenshots.
                    if (netClass != null && netClass.IsPredefined)
                    {
                        foreach (var net in netsWithViolations)
                        {
                            string statusText = net.HasAnyViolation ? FailedText : PassedText;

                            // Summary values follow the same rule as the table headers: ?? 0 for a
                            // missing result and Math.Abs to drop the sign before rounding.
                            double insertionLossesMagnitude = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0);
                            double insertionLossesFrequency = Math.Abs(net.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0);
                            double returnLossesMagnitude = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0);
                            double returnLossesFrequency = Math.Abs(net.GetMainReturnLossesCheckedResult()?.Frequency ?? 0);

                            var fullReportItemName = net.IsDifferentialPair ? net.Name + "/" + net.DiffPairNet.Name : net.Name;

                            reportString.AppendLine($@"					<table id=""fullReportItem"" class=""fullReportItem-table"" width=""100%"" padding=""0px"">
						<tr>
							<td >
								<button class=""foldButton"" >
									<b width=""100%"" style=""display: flex; align-items: center; justify-content: space-between;"">
											<table class=""align-columns"" width=""100%"" >
												<td>");
                            reportString.AppendLine($@"					                <h>{fullReportItemName}</h>");
                            reportString.AppendLine($@"					                <h> • </h>");
                            reportString.AppendLine($@"					                <h {GetResultColorStyle(net.HasAnyViolation)}>{statusText}</h>");
                            reportString.AppendLine($@"				                </td>");
                            // Each summary cell is coloured by that metric's own flag, and
                            // impedance and delay use the same rounding and picosecond scaling as
                            // the tables.
                            reportString.AppendLine($@"				                <td {GetResultColorStyle(net.HasImpedanceViolation)}>{net.ProcessedResult.ImpedanceOfLongestSection.Impedance:0}Ohm</td>");
                            reportString.AppendLine($@"				                <td {GetResultColorStyle(net.HasDelayViolation)}>{net.ProcessedResult.MaxDelaySec * 1e12:0}ps</td>");
                            reportString.AppendLine($@"				                <td {GetResultColorStyle(net.HasInsertionLossesViolation)}>{insertionLossesMagnitude:0}dB, {insertionLossesFrequency:0}GHz</td>");
                            reportString.AppendLine($@"				                <td {GetResultColorStyle(net.HasReturnLossesViolation)}>{returnLossesMagnitude:0}dB, {returnLossesFrequency:0}GHz</td>");
                            reportString.AppendLine($@"					        </table>
									</b>
								</button>
								<div class=""foldablePanel"">");

                            // Content is collected apart and appended only if at least one part
                            // was added. A net with no enabled section and no screenshots still
                            // gets its foldable panel, only empty.
                            var reportCurrentNetString = "";
                            bool containsSomething = false;

                            // Each section is switched by its own ReportSettingsFlags bit, tested
                            // with HasFlag. Several can be set at once, and they appear in this
                            // order: table, IL chart, RL chart, screenshots.
                            if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.NetsResults))
                            {
                                containsSomething = true;
                                reportCurrentNetString += GenerateSuperClassNetTableSection(net);
                            }

                            if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.InsertionLossesMagnitude))
                            {
                                containsSomething = true;
                                // Charts are looked up by net Id, and First throws if the cache
                                // holds no IL chart for the net. Only the file name of the path
                                // returned by SaveImageToReport is kept, and the img refers to it
                                // under the relative "Images" folder, so the saved file must sit
                                // in an "Images" folder next to the report page.
                                var insertionLossChart = repository.ReportImageCacheService.GetImagesBySource(ImageSourceType.Net, net.Id)
                                    .First(x => x.ImageType == ImageType.InsertionLossChart);

                                var imageFileName = Path.GetFileName(repository.ReportImageCacheService.SaveImageToReport(repository.Document, Path.GetDirectoryName(reportTemplateFileFullPath), insertionLossChart));

                                reportCurrentNetString += GenerateImageSection("Insertion Losses (IL) Chart:", "Images", imageFileName);
                            }

                            if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.ReturnLossesMagnitude))
                            {
                                containsSomething = true;
                                var returnLossChart = repository.ReportImageCacheService.GetImagesBySource(ImageSourceType.Net, net.Id)
                                    .First(x => x.ImageType == ImageType.ReturnLossChart);

                                var imageFileName = Path.GetFileName(repository.ReportImageCacheService.SaveImageToReport(repository.Document, Path.GetDirectoryName(reportTemplateFileFullPath), returnLossChart));

                                reportCurrentNetString += GenerateImageSection("Return Losses (RL) Chart:", "Images", imageFileName);
                            }

                            // Screenshot numbering restarts at 1 for each net. Captions come from
                            // the repository's screenshot description, and sources use the
                            // absolute copy folder.
                            int imageNumber = 1;
                            foreach (var image in net.Images.Cast<PcbScreenshotImage>())
                            {
                                // zip is passed by ref, so a handle assigned here stays available
                                // to later images of this and later classes until the finally
                                // block.
                                image.CopyFileTo(copyImageFolder, ref zip, docObj.FullDocumentFilePath);
                                reportCurrentNetString += GenerateImageSection($"{Resources.Image} {imageNumber}", copyImageFolder, image.GetImageFileName(), repositoryObj.GetScreenshotDescription(image));
                                imageNumber++;
                                containsSomething = true;
                            }

                            if (containsSomething)
                            {
                                reportString.AppendLine(reportCurrentNetString);
                            }

                            // Closes the net's nested panel and table whether or not any content
                            // was appended above.
                            reportString.AppendLine($@"									</div>
							</td>
						</tr>
					</table>");
                        }
                    }
                    else
                    {
                        // Class-wide branch: one table for all nets of the class, charts looked up
                        // by class key, and screenshots from the class and every selected net.
                        string reportCurrentNetString = "";
                        bool containsSomething = false;

                        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.NetsResults))
                        {
                            containsSomething = true;
                            reportCurrentNetString += GenerateNetsTableSection(reportData, key);
                        }

                        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.InsertionLossesMagnitude))
                        {
                            containsSomething = true;
                            // Charts are looked up by the class key here instead of a net Id;
                            // First throws when the cache has none of that type.
                            var insertionLossChart = repository.ReportImageCacheService.GetImagesBySource(ImageSourceType.NetClass, key)
                                .First(x => x.ImageType == ImageType.InsertionLossChart);

                            var imageFileName = Path.GetFileName(repository.ReportImageCacheService.SaveImageToReport(repository.Document, Path.GetDirectoryName(reportTemplateFileFullPath), insertionLossChart));

                            reportCurrentNetString += GenerateImageSection("Insertion Losses (IL) Chart:", "Images", imageFileName);
                        }

                        if (reportData.ReportSettings.HasFlag(ReportSettingsFlags.ReturnLossesMagnitude))
                        {
                            containsSomething = true;
                            var returnLossChart = repository.ReportImageCacheService.GetImagesBySource(ImageSourceType.NetClass, key)
                                .First(x => x.ImageType == ImageType.ReturnLossChart);

                            var imageFileName = Path.GetFileName(repository.ReportImageCacheService.SaveImageToReport(repository.Document, Path.GetDirectoryName(reportTemplateFileFullPath), returnLossChart));

                            reportCurrentNetString += GenerateImageSection("Return Losses (RL) Chart:", "Images", imageFileName);
                        }

                        // Numbering runs on across the class images and every net's images, so
                        // captions read Image 1, Image 2 and so on through the whole class.
                        int imageNumber = 1;
                        foreach (var image in EnumerateScreenshots(netClass, netsWithViolations))
                        {
                            image.CopyFileTo(copyImageFolder, ref zip, docObj.FullDocumentFilePath);
                            reportCurrentNetString += GenerateImageSection($"{Resources.Image} {imageNumber}", copyImageFolder, image.GetImageFileName(), repositoryObj.GetScreenshotDescription(image));
                            imageNumber++;
                            containsSomething = true;
                        }

                        if (containsSomething)
                        {
                            reportString.AppendLine(reportCurrentNetString);
                        }
                    }

                    // The script is emitted inside each class panel, so a page with several
                    // classes contains the functions several times. Each later definition replaces
                    // the earlier one with identical code.
                    reportString.AppendLine(GenerateNetsTableSectionScript());
                    reportString.AppendLine($@"									</div>
							</td>
						</tr>
					</table>
					<br />");
                }
            }
            finally
            {
                // Runs even when an exception escapes the loop. Files copied before that point
                // stay in the copy folder.
                zip?.Dispose();
            }
            return reportString.ToString();
        }
        /// <summary>
        /// Turns one net item's checked results into four violation flags, a combined flag and four
        /// display strings for an item row. Lookups go through the parent wrapper, so the item must
        /// be one the wrapper can resolve.
        /// </summary>
        public static void CalculateValues(INetConstraintsWrapperDataModel parentModel, INetItemDataModel model,
            out bool impedanceViolation, out bool delayViolation, out bool insertionLossesViolation, out bool returnLossesViolation, out bool anyViolation,
            out string impedanceDisplayValue, out string delayDisplayValue, out string insertionLossesDisplayValue, out string returnLossesDisplayValue)
        {
            // Every output is reset first, so the flags start false and the IL and RL texts stay
            // empty when no checked result exists.
            impedanceViolation = delayViolation = insertionLossesViolation = returnLossesViolation = anyViolation = false;
            insertionLossesDisplayValue = returnLossesDisplayValue = "";

            var resultImpedance = parentModel.GetImpedanceForNetItem(model);
            // Any non-null Violation object counts as an impedance violation.
            if (resultImpedance.Violation != null) impedanceViolation = true;
            var impedanceMax = resultImpedance.Max;
            var impedanceMin = resultImpedance.Min;
            // A range is shown when min and max differ by more than 0.01 ohm. Min 45 and max 55
            // give "45.00-55.00Ohm"; min 50.004 and max 50.008 differ by only 0.004, so the output
            // is "50.01Ohm".
            impedanceDisplayValue = Math.Abs(impedanceMax - impedanceMin) > 0.01 ? $"{impedanceMin:0.00}-{impedanceMax:0.00}Ohm" : $"{impedanceMax:0.00}Ohm";

            var resultDelay = parentModel.GetDelayForNetItem(model);
            // Unlike the other three metrics, the delay result reports its violation as a bool.
            if (resultDelay.Violation) delayViolation = true;
            var delayStart = resultDelay.Delay.StartDelay * 1e12;
            var delayEnd = resultDelay.Delay.EndDelay * 1e12;
            var delayOwn = resultDelay.Delay.OwnDelay * 1e12;
            // Values are scaled from seconds to picoseconds. The own delay prints first, then the
            // start and end in brackets: own 5e-11, start 1e-10 and end 1.5e-10 give
            // "50(100-150)ps". When start and end are within 0.01 ps, only the end is shown, for
            // example "50(150)ps".
            delayDisplayValue = Math.Abs(delayEnd - delayStart) > 0.01 ? $"{delayOwn:0}({delayStart:0}-{delayEnd:0})ps" : $"{delayOwn:0}({delayEnd:0})ps";

            var insertionLossesChecked = parentModel.GetInsertionLossesCheckedResultForNetItem(model);
            if (insertionLossesChecked != null)
            {
                if (insertionLossesChecked.MostDeviatedLossesViolation != null) insertionLossesViolation = true;
                // Magnitude and frequency print with the sign they are given, with no Math.Abs
                // here, so -3.4 and 12.4 become "-3dB, 12GHz".
                insertionLossesDisplayValue = $"{insertionLossesChecked.Magnitude:0}dB, {insertionLossesChecked.Frequency:0}GHz";
            }

            var returnLossesChecked = parentModel.GetReturnLossesCheckedResultForNetItem(model);
            if (returnLossesChecked != null)
            {
                if (returnLossesChecked.MostDeviatedLossesViolation != null) returnLossesViolation = true;
                // Return-loss text follows the same rule as insertion losses and stays empty when
                // no checked result exists.
                returnLossesDisplayValue = $"{returnLossesChecked?.Magnitude:0}dB, {returnLossesChecked?.Frequency:0}GHz";
            }

            // The combined flag drives the item row's Passed or Failed status cell.
            if (impedanceViolation || delayViolation || insertionLossesViolation || returnLossesViolation)
            {
                anyViolation = true;
            }
        }
    }
}
