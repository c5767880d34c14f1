using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository
    {
        /// <summary>
        /// The terminal kinds a device of the type has, as its pin models hold them (see
        /// GetAvailableTerminals): a source, load or passive has a power and a ground terminal, a
        /// linear regulator an input, output and reference, a switched-mode regulator a plus and minus
        /// input and output (with a plus and minus sense when it senses), a series element an input and
        /// an output.
        /// </summary>
        public IEnumerable<TerminalKind> GetTerminalKinds(DeviceType device)
        {
            switch (device)
            {
                case DeviceType.VoltageSource:
                case DeviceType.ICCurrent:
                case DeviceType.Resistor:
                case DeviceType.Passive:
                    return new[] { TerminalKind.Power, TerminalKind.Ground };
                case DeviceType.LinearVoltageRegulator:
                    return new[] { TerminalKind.In, TerminalKind.Out, TerminalKind.Ref };
                case DeviceType.SMPSVoltageRegulator:
                    return new[] { TerminalKind.InPlus, TerminalKind.InMinus, TerminalKind.OutPlus, TerminalKind.OutMinus };
                case DeviceType.SMPSSenseVoltageRegulator:
                    return new[] { TerminalKind.InPlus, TerminalKind.InMinus, TerminalKind.OutPlus, TerminalKind.OutMinus, TerminalKind.SensePlus, TerminalKind.SenseMinus };
                case DeviceType.SeriesElement:
                    return new[] { TerminalKind.In, TerminalKind.Out };
                default:
                    return new TerminalKind[0];
            }
        }
    }

    /// <summary>The cancellation a report's analysis runs under.</summary>
    internal struct CancellationContext
    {
        public System.Threading.CancellationToken cancelToken;
    }
}
