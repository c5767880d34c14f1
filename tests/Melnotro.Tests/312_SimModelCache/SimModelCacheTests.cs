using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Xml.Linq;
using Melnotro.DotNetSupport;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SimModelCache
{
    /// <summary>
    /// Part 312, the schematic's simulation model cache, created by name as the host creates it and
    /// asked through the host's interface (Rt_AdvSim.ISimModelCache). A document keeps its cache in a
    /// hidden parameter (SPICEModelCache + its id): frames of models, each with its text and the models
    /// it depends on ("frame\name"); a component's SIM model names the cached one it uses by location
    /// (document_sim_cache\document id\frame\name).
    /// </summary>
    public class SimModelCacheTests : IDisposable
    {
        private const string Cache =
            "<root><DocumentId>DOC1</DocumentId>" +
            "<CacheFrame Number=\"0\">" +
            "<Model Name=\"q1\" Kind=\"CKT\"><Text>.SUBCKT Q1 1 2 3\nXD 1 2 D1\n.ENDS</Text><Dependency>0\\d1</Dependency></Model>" +
            "<Model Name=\"d1\" Kind=\"MDL\"><Text>.MODEL D1 D(IS=1e-14)</Text></Model>" +
            "<Model Name=\"r_old\" Kind=\"MDL\"><Text>.MODEL R_OLD RES(R=1)</Text></Model>" +
            "</CacheFrame>" +
            "<CacheFrame Number=\"1\"><Model Name=\"x_old\" Kind=\"MDL\"><Text>.MODEL X_OLD D</Text></Model></CacheFrame>" +
            "</root>";

        private readonly Rt_AdvSim.ISimModelCache cache;

        public SimModelCacheTests()
        {
            DXP.GlobalVars.Client = new Host.HostClient(new StringWriter(), null, new Dictionary<string, string>());
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            cache = (Rt_AdvSim.ISimModelCache)((ObjectHandle)((IDotNetTools)tools).CreateObject(
                typeof(global::SimModelCache.SimModelCacheImpl).Assembly.Location, "SimModelCache.SimModelCacheImpl")).Unwrap();
        }

        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void Cached_model_comes_with_the_models_it_depends_on()
        {
            // The compiled document as the design model hands it: its parameters by index.
            var parameter = Host.HostObject.Of<RT_Workspace.IParameter>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_Name"] = a => "SPICEModelCacheDOC1",
                ["DM_Value"] = a => Cache,
            });
            var document = Host.HostObject.Of<RT_Workspace.IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ParameterCount"] = a => 1,
                ["DM_Parameters"] = a => parameter,
            });

            string text = null;
            // The name is matched in any case.
            cache.GetCachedModel(document, "document_sim_cache\\DOC1\\0\\Q1", ref text);
            var nl = Environment.NewLine;
            Assert.Equal(nl + ".SUBCKT Q1 1 2 3\nXD 1 2 D1\n.ENDS" + nl + nl + ".MODEL D1 D(IS=1e-14)" + nl, text);

            // Another document's cache, or a location that is no cache location, gives nothing.
            cache.GetCachedModel(document, "document_sim_cache\\DOC2\\0\\Q1", ref text);
            Assert.Equal(string.Empty, text);
            Assert.True(cache.IsCacheLibrary("document_sim_cache\\DOC1\\0\\Q1"));
            Assert.False(cache.IsCacheLibrary("C:\\Models\\diodes.lib"));
        }

        [Fact]
        public void Models_no_component_uses_are_removed_from_the_sheet_cache()
        {
            var sheet = new Host.HostSchObject(TObjectId.eSchDocument, typeof(ISch_Document));
            var cacheParameter = Parameter("SPICEModelCacheDOC1", Cache);
            sheet.Children.Add(cacheParameter);
            var component = new Host.HostSchObject(TObjectId.eSchComponent);
            var implementation = new Host.HostSchObject(TObjectId.eImplementation);
            implementation.Set("ModelType", "SIM");
            implementation.Set("ModelName", "Q1");
            implementation.Children.Add(Parameter("SimulationCacheLocation", "document_sim_cache\\DOC1\\0\\Q1"));
            component.Children.Add(implementation);
            sheet.Children.Add(component);

            cache.RemoveUnusedModels((ISch_Document)sheet.Proxy);

            // Q1 and the model it depends on stay; the other model of its frame goes, and the last
            // frame, left empty, goes with it.
            var root = XElement.Parse((string)cacheParameter.Get("Text"));
            Assert.Equal(new[] { "0" }, root.Elements("CacheFrame").Select(f => (string)f.Attribute("Number")));
            Assert.Equal(new[] { "q1", "d1" }, root.Descendants("Model").Select(m => (string)m.Attribute("Name")));
        }

        private static Host.HostSchObject Parameter(string name, string text)
        {
            var parameter = new Host.HostSchObject(TObjectId.eParameter);
            parameter.Set("Name", name);
            parameter.Set("Text", text);
            return parameter;
        }
    }
}
