/*
 * Decides whether a pin may be added to a component. It rejects the pin when the component does
 * not allow new pins, or when the component already holds a pin with the same identity. It can
 * warn the user in a message box.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Controls.Wpf;
using System.Windows;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators
{
    internal static class ComponentHelper
    {
        internal static bool CanAddPin(this Component component, Pin pin, bool showMessage)
        {
            if (!component.CanAddPin)
                return false;

            string pinSourceId = pin.GetSourceId();
            string pin1_Id = null;
            string pin2_Id = null;

            // Source IDs are compared only when both the new pin and the existing one have a
            // source ID; otherwise PinIds are compared. Example: new source "A", existing source
            // empty, so the two PinIds decide the match.
            var exists = component.Pins.Any(p =>
            {
                pin1_Id = p.PinId;
                pin2_Id = pin.PinId;

                if (!string.IsNullOrEmpty(pinSourceId))
                {
                    string existingPinSourceId = p.GetSourceId();

                    if (!string.IsNullOrEmpty(existingPinSourceId))
                    {
                        pin1_Id = existingPinSourceId;
                        pin2_Id = pinSourceId;
                    }
                }

                return string.Equals(pin1_Id, pin2_Id);
            });
            if (exists)
            {
                if(showMessage)
                    MessageBox.Show($"Pin \"{pin1_Id ?? pin.PinId}\" is already exists in component \"{component.Designator}\".", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);

                return false;
            }

            return true;
        }
    }
}
