using System;
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    /// <summary>
    /// Clearance rule between two elements, between an element and a padstack, or between two
    /// padstacks. The value is fixed at construction.
    /// </summary>
    class PCBRuleClearance : PCBObject
    {
        public PCBRuleClearance(double? value)
        {
            Value = value;
            Elements = new List<RuleElement>();
            Padstacks = new List<string>();
        }

        public RuleType Type { get; set; } // inside 'Name' attribute

        public double? Value { get; private set; } // inside 'Name' attribute

        public List<RuleElement> Elements { get; private set; } // 'Element' nodes

        public List<string> Padstacks { get; private set; }

        public override string ToString()
        {
            string first = "";
            string second = "";

            // cases are looked from the most probable to least probable cases
            if (Elements.Count == 2) // that is: "Clearance: Elements1-element and Elements2-elment"
            {
                first = Elements.ElementAt(0).ToString();
                second = Elements.ElementAt(1).ToString();
            }

            if (Elements.Count == 1 && Padstacks.Count == 1) // that is: "Clearance: Padstacks-element and Element1-element"
            {
                first = Elements.ElementAt(0).ToString();
                second = Padstacks.ElementAt(0);
            }

            if (Padstacks.Count == 2) // that is: "Clearance: Padstacks1-element and Padstacks2-element"
            {
                first = Padstacks.ElementAt(0);
                second = Padstacks.ElementAt(1);
            }

            return $"{Type} {Value} ({first}-{second})";
        }
    }

    class PCBRuleClearanceList : List<PCBRuleClearance>
    {
        /// <summary>
        /// The filter is deferred, so it reflects the list's contents at the time of enumeration.
        /// </summary>
        public IEnumerable<PCBRuleClearance> GetRulesByType(RuleType ruleType)
        {
            return this.Where(rule => rule.Type == ruleType);
        }
    }
}
