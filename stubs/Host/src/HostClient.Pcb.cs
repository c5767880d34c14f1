// Stands in for the native host program's client (RT_ClientServerInterface.IClient): its PCB editor
// server (HostPcbServer), which starts when a PCB document is open or a plug-in starts it.
using System;
using Host.Pcb;
using Melnotro.DotNetSupport;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        /// <summary>The .NET tools the host started, through which its PCB server creates the PCB root.</summary>
        public IDotNetTools DotNetTools { get; set; }

        private HostPcbServer pcbServer;

        /// <summary>Starts the PCB server (once) and registers its module; false when it cannot start here.</summary>
        private Boolean StartPcbServer()
        {
            if (DotNetTools == null)
                return false;
            try
            {
                pcbServer ??= new HostPcbServer(DotNetTools, () => Document, output);
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: PCB server could not start: {Program.Describe(ex)}");
                return false;
            }
            modules["PCB"] = pcbServer.Module;
            return true;
        }

        /// <summary>The PCB server when a PCB document is open (the host loads a document's server with it).</summary>
        private IServerModule PcbServerForDocument(String name) =>
            String.Equals(name, "PCB", StringComparison.OrdinalIgnoreCase) && Document?.GetKind() == "PCB" && StartPcbServer() ? pcbServer.Module : null;
    }
}
