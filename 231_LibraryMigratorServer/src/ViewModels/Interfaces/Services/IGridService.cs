/*
 * Declares grid calls: BeginUpdate and EndUpdate around batched changes, and syncing the
 * excluded-group row state.
 */
namespace LibraryMigrator.Server.ViewModels.Interfaces.Services;

public interface IGridService
{
	void SynchronizeExcludedGroupRowState(bool isShowExcluded);
	void BeginUpdate();
	void EndUpdate();
}
