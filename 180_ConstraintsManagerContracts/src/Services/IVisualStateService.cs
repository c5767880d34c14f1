/*
 * Persists view state per DataDomain: expanded flags keyed by scope node, column widths keyed by
 * column name, and a nullable splitter position. LoadState and SaveState wrap these values, and
 * ClearColumnSizeStates drops the widths of one domain.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.Services
{
    public interface IVisualStateService
    {
        void LoadState();

        void ClearColumnSizeStates(DataDomain domain);

        bool GetNodeExpandedState(DataDomain domain, IScopeData node);

        void SetNodeExpandedState(DataDomain domain, IScopeData node, bool isExpanded);

        int GetColumnSizeState(DataDomain domain, string columnName);

        void SetColumnSizeState(DataDomain domain, string columnName, int size);

        void SaveState();

        double? SplitterPosition { get; set; }

    }
}
