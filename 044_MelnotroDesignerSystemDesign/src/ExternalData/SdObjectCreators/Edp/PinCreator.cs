/*
 * Converts EDP net items into logical pins and builds property commands that bring an existing pin
 * in line with a reference EDP pin. CreatePin copies the ID, name, number and source ID, the
 * parent source ID when one is given, and the item's parameters. For pins on schematic documents
 * it also copies the net name. GetCommandsToPinUpdate yields up to three commands, for PinId, Name
 * and Number, and skips any the service returns as null.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Infrastructure.Commands.Interfaces;
using LogicalImplementations = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp
{
    internal static class PinCreator
    {
        internal static LogicalImplementations.Pin CreatePin(INetItem edpPin, string parentSourceId, Func<int> getId)
        {
            var newPin = new LogicalImplementations.Pin(getId())
            {
                PinId = edpPin.DM_Id(),
                Name = edpPin.DM_PinName(),
                Number = edpPin.DM_PinNumber()
            };
            newPin.SetSourceId(edpPin.DM_UniqueIdName(), getId);

            // A null or empty parent source ID leaves the pin without a parent link.
            if (!string.IsNullOrEmpty(parentSourceId))
                newPin.SetParentSourceId(parentSourceId, getId);

            // These three names are reserved, so an EDP parameter named "Id" becomes "Source_Id"
            // and cannot overwrite the pin's own identifiers.
            ParameterCreator.ReadParameters(edpPin, newPin, getId, "Id", "SourceId", "ParentSourceId");

            string docKind = edpPin.DM_OwnerDocument().DM_DocumentKind();
            // Only pins whose owner document kind matches "SCH" under SameText get an
            // ExternalNetName parameter, and only when the net name is non-empty.
            if (StringHelper.SameText("SCH", docKind))
            {
                string netName = edpPin.GetNetName();
                if (!string.IsNullOrEmpty(netName))
                    ParametrizedObjectHelper.AddParameter(newPin, "ExternalNetName", netName, getId);
            }

            return newPin;
        }

        internal static IEnumerable<ICommand> GetCommandsToPinUpdate(INetItem referencePin, LogicalImplementations.Pin targetPin, IPropertyCommandService propertyCommandService)
        {
            // The iterator is lazy: each command is requested from the service only as the caller
            // enumerates.
            var command = propertyCommandService.GetCommand(targetPin, referencePin.DM_Id(), p => p.PinId);
            if (command != null)
                yield return command;

            command = propertyCommandService.GetCommand(targetPin, referencePin.DM_PinName(), p => p.Name);
            if (command != null)
                yield return command;

            command = propertyCommandService.GetCommand(targetPin, referencePin.DM_PinNumber(), p => p.Number);
            if (command != null)
                yield return command;
        }
    }
}
