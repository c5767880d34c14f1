using Melnotro;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Services.OutputGeneration.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    /// <summary>
    /// Engine data table line.
    /// </summary>
    public class Line
    {
        public const string DefaultColor = "#ffffff00";
        /// <summary>
        /// The initializer repeats the DefaultColor literal, so the two must be kept equal by hand.
        /// </summary>
        public string ColorCode { get; set; } = "#ffffff00";

        public Line()
        {
            Cells = new ObservableCollection<Cell>();
            // Any change to the cells resets the sort state of a header line, because stored
            // column indexes may no longer apply.
            Cells.CollectionChanged += OnCellsCollectionChanged;
        }

        public Line(params string[] items)
        {
            Cells = new ObservableCollection<Cell>();
            Cells.CollectionChanged += OnCellsCollectionChanged;
            foreach (var v in items)
            {
                Cells.Add(new Cell(new Item(v)));
            }
        }

        #region Data struct

        /// <summary>
        /// Line cells.
        /// </summary>
        public ObservableCollection<Cell> Cells { get; }

        /// <summary>
        /// Cell sorting controller.
        /// </summary>
        public ResultTableSortingController SortingController { get; private set; }

        /// <summary>
        /// Set header flag.
        /// </summary>
        public bool IsHeader
        {
            set
            {
                if (value)
                {
                    if (SortingController == null)
                    {
                        SortingController = new ResultTableSortingController();
                    }
                    else
                    {
                        SortingController.Reset();
                    }
                }
                else
                {
                    // Clearing the flag on a line that never was a header does nothing, since
                    // SortingController is null then.
                    SortingController?.Reset();
                    SortingController = null;
                }
            }
        }
        private void OnCellsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SortingController?.Reset();
        }
        #endregion

        #region Misc
        
        /// <summary>
        /// Get all tagged objects in line.
        /// </summary>
        /// <returns>List of all tagged objects in line.</returns>
        public List<object> GetTargetObjects()
        {
            List<object> result = new List<object>();
            foreach (var cell in Cells)
            {
                result.AddRange(cell.GetTargetObjects());
            }
            return result;
        }

        /// <summary>
        /// Returns table line point.
        /// </summary>
        /// <returns>Table line point or null if not found.</returns>
        public LinkPoint GetLinkPoint()
        {
            // Gives the first LinkPoint, taken in cell order and then tag order, or null if there
            // is none.
            return GetTargetObjects().FirstOrDefault(tob => (tob is LinkPoint)) as LinkPoint;
        }
        #endregion

        #region Add content methods

        /// <summary>
        /// Add items into line.
        /// </summary>
        /// <param name="items">Added items.</param>
        public void AddItems(params Item[] items)
        {
            foreach (Item item in items)
            {
                Cells.Add(new Cell(item));
            }
        }

        /// <summary>
        /// Add cells to line.
        /// </summary>
        /// <param name="newCells">Added cells.</param>
        public void AddCells(params Cell[] newCells)
        {
            foreach (Cell cell in newCells)
            {
                Cells.Add(cell);
            }
        }

        /// <summary>
        /// Find cell index in line.
        /// </summary>
        /// <param name="cl">Cell to find.</param>
        /// <returns>Index or -1.</returns>
        public int FindCellIndex(Cell cl)
        {
            int counter = 0;
            foreach (Cell cell in Cells)
            {
                // Reference comparison is used, so an equal-valued but separate cell is not found.
                if (cell == cl)
                {
                    return counter;
                }
                ++counter;
            }
            return -1;
        }
        #endregion
    }
}
