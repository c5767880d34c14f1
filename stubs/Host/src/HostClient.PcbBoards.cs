// Stands in for the native host program's client (RT_ClientServerInterface.IClient): the boards its PCB
// editor server holds, as the host shows them (see Pcb/HostPcbServer.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Host.Pcb;

namespace Host
{
    public partial class HostClient
    {
        /// <summary>The boards the PCB server holds; none before it starts.</summary>
        public IEnumerable<HostPcbBoard> PcbBoards => pcbServer?.Boards ?? Enumerable.Empty<HostPcbBoard>();
    }
}
