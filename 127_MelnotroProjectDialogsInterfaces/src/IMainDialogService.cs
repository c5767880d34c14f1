/*
 * Shows, hides and closes a dialog held as an untyped object, with an untyped Result.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IMainDialogService
{
    bool Show();
    void Close();
    void Hide();
    object Dialog { get; set; }
    object Result { get; set; }
}
