/*
 * Top-level view model contract for loading data, loading a stack from pathToPcb and fileName, and
 * discarding modifications.
 */
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Views;

public interface IMainViewModel
{
    ICommandProxyManagerService CommandProxy { get; }

    void LoadData();
    void UnloadData();
    void ReloadData();

    bool LoadStack(string pathToPcb, string fileName);
    bool DiscardIfModified();
}
