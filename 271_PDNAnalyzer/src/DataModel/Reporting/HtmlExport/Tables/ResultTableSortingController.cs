/*
 * Keeps an ordered list of column sort tasks and updates it each time a column is chosen. In plain
 * mode AddTask narrows the list to the chosen column. In incremental mode it adds the column or
 * cycles its direction. AddTask looks a column up before adding it, so it never creates a second
 * task for a column already in the list. ApplyTo copies the current list into another controller.
 */
using System.Collections.Generic;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ResultTableSortingController
    {
        public List<SortingTask> Tasks { get; }

        public ResultTableSortingController()
        {
            Tasks = new List<SortingTask>();
            Reset();
        }

        public void Reset()
        {
            Tasks.Clear();
        }

        public SortingTask FindTaskByColumn(int colNum)
        {
            foreach (var task in Tasks)
            {
                if (task.ColumnNumber == colNum)
                {
                    return task;
                }
            }

            return null;
        }

        /// <summary>
        /// True only when the task is the final entry of the list.
        /// </summary>
        bool IsLastTask(SortingTask task)
        {
            return Tasks.Count > 0 && Tasks[Tasks.Count - 1] == task;
        }

        public void AddTask(int colNum, bool incrementalSorting)
        {
            var currTask = FindTaskByColumn(colNum);

            // Plain mode keeps only the chosen column's existing task and drops all others, which
            // also makes that task the last one.
            if (!incrementalSorting)
            {
                Tasks.Clear();
                if (currTask != null)
                {
                    Tasks.Add(currTask);
                }
            }

            if (currTask != null)
            {
                // A task can cycle back to Undefined, and be removed, only when it is the last
                // task. Plain mode, one column chosen three times: Ascending, then Descending,
                // then removed. In incremental mode with columns A then B, choosing A repeatedly
                // alternates Ascending and Descending without removal.
                currTask.StepDirection(IsLastTask(currTask));
                if (currTask.TableSortingDirection == TableSortingDirection.Undefined)
                {
                    Tasks.Remove(currTask);
                }

                return;
            }

            var newTask = new SortingTask(TableSortingDirection.Ascending, colNum);
            Tasks.Add(newTask);
        }

        /// <summary>
        /// The target's tasks are replaced with copies, so later direction changes here do not
        /// reach the target.
        /// </summary>
        public void ApplyTo(ResultTableSortingController toSotringController)
        {
            toSotringController.Reset();
            foreach (var task in Tasks)
            {
                toSotringController.Tasks.Add(new SortingTask(task));
            }
        }
    }
}
