/*
 * Contract for a per-domain view model with a title and search text, load state, display flags,
 * and hooks for loading, refreshing and updating.
 */
using ConstraintsManager.Contracts.DataModels;

namespace ConstraintsManager.Contracts.Views;

public interface IChildViewModel
{
    DataDomain Domain { get; }
    string Title { get; }
    string SearchString { get; set; }
    
    bool IsLoaded { get; }
    bool IsShowDefaultValues { get; }
    bool IsShowCustomValueSupported { get; }

    void LoadData();
    void Refresh();
    void Update();
    void UpdateView();

    void UpdateConstraintSetsIfNeeded();
    void UpdateProperties();
}
