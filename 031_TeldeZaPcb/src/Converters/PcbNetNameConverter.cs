using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type IPCB_Net
    /// </summary>
    internal class PcbNetNameConverter : PcbValueConverter<RT_PCB.IPCB_Net>
    {
        /// <inheritdoc/>
        public override string? ToString(RT_PCB.IPCB_Net value, IPcbComparisonContext context)
        {
            // A primitive with no net gives null rather than an empty name.
            if (value is null)
                return null;

            return value.GetState_Name();
        }
    }
}
