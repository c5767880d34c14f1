/*
 * Pairs a column number with a sort direction and cycles that direction one step at a time. The
 * copy constructor lets a controller duplicate tasks without sharing the instances.
 */
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class SortingTask
    {
        public TableSortingDirection TableSortingDirection { get; set; }
        public int ColumnNumber { get; set; }

        public SortingTask(SortingTask cloneFrom)
        {
            TableSortingDirection = cloneFrom.TableSortingDirection;
            ColumnNumber = cloneFrom.ColumnNumber;
        }

        public SortingTask(TableSortingDirection tableSortingDirection, int columnNumber)
        {
            TableSortingDirection = tableSortingDirection;
            ColumnNumber = columnNumber;
        }

        /// <summary>
        /// Cycles Undefined to Ascending to Descending. From Descending it goes to Undefined when
        /// includeUndefined is true, and otherwise back to Ascending, which gives a two-state loop.
        /// </summary>
        public void StepDirection(bool includeUndefined)
        {
            switch (TableSortingDirection)
            {
                case TableSortingDirection.Undefined:
                    TableSortingDirection = TableSortingDirection.Ascending;
                    break;

                case TableSortingDirection.Ascending:
                    TableSortingDirection = TableSortingDirection.Descending;
                    break;

                case TableSortingDirection.Descending:
                    TableSortingDirection = includeUndefined ? TableSortingDirection.Undefined : TableSortingDirection.Ascending;
                    break;

                // Any direction value not listed above stays unchanged.
                default:
                    break;
            }
        }
    }
}
