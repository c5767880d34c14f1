using LibraryMigrator.Server.Services.Interfaces;

namespace LibraryMigrator.Server.Services
{
    /// <summary>
    /// Sends a command (<c>Module:Command</c>) with its parameters to the host's command router, in
    /// the current view.
    /// </summary>
    internal class ModuleCommandSender : IModuleCommandSender
    {
        public void Send(string moduleCommand, string parameters)
        {
            DXP.Utils.RunCommand(moduleCommand, parameters);
        }
    }
}
