// Stands in for the native host program's command loop (RT_ClientServerInterface.ICommandLauncher of
// the client): a command "Module:Command" with its parameter string goes to the module registered
// under that name, which runs it through its own command launcher. What happens is printed; a
// module or command that is not there is reported, not thrown.
using System;
using System.IO;
using System.Text;
using RT_ClientServerInterface;

namespace Host
{
    public class HostCommandLauncher : ICommandLauncher
    {
        private readonly IClient client;
        private readonly TextWriter output;

        public HostCommandLauncher(IClient client, TextWriter output)
        {
            this.client = client;
            this.output = output;
        }

        public Boolean LaunchCommand(String argCommand, ref String argParameters)
        {
            return Run(argCommand, ref argParameters, null);
        }

        public Boolean LaunchCommand(String argCommand, ref String argParameters, Object argContext)
        {
            return Run(argCommand, ref argParameters, argContext);
        }

        // No plug-in started by the host stand-in calls this form on the client's launcher.
        void ICommandLauncher.LaunchCommand(StringBuilder argCommand, StringBuilder argParameters, Int32 argSize, IServerDocumentView argContext)
            => throw new NotImplementedException();

        /// <summary>
        /// The state of "Module:Command" as its module tells it; a command of a module the host does
        /// not hold is disabled.
        /// </summary>
        public void GetCommandState(StringBuilder argCommand, StringBuilder argParameters, IServerDocumentView argContext,
            ref Boolean argEnabled, ref Boolean argChecked, ref Boolean argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var process = argCommand.ToString();
            var colon = process.IndexOf(':');
            var module = colon <= 0 ? null : client.GetServerModuleByName(process.Substring(0, colon));
            if (module == null)
            {
                argEnabled = false;
                return;
            }
            module.GetCommandLauncher().GetCommandState(new StringBuilder(process.Substring(colon + 1)), argParameters, argContext,
                ref argEnabled, ref argChecked, ref argVisible, argCaption, argImageFile);
        }

        /// <summary>False when the command could not be run (no such module or command, or it failed).</summary>
        public Boolean Run(String process, ref String parameters, Object context)
        {
            var colon = process.IndexOf(':');
            if (colon <= 0 || colon == process.Length - 1)
            {
                output.WriteLine($"Host: {process}: expected <Module>:<Command>");
                return false;
            }
            var moduleName = process.Substring(0, colon);
            var command = process.Substring(colon + 1);
            if (String.Equals(process, "Client:SetupPreferences", StringComparison.OrdinalIgnoreCase))
            {
                // The host's preferences dialog: no one sits at the stand-in, so it is only named.
                output.WriteLine($"Host: preferences [{parameters}] shown");
                return true;
            }

            var module = client.GetServerModuleByName(moduleName);
            if (module == null)
            {
                output.WriteLine($"Host: {process}: unknown module {moduleName}");
                return false;
            }

            var given = parameters;
            try
            {
                // The module's own launcher takes the bare command name; false: no such command.
                if (!module.GetCommandLauncher().LaunchCommand(command, ref parameters, context))
                {
                    output.WriteLine($"Host: {process}: unknown command {command} of module {moduleName}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: {process}: failed: {Program.Describe(ex)}");
                return false;
            }

            // A command may write results back into its parameters.
            output.WriteLine(parameters == given ? $"Host: {process}: done" : $"Host: {process}: done, parameters now {parameters}");
            return true;
        }
    }
}
