/*
 * Plain data holder for one pin: its designator, name, net and harness link as strings, with no
 * behavior.
 */
namespace TaskingPinMapper.TaskingAPI
{
    public class PinConnection
    {
        public string PinDesignator { get; set; }
        public string PinName { get; set; }
        public string NetName { get; set; }
        public string HarnessName { get; set; }
        public string HarnessSignal { get; set; }
    }
}
