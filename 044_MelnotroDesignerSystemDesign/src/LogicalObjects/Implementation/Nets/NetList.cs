/*
 * A plain list of nets, used to find which net holds a given pin.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets
{
    class NetList
    {
        private readonly List<BaseNet> nets = new List<BaseNet>();

        internal IEnumerable<BaseNet> Nets { get => nets; }

        internal void Add(BaseNet net)
        {
            nets.Add(net);
        }

        internal void AddRange(IEnumerable<BaseNet> nets)
        {
            nets.Foreach(Add);
        }

        internal BaseNet FindPinNet(Pin pin)
        {
            // Returns the first net in insertion order whose non-exact Contains accepts the pin,
            // or null if none does.
            return Nets
                .Where(net => net.Contains(pin))
                .FirstOrDefault();
        }

        internal BaseNet GetPinNet(Pin pin)
        {
            var result = FindPinNet(pin);
            // Unlike FindPinNet, a pin that is in no net is an error here and raises
            // ArgumentOutOfRangeException.
            if (result == null)
                throw new ArgumentOutOfRangeException();
            return result;
        }
    }
}
