/*
 * Serializes a terminal as its net, component and pins, each of which is optional: a null part is
 * written as null and restored as null. ToObject converts the component before the pins, so the
 * pins are tied to the component this call produced. After the service lookup, that component may
 * be a board component or null.
 */
using System.Linq;
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract(Name = "TerminalModel")]
    class TerminalModelData
    {
        [DataMember]
        public NetObjectData Net { get; set; }
        [DataMember]
        public ComponentObjectData Component { get; set; }
        [DataMember]
        public PinObjectData[] Pins { get; set; }

        internal static TerminalModelData FromObject(TerminalModel terminal)
        {
            return new TerminalModelData
            {
                Net = terminal.Net != null ? NetObjectData.FromObject(terminal.Net) : null,
                Component = terminal.Component != null ? ComponentObjectData.FromObject(terminal.Component) : null,
                Pins = terminal.Pins != null ? terminal.Pins.Select(x => PinObjectData.FromObject(x)).ToArray() : null
            };
        }

        internal TerminalModel ToObject(IPdnaObjectUpdateService service)
        {
            var net = Net != null ? Net.ToObject(service) : null;
            var comp = Component != null ? Component.ToObject(service) : null;
            // Select is lazy, so pins are converted only when the resulting sequence is
            // enumerated.
            var pins = Pins != null? Pins.Select(x => x.ToObject(comp, service)): null;
            return new TerminalModel(net, comp, pins);
        }

    }
}
