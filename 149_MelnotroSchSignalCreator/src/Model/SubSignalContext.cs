/*
 * Signal context for one sub-signal of a wide signal. It has a fixed index and bus prefix and
 * reports eSub. The owning wide signal's id is set afterwards through SetWideSignalId and stays
 * default until then.
 */
namespace Melnotro.Sch.SignalCreator.Model
{
    public sealed class SubSignalContext : SignalContext
    {
        public int Index { get; }

        /// <summary>
        /// E.g. "DDR.NetResult5", with prefix is "NetResult5"
        /// </summary>
        public string BusSignalPrefix { get; }

        public Layer3Id WideSignalId { get; private set; }

        public SubSignalContext(int index, string busSignalPrefix)
        {
            Index = index;
            BusSignalPrefix = busSignalPrefix;
        }

        public override SignalType GetSignalType() => SignalType.eSub;

        public void SetWideSignalId(Layer3Id newWideSignalId)
        {
            WideSignalId = newWideSignalId;
        }
    }
}
