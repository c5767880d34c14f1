/*
 * Sealed wiring-diagram subclass of HarnessImplementationECOBase that adds no members of its own;
 * its constructor passes all arguments to the base unchanged.
 */
using System;

using Melnotro.Har.Base.ECO;

using RT_ClientServerInterface;
using RT_Workspace;

using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram.ECO
{
    public sealed class HarnessImplementationECO : HarnessImplementationECOBase
    {
        public HarnessImplementationECO(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage) : base(document, robotManager, addMessage)
        {
        }
    }
}
