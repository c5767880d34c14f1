namespace DXP
{
    /// <summary>
    /// A set of enum values handed to the host as a bit mask, one bit per ordinal (bit n of byte
    /// n / 8), as SetHelper.GetSetMask makes it.
    /// </summary>
    public class TransportSet : ITransportSet
    {
        private readonly byte[] mask;

        public TransportSet(byte[] mask)
        {
            this.mask = mask ?? new byte[0];
        }

        public bool Contains(int argOrdinal)
        {
            return argOrdinal >= 0 && argOrdinal / 8 < mask.Length && (mask[argOrdinal / 8] & (1 << (argOrdinal % 8))) != 0;
        }
    }
}
