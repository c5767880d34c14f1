// Stands in for the native host program's client as a process launcher
// (RT_ClientServerInterface.IProcessLauncher): a "Module:Command" sent or posted by a plug-in runs
// at once through the host's command loop, which prints what happens; its state is the module's.
using System;
using System.Text;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient : IProcessLauncher
    {
        void IProcessLauncher.SendMessage(StringBuilder argProcess, StringBuilder argParameters, Int32 argSize, IServerDocumentView argContext)
        {
            var parameters = argParameters?.ToString() ?? String.Empty;
            commandLauncher.Run(argProcess.ToString(), ref parameters, argContext);
            argParameters?.Clear().Append(parameters);
        }

        void IProcessLauncher.PostMessage(StringBuilder argProcess, StringBuilder argParameters, Int32 argSize, IServerDocumentView argContext)
            => ((IProcessLauncher)this).SendMessage(argProcess, argParameters, argSize, argContext);

        void IProcessLauncher.GetCommandState(StringBuilder argProcess, StringBuilder argParameters, IServerDocumentView argContext,
            ref Boolean argEnabled, ref Boolean argChecked, ref Boolean argVisible, StringBuilder argCaption, StringBuilder argImageFile)
            => commandLauncher.GetCommandState(argProcess, argParameters, argContext, ref argEnabled, ref argChecked, ref argVisible, argCaption, argImageFile);
    }
}
