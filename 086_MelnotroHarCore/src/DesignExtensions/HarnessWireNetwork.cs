/*
 * Marks a wire network by the wire it starts from and whether pins are included; it holds only
 * these two values and takes the entry wire's owner as its own.
 */
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.DesignExtensions
{
    public class HarnessWireNetwork : CoreObject
    {
        public bool IncludePins { get; }

        public HarnessWire NetworkEntryPoint { get; }


        public HarnessWireNetwork([NotNull] HarnessWire networkEntryPoint, bool includePins)
            : base(Layer2Id.Create())
        {
            IncludePins = includePins;
            NetworkEntryPoint = networkEntryPoint;
            // Sharing the entry wire's owner places the network in the same document as that wire.
            OwnerObject = networkEntryPoint.OwnerObject;
        }

        protected override string DebuggerDisplay =>
            $"HarnessWireNetwork starting with wire {NetworkEntryPoint.Name} ({NetworkEntryPoint.Id})";
    }
}
