/*
 * Declares a single call that shows an error text to the user.
 */
namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMessageBox
{
    void ShowError(string text);
}
