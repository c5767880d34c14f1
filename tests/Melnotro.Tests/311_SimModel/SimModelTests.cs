using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using global::SimModel.Models;
using global::SimModel.Repositories;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SimModel
{
    /// <summary>
    /// Part 311, the simulation model editor, on the host stand-in's client and schematic objects: a
    /// component with its current SIM implementation (model parameters, netlist template) as the
    /// dashboard (152) hands it to the editor's export functions. The data engine (SimDataEngine.dll,
    /// native) is not there under Mono: the editor's view model stops where it first asks it.
    /// </summary>
    public class SimModelTests : IDisposable
    {
        private static readonly FieldInfo ProductFeatures = typeof(EDP.GlobalVars).GetField("productFeatures", BindingFlags.NonPublic | BindingFlags.Static);

        public SimModelTests()
        {
            DXP.GlobalVars.Client = new Host.HostClient(new StringWriter(), null, new Dictionary<string, string>());
            // The host's product features come from its native workspace library: handed in as the host would.
            var simulation = Host.HostObject.Of<RT_ProductFeatureInterfaces.ISimulationFeatures>(new Dictionary<string, Func<object[], object>> { ["StressEnabled"] = a => true });
            ProductFeatures.SetValue(null, Host.HostObject.Of<RT_ProductFeatureInterfaces.IProductFeatures>(new Dictionary<string, Func<object[], object>> { ["GetSimulationFeatures"] = a => simulation }));
            // The dashboard's assembly where the host keeps it (System\DocumentViews), which the editor binds late.
            var dashboard = typeof(Melnotro.Simulation.Common.DocumentViews.SimulationConsts).Assembly.Location;
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocumentViews");
            Directory.CreateDirectory(folder);
            File.Copy(dashboard, Path.Combine(folder, Path.GetFileName(dashboard)), true);
        }

        public void Dispose()
        {
            ProductFeatures.SetValue(null, null);
            DXP.GlobalVars.Client = null;
        }

        private static Host.HostSchObject Parameter(string name, string text)
        {
            var parameter = new Host.HostSchObject(TObjectId.eParameter);
            parameter.Set("Name", name);
            parameter.Set("Text", text);
            return parameter;
        }

        /// <summary>A component with a Value parameter and its current SIM implementation: a generic model.</summary>
        private static (ISch_Component Component, ISch_Implementation Implementation) Component(string kind)
        {
            var component = new Host.HostSchObject(TObjectId.eSchComponent, typeof(SCHInterfaces.ISchComponent));
            component.Children.Add(Parameter("Value", "10k"));
            var implementation = new Host.HostSchObject(TObjectId.eImplementation, typeof(SCHInterfaces.IImplementation));
            implementation.Set("ModelType", "SIM");
            implementation.Set("IsCurrent", true);
            implementation.Set("ModelName", "AMP");
            implementation.Children.Add(Parameter("Kind", kind));
            implementation.Children.Add(Parameter("Netlist", "@DESIGNATOR %1 %2 @Value @Gain"));
            implementation.Children.Add(Parameter("Gain", "2"));
            component.Children.Add(implementation);
            return ((ISch_Component)component.Proxy, (ISch_Implementation)implementation.Proxy);
        }

        [Fact]
        public void Dashboard_asks_the_model_parameters_up_to_the_data_engine()
        {
            // The repository loads the component and its model, then the view model asks the
            // native data engine for the quick model types.
            var stop = Assert.Throws<DllNotFoundException>(() =>
                global::SimModel.ExportFunctions.GetModelParameterNames(Component("Generic").Component, out _, out _));
            Assert.Contains("SimDataEngine.dll", stop.Message);

            // A component without a current SIM implementation has no parameters to give.
            var plain = new Host.HostSchObject(TObjectId.eSchComponent, typeof(SCHInterfaces.ISchComponent));
            global::SimModel.ExportFunctions.GetModelParameterNames((ISch_Component)plain.Proxy, out var primary, out var secondary);
            Assert.Empty(primary);
            Assert.Empty(secondary);
        }

        [Fact]
        public void Generic_model_editor_is_built_from_the_component_and_its_implementation()
        {
            var (component, implementation) = Component("Generic");
            var repository = RepositoryFactory.GetRepository(implementation, component, RT_IntegratedLibrary.TModelEditContext.eModelEditContext_Schematic);
            var source = Host.HostObject.Of<IImplementationDataSource>(new Dictionary<string, Func<object[], object>> { ["get_ModelEditor"] = a => null });

            var editor = repository.GetModelEditor(source, "Generic", "MixedSim", false);

            // The pins are the template's %n; the component's parameters (its Comment left out)
            // are the element's, the implementation's the model's.
            Assert.Equal("@DESIGNATOR %1 %2 @Value @Gain", editor.NetlistTemplate);
            Assert.Equal(new[] { "1", "2" }, editor.PinNames);
            Assert.Equal(new[] { "Value" }, editor.ElementParameters.Keys);
            Assert.Equal(new[] { "Gain" }, editor.ModelParameters.Keys);
            Assert.True(editor.Parameters["Value"].IsComponentParameter);
            Assert.Equal("10k", editor.Parameters["Value"].Value);
            Assert.False(editor.Parameters["Gain"].IsComponentParameter);

            // Any other kind is parsed by the native data engine.
            Assert.Throws<DllNotFoundException>(() => repository.GetModelEditor(source, "Diode", "MixedSim", false));
        }

        [Fact]
        public void Model_source_is_read_from_its_text()
        {
            var sources = new[] { new ModelSourceModel(ModelSource.Local, "Local"), new ModelSourceModel(ModelSource.Server, "Server") };
            var server = AttachedModelSource.ParseString(sources, "Server: Main");
            Assert.Equal(ModelSource.Server, server.Source);
            Assert.Equal("Main", server.ServerName);
            Assert.Equal("Server: Main", AttachedModelSource.GetSourceName(sources, server));
            // No text: the default source (local).
            Assert.Equal(ModelSource.Local, AttachedModelSource.ParseString(sources, string.Empty).Source);
        }

        [Fact]
        public void A_pin_map_set_on_a_new_map_is_written_back()
        {
            // A new implementation's empty map, edited in the pin grid; a surplus model pin's row has no schematic pin.
            var map = new global::SimModel.DataModels.ImplementationsData.PortMapping(string.Empty);
            map.SetMap(new List<global::SimModel.Models.Parts.PinModel> { new("1 (A)", "2 (OUT)"), new("2 (B)", "1 (IN)"), new(global::SimModel.Properties.Resources.Model_EmptySchPin, "3 (X)") });
            Assert.Equal("(1:2),(2:1)", map.GetPortMapAsString());
        }
    }
}
