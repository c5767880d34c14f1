/*
 * Selects the operation an add or commit dialog view model is set up for: add, commit or update.
 */
namespace Melnotro.VersionControl.Contracts.Models.Dialogs
{
    public enum DialogType
    {
        Add,
        Commit,
        Update,
    }
}
