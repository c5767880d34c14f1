/*
 * Pairs a signal name with the priorities that decide whether it replaces a competing name.
 */
namespace Melnotro.Sch.SignalCreator.Model
{
    public class SignalNameInfo
    {
        public SignalName SignalName { get; }
        public SignalNamerPriorities SignalNamerPriorities { get; }

        public SignalNameInfo(SignalName signalName, SignalNamerPriorities signalNamerPriorities)
        {
            SignalName = signalName;
            SignalNamerPriorities = signalNamerPriorities;
        }
    }
}
