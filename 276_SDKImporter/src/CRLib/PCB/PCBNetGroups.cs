/*
 * Named net groups, each a list of strings with a design rule stack, and named pairs of net
 * groups. Both are kept in dictionaries keyed by name, whose Add refuses null, unnamed and
 * duplicate entries by returning false instead of throwing.
 */
using System.Collections.Generic;

namespace CRLib.PCB
{
    class PCBNetGroup : PCBObject
    {
        public PCBNetGroup()
        {
            List = new List<string>();
        }

        public string Name { get; set; } // 'Name' attribute

        public List<string> List { get; private set; }

        public PCBDesignRuleStack DesignRuleStack { get; set; }
    }

    class PCBNetGroupList : Dictionary<string, PCBNetGroup>
    {
        //
        // queries
        //

        public bool Add(PCBNetGroup netGroup)
        {
            // The first group with a given name wins and later ones are refused; the indexer runs
            // only after the check, so it never overwrites an entry.
            if (netGroup == null || string.IsNullOrEmpty(netGroup.Name) || ContainsKey(netGroup.Name))
                return false;

            this[netGroup.Name] = netGroup;
            return true;
        }

        public PCBNetGroup FindByName(string name)
        {
            // Returns null when the name is absent; a null name throws from the dictionary.
            if (!TryGetValue(name, out PCBNetGroup netGroup))
                return null;

            return netGroup;
        }
    }

    class PCBNetGroupGroup : PCBObject
    {
        public string Name { get; set; } // 'Name' attribute

        public PCBNetGroup NetGroup1 { get; set; } // 'NetGroup_1' attribute

        public PCBNetGroup NetGroup2 { get; set; } // 'NetGroup_2' attribute

        public PCBDesignRuleStack DesignRuleStack { get; set; }
    }

    class PCBNetGroupGroupList : Dictionary<string, PCBNetGroupGroup>
    {
        //
        // queries
        //

        public bool Add(PCBNetGroupGroup netGroup)
        {
            // Same rules as PCBNetGroupList.Add: false for null, unnamed or already present.
            if (netGroup == null || string.IsNullOrEmpty(netGroup.Name) || ContainsKey(netGroup.Name))
                return false;

            this[netGroup.Name] = netGroup;
            return true;
        }

        public PCBNetGroupGroup FindByName(string name)
        {
            // Returns null when the name is absent.
            if (!TryGetValue(name, out PCBNetGroupGroup netGroup))
                return null;

            return netGroup;
        }
    }
}
