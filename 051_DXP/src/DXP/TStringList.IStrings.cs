using RT_CommonInterfaces;

namespace DXP
{
    /// <summary>
    /// A string list is also the host's IStrings (167's model hands its string lists to the host
    /// and returns them where an IStrings is asked for), as ADStrings already is: the count, an
    /// item by index, an addition and an index of a string over the same strings.
    /// </summary>
    public partial class TStringList : IStrings
    {
        int IStrings.GetCount() => Count;

        string IStrings.GetItem(int argIndex) => this[argIndex];

        void IStrings.Add(string argValue) => Add(argValue);

        int IStrings.IndexOf(string argValue) => IndexOf(argValue);
    }
}
