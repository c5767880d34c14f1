using System.Text;
using RT_ClientServerInterface;

namespace DXP
{
    public static class IProcessLauncherExtensions
    {
        /// <summary>
        /// Runs "Module:Command" now with the parameter string; what the command writes back into
        /// the parameters comes back in argParameters.
        /// </summary>
        public static void SendMessage(this IProcessLauncher launcher, string argProcess, ref string argParameters, IServerDocumentView argContext)
        {
            StringBuilder output = new StringBuilder(argParameters);
            launcher.SendMessage(new StringBuilder(argProcess), output, argParameters?.Length ?? 0, argContext);
            argParameters = output.ToString();
        }
    }
}
