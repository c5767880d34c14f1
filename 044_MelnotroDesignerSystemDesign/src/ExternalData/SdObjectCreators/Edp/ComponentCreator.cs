/*
 * Builds a logical component from an EDP component. It fills in the designator and comment, sets
 * the owner document's ID as the parent source ID, adds a PhysicalPath parameter and sets the
 * component's own source ID. It then adds pins made by the Edp PinCreator, and CanAddPin drops
 * duplicates and may show a warning for each one.
 */
using System;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using RT_Workspace;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using LogicalImplementations = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp
{
    internal static class ComponentCreator
    {
        internal static LogicalImplementations.Component CreateComponent(IComponent edpComponent, Func<int> getId = null)
        {
            // With no ID supplier, every object created here gets ID 0.
            if (getId == null)
                getId = () => 0;

            var component = new LogicalImplementations.Component(getId())
            {
                Designator = edpComponent.GetDesignator(),
                Comment = edpComponent.DM_Comment()
            };

            IDocument edpDocument = edpComponent.DM_OwnerDocument();
            component.SetParentSourceId(edpDocument.DM_DocumentID(), getId);

            ParametrizedObjectHelper.AddParameter(component, "PhysicalPath", edpComponent.DM_PhysicalPath(), getId);

            string sourceId = edpComponent.DM_UniqueId();
            // Only IDs ending in that marker suffix and owned by a document of kind "SdDoc" are
            // trimmed. The trimmed ID is stored as the source ID and is also passed to every pin
            // as its parent source ID.
            if (sourceId != null && sourceId.EndsWith("\\$$$"))
            {
                string docKind = edpComponent.DM_OwnerDocument().DM_DocumentKind();
                if("SdDoc".Equals(docKind))
                    EdpObjectHelper.RemoveUnidentifiedPartMarker(ref sourceId);
            }
            component.SetSourceId(sourceId, getId);

            foreach (var edpPin in edpComponent.Pins())
            {
                // Pins receive the possibly trimmed sourceId, so their parent link matches the
                // component's stored source ID.
                var pin = PinCreator.CreatePin(edpPin, sourceId, getId);
                if (component.CanAddPin(pin, true))
                    component.AddItem(pin);
            }

            return component;
        }
    }
}
