/*
 * Shows a placeable component backed by a schematic component in the property grid. Designator and
 * comment come from linked properties looked up once at construction. Each child module entry is
 * wrapped in a DrawingObjectModuleEntryAdapter numbered from 1. UpdateEntries rebuilds the entries
 * from the library. It reloads the schematic component and queues these steps on the shared
 * command builder: the property changes, removal of the old module entries, and one new entry per
 * schematic pin. It then executes them together.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.PlaceableComponent;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Implementation.Globals;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module;
using RT_Library;
using Rt_Schematic;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PlaceableComponent
{
    public class PlaceableComponentDrawingObjectAdapter : ParametrizedObjectAdapter<PlaceableComponentDocumentItem>,
        IPlaceableComponentDrawingObject
    {
        private readonly LinkedPropertyDocumentItem designatorProperty;
        private readonly LinkedPropertyDocumentItem commentProperty;

        public PlaceableComponentDrawingObjectAdapter(PlaceableComponentDocumentItem placeableComponent, DrawingDocumentAdapter document)
                : base(placeableComponent, placeableComponent.LogicalObject, document) 
        {
            // These lookups run once, so later reads use the linked properties found here.
            designatorProperty = GetLinkedProperty("Designator");
            commentProperty = GetLinkedProperty("Comment");
        }

        /// <summary>
        /// Gets the type of the primitive.
        /// </summary>
        public override ObjectType GetPrimitiveType()
        {
            return ObjectType.PlaceableComponent;
        }

        /// <inheritdoc/>
        public ILinkedPropertySource GetDesignator()
        {
            return GetLinkedPropertySource(designatorProperty);
        }

        /// <inheritdoc/>
        public ILinkedPropertySource GetComment()
        {
            return GetLinkedPropertySource(commentProperty);
        }

        /// <inheritdoc/>
        public IDrawingObjectEntry[] GetEntries()
        {
            var moduleEntries = Model.Children.OfType<ModuleEntryDocumentItem>().ToArray();
            // The order is 1-based and follows the order of the children.
            int i = 1;
            var drawableEntries = new List<IDrawingObjectEntry>(moduleEntries.Length);
            foreach (var entry in moduleEntries)
            {
                var designator = GetLinkedProperty(entry, "Designator");
                var wrapper = new DrawingObjectModuleEntryAdapter(entry, designator)
                {
                    Order = i
                };
                // Imports are satisfied on each new wrapper before it is returned.
                ComponentCompositionService.SatisfyImportsOnce(wrapper);
                drawableEntries.Add(wrapper);
                i++;
            }

            return drawableEntries.ToArray();
        }

        public void UpdateEntries()
        {
            // Fetches the library version named by the current schematic component's vault and
            // revision ids.
            var schComponent = LoadSchComponent(Model.SchComponent);

            PlaceableComponentUtils.HideParametersAndPins(schComponent);
            // The frame rect is computed on the component after its parameters and pins are
            // hidden. Every entry created below receives it.
            var fb = PlaceableComponentUtils.CalcRect(schComponent);

            var comment = schComponent.GetState_SchComment().GetState_Text();
            CommandBuilder.AddPropertyChangeCommand(Model, (PlaceableComponentDocumentItem m) => m.SchComponent, schComponent);
            CommandBuilder.AddPropertyChangeCommand(Model.LogicalObject, (LogicalObjects.Implementation.PlaceableComponent c) => c.Comment, comment);

            // The old module entries are queued for removal before any new entry is queued.
            CommandBuilder.RemoveModuleEntries(Model.Children.OfType<ModuleEntryDocumentItem>(), false);

            var pins = PlaceableComponentUtils.GetPins(schComponent);
            foreach (var pin in pins)
            {
                // Designator is read from the model now; Comment takes the freshly loaded comment,
                // since the queued comment change has not run yet.
                var component = new LogicalObjects.Implementation.Components.Component(LogicalDocument.GenObjectId())
                {
                    Designator = Model.LogicalObject.Designator,
                    Comment = comment
                };

                // A pin name such as "A,B" becomes two logical pins, A and B, on the fresh
                // component made for that schematic pin.
                var pinNames = pin.GetState_Name().Split(',');
                var logicalPins = CommandBuilder.AddPinsToComponent(pinNames, component);
                CommandBuilder.CreateModuleEntry(Model, pin.GetState_Designator(), component,
                    logicalPins, pin.GetState_Location().X, pin.GetState_Location().Y, pin.GetState_Orientation(), fb);
            }

            CommandBuilder.AddInvalidateVisualCommand(Model);
            // The model stays unchanged until this point; all queued commands run in this single
            // execution.
            CommandBuilder.ExecuteContext(null, false);
        }

        private ISch_Component LoadSchComponent(ISch_Component schComponent)
        {
            // The lookup uses the revision id kind, with the vault id and the revision id of the
            // given schematic component.
            var componentParameters = EDP.Utils.GetLibraryInterface().GetComponentPlacementParameters(TLibIdentifierKind.eIdentifierKindRevisionGUID, schComponent.GetState_VaultGUID(), schComponent.GetState_RevisionGUID());
            return Implementation.Globals.ComponentLibraryUtils.LoadComponent(componentParameters);
        }

        public ISch_Component GetSchComponent()
        {
            return Model.SchComponent;
        }

        public int GetLogicalObjectId()
        {
            // Returns -1 when there is no model or logical object.
            return Model?.LogicalObject?.Id ?? -1;
        }
    }
}
