/*
 * Adapts an RT_PCB.IBoardStackReportSettings object to the dialog's repository interface by
 * forwarding each call to the matching GetState_ or SetState_ method. It keeps one piece of state
 * of its own: a suspend flag that SuspendUpdate sets and ResumeUpdate clears. While the flag is
 * set, SetColumnVisible does nothing. Every other setter and the move calls ignore the flag. The
 * dialog view model turns on suspension while it builds its rows, so that row setters do not write
 * back the values just read.
 */
using Melnotro.Pcb.Common;

namespace Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Repositories
{
    public class BoardStackReportPropertiesRepository : IBoardStackReportPropertiesRepository
    {
        private readonly RT_PCB.IBoardStackReportSettings argSettings;
        /// <summary>
        /// Only SetColumnVisible reads this flag. Units changes and moves still go through while it
        /// is set.
        /// </summary>
        private bool isUpdateSuspended;

        public BoardStackReportPropertiesRepository(RT_PCB.IBoardStackReportSettings argSettings)
        {
            this.argSettings = argSettings;
        }

        public RT_PCB.TUnit GetUnits()
        {
            return argSettings.GetState_Units();
        }

        public void SetUnits(RT_PCB.TUnit argValue)
        {
            argSettings.SetState_Units(argValue);
        }

        public int GetColumnsCount()
        {
            return argSettings.GetState_ColumnsCount();
        }

        public string GetColumnTitle(int argIndex)
        {
            return argSettings.GetState_ColumnTitle(argIndex);
        }

        public string GetColumnName(int argIndex)
        {
            return argSettings.GetState_ColumnName(argIndex);
        }

        public bool GetColumnVisible(int argIndex)
        {
            return argSettings.GetState_ColumnVisible(argIndex);
        }

        public void SetColumnVisible(int argIndex, bool argVisible)
        {
            // A visibility change made while suspended is discarded, not queued. ResumeUpdate does
            // not replay it.
            if (isUpdateSuspended) return;
            argSettings.SetState_ColumnVisible(argIndex, argVisible);
        }

        public void MoveUp(int argIndex)
        {
            // The argument is the column's position before the move. The view model passes the old
            // Index of the row being moved.
            argSettings.SetState_MoveUp(argIndex);
        }

        public void MoveDown(int argIndex)
        {
            argSettings.SetState_MoveDown(argIndex);
        }

        public void SuspendUpdate()
        {
            isUpdateSuspended = true;
        }

        public void ResumeUpdate()
        {
            isUpdateSuspended = false;
        }
    }
}
