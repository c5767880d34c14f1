using RT_Comparison.Interfaces;
using System.Collections.Generic;
using TeldeZa.Helpers;

namespace Melnotro.Implementation.PcbObjectModel.Lists
{
    /// <summary>
    /// A component's parameters (name and value) in the order they were added; a name is looked up
    /// as written, the first of that name answering.
    /// </summary>
    public class CMP_ParameterList : ICMP_ParameterList
    {
        public void Add(string argName, string argValue)
        {
            list.Add(new KeyValuePair<string, string>(argName, argValue));
        }

        public int GetCount()
        {
            return list.Count;
        }

        public string GetName(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex].Key;
        }

        public string GetValue(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex].Value;
        }

        public bool Exists(string argName)
        {
            return list.Any(p => p.Key == argName);
        }

        public string GetValueByName(string argName)
        {
            return list.FirstOrDefault(p => p.Key == argName).Value;
        }

        private List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
    }
}
