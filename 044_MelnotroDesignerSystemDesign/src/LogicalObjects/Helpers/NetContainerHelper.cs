/*
 * Looks up nets in a container by pin or by name, returning the first match in Items order.
 * FindNetByPin and FindNetByName return null when nothing matches. GetNetByPin turns that case
 * into an ArgumentOutOfRangeException.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class NetContainerHelper
    {
        internal static Net FindNetByPin(this IContainer<Net> netContainer, Pin pin)
        {
            return netContainer.Items.Where(net => net.Contains(pin, false)).FirstOrDefault();
        }

        internal static Net GetNetByPin(this IContainer<Net> netContainer, Pin pin)
        {
            var net = netContainer.FindNetByPin(pin);

            if (net == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            return net;
        }

        internal static Net FindNetByName(this IContainer<Net> netContainer, string netName)
        {
            // The static string.Equals compares ordinally and case-sensitively, and a null name
            // matches only nets whose Name is null.
            return netContainer.Items.Where(net => string.Equals(net.Name, netName)).FirstOrDefault();
        }


    }
}
