/*
 * Builds a stackup component from the standard and the printed-electronics descriptors and creates
 * a new document on the standard technology. It then switches the document's feature set to the
 * printed-electronics feature and checks the technology component, the layer types and the
 * document editor that result.
 */
using System.Linq;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.PEStackup.Component;
using Melnotro.LayerStackManager.UI;
using Melnotro.Tests.LayerStackManagerImplementation;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerPEStackup
{
    /// <summary>
    /// The printed-electronics stackup technology: a new document switched to it from the standard
    /// one has its layers converted to the printed layer types.
    /// </summary>
    public class PrintedElectronicsStackupTests
    {
        [Fact]
        public void A_standard_document_switched_to_printed_electronics_gets_printed_layers()
        {
            // The printed-electronics descriptors are appended to the standard ones, so one
            // component knows both technologies.
            var component = NewStackupDocumentTests.CreateComponent(
                StandardAssemblyComponent.GetRuntimeComponentDescriptors().Concat(PEAssemblyComponent.GetRuntimeComponentDescriptors()).ToArray());
            // The internal interface is needed to reach FeatureSetManager, TechnologyComponent and
            // DocumentEditor.
            var document = (IStackupDocumentInternal)component.CreateNewStackupDocument();

            document.FeatureSetManager.ChangeFeatureSet(new[] { FeatureDescriptors.PrintedElectronicsStackupFeature });

            Assert.IsType<PEStackupTechnologyComponent>(document.TechnologyComponent);
            var layers = document.Stackup.Stacks.Single().Layers;
            // Only the top and bottom layers become conductive printed layers, in stack order. The
            // dielectric becomes a printed core, and the solder mask keeps its mask type.
            Assert.Equal(new[] { "Top Layer", "Bottom Layer" }, layers.Where(l => l.IsPEConductiveLayer()).Select(l => l.Name));
            Assert.Equal(PELayerSchemaTypes.PECoreLayerTypeId, layers.Single(l => l.Name == "Dielectric 1").TypeId);
            Assert.True(layers.Single(l => l.Name == "Top Solder").IsSolderMask());
        }

        [Fact]
        public void A_printed_electronics_document_without_rigid_flex_offers_no_stack_editor()
        {
            var component = NewStackupDocumentTests.CreateComponent(
                StandardAssemblyComponent.GetRuntimeComponentDescriptors().Concat(PEAssemblyComponent.GetRuntimeComponentDescriptors()).ToArray());
            var document = (IStackupDocumentInternal)component.CreateNewStackupDocument();

            document.FeatureSetManager.ChangeFeatureSet(new[] { FeatureDescriptors.PrintedElectronicsStackupFeature });

            // The feature set passed holds only the printed-electronics feature, without
            // rigid-flex, so the editor has no stack editor.
            Assert.Null(document.DocumentEditor.StackEditor);
        }
    }
}
