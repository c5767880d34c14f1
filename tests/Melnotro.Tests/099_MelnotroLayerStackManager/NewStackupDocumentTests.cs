using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.DataModel.Documents;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.LayerStackManagerImplementation
{
    /// <summary>
    /// A new document of the layer stack manager on the standard stackup technology, as the layer stack
    /// module sets the component up: the default template's stack, its layer kinds from the layer
    /// schemas, a layer added, the document saved, reopened and exported to CSV.
    /// </summary>
    public class NewStackupDocumentTests
    {
        /// <summary>
        /// The component as the layer stack module sets it up: the components of its folder (the common
        /// ones and the given technologies) and the host's external features (neither rigid-flex 2 nor
        /// single layer mode).
        /// </summary>
        internal static LayerStackManagerComponent CreateComponent(params RuntimeComponentDescriptor[] technologies)
        {
            var provider = new ComponentProvider();
            provider.AddRange(CommonAssemblyComponent.GetRuntimeComponentDescriptors());
            provider.AddRange(technologies);
            var externalFeatures = HostObject.Of<ILayerStackExternalFeaturesProvider>(new Dictionary<string, Func<object[], object>>
            {
                ["IsRigidFlex2Enabled"] = a => false,
                ["IsSingleLayerModeEnabled"] = a => false,
            });
            var container = new UnityContainerAdapter();
            container.Configure(config =>
            {
                config.RegisterInstance(typeof(IComponentProvider), null, provider);
                config.RegisterInstance(typeof(ILayerStackExternalFeaturesProvider), null, externalFeatures);
            });
            return new LayerStackManagerComponent(null, container, null);
        }

        [Fact]
        public void A_new_stack_built_layer_by_layer_is_saved_reopened_and_exported()
        {
            var component = CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors());
            var path = Path.Combine(Path.GetTempPath(), "lsm-" + Guid.NewGuid().ToString("N") + ".stackupx");
            var csv = Path.ChangeExtension(path, ".csv");
            try
            {
                // The template list names the default template, the one a new document starts from.
                var template = component.GetStackupTemplates().Single(t => t.IsDefault);
                Assert.EndsWith("DefaultDocumentTemplate.lsx", template.Uri.AbsolutePath);

                var document = component.CreateNewStackupDocument(path);
                var stack = document.Stackup.Stacks.Single();
                Assert.Equal(new[] { "Top Overlay", "Top Solder", "Top Layer", "Dielectric 1", "Bottom Layer", "Bottom Solder", "Bottom Overlay" },
                    stack.Layers.Select(l => l.Name));
                var top = stack.Layers.Single(l => l.Name == "Top Layer");
                Assert.True(top.IsElectricSignals());
                Assert.True(stack.Layers.Single(l => l.Name == "Dielectric 1").IsIsolationCore());

                // A plane under the top layer comes with a prepreg that isolates it from the signal layer;
                // the stack is symmetric, so both are mirrored above the bottom layer.
                document.DocumentEditor.LayerEditor.InsertDefaultLayer(StandardLayerSchemaTypes.PlaneLayerTypeId, stack.Id, top.Id, false);
                document.SaveSilentToFile(null);

                var reopened = component.OpenStackupDocument(path, true);
                var layers = reopened.Stackup.Stacks.Single().Layers.ToList();
                Assert.Equal(new[] { 4, 6 }, layers.Select((l, i) => l.IsElectricPlane() ? i : -1).Where(i => i >= 0));
                Assert.Equal(new[] { 3, 7 }, layers.Select((l, i) => l.IsIsolationPrepreg() ? i : -1).Where(i => i >= 0));

                component.ExportDocument(reopened, csv, DocumentExportFormat.Csv);
                var lines = File.ReadAllLines(csv);
                Assert.Equal(12, lines.Length);
                Assert.Equal("3,Top Layer,Signal,,1.4mil,,,", lines[3]);
                Assert.StartsWith("5,,Plane,", lines[5]);
                Assert.Equal("6,Dielectric 1,Core,,12.6mil,4.8,,", lines[6]);
            }
            finally
            {
                File.Delete(path);
                File.Delete(csv);
            }
        }

        [Fact]
        public void Turning_rigid_flex_on_in_an_open_document_offers_the_stack_editor()
        {
            var document = (IStackupDocumentInternal)CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors()).CreateNewStackupDocument();
            Assert.Null(document.DocumentEditor.StackEditor);

            document.FeatureSetManager.ChangeFeatureSet(document.FeatureSetManager.ActiveFeatureSet.Values.Concat(new[] { FeatureDescriptors.RigidFlexFeature }));

            Assert.NotNull(document.DocumentEditor.StackEditor);
        }

        // A differential coplanar profile's default line on the top layer is differential, as the
        // line itself is.
        [Fact]
        public void A_differential_coplanar_profile_gets_differential_default_lines()
        {
            var document = CreateComponent(StandardAssemblyComponent.GetRuntimeComponentDescriptors()).CreateNewStackupDocument();
            var profile = document.DocumentEditor.ImpedanceProfileEditor.InsertDefaultImpedanceProfile(ImpedanceProfileType.DifferentialCoplanar, null, false);
            var top = document.Stackup.Stacks.Single().Layers.Single(l => l.Name == "Top Layer");
            var line = document.Stackup.TransmissionLines.Single(t => t.Id.ProfileId == profile.Id && t.Id.LayerId == top.Id);

            var data = document.StackupInfoService.GetDefaultTransmissionLineData(line.Id);

            Assert.True(line.IsDifferential);
            Assert.True(data.IsDifferential);
        }
    }
}
