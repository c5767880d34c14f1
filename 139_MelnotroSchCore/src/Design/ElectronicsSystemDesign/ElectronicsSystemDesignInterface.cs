/*
 * Pairs an interface name with the set of signal names it defines; both are stored as passed in,
 * and the set is the caller's own instance.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignInterface
    {
        public string InterfaceName { get; }
        public HashSet<string> DefinedSignals { get; }

        public ElectronicsSystemDesignInterface(string interfaceName, HashSet<string> definedSignals)
        {
            InterfaceName = interfaceName;
            DefinedSignals = definedSignals;
        }
    }
}
