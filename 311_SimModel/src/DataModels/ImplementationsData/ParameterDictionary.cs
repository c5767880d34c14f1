/*
 * Keeps simulation parameters keyed by name, with names compared ignoring case, and adds
 * index-based access on top of the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SimModel.DataModels.ImplementationsData
{
    public class ParameterDictionary : Dictionary<string, ParameterData>
    {
        public ParameterDictionary() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
        /// <summary>
        /// index counts positions in the dictionary's enumeration order; an index out of range
        /// gives null.
        /// </summary>
        public ParameterData? Get(int index)
        {
            if (index >= 0 && index < Count)
            {
                ParameterData? pData = this.ElementAt(index).Value;
                if (pData != null)
                    return pData;
            }
            return null;
        }
        public ParameterData? GetByName(string name)
        {
            if (ContainsKey(name))
                return this[name];
            return null;
        }
        /// <summary>
        /// Returns Count - 1 after adding, or -1 when a parameter with the same name in any case is
        /// already present, which is then kept unchanged.
        /// </summary>
        public int AddParameter(ParameterData parameter)
        {
            if (!ContainsKey(parameter.Name))
            {
                Add(parameter.Name, parameter);
                return Count - 1;
            }
            return -1;
        }
        /// <summary>
        /// An index out of range is ignored.
        /// </summary>
        public void Delete(int index)
        {
            ParameterData? pData = Get(index);
            if (pData != null)
                Remove(pData.Name);
        }
    }
}
