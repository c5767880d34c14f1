using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    /// <summary>
    /// Named stack of trace rule units. Items is created in the constructor and is never null.
    /// </summary>
    class PCBTraceRuleStack : PCBObject
    {
        public PCBTraceRuleStack()
        {
            Items = new PCBTraceRuleUnitList();
        }

        //
        // queries
        //

        public string Name { get; set; }

        public PCBTraceRuleUnitList Items { get; private set; }
    }

    /// <summary>
    /// Stacks keyed by name, case-sensitive.
    /// </summary>
    class PCBTraceRuleStackList : Dictionary<string, PCBTraceRuleStack> // key: PCBTraceRuleStack.Name
    {
        //
        // queries
        //

        public bool Add(PCBTraceRuleStack traceRuleStack)
        {
            // Null, an empty name or a duplicate returns false, so the first stack with a given
            // name is kept.
            if (traceRuleStack == null || string.IsNullOrEmpty(traceRuleStack.Name) || ContainsKey(traceRuleStack.Name))
                return false;

            this[traceRuleStack.Name] = traceRuleStack;
            return true;
        }

        public PCBTraceRuleStack FindByName(string name)
        {
            if (!TryGetValue(name, out PCBTraceRuleStack traceRuleUnitList))
                return null;

            return traceRuleUnitList;
        }
    }

    /// <summary>
    /// A stack's units keyed by their layer number; a unit without a layer, or for a layer the
    /// list holds already, is refused with false.
    /// </summary>
    class PCBTraceRuleUnitList : Dictionary<int, PCBTraceRuleUnit> // key: PCBTraceRuleUnit.Layer
    {
        public bool Add(PCBTraceRuleUnit traceRuleUnit)
        {
            if (traceRuleUnit == null || !traceRuleUnit.Layer.HasValue || ContainsKey(traceRuleUnit.Layer.Value))
                return false;

            this[traceRuleUnit.Layer.Value] = traceRuleUnit;
            return true;
        }
    }

    /// <summary>
    /// Width limits for one layer number. Each value stays null when its attribute is absent.
    /// </summary>
    class PCBTraceRuleUnit : PCBObject
    {
        public int? Layer { get; set; } // from 'lyr' attribute

        public double? Width { get; set; } // from 'wid' attribute

        public double? MinWidth { get; set; } // from 'Min_wid' attribute

        public double? MinLandOverlap { get; set; } // from 'Min_Lnd_Ovr' attribute

        public double? MaxWireWidth { get; set; } // from 'Max_wire_wid' attribute

        public double? MinWireWidth { get; set; } // from 'Min_wire_wid' attribute
    }
}
