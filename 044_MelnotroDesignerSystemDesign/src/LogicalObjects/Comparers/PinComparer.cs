/*
 * Orders pins first by their component's designator, then within one component by pin description,
 * compared as numbers when both descriptions are whole numbers. A lazily created shared instance
 * is available through Default.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Comparers
{
    internal class PinComparer : IComparer<Pin>
    {
        static IComparer<Pin> defaultInstance;
        static readonly object defaultCreationLock = new object();
        internal static IComparer<Pin> Default
        {
            // Created once under a lock; the null check is repeated inside the lock so that two
            // threads cannot both create the instance.
            get
            {
                if (defaultInstance == null)
                {
                    lock (defaultCreationLock)
                    {
                        if (defaultInstance == null)
                        {
                            defaultInstance = new PinComparer();
                        }
                    }
                }
                return defaultInstance;
            }
        }
        internal PinComparer()
        {
        }

        public int Compare(Pin pin1, Pin pin2)
        {
            if (pin1 == pin2)
            {
                return 0;
            }
            if (pin1.Component != pin2.Component)
            {
                return CompareComponents(pin1.Component, pin2.Component);
            }

            string number1 = DescriptionHelper.GetDescription(pin1);
            string number2 = DescriptionHelper.GetDescription(pin2);

            // If either description is empty or whitespace, the pins fall back to Id order.
            if (number1.IsNullOrWhiteSpace() || number2.IsNullOrWhiteSpace())
            {
                return pin1.Id.CompareTo(pin2.Id);
            }

            // The numeric comparison puts "2" before "10". If either description fails to parse,
            // as with "A1" against "10", the two strings are compared as text.
            if (int.TryParse(number1, out int number1int) && int.TryParse(number2, out int number2int))
            {
                return number1int.CompareTo(number2int);
            }

            return number1.CompareTo(number2);
        }

        /// <summary>
        /// A null component sorts before any other, so pins without a component come first;
        /// otherwise components are ordered by designator.
        /// </summary>
        private static int CompareComponents(Component component1, Component component2)
        {
            if (component1 == null)
            {
                return -1;
            }
            if (component2 == null)
            {
                return 1;
            }
            if (component1 == component2)
            {
                return 0;
            }

            return string.Compare(component1.Designator, component2.Designator);
        }
    }
}
