/*
 * Receives the new pin selection as one string through the explicit interface method, parses it
 * with PinNames.Parse into separate pin names, and raises PinSelectionChanged carrying that list,
 * so subscribers get parsed names rather than the raw string.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.UI.Utils;
using Rt_Schematic;

namespace Melnotro.Edp.UI.Classes
{
    internal class ComponentPinSelectionListener : IComponentPinSelectionListener
    {
        #region IComponentPinSelectionListener implementation

        public event EventHandler<ComponentPinSelectionChangedEventArgs> PinSelectionChanged;

        void IComponentPinSelectionListener.ComponentPinSelectionChanged(string argNewPinSelectionList)
        {
            IEnumerable<string> pinSelectionList = PinNames.Parse(argNewPinSelectionList);

            // With no subscribers the null-conditional call skips the event, and the parsed list
            // is dropped.
            PinSelectionChanged?.Invoke(this, new ComponentPinSelectionChangedEventArgs
                                                  {
                                                      SelectedPins = pinSelectionList
                                                  });
        }

        #endregion
    }

    internal class ComponentPinSelectionChangedEventArgs : EventArgs
    {
        public IEnumerable<string> SelectedPins { get; set; }
    }
}
