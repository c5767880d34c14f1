/*
 * Page-level view model that tracks modification, resets to defaults, commits changes and
 * refreshes cached content and control state.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.OptionsPages.Service.Interfaces;

public interface IOptionsViewModel
{
    IOptionsPageProvider Provider { get; }

    bool IsModified { get; }

    void SetDefaultState();

    void CommitChanges();

    void ClearItemsModified();

    void ResetContentCache();

    void SetStateControls();
}
