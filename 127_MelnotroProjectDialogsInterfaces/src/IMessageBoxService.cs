/*
 * Message boxes for info, warnings and yes/no confirmation returning bool; ownerWindow is passed
 * as an untyped object.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IMessageBoxService
{
    void ShowInfo(string message);
    bool ConfirmNoYes(string message, object ownerWindow);
    bool ConfirmNoYes(string caption, string message, object ownerWindow);
    void ShowWarning(string caption, string message, object ownerWindow);
}
