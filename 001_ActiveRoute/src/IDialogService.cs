/*
 * Declares a contract for showing an informational message with a caption.
 */
namespace ActiveRoute;

public interface IDialogService
{
    void ShowInfo(string message, string caption);
}
