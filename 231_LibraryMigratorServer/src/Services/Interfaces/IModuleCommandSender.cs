/*
 * Declares sending a named module command with a parameter string.
 */
namespace LibraryMigrator.Server.Services.Interfaces;

public interface IModuleCommandSender
{
    public void Send(string moduleCommand, string parameters);
}
