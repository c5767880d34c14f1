/*
 * Builds a paginated, table-shaped report of a project's event history, ready for rendering.
 * Rebuild is the only entry point. It resets all state, fetches the events synchronously, filters
 * them to the range chosen in the settings, and sizes the columns to the page width from sample
 * cells. It then lays out a preamble and one block per event through AddRowToReport, which starts
 * a new page whenever the next row would pass the page bottom. Page numbers are filled in at the
 * end, once the total page count is known. The methods share the columns dictionary, the filtered
 * data list, pageRect, and the designer's current page and Top position.
 */
using Melnotro.Dxp.Classes;
using Melnotro.ProjectHistory.Export.ExportSettingsUI;
using Melnotro.ProjectHistory.Export.Helpers;
using Melnotro.ProjectHistory.Export.MultipartText;
using Melnotro.ProjectHistory.Export.Properties;
using Melnotro.ProjectHistory.Export.Report;
using Melnotro.ProjectHistory.Export.UI.Models;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Tags;
using EDP;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using AffectedFileDTO = Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.AffectedFile;
using LayersDiffDTO = Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff.LayersDiff;

namespace Melnotro.ProjectHistory.Export
{
    /// <summary>
    /// An instance can be reused, because Rebuild clears all earlier state first, so Pages only
    /// ever holds the pages of the most recent build.
    /// </summary>
    public class ReportBuilder
    {
        /// <summary>
        /// Key passed to Lookups.GetServiceUrl to resolve the base URL used for detailed comparison
        /// links; the result is cached by ServiceUrl.
        /// </summary>
        private const string ProjectsServiceUI = "PROJECTSUI";

        /// <summary>
        /// The first and last columns are the span ends for cells that stretch across the whole
        /// table, such as the title, history range, notes and separator lines.
        /// </summary>
        private readonly ReportTableColumn firstColumn;
        private readonly ReportTableColumn lastColumn;
        /// <summary>
        /// Holds one column per ReportColumnKind, created in the constructor. Left-to-right layout
        /// in AutosizeColumns and the choice of first and last column both depend on Values
        /// enumerating in the order the kinds were added.
        /// </summary>
        private readonly Dictionary<ReportColumnKind, ReportTableColumn> columns = new Dictionary<ReportColumnKind, ReportTableColumn>();

        /// <summary>
        /// The event list after range filtering; null until RequestAsyncProjectHistoryAndLookups
        /// runs and again after Clear.
        /// </summary>
        private List<ProjectEventData> data;
        /// <summary>
        /// Boundary events resolved from settings.PeriodFrom and PeriodTo against the unfiltered
        /// list; null means that side of the range is open.
        /// </summary>
        private ProjectEventData dataItemFrom;
        private ProjectEventData dataItemTo;
        /// <summary>
        /// The page area, with its origin at 0,0 and the renderer's page size; its Bottom is the
        /// limit that forces a page break.
        /// </summary>
        private RectangleF pageRect;
        private IProject project;
        private string projectID;
        /// <summary>
        /// Local time taken just before the history request; shown as the range end when the range
        /// runs to now.
        /// </summary>
        private DateTime projectEventsRequestTime;
        /// <summary>
        /// Lazily resolved by ProjectBaseUrl; null means not looked up yet, while an empty string
        /// means the lookup returned nothing.
        /// </summary>
        private string projectBaseUrl;
        /// <summary>
        /// Lazily resolved by ServiceUrl, with the same null and empty-string convention as
        /// projectBaseUrl.
        /// </summary>
        private string serviceUrl;
        private IProjectHistorySettings settings;

        /// <summary>
        /// Filled by Rebuild in page order. Each page keeps its rows after the Graphics used for
        /// layout is disposed.
        /// </summary>
        public List<ReportPage> Pages { get; } = new List<ReportPage>();

        public ReportBuilder()
        {
            foreach (ReportColumnKind kind in Enum.GetValues(typeof(ReportColumnKind)))
            {
                columns.Add(kind, new ReportTableColumn());
            }
            // Widths and Left positions stay unset here; AutosizeColumns assigns them during each
            // Rebuild.
            firstColumn = columns.Values.First();
            lastColumn = columns.Values.Last();
        }

        /// <summary>
        /// Adds a count caption, then one icon row per file whose text is the status name followed
        /// by the path; adds nothing for a null or empty list.
        /// </summary>
        private void AddAffectedFiles(List<AffectedFileDTO> files, ReportTableMultiRow multiRow)
        {
            if (files == null || files.Count == 0) return;
            multiRow.Add(AddChangeCaption(string.Format(Resources.AffectedFiles, files.Count)));
            files.ForEach(
                file => multiRow.Add(AddChangeWithIcon(
                    file.Status.VcsFileStatusToIconImage(), file.Status.VcsFileStatusName() + " " + file.Path)));
        }

        /// <summary>
        /// The row's height is not calculated here; the parallel row in AddProjectEventData
        /// calculates heights for all three of its parts together.
        /// </summary>
        private ReportTableRow AddAvatar(ProjectEvent projectEvent)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableImageCell(
                projectEvent.CreatedByAvatarUrl.UserAvatarImage(),
                columns[ReportColumnKind.Avatar],
                row,
                Palette.Avatar.Padding,
                Palette.Avatar.Image);
            return row;
        }

        /// <summary>
        /// Stacks, in the Event column, the event type, the author and date, any tags and the
        /// comment when it is not empty. The first two lines share the caption style that
        /// EventCaptionSettings picks by event type.
        /// </summary>
        private ReportTableRow AddBaseEventInfo(ReportDesigner designer, ProjectEvent projectEvent)
        {
            ReportTableMultiRow multiRow = new ReportTableMultiRow();
            TextDrawSettings captionSettings = EventCaptionSettings(projectEvent.Type);
            multiRow.Add(AddEventRow(new MultiText(projectEvent.Type.EventTypeName(), captionSettings)));
            multiRow.Add(AddEventRow(new MultiText(LookupAuthorAndDate(projectEvent), captionSettings)));
            AddTags(projectEvent.Tags, multiRow);
            if (!string.IsNullOrEmpty(projectEvent.Comment))
            {
                multiRow.Add(AddEventRow(new MultiText(projectEvent.Comment, Palette.Regular.Text)));
            }
            multiRow.CalculateAndApplyHeight(designer.Graphics);
            return multiRow;
        }

        /// <summary>
        /// Adds no caption of its own, because AddPCBStructureDiffs writes one caption counting
        /// both layer and board-size diffs.
        /// </summary>
        private void AddBoardSizeDiffs(List<BoardSizeDiff> diffs, ReportTableMultiRow multiRow)
        {
            if (diffs == null || diffs.Count == 0) return;
            diffs.ForEach(diff => multiRow.Add(
                AddChangeWithIcon(
                    diff.ChangeType.ChangeTypeKindToIconImage(),
                    string.Format(Resources.BoardSizeDiff, diff.ChangeType.ChangeTypeName()))));
        }

        /// <summary>
        /// Produces a text-only row whose cell spans the ChangeType and Change columns;
        /// AddReleasedItems uses it to list items without an icon.
        /// </summary>
        private ReportTableDataRow AddChange(string text)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(
                new MultiText(text, Palette.Regular.Text),
                columns[ReportColumnKind.ChangeType],
                columns[ReportColumnKind.Change],
                row,
                Palette.Regular.Padding);
            return row;
        }

        /// <summary>
        /// Spans the same two columns as AddChange but uses the caption style; every diff section
        /// opens with one of these rows.
        /// </summary>
        private ReportTableDataRow AddChangeCaption(string caption)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(
                new MultiText(caption, Palette.Caption.Text),
                columns[ReportColumnKind.ChangeType],
                columns[ReportColumnKind.Change],
                row,
                Palette.Regular.Padding);
            return row;
        }

        /// <summary>
        /// Puts the icon in the narrow ChangeType column and the text in the Change column, so the
        /// icons line up down the page.
        /// </summary>
        private ReportTableDataRow AddChangeWithIcon(Image icon, string text)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableImageCell(
                icon,
                columns[ReportColumnKind.ChangeType],
                row,
                Palette.Change.Type.Padding,
                Palette.Change.Type.Image);
            new ReportTableTextCell(
                new MultiText(text, Palette.Regular.Text),
                columns[ReportColumnKind.Change],
                row,
                Palette.Regular.Padding);
            return row;
        }

        /// <summary>
        /// The Event header spans the Avatar and Event columns and the Changes header spans
        /// ChangeType and Change, which matches how event and change cells are placed below.
        /// </summary>
        private ReportTableRow AddColumnHeaders(ReportDesigner designer)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(new MultiText(Resources.ColumntTitle_Event, Palette.ColumnHeader.Text),
                columns[ReportColumnKind.Avatar],
                columns[ReportColumnKind.Event],
                row, Palette.ColumnHeader.Padding);
            new ReportTableTextCell(new MultiText(Resources.ColumnTitle_Changes, Palette.ColumnHeader.Text),
                columns[ReportColumnKind.ChangeType],
                columns[ReportColumnKind.Change],
                row, Palette.ColumnHeader.Padding);
            row.CalculateAndApplyHeight(designer.Graphics);
            return row;
        }

        /// <summary>
        /// Groups first by change type and then by part number, keeping the order in which each key
        /// first appears. For example, the diffs (type A, P1, R1), (A, P1, R2) and (type B, P2, C1)
        /// give the caption count 3, then "name-of-A P1: R1, R2" and "name-of-B P2: C1".
        /// </summary>
        private void AddComponentDiffs(List<ComponentDiff> diffs, ReportTableMultiRow multiRow)
        {
            if (diffs == null || diffs.Count == 0) return;
            multiRow.Add(AddChangeCaption(string.Format(Resources.ComponentDiffs, diffs.Count)));
            var diffsGroupedByChangeType = diffs.GroupBy(diff => diff.ChangeType).ToList();
            foreach (var changeTypeGroup in diffsGroupedByChangeType)
            {
                Image image = changeTypeGroup.Key.ChangeTypeKindToIconImage();
                string diffsGroupHeader = changeTypeGroup.Key.ChangeTypeName();
                var diffsGroupedByName = changeTypeGroup.GroupBy(diff => diff.PartNumber).ToList();
                foreach (var nameGroup in diffsGroupedByName)
                {
                    string nameGroupContent = string.Join(", ", nameGroup.Select(diff => diff.Designator));
                    multiRow.Add(AddChangeWithIcon(image, $"{diffsGroupHeader} {nameGroup.Key}: {nameGroupContent}"));
                }
            }
        }

        /// <summary>
        /// The table header is allowed to be skipped: if it does not fit, no page is opened for it,
        /// and the next row's new page gets a page header that already contains a table header.
        /// </summary>
        private void AddData(ReportDesigner designer)
        {
            AddRowToReport(designer, AddTableHeader(designer), AddToReportOption.CanSkip);
            // With no events left after filtering, only the no-changes note follows the header.
            if (data == null || data.Count == 0)
            {
                AddRowToReport(designer, AddNoChangesFound(designer), AddToReportOption.PageHeaderRequired);
                return;
            }
            for (int i = 0; i < data.Count; i++)
            {
                // The last event is flagged so that no separator line is drawn after it.
                AddProjectEventData(designer, data[i], i == data.Count - 1);
            }
        }

        /// <summary>
        /// Returns null when the item builds no links, and AddRowToReport ignores a null row.
        /// </summary>
        private ReportTableDataRow AddDetailedComparisonLinks(ReportDesigner designer, ProjectEventData dataItem)
        {
            MultiText text = dataItem.BuildDetailedComparisonLinks(ServiceUrl, projectID);
            if (text == null) return null;
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(
                text,
                columns[ReportColumnKind.ChangeType],
                columns[ReportColumnKind.Change],
                row, 
                Palette.Regular.Padding);
            row.CalculateAndApplyHeight(designer.Graphics);
            return row;
        }

        /// <summary>
        /// Sections appear in a fixed order: components, nets, variants, then PCB structure (layers
        /// and board size). Each section that has no entries is left out.
        /// </summary>
        private void AddDomainDiffs(DomainDiff domainDiff, ReportTableMultiRow multiRow)
        {
            if (domainDiff == null) return;
            AddComponentDiffs(domainDiff.ComponentDiffs, multiRow);
            AddNetDiffs(domainDiff.NetDiffs, multiRow);
            AddVariantDiffs(domainDiff.VariantDiffs, multiRow);
            AddPCBStructureDiffs(domainDiff.LayersDiffs, domainDiff.BoardSizeDiffs, multiRow);
        }

        /// <summary>
        /// The default height of 4 is the gap placed above and below each separator line.
        /// </summary>
        private ReportTableRow AddEmptyLine(float height = 4)
        {
            return new ReportTableEmptyRow(height);
        }

        /// <summary>
        /// May return an empty multi-row when the event has no released items, affected files or
        /// domain diffs; the parallel row then takes its height from the other parts.
        /// </summary>
        private ReportTableRow AddEventDetails(ReportDesigner designer, ProjectEvent projectEvent)
        {
            ReportTableMultiRow multiRow = new ReportTableMultiRow();
            AddReleasedItems(projectEvent.ReleasedItems, multiRow);
            AddAffectedFiles(projectEvent.AffectedFiles, multiRow);
            AddDomainDiffs(projectEvent.DomainDiff, multiRow);
            multiRow.CalculateAndApplyHeight(designer.Graphics);
            return multiRow;
        }

        /// <summary>
        /// No height is calculated here; the enclosing multi-row calculates it, and AutosizeColumns
        /// only uses the cells.
        /// </summary>
        private ReportTableDataRow AddEventRow(MultiText text)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(text, columns[ReportColumnKind.Event], row, Palette.Regular.Padding);
            return row;
        }

        /// <summary>
        /// Spans every column, from firstColumn to lastColumn, so the range text can use the full
        /// page width.
        /// </summary>
        private ReportTableRow AddHistoryRange(ReportDesigner designer)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(
                LookupHistoryRange(),
                firstColumn, lastColumn,
                row, Palette.Regular.Padding);
            row.CalculateAndApplyHeight(designer.Graphics);
            return row;
        }

        private void AddLayersDiffs(List<LayersDiffDTO> diffs, ReportTableMultiRow multiRow)
        {
            if (diffs == null || diffs.Count == 0) return;
            diffs.ForEach(diff => multiRow.Add(
                AddChangeWithIcon(diff.ChangeType.ChangeTypeKindToIconImage(), diff.ChangeType.ChangeTypeName() + " " + diff.Name)));
        }

        /// <summary>
        /// Builds a separator that spans all columns, with a 4-unit gap above and below the line.
        /// </summary>
        private ReportTableRow AddLine(ReportDesigner designer)
        {
            ReportTableMultiRow multiRow = new ReportTableMultiRow();
            multiRow.Add(AddEmptyLine());
            multiRow.Add(new ReportTableLineRow(firstColumn, lastColumn, Palette.Regular.Line));
            multiRow.Add(AddEmptyLine());
            multiRow.CalculateAndApplyHeight(designer.Graphics);
            return multiRow;
        }

        private void AddNetDiffs(List<NetDiff> diffs, ReportTableMultiRow multiRow)
        {
            if (diffs == null || diffs.Count == 0) return;
            multiRow.Add(AddChangeCaption(String.Format(Resources.NetDiffs, diffs.Count)));
            diffs.ForEach(diff => multiRow.Add(
                AddChangeWithIcon(diff.ChangeType.ChangeTypeKindToIconImage(), diff.ChangeType.ChangeTypeName() + " " + diff.Name)));
        }

        /// <summary>
        /// Uses the note style and spans every column; AddData uses it only when no events remain
        /// after filtering.
        /// </summary>
        private ReportTableRow AddNoChangesFound(ReportDesigner designer)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(
                new MultiText(Resources.NoChangesFound, Palette.Note.Text),
                firstColumn, lastColumn,
                row, Palette.Note.Padding);
            row.CalculateAndApplyHeight(designer.Graphics);
            return row;
        }

        /// <summary>
        /// The new page receives Pages.Count as measured before it is added, that is, its own index
        /// in Pages.
        /// </summary>
        private ReportPage AddPage(SizeF size, String graphicsDebugInfo)
        {
            ReportPage page = new ReportPage(Pages.Count(), size, graphicsDebugInfo);
            Pages.Add(page);
            return page;
        }

        /// <summary>
        /// Used both as the header of each continuation page and, in Rebuild, only to measure its
        /// height. The title part contains a PageNumbersRow that stays empty until AddPageNumbers
        /// runs.
        /// </summary>
        private ReportTableRow AddPageHeader(ReportDesigner designer)
        {
            ReportTableMultiRow multiRow = new ReportTableMultiRow();
            multiRow.Add(AddProjectTitleAndPageNumbers(designer));
            multiRow.Add(AddTableHeader(designer));
            multiRow.CalculateAndApplyHeight(designer.Graphics);
            return multiRow;
        }

        /// <summary>
        /// Walks a row and all its nested SubRows, and adds a page-number cell to every
        /// PageNumbersRow it finds. It must run after every page exists, because the text includes
        /// Pages.Count as the total.
        /// </summary>
        private void AddPageNumbers(ReportPage page, ReportTableRow row)
        {
            if (row is PageNumbersRow pageNumbersRow)
            {
                new ReportTableTextCell(
                    new MultiText(string.Format(Resources.PageNumbers, page.PageNumber, Pages.Count), Palette.PageNumbers.Text),
                    firstColumn, lastColumn,
                    pageNumbersRow, Palette.PageNumbers.Padding);
            }
            row.SubRows?.ForEach(subRow =>
            {
                AddPageNumbers(page, subRow);
            });
        }

        private void AddPCBStructureDiffs(List<LayersDiffDTO> layersDiffs, List<BoardSizeDiff> boardSizeDiffs, ReportTableMultiRow multiRow)
        {
            // Counts both lists together for one caption; for example, 2 layer diffs and 1
            // board-size diff give a caption count of 3, while null lists count as 0.
            int pcbStructureDiffsCount = (layersDiffs?.Count ?? 0) + (boardSizeDiffs?.Count ?? 0);
            if (pcbStructureDiffsCount == 0) return;
            multiRow.Add(AddChangeCaption(String.Format(Resources.PCBstructureDiffs, pcbStructureDiffsCount)));
            AddLayersDiffs(layersDiffs, multiRow);
            AddBoardSizeDiffs(boardSizeDiffs, multiRow);
        }

        /// <summary>
        /// The first call finds no page, so it opens page one. SkipPageHeader keeps that page from
        /// getting a header, which would repeat the title. The spacer is dropped if it does not
        /// fit.
        /// </summary>
        private void AddPreamble(ReportDesigner designer)
        {
            AddRowToReport(designer, AddProjectTitleAndPageNumbers(designer), AddToReportOption.SkipPageHeader);
            AddRowToReport(designer, AddEmptyLine(), AddToReportOption.CanSkip);
            AddRowToReport(designer, AddHistoryRange(designer), AddToReportOption.SkipPageHeader);
        }

        /// <summary>
        /// Places the avatar, the base info and the details side by side as one parallel row.
        /// SplitToClipRows cuts it into pieces that fit the space left on the current page and on
        /// later pages after the header, and each piece is added with a required page header.
        /// </summary>
        private void AddProjectEventData(ReportDesigner designer, ProjectEventData dataItem, bool isLast)
        {
            ReportTableParallelRows subRow = new ReportTableParallelRows();
            subRow.Add(AddAvatar(dataItem.ProjectEvent));
            subRow.Add(AddBaseEventInfo(designer, dataItem.ProjectEvent));
            subRow.Add(AddEventDetails(designer, dataItem.ProjectEvent));
            subRow.CalculateAndApplyHeight(designer.Graphics);
            subRow.SplitToClipRows(designer.Top, pageRect, designer.Graphics, designer.PageHeaderSize).ForEach(
                row => AddRowToReport(designer, row));
            AddRowToReport(designer, AddDetailedComparisonLinks(designer, dataItem));
            if (!isLast)
            {
                // The separator is allowed to be skipped, so it is dropped rather than opening a
                // new page that would begin with a bare line.
                AddRowToReport(designer, AddLine(designer), AddToReportOption.CanSkip);
            }
        }

        /// <summary>
        /// Puts the project icon in the first column and the title text across all columns. The row
        /// is a PageNumbersRow so that AddPageNumbers can add the page-number cell later.
        /// </summary>
        private ReportTableRow AddProjectTitleAndPageNumbers(ReportDesigner designer)
        {
            PageNumbersRow row = new PageNumbersRow();
            new ReportTableImageCell(
                Lookups.DocumentKindToIconImage("PCBPROJECT"), 
                firstColumn, row, 
                Palette.Title.ImagePadding, 
                Palette.Title.Image);
            new ReportTableTextCell(
                LookupReportTitle(), 
                firstColumn, lastColumn, row, Palette.Title.TextPadding);
            row.CalculateAndApplyHeight(designer.Graphics);
            return row;
        }

        /// <summary>
        /// Lists each released item by its Hrid under a count caption, without icons.
        /// </summary>
        private void AddReleasedItems(List<ReleasedItem> items, ReportTableMultiRow multiRow)
        {
            if (items == null || items.Count == 0) return;
            multiRow.Add(AddChangeCaption(String.Format(Resources.ReleasedItems, items.Count)));
            items.ForEach(item => multiRow.Add(AddChange(item.Hrid)));
        }

        /// <summary>
        /// Places the row at the current Top on the current page and moves Top to the row's bottom,
        /// so the next row stacks directly below it.
        /// </summary>
        private void AddRowToPage(ReportDesigner designer, ReportTableRow row)
        {
            row.Top = designer.Top;
            designer.Page.Rows.Add(row);
            designer.Top = row.Bottom;
        }

        /// <summary>
        /// Pagination rule: when there is no page yet or the row would pass pageRect.Bottom, a
        /// CanSkip row is dropped; otherwise a new page starts at the top. For example, with a page
        /// height of 800, Top at 780 and a row height of 40, the sum 820 overflows, so a new page
        /// opens, the header is added when required, and the row goes below it.
        /// </summary>
        private void AddRowToReport(ReportDesigner designer, ReportTableRow row, AddToReportOption option = AddToReportOption.PageHeaderRequired)
        {
            if (row == null) return;
            if (designer.Page == null || designer.Top + row.Height > pageRect.Bottom)
            {
                if (option == AddToReportOption.CanSkip) return;
                designer.Page = AddPage(pageRect.Size, DebugPalette.BuildDebugInfo(designer.Graphics));
                designer.Top = pageRect.Top;
                if (option == AddToReportOption.PageHeaderRequired)
                {
                    AddRowToPage(designer, AddPageHeader(designer));
                }
            }
            AddRowToPage(designer, row);
        }

        /// <summary>
        /// Combines the column headers and a separator line; it starts the data table after the
        /// preamble and is part of every page header.
        /// </summary>
        private ReportTableRow AddTableHeader(ReportDesigner designer)
        {
            ReportTableMultiRow multiRow = new ReportTableMultiRow();
            multiRow.Add(AddColumnHeaders(designer));
            multiRow.Add(AddLine(designer));
            multiRow.CalculateAndApplyHeight(designer.Graphics);
            return multiRow;
        }

        /// <summary>
        /// Renders the tag name as a bordered TagPart in the Event column, one tag per row.
        /// </summary>
        private ReportTableDataRow AddTagRow(TagItem tag)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            new ReportTableTextCell(
                new MultiText() { new TagPart(tag.Name, Palette.Tag.Text, Palette.Tag.Border) }, 
                columns[ReportColumnKind.Event], row, 
                Palette.Tag.Padding);
            return row;
        }

        /// <summary>
        /// A null tag list adds nothing.
        /// </summary>
        private void AddTags(List<TagItem> tags, ReportTableMultiRow multiRow)
        {
            tags?.ForEach(tag => multiRow.Add(AddTagRow(tag)));
        }

        private void AddVariantDiffs(List<VariantDiff> diffs, ReportTableMultiRow multiRow)
        {
            if (diffs == null || diffs.Count == 0) return;
            multiRow.Add(AddChangeCaption(String.Format(Resources.VariantDiffs, diffs.Count)));
            diffs.ForEach(diff => multiRow.Add(
                AddChangeWithIcon(diff.ChangeType.ChangeTypeKindToIconImage(), diff.ChangeType.ChangeTypeName() + " " + diff.Name)));
        }

        /// <summary>
        /// Splits totalWidth evenly into a fair share per column. Columns at or under their share
        /// keep their width and use up budget. If none is over, the leftover goes to Change. If all
        /// are over, each is narrowed to the share and the leftover goes to Change. Otherwise only
        /// the wide columns are passed on, with the remaining budget.
        /// </summary>
        private void AutosizeColumns(Graphics graphics, IEnumerable<ReportTableColumn> columnList, float totalWidth)
        {
            // Example: with a width of 600 and widths 40, 100, 20 and 500, the share is 150. The
            // first three fit, leaving 440, so the recursion runs on the 500-wide column alone
            // with a share of 440 and narrows it.
            float maxColumnWidth = totalWidth / columnList.Count();
            List<ReportTableColumn> bigWidthColumns = new List<ReportTableColumn>();
            foreach (ReportTableColumn column in columnList)
            {
                if (column.Width <= maxColumnWidth)
                {
                    totalWidth -= column.Width;
                    continue;
                }
                bigWidthColumns.Add(column);
            }
            if (bigWidthColumns.Count == 0)
            {
                if (totalWidth > 0)
                {
                    // Leftover space always goes to the Change column, even when that column is
                    // not in the list being sized.
                    columns[ReportColumnKind.Change].Width += totalWidth;
                }
                return;
            }
            // When every column is over the share, recursing again would not change the list, so
            // the columns are narrowed here, which ends the recursion.
            if (bigWidthColumns.Count == columnList.Count())
            {
                foreach (ReportTableColumn column in bigWidthColumns)
                {
                    column.Width = column.CalculateWidth(graphics, maxColumnWidth);
                    totalWidth -= column.Width;
                }
                if (totalWidth > 0)
                {
                    columns[ReportColumnKind.Change].Width += totalWidth;
                }
                return;
            }
            AutosizeColumns(graphics, bigWidthColumns, totalWidth);
        }

        /// <summary>
        /// Gives each column sample cells to measure: the headers, empty image cells for the Avatar
        /// and ChangeType columns, and, for every event, its type name, author and date, and
        /// comment. It then calculates natural widths, fits them to the page width, assigns Left
        /// positions and discards the samples. It needs data to be loaded first.
        /// </summary>
        private void AutosizeColumns(Graphics graphics)
        {
            ReportTableDataRow row = new ReportTableDataRow();
            columns[ReportColumnKind.Avatar].CellsForAutosize.Add(
                new ReportTableImageCell(null, 
                    columns[ReportColumnKind.Avatar], row, 
                    Palette.Avatar.Padding,
                    Palette.Avatar.Image));
            columns[ReportColumnKind.Event].CellsForAutosize.Add(
                new ReportTableTextCell(new MultiText(Resources.ColumntTitle_Event, Palette.ColumnHeader.Text),
                    columns[ReportColumnKind.Event], row, 
                    Palette.ColumnHeader.Padding));
            columns[ReportColumnKind.ChangeType].CellsForAutosize.Add(
                new ReportTableImageCell(null,
                    columns[ReportColumnKind.ChangeType], row,
                    Palette.Change.Type.Padding,
                    Palette.Change.Type.Image));
            columns[ReportColumnKind.Change].CellsForAutosize.Add(
                new ReportTableTextCell(new MultiText(Resources.ColumnTitle_Changes, Palette.ColumnHeader.Text),
                    columns[ReportColumnKind.Change], row, 
                    Palette.ColumnHeader.Padding));
            foreach (ProjectEventData dataItem in data)
            {
                row = AddEventRow(new MultiText(dataItem.ProjectEvent.Type.EventTypeName(), 
                    EventCaptionSettings(dataItem.ProjectEvent.Type)));
                row.Cells.ForEach(cell => {
                    // Each sample is registered on its cell's LeftColumn, which is the Event
                    // column for rows built by AddEventRow.
                    cell.LeftColumn.CellsForAutosize.Add(cell);
                });

                row = AddEventRow(
                    new MultiText(LookupAuthorAndDate(dataItem.ProjectEvent),
                    EventCaptionSettings(dataItem.ProjectEvent.Type)));
                row.Cells.ForEach(cell => {
                    cell.LeftColumn.CellsForAutosize.Add(cell);
                });

                row = AddEventRow(new MultiText(dataItem.ProjectEvent.Comment, Palette.Regular.Text));
                row.Cells.ForEach(cell => {
                    cell.LeftColumn.CellsForAutosize.Add(cell);
                });
            }
            ICollection<ReportTableColumn> columnList = columns.Values;
            foreach (ReportTableColumn column in columnList)
            {
                // Natural widths come first, because the fitting pass compares them with the fair
                // share.
                column.Width = column.CalculateWidth(graphics);
            }
            AutosizeColumns(graphics, columnList, pageRect.Width);
            // Columns are placed left to right in the dictionary's order, starting at the page's
            // left edge, each one at the running sum of the widths before it.
            float left = pageRect.Left;
            foreach (ReportTableColumn column in columnList)
            {
                column.Left = left;
                left += column.Width;
            }
            foreach (ReportTableColumn column in columnList)
            {
                // Clearing the samples keeps them from adding to the widths measured in a later
                // Rebuild.
                column.CellsForAutosize.Clear();
            }
        }

        /// <summary>
        /// Resets everything Rebuild fills in, including the cached URLs so they are looked up
        /// again. pageRect is not reset here because Rebuild overwrites it.
        /// </summary>
        private void Clear()
        {
            Pages.Clear();
            foreach (ReportTableColumn column in columns.Values)
            {
                column.Clear();
            }
            dataItemFrom = null;
            dataItemTo = null;
            data = null;
            settings = null;
            serviceUrl = null;
            projectBaseUrl = null;
            projectEventsRequestTime = DateTime.MinValue;
            projectID = null;
            project = null;
        }

        /// <summary>
        /// Release events get the release caption style; every other type gets the commit style.
        /// </summary>
        private TextDrawSettings EventCaptionSettings(EventType type)
        {
            return type == EventType.Release ? Palette.Caption.ReleaseText : Palette.Caption.CommitText;
        }

        /// <summary>
        /// The lower bound is exclusive unless including is true. For example, with the boundary at
        /// time T, an item at T stays only when including, while an item after T always stays.
        /// Without a boundary every item passes.
        /// </summary>
        private bool FilterDataItemFrom(ProjectEventData item, bool including)
        {
            return dataItemFrom == null || dataItemFrom.CreatedAt < item.CreatedAt || (including && dataItemFrom.CreatedAt == item.CreatedAt);
        }

        /// <summary>
        /// The upper bound is inclusive: items at or before the boundary's time pass, and every
        /// item passes when there is no boundary.
        /// </summary>
        private bool FilterDataItemTo(ProjectEventData item)
        {
            return dataItemTo == null || dataItemTo.CreatedAt >= item.CreatedAt;
        }

        /// <summary>
        /// Strict returns the first item whose time equals the revision's release date. Latest
        /// returns the last release event in list order, and Now returns the last item. A null
        /// model, an unknown kind or no match gives null, which leaves that side of the range open.
        /// </summary>
        private ProjectEventData FindDataItem(RevisionModel revisionModel)
        {
            if (revisionModel == null) return null;
            switch (revisionModel.Kind)
            {
                case RevisionOptionKind.Strict:
                    return data.FirstOrDefault(item => item.CreatedAt.Equals(revisionModel.ReleaseDate));
                case RevisionOptionKind.Latest:
                    return data.LastOrDefault(item => item.ProjectEvent.Type == EventType.Release);
                case RevisionOptionKind.Now:
                    return data.LastOrDefault();
                default:
                    return null;
            }
        }

        /// <summary>
        /// A string that fails to parse is returned unchanged. On success the value is converted
        /// with ToLocalTime, which treats an unspecified kind as UTC, and formatted with the
        /// current culture.
        /// </summary>
        private string FormatDateTime(string utcDateTime)
        {
            if (DateTime.TryParse(utcDateTime, out DateTime localTime))
            {
                return localTime.ToLocalTime().ToString();
            }
            return utcDateTime;
        }

        /// <summary>
        /// Creates a client for the history service, attaches the current server session ID,
        /// records the request time just before the call, and returns the Events list from the
        /// response, using fixed filter values.
        /// </summary>
        private async Task<List<ProjectEvent>> GetProjectEventsAsync()
        {
            ProjectHistoryClientSM projectHistoryClient =
                new ProjectHistoryClientSM(Lookups.GetServiceUrl("PROJECTHISTORYSERVICE"), "1.0");
            projectHistoryClient.SessionId = EDP.Utils.GetDXPServerManager().GetSessionID();
            projectEventsRequestTime = DateTime.Now;
            return (await projectHistoryClient.ExportProjectHistory(
                projectID,
                new ProjectHistoryFilter()
                {
                    Types = new List<EventType>(),
                    Pagination = new Pagination()
                    {
                        EventsNumber = 0,
                        LastEventGuid = ""
                    },
                    FilterString = ""
                })).Events;
        }

        /// <summary>
        /// Produces "name, date", with the date converted to local time by FormatDateTime when it
        /// parses.
        /// </summary>
        private string LookupAuthorAndDate(ProjectEvent projectEvent)
        {
            return projectEvent.CreatedByDisplayName + ", " + FormatDateTime(projectEvent.CreatedAt);
        }

        /// <summary>
        /// Chooses the latest-commits wording when the range starts at the latest release, because
        /// that release itself is left out of the data by FilterDataItemFrom.
        /// </summary>
        private MultiText LookupHistoryRange()
        {
            MultiText rangeTemplate = MultiText.Format(
                settings.PeriodFrom?.Kind == RevisionOptionKind.Latest ? Resources.HistoryRange_LatestCommits : Resources.HistoryRange,
                Palette.Regular.Text,
                LookupPeriodFromTitle(),
                LookupPeriodToTitle());
            return rangeTemplate;
        }

        /// <summary>
        /// Prefers the resolved boundary, then the first remaining event. If there is neither, it
        /// shows the setting's own text, or the project-created text when no start is set.
        /// </summary>
        private MultiText LookupPeriodFromTitle()
        {
            ProjectEventData itemFrom = dataItemFrom ?? data?.FirstOrDefault();
            if (itemFrom != null)
            {
                return LookupReleaseTitle(itemFrom);
            }
            RevisionModel model = settings.PeriodFrom;
            return new MultiText(model == null ? Resources.ProjectCreated : model.DisplayString, Palette.Regular.Text);
        }

        /// <summary>
        /// A missing end setting or the Now option shows the request time. Otherwise it uses the
        /// boundary or the last remaining event, and falls back to the setting's text when neither
        /// exists.
        /// </summary>
        private MultiText LookupPeriodToTitle()
        {
            RevisionModel model = settings.PeriodTo;
            if (model == null || model.Kind == RevisionOptionKind.Now)
            {
                return new MultiText(projectEventsRequestTime.ToString(), Palette.Regular.Text);
            }
            ProjectEventData itemTo = dataItemTo ?? data?.LastOrDefault();
            if (itemTo == null)
            {
                return new MultiText(model.DisplayString, Palette.Regular.Text);
            }
            return LookupReleaseTitle(itemTo);
        }

        /// <summary>
        /// Prefers a released item of type Release and otherwise takes the first released item.
        /// With a released item the title is a hyperlink to its release page showing its version
        /// and date; with none it is plain text giving the event type in lower case, the author and
        /// the date.
        /// </summary>
        private MultiText LookupReleaseTitle(ProjectEventData dataItem)
        {
            ReleasedItem releaseTitleAndUrl = dataItem.ProjectEvent.ReleasedItems
                ?.FirstOrDefault(item => item.Type == ReleasedType.Release)
                ?? dataItem.ProjectEvent.ReleasedItems?.FirstOrDefault();
            if (releaseTitleAndUrl == null)
            {
                return new MultiText(
                    string.Format(
                        Resources.ProjectEventTitle,
                        dataItem.ProjectEvent.Type.EventTypeName().ToLower(),
                        dataItem.ProjectEvent.CreatedByDisplayName,
                        dataItem.CreatedAt
                    ), Palette.Regular.Text);
            }
            return new MultiText() {
                new HyperlinkPart(UriHelper.ConstructReleaseUrl(ProjectBaseUrl, projectID, releaseTitleAndUrl.ItemRevisionGuid),
                    string.Format(Resources.ProjectReleaseTitle, 
                        releaseTitleAndUrl.Version, 
                        dataItem.CreatedAt),
                    Palette.Regular.Hyperlink)
            };
        }

        /// <summary>
        /// The count shown is data.Count after range filtering, so it matches the number of events
        /// in the report.
        /// </summary>
        private MultiText LookupReportTitle()
        {
            string manufacturingPageUrl = project.DM_GetWebURL(string.Empty, "ProjectHistoryReport", false);
            string projectUrl = UriHelper.ConstructHistoryUrl(manufacturingPageUrl);
            return new MultiText() {
                new HyperlinkPart(manufacturingPageUrl, project.DM_ProjectFileName(), Palette.Title.Hyperlink),
                new TextPart(Resources.TextDelimiter, Palette.Title.MinorText),
                new HyperlinkPart(projectUrl, 
                    string.Format(Resources.ProjectHistoryEventCount, data.Count), Palette.Title.Hyperlink)
            };
        }

        /// <summary>
        /// Resolved on first use and cached; a null lookup result is stored as an empty string so
        /// the lookup is not repeated.
        /// </summary>
        private string ProjectBaseUrl
        {
            get
            {
                if (projectBaseUrl == null)
                {
                    projectBaseUrl = UriHelper.GetManufacturePageURL(project) ?? String.Empty;
                }
                return projectBaseUrl;
            }
        }

        /// <summary>
        /// The order of steps matters. Data must load before AutosizeColumns and the title, which
        /// read it. The page header height must be known before events are split across pages, and
        /// page numbers can only be added once every page exists.
        /// </summary>
        public void Rebuild(IProject project, IProjectHistorySettings projectHistorySettings, RendererSettings rendererSettings)
        {
            Clear();
            this.project = project;
            projectID = project.DM_ManagedProjectGUID();
            settings = projectHistorySettings;
            pageRect = new RectangleF(0, 0, Convert.ToSingle(rendererSettings.PageWidth), Convert.ToSingle(rendererSettings.PageHeight));
            // Blocks the calling thread until the history has been fetched and filtered.
            AsyncHelper.RunSync(() => RequestAsyncProjectHistoryAndLookups());
            using (Graphics graphics = rendererSettings.PrepareGraphics())
            {
                AutosizeColumns(graphics);
                ReportDesigner designer = new ReportDesigner(graphics);
                // This header row is built only to measure its height and is never added to a
                // page.
                designer.PageHeaderSize = AddPageHeader(designer).Height;
                AddPreamble(designer);
                AddData(designer);
                Pages.ForEach(page =>
                {
                    page.Rows.ForEach(row =>
                    {
                        AddPageNumbers(page, row);
                    });
                    // Hyperlinks are gathered after page numbers are added, while the Graphics is
                    // still alive.
                    page.GatherHyperlinks(graphics);
                });
            }
        }

        /// <summary>
        /// Wraps each event in a ProjectEventData, passing on the most recent non-null fabrication,
        /// source and revision IDs from earlier events. It then resolves the range boundaries on
        /// the full list and filters it.
        /// </summary>
        private async Task RequestAsyncProjectHistoryAndLookups()
        {
            List<ProjectEvent> events = await GetProjectEventsAsync();
            string fabricationID = null;
            string sourceID = null;
            string revisionID = null;
            data = new List<ProjectEventData>(events.Count);
            foreach (ProjectEvent projectEvent in events)
            {
                ProjectEventData item = new ProjectEventData(projectEvent, fabricationID, sourceID, revisionID);
                // Only a non-null, different ID replaces the carried value, so an event without
                // one does not clear it for the events that follow.
                if (item.FabricationID != null && !string.Equals(fabricationID, item.FabricationID))
                {
                    fabricationID = item.FabricationID;
                }
                if (item.SourceID != null && !string.Equals(sourceID, item.SourceID))
                {
                    sourceID = item.SourceID;
                }
                if (item.RevisionID != null && !string.Equals(revisionID, item.RevisionID))
                {
                    revisionID = item.RevisionID;
                }
                data.Add(item);
            }
            // Boundaries are resolved before filtering, because the filter compares every item
            // against them.
            dataItemFrom = FindDataItem(settings.PeriodFrom);
            dataItemTo = FindDataItem(settings.PeriodTo);
            // Only the Latest option makes the start exclusive; a null start counts as inclusive.
            bool includingFrom = settings.PeriodFrom?.Kind != RevisionOptionKind.Latest;
            data = data
                    .Where(item => FilterDataItemFrom(item, includingFrom) && FilterDataItemTo(item))
                    .ToList();
        }

        /// <summary>
        /// Resolved on first use and cached, with a null result stored as an empty string.
        /// </summary>
        private string ServiceUrl
        {
            get
            {
                if (serviceUrl == null)
                {
                    serviceUrl = Lookups.GetServiceUrl(ProjectsServiceUI) ?? String.Empty;
                }
                return serviceUrl;
            }
        }

        /// <summary>
        /// Marker type that lets AddPageNumbers tell which rows should receive the page-number
        /// text.
        /// </summary>
        private class PageNumbersRow : ReportTableDataRow
        {
        }
    }
}
