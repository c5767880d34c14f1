/*
 * Converts a schematic pin to a logical pin. The pin's designator becomes both PinId and Number,
 * or the pin name is used when the designator is empty. The schematic unique ID becomes the source
 * ID. Example: designator empty and name "VCC" give PinId and Number "VCC".
 */
using System;
using Rt_Schematic;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sch
{
    internal static class PinCreator
    {
        internal static Pin CreatePin(ISch_Pin schPin, Func<int> getId)
        {
            var logicalPin = new Pin(getId())
            {
                Name = schPin.GetState_Name()
            };
            string schPinDesignator = schPin.GetState_Designator();
            if (!string.IsNullOrEmpty(schPinDesignator))
            {
                logicalPin.PinId = schPinDesignator;
                logicalPin.Number = schPinDesignator;
            }
            else
            {
                logicalPin.PinId = logicalPin.Name;
                logicalPin.Number = logicalPin.Name;
            }
            logicalPin.SetSourceId(schPin.GetState_UniqueId(), getId);

            return logicalPin;
        }
    }
}
