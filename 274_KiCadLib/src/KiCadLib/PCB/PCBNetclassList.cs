/*
 * Net classes keyed by name. Add creates a non-default class and throws on a repeated name, while
 * FindNetClassByName returns null when the name is absent.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    class PCBNetclassList: Dictionary<string, PCBNetClass>
    {
        public PCBNetClass FindNetClassByName(string name)
        {
            PCBNetClass result;
            if (this.TryGetValue(name, out result))
                return result;
            return null;
        }

        public PCBNetClass Add(string name)
        {
            PCBNetClass result = new PCBNetClass(name);
            base.Add(name, result);
            return result;
        }
    }
}
