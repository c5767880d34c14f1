using RT_CommonInterfaces;

namespace DXP
{
    /// <summary>
    /// A string list is also the host's IStrings / IStrings2 (167's model hands its string lists to the
    /// host and returns them where an IStrings is asked for), as ADStrings already is: the count, an
    /// item by index, an addition, an index of a string and a deletion over the same strings.
    /// </summary>
    public abstract partial class TStrings : IStrings2
    {
        int IStrings.GetCount() => Count;

        string IStrings.GetItem(int argIndex) => this[argIndex];

        void IStrings.Add(string argValue) => Add(argValue);

        int IStrings.IndexOf(string argValue) => IndexOf(argValue);

        void IStrings2.Delete(int argIndex) => Delete(argIndex);
    }
}
