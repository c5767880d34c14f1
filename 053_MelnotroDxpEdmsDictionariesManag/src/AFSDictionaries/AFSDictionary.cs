/*
 * Holds one dictionary's GUID, name and values for the host's EDMS interfaces. The GUID and name
 * are fixed at construction. The value list starts empty, and callers fill it through the object
 * GetItems returns, as DictionariesManager does after loading.
 */
using DXP;
using RT_CommonInterfaces;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.DictionariesManager.AFSDictionaries
{
    /// <summary>
    ///     AFS-Dictionary representation.
    /// </summary>
    public class AFSDictionary : IEDMS_Dictionary
    {
        private readonly string guid;
        private readonly string name;
        private readonly IStrings items;

        public AFSDictionary(string guid, string name)
        {
            this.guid = guid; 
            this.name = name;
            items = new ADStrings();
        }
        
        public string GetGUID()
        {
            return guid;
        }

        public string GetName()
        {
            return name;
        }

        public IStrings GetItems()
        {
            return items;
        }
    }
}
