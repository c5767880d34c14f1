using Rt_EDMS;

namespace DXP
{
    /// <summary>Calls on a dictionary of wide strings given as an argument.</summary>
    public static class IEDMS_DictionaryWideStringHelper
    {
        public static IEDMS_PairWideString NewPair(IEDMS_DictionaryWideString dictionary, string key, string value, out int index) =>
            dictionary.NewPair(key, value, out index);
    }
}
