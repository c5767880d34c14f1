using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Sch.Core.Utils
{
    public static class PartDefinitionUtils
    {
        /// <summary>
        /// Create a new <see cref="PartDefinition"/> based on the given <see cref="Part"/> and customizes it according the given <see cref="Variation"/> and <see cref="ProjectVariant"/>.
        /// </summary>
        /// <returns>The newly created or <c>null</c> in case of failure.</returns>
        public static PartDefinition ReplicateUsingVariation(Part part, Variation variation, ProjectVariant projectVariant)
        {
            // Returns null when the replica is not an ISchDataComponent. The copy is detached from
            // any container so it stays outside the schematic.
            var replicatedSchData = part.SchData.Replicate() as ISchDataComponent;
            if (replicatedSchData != null)
            {
                //The cloned component should not be added to a Schematic, as this component is only used in case of Schematic Variations: Configuration Sheets and Projects Variation Viewer.
                replicatedSchData.SetInContainer(false);
                replicatedSchData.SetOwnerContainer(null);

                //The cloned component should have its Designator replaced by the one coming from the Variation
                var replicatedDesignator = part.SchData.GetDesignator().Replicate() as ISchDataDesignator;
                if (replicatedDesignator != null)
                {
                    replicatedDesignator.SetText(variation.Designator);
                    replicatedDesignator.SetOwnerContainer(replicatedSchData);
                    replicatedSchData.SetDesignator(replicatedDesignator);
                }

                //The cloned component should own its own copy of the Comment
                var replicatedComment = part.SchData.GetComment().Replicate() as ISchDataParameter;
                if (replicatedComment != null)
                {
                    replicatedComment.SetOwnerContainer(replicatedSchData);
                    replicatedSchData.SetComment(replicatedComment);
                }

                //The cloned component should have its MapDefinedId based on Description of the Variation and of the ProjectVariant, as this is used to map back the results in the Compile Masters window.
                var mapDefinedId = Layer2Id.Empty;
                // The Id uses the text after the last backslash plus "@" and the variant
                // description, for example "a\\b\\R5" gives "R5@desc". With no backslash the Id
                // stays Empty.
                var i = variation.UniqueId.LastIndexOf('\\');
                if (i != -1)
                {
                    mapDefinedId = new Layer2Id(variation.UniqueId[(i + 1)..] + "@" + projectVariant.Description);
                }

                //The cloned component should have the implementations with the provided footprint active.
                //The footprint to be searched in the implementations
                if (variation.TryGetParameter("Footprint", out string requestedFootprint))
                {
                    var implementations = Layer1Utils.GetObjects<ISchDataImplementation>(replicatedSchData, imp => imp.GetModelType().Equals("PCBLIB", System.StringComparison.OrdinalIgnoreCase)).ToList();
                    var requestedFootprintImplementation = implementations.FirstOrDefault(imp => imp.GetModelName().Equals(requestedFootprint, System.StringComparison.OrdinalIgnoreCase));
                    // Implementations change only when a PCBLIB model with the requested footprint
                    // name exists; otherwise they stay as replicated.
                    if (requestedFootprintImplementation != null)
                    {
                        //Two steps operation: deactivate all the implementations of the Part and enable the first one containing the requested footprint
                        foreach (var implementation in implementations)
                        {
                            implementation.SetIsCurrent(false);

                            //The cloned component should also respect if the Footprint should be read from the Project, or otherwise the Part.
                            implementation.SetUseComponentLibrary(variation.AlternateLibraryLink.UseLibraryName);
                        }

                        // Only the first matching implementation becomes current after all of them
                        // were cleared.
                        requestedFootprintImplementation.SetIsCurrent(true);
                    }
                }

                return ModelBuilder.BuildPartDefinition(replicatedSchData, mapDefinedId, true);
            }

            return null;
        }
    }
}
