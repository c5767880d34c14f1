/*
 * Holds an ordered list of sort tasks for a table header, each task being a column number with a
 * direction. AddTask turns a column click into a change to that list, and ResultTable.Sort reads
 * the list in order, so the first task is the primary key. ApplyTo and the copying constructor
 * duplicate tasks one by one, so two controllers never share task objects.
 */
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public class ResultTableSotringController
    {
        public enum Direction
        {
            Undefined,
            Ascending,
            Descending
        }

        public List<SortingTask> Tasks { get; private set; }

        public ResultTableSotringController()
        {
            Tasks = new List<SortingTask>();
            Reset();
        }

        public ResultTableSotringController(ResultTableSotringController cloneFrom)
        {
            Tasks = new List<SortingTask>();
            cloneFrom.ApplyTo(this);
        }

        public void Reset()
        {
            Tasks.Clear();
        }

        public SortingTask FindTaskByColumn(int colNum)
        {
            foreach (SortingTask task in Tasks)
            {
                if (task.ColumnNumber == colNum)
                    return task;
            }
            return null;
        }

        private bool IsLastTask(SortingTask task)
        {
            return ((Tasks.Count > 0) && (Tasks[Tasks.Count - 1] == task));
        }

        /// <summary>
        /// Example without incremental sorting: clicking column 2 on an empty list adds it as
        /// Ascending. Clicking it again clears the other tasks, keeps this one and steps it to
        /// Descending. A third click finds it last, steps it to Undefined and removes it. With
        /// incremental sorting the other tasks stay, and a Descending task that is not last returns
        /// to Ascending instead of being removed.
        /// </summary>
        public void AddTask(int colNum, Boolean incrementalSorting)
        {
            var foundTask = FindTaskByColumn(colNum);

            if (!incrementalSorting)
            {
                Tasks.Clear();
                if (foundTask != null)
                    Tasks.Add(foundTask);
            }

            if (foundTask != null)
            {
                foundTask.StepDirection(IsLastTask(foundTask));

                if (foundTask.Direction == Direction.Undefined)
                    Tasks.Remove(foundTask);
            }
            else
            {
                SortingTask newTask = new SortingTask(Direction.Ascending, colNum);
                Tasks.Add(newTask);
            }
        }

        public class SortingTask
        {
            public Direction Direction { get; set; }
            public int ColumnNumber { get; set; }

            public SortingTask(SortingTask cloneFrom)
            {
                this.Direction = cloneFrom.Direction;
                this.ColumnNumber = cloneFrom.ColumnNumber;
            }

            public SortingTask(Direction direction, int columnNumber)
            {
                this.Direction = direction;
                this.ColumnNumber = columnNumber;
            }

            /// <summary>
            /// Cycles from Undefined to Ascending to Descending. includeUndefined decides whether
            /// Descending goes back to Undefined, which AddTask treats as removal, or wraps round
            /// to Ascending.
            /// </summary>
            public void StepDirection(Boolean includeUndefined)
            {
                switch (Direction)
                {
                    case Direction.Undefined:
                        Direction = Direction.Ascending;
                        break;
                    case Direction.Ascending:
                        Direction = Direction.Descending;
                        break;
                    case Direction.Descending:
                        Direction = includeUndefined ? Direction.Undefined : Direction.Ascending;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The target's tasks are cleared first, so it ends up with copies of exactly this list, in
        /// the same order.
        /// </summary>
        public void ApplyTo(ResultTableSotringController toSotringController)
        {
            toSotringController.Reset();
            foreach (SortingTask task in Tasks)
            {
                toSotringController.Tasks.Add(new SortingTask(task));
            }
        }
    }
}
