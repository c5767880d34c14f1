/*
 * Stores one clearance value, the rule type, and the names of the elements the rule applies to.
 * ObjectKind maps the type to a kind word. Expression turns Elements into a condition string: it
 * wraps each name in the function that matches the type and joins the results with OR.
 */
using System.Collections.Generic;
using SDKImporter.Common;
using SDKImporter.KiCad;

namespace KiCadLib.PCB
{
    // A clearence rule describes a gap to another PCB object
    // another pcb object can be a net class, a pad class or a polygon
    internal class PCBClearanceRule: PCBObject
    {
        public RuleType Type { get; set; }
        public double Value { get; private set; }
        public List<string> Elements { get; private set; }

        public PCBClearanceRule(double value, RuleType type)
        {
            // Value is fixed here. Only Type and the contents of Elements can change later.
            this.Value = value;
            this.Type = type;
            this.Elements = new List<string>();
        }

        public string ObjectKind()
        {
            switch (Type)
            {
                case RuleType.NETCLASS_CLEARANCE: return "NetClass";
                case RuleType.PADSET_CLEARANCE: return "PadClass";
                case RuleType.POLYGON_CLEARANCE: return "Polygon";
                // Any type other than the three clearance kinds yields an empty string.
                default: return string.Empty;
            }
        }

        public string Expression()
        {
            string containerExpression = "";
            string resultExpression = "";

            foreach (var singleElementName in Elements)
            {
                // The separator goes in before every name except the first. For example,
                // NETCLASS_CLEARANCE with Elements A and B gives InNetClass('A') OR
                // InNetClass('B'). No elements give an empty string.
                if (!string.IsNullOrEmpty(resultExpression))
                    resultExpression += " OR ";
                switch (Type)
                {
                    case RuleType.NETCLASS_CLEARANCE:
                        containerExpression = string.Format("InNetClass('{0}')", singleElementName);
                        break;
                    case RuleType.PADSET_CLEARANCE:
                        containerExpression = string.Format("InPadClass('{0}')", singleElementName);
                        break;
                    case RuleType.POLYGON_CLEARANCE:
                        containerExpression = string.Format("InNamedPolygon('{0}')", singleElementName);
                        break;
                }
                resultExpression += containerExpression;
            }
            return resultExpression;
        }     
    }
}
