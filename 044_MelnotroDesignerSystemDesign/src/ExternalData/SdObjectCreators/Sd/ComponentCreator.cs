/*
 * Builds a logical component from an SD module entry. Its source ID is the module path merged with
 * the entry ID, and that ID is passed to every pin as the parent source ID.
 */
using System;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd
{
    internal static class ComponentCreator
    {
        internal static Component CreateComponent(ISdModuleEntry sd_ModuleEntry, Func<int> getId = null)
        {
            if (getId == null)
                getId = () => 0;

            var newLogicalComponent = new Component(getId())
            {
                Designator = sd_ModuleEntry.GetDesignator(),
                Comment = sd_ModuleEntry.GetComment()
            };
            string sourceId = LogicalObjectHelper.MergePaths(
                sd_ModuleEntry.GetPath(),
                sd_ModuleEntry.GetId()
            );
            newLogicalComponent.SetSourceId(sourceId, getId);

            foreach (ISdPin sd_Pin in sd_ModuleEntry.Pins())
            {
                Pin newLogicalPin = PinCreator.CreatePin(sd_Pin, sourceId, getId);
                // No CanAddPin check is made here, so every pin of the entry is added, duplicates
                // included.
                newLogicalComponent.AddItem(newLogicalPin);
            }

            return newLogicalComponent;
        }
    }
}
