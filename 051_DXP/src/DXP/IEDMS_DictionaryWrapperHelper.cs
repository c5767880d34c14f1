using RT_CommonInterfaces;
using Rt_EDMS;

namespace DXP
{
    /// <summary>Calls on a vault dictionary given as an argument.</summary>
    public static class IEDMS_DictionaryWrapperHelper
    {
        public static IStrings GetItems(IEDMS_DictionaryWrapper dictionary) => dictionary.GetItems();
    }
}
