/*
 * Exposes a generic list of dictionaries through the host's list interface. GetItem uses the list
 * indexer, so an out-of-range index throws ArgumentOutOfRangeException.
 */
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.DictionariesManager.AFSDictionaries
{
    public class AFSDictionaryList :
        System.Collections.Generic.List<IEDMS_Dictionary>,
        IEDMS_DictionaryList
    {
        public void AddDictionary(IEDMS_Dictionary dictionary)
        {
            base.Add(dictionary);
        }
        
        public int GetCount()
        {
            return Count;
        }

        public IEDMS_Dictionary GetItem(int argIndex)
        {
            return this[argIndex];
        }
    }
}
