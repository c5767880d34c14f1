using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Services.OutputGeneration.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    /// <summary>
    /// Engine data table base class.
    /// </summary>
    public class ResultTable
    {
        /// <summary>
        /// Header is not set here. Until it is assigned, the sorting and column-lookup methods will
        /// throw NullReferenceException.
        /// </summary>
        public ResultTable(string tableId)
        {
            TableId = tableId;
            Lines = new List<Line>();
        }

        /// <summary>
        /// Table header line.
        /// </summary>
        private Line header;

        #region Data struct

        /// <summary>
        /// Table headers.
        /// </summary>
        public Line Header
        {
            get { return header; }
            set
            {
                // The old header gives up its sorting controller, so only the current header line
                // owns one.
                if (header != null)
                {
                    header.IsHeader = false;
                }

                header = value;
                // Setting a null header throws here, after the previous header has already been
                // detached.
                header.IsHeader = true;
            }
        }

        /// <summary>
        /// Table lines.
        /// </summary>
        public List<Line> Lines { get; set; }

        /// <summary>
        /// Check table content.
        /// </summary>
        public bool HaveContent
        {
            get
            {
                if (Lines == null)
                    return false;
                return Lines.Count > 0;
            }
        }

        /// <summary>
        /// This identifier allows you to reference the table from the report HTML code.
        /// </summary>
        public string TableId { get; set; }

        #endregion

        #region Add content methods

        /// <summary>
        /// Add empty line.
        /// </summary>
        /// <returns>Added line.</returns>
        public Line AddLine()
        {
            var line = new Line();
            Lines.Add(line);
            return line;
        }

        /// <summary>
        /// Add line with items.
        /// </summary>
        /// <param name="items">Line items.</param>
        /// <returns>Added line.</returns>
        public Line AddItemsLine(params Item[] items)
        {
            var line = new Line();
            line.AddItems(items);
            // Every line must have the same cell count as the first line. Mismatched lines are
            // rejected before they are added.
            if (Lines.Count > 0 && line.Cells.Count != Lines[0].Cells.Count)
            {
                throw new Exception("Table lines contains different cells count");
            }

            Lines.Add(line);
            return line;
        }

        /// <summary>
        /// Add line with cells.
        /// </summary>
        /// <param name="cells">Line cells.</param>
        /// <returns>Added line.</returns>
        public Line AddCellsLine(params Cell[] cells)
        {
            var line = new Line();
            line.AddCells(cells);
            if (Lines.Count > 0 && line.Cells.Count != Lines[0].Cells.Count)
            {
                throw new Exception("Table lines contains different cells count");
            }

            Lines.Add(line);
            return line;
        }

        /// <summary>
        /// Add line with string.
        /// </summary>
        /// <param name="strings">Line item string.</param>
        /// <returns>Added line.</returns>
        public Line AddStringsLine(params string[] strings)
        {
            Item[] items = new Item[strings.Length];
            for (int i = 0; i < strings.Length; ++i)
            {
                items[i] = new Item(strings[i]);
            }
            return AddItemsLine(items);
        }

        /// <summary>
        /// Add line with items or strings.
        /// </summary>
        /// <param name="objects">Items or string or cells.</param>
        /// <returns>Added line.</returns>
        public Line AddObjectsLine(params object[] objects)
        {
            Cell[] cells = new Cell[objects.Length];
            for (int i = 0; i < objects.Length; ++i)
            {
                object item = objects[i];
                // Objects that are not a string, Item or Cell leave a null entry in the cells
                // array.
                if (item is string)
                {
                    cells[i] = new Cell(new Item(item as string));
                }
                else if (item is Item)
                {
                    cells[i] = new Cell(item as Item);
                }
                else if (item is Cell)
                {
                    cells[i] = item as Cell;
                }
            }
            return AddCellsLine(cells);
        }

        #endregion



        #region Line sorting

        /// <summary>
        /// Sorting lines.
        /// </summary>
        /// <param name="sortingTasks">Sorting tasks applied in order.</param>
        public void Sort(List<SortingTask> sortingTasks)
        {
            // List.Sort is not stable, so lines that tie on every task may change their relative
            // order.
            Lines.Sort((line1, line2) =>
                       {
                           // Tasks are tried in order, and a later task only breaks ties left by
                           // the earlier ones.
                           foreach (var task in sortingTasks)
                           {
                               switch (task.TableSortingDirection)
                               {
                                   case TableSortingDirection.Ascending:
                                       {
                                           // Ascending compares line2 to line1, the reverse of
                                           // Descending. Which way the rows actually end up
                                           // depends on how Cell.CompareTo orders values.
                                           int res = line2.Cells[task.ColumnNumber].CompareTo(line1.Cells[task.ColumnNumber]);
                                           if (res != 0)
                                           {
                                               return res;
                                           }
                                       }
                                       break;
                                   case TableSortingDirection.Descending:
                                       {
                                           int res = line1.Cells[task.ColumnNumber].CompareTo(line2.Cells[task.ColumnNumber]);
                                           if (res != 0)
                                           {
                                               return res;
                                           }
                                       }
                                       break;
                               }
                           }
                           return 0;
                       });
        }

        /// <summary>
        ///     Find column number by column name.
        /// </summary>
        /// <param name="columnHeaderName">Column name.</param>
        /// <returns>Column number.</returns>
        public int FindColumnByHeader(string columnHeaderName)
        {
            for (int i = 0; i < Header.Cells.Count; i++)
            {
                // Matching is exact and case-sensitive against the raw header value, with special
                // keys left unreplaced. The first match wins.
                if (columnHeaderName.Equals(Header.Cells[i].GetValue()))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        ///     Sorting column by its name.
        /// </summary>
        /// <param name="columnHeaderName">Column name.</param>
        /// <param name="incrementalSorting">Used incremental sorting.</param>
        public void SortByColumn(string columnHeaderName, bool incrementalSorting)
        {
            int index = FindColumnByHeader(columnHeaderName);
            // An unknown column name leaves the table and its sorting tasks unchanged.
            if (-1 == index)
            {
                return;
            }
            SortByColumn(index, incrementalSorting);
        }

        /// <summary>
        ///     Sorting column by its number.
        /// </summary>
        /// <param name="x">Column number.</param>
        /// <param name="incrementalSorting">Used incremental sorting.</param>
        public void SortByColumn(int x, bool incrementalSorting)
        {
            // The task is registered on the header's controller, and then the whole task list is
            // applied again from the start.
            Header.SortingController.AddTask(x, incrementalSorting);
            Sort(Header.SortingController.Tasks);
        }
        /// <summary>
        /// Copies sorting rules from another sorting controller and sorts this table by them.
        /// </summary>
        /// <param name="sortingFrom">Sorting controller to copy from.</param>
        public void ApplySorting(ResultTableSortingController sortingFrom)
        {
            // The other controller's rules are copied into this header's controller, then used to
            // sort this table.
            sortingFrom.ApplyTo(Header.SortingController);
            Sort(Header.SortingController.Tasks);
        }

        #endregion

        #region Tags

        /// <summary>
        /// Find table line by cell descriptor.
        /// </summary>
        /// <param name="cell">Cell for search.</param>
        public Line FindLineByCell(Cell cell)
        {
            foreach (Line line in Lines)
            {
                // The search ends at the first line whose cells contain the given cell.
                if (line.Cells.Contains(cell))
                {
                    return line;
                }
            }
            return null;
        }

        /// <summary>
        /// Get common PASS/FAIL tags.
        /// </summary>
        /// <param name="isPassed">Check pass.</param>
        /// <returns></returns>
        public ReportTag[] GetCommonPassFailTags(bool isPassed)
        {
            // Tag-based counterpart of GetCommonPassFailText. PASS gets no tags, and FAIL gets
            // bold plus red.
            return (isPassed ? new ReportTag[0]
            // Nothing (PASS coloured in black)
            : new ReportTag[]
            {
                new BoldTag(), new ColorTag(TableTextColor.Red) // Bold red (FAIL)
            });
        }
        #endregion
    }
}
