/*
 * Joins the distinct, non-empty external net names of a net's pins with "/", in net.Pins order.
 * Pins that are not Pin instances contribute nothing. Example: names "A", "", "A", "B" give "A/B".
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class NetHelper
    {

        internal static string GetPinsExternalNetNames(this BaseNet net)
        {
            var pinsNetNames = net.Pins.Select(pin => (pin as Pin)?.ExternalNetName).Where(netName => !string.IsNullOrEmpty(netName)).Distinct();
            return string.Join("/", pinsNetNames);
        }
    }
}
