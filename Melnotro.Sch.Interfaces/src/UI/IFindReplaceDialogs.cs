using Melnotro.Sch.Interfaces.Editor;

namespace Melnotro.Sch.Interfaces.UI
{
    /// <summary>
    /// The find, replace and jump-to-component dialogs of the schematic editor.
    /// </summary>
    public interface IFindReplaceDialogs
    {
        bool ImportFromUserFind(IFindReplaceData findReplaceData);

        bool ImportFromUserReplace(IFindReplaceData findReplaceData);

        bool RunJumpComponentDialog(bool allowSearchInPhysical, out string searchText, out Rt_Schematic.TFindReplaceSheetScope documentScope);
    }
}
