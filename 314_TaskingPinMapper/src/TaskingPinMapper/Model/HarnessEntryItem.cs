/*
 * Pairs a net name with its signal name inside one harness.
 */
namespace TaskingPinMapper.Model
{
    public class HarnessEntryItem
    {
        public string NetName { get; set; }
        public string SignalName { get; set; }
    }
}
