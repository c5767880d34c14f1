/*
 * Lists the calls the board stack report dialog makes for units, column titles and visibility,
 * column reordering, and suspending visibility writes.
 */
namespace Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Repositories
{
    public interface IBoardStackReportPropertiesRepository
    {
        RT_PCB.TUnit GetUnits();
        void SetUnits(RT_PCB.TUnit argValue);
        int GetColumnsCount();
        string GetColumnTitle(int argIndex);
        bool GetColumnVisible(int argIndex);
        void SetColumnVisible(int argIndex, bool argVisible);
        void MoveUp(int argIndex);
        void MoveDown(int argIndex);
        /// <summary>
        /// Between SuspendUpdate and ResumeUpdate, the shown implementation ignores
        /// SetColumnVisible calls.
        /// </summary>
        void SuspendUpdate();
        void ResumeUpdate();
    }
}
