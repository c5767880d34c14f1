/*
 * Button chosen in the yes/no dialogs; None is zero and therefore the default.
 */
namespace Melnotro.VersionControl.Contracts.Models.Dialogs
{
    public enum MultipleChoiceResult
    {
        None,
        YesToAll,
        Yes,
        No
    }
}
