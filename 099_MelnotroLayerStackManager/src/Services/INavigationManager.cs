
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The startup navigation target (tab, substack and branch section) that the editor reads once it
/// opens.
/// </summary>
public interface INavigationManager : IDisposable
{
    void SetStartupSubstack(Guid? id);

    Guid? GetSubStack();

    void SetStartupBranchSection(BranchSectionId? id);

    BranchSectionId? GetBranchSection();

    void SetStartupTab(string id);

    string GetStartupTab();
}
