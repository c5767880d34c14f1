/*
 * Defines named design-rule units, each with a list of clearance items. Also defines named rule
 * stacks that assign a unit to layer numbers. Both name-keyed collections accept an entry only
 * when it is non-null, has a non-empty name and the name is new. They report a rejected entry
 * through the bool result instead of throwing. FindByName returns null for an unknown name.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBDesignRuleUnit : PCBObject
    {
        public string Name { get; set; }

        public PCBRuleClearanceList Items { get; private set; }
        
        public PCBDesignRuleUnit()
        {
            Items = new PCBRuleClearanceList();
        }
        
        public override string ToString() => $"DesignRuleUnit '{Name}'";
        
    }

    internal class PCBDesignRuleUnitList : Dictionary<string, PCBDesignRuleUnit>
    {
        /// <summary>
        /// Example: adding a second unit named "A" returns false and keeps the first one.
        /// Dictionary's own two-argument Add is still available and throws on duplicates.
        /// </summary>
        public bool Add(PCBDesignRuleUnit ruleUnit)
        {
            if (ruleUnit == null || string.IsNullOrEmpty(ruleUnit.Name) || this.ContainsKey(ruleUnit.Name))
                return false;
            this[ruleUnit.Name] = ruleUnit;
            return true;
        }
        
        public PCBDesignRuleUnit FindByName(string name)
        {
            // A null name throws ArgumentNullException from TryGetValue instead of returning null.
            if (!TryGetValue(name, out PCBDesignRuleUnit p))
                return null;
            return p;
        }
    }

    internal class PCBLayerUnitPair
    {
        public int? LayerNumber { get; set; }

        public PCBDesignRuleUnit DesignRuleUnit { get; set; }

        public override string ToString() => $"LayerUnitPair {LayerNumber}: {DesignRuleUnit}";
    }

    internal class PCBLayerUnitPairList : List<PCBLayerUnitPair>
    {
        public PCBLayerUnitPairList()
        {
        }
    }

    internal class PCBDesignRuleStack : PCBObject
    {
        public string Name { get; set; }

        public PCBLayerUnitPairList Layers { get; private set; }

        public PCBDesignRuleStack()
        {
            Layers = new PCBLayerUnitPairList();
        }

        public IEnumerable<PCBLayerUnitPair> GetLayerPairsByUnitName(string name)
        {
            // Matches on the unit's name, so every pair must have a unit set. The query is
            // deferred and sees Layers as they are when it is enumerated.
            return System.Linq.Enumerable.Where(Layers, pair => pair.DesignRuleUnit.Name == name);
        }

        public override string ToString() => $"DesignRuleStack '{Name}'";
    }

    internal class PCBDesignRuleStackList : Dictionary<string, PCBDesignRuleStack>
    {
        public bool Add(PCBDesignRuleStack ruleStack)
        {
            // Same acceptance rule as for rule units: null, unnamed or duplicate-named stacks are
            // rejected with false.
            if (ruleStack == null || string.IsNullOrEmpty(ruleStack.Name) || this.ContainsKey(ruleStack.Name))
                return false;
            this[ruleStack.Name] = ruleStack;
            return true;
        }
        
        public PCBDesignRuleStack FindByName(string name)
        {
            if (!TryGetValue(name, out PCBDesignRuleStack p))
                return null;
            return p;
        }
    }
}
