/*
 * Converts an SD pin to a logical pin with name, pin ID, number and source ID, a parent source ID
 * when one is given, and the pin's parameters.
 */
using System;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd
{
    internal static class PinCreator
    {
        internal static Pin CreatePin(ISdPin sd_Pin, string parentSourceId, Func<int> getId)
        {
            var logicalPin = new Pin(getId())
            {
                Name = sd_Pin.GetName(),
                PinId = sd_Pin.GetPinId(),
                Number = sd_Pin.GetNumber()
            };
            logicalPin.SetSourceId(sd_Pin.GetId(), getId);

            if (!string.IsNullOrEmpty(parentSourceId))
                logicalPin.SetParentSourceId(parentSourceId, getId);

            // Only these two names are reserved, so an SD parameter named "Id" keeps its name,
            // unlike on the EDP path.
            ParameterCreator.ReadParameters(sd_Pin, logicalPin, getId, "SourceId", "ParentSourceId");

            return logicalPin;
        }
    }
}
