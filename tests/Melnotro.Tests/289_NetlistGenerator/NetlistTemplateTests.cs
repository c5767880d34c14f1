using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Melnotro.Tests.NetlistGenerator
{
    /// <summary>
    /// The netlist generator's export functions that the host calls without a document: a model's
    /// netlist template filled from its parameters, and a port map read as schematic pins with
    /// their model pins.
    /// </summary>
    public class NetlistTemplateTests
    {
        private static string Replace(string template, params (string Name, string Value)[] parameters)
        {
            return global::NetlistGenerator.ExportFunctions.ReplaceTemplateParameters(template,
                parameters.ToDictionary(x => x.Name, x => x.Value));
        }

        [Fact]
        public void TemplateParametersAndConditionsAreReplaced()
        {
            Assert.Equal("R1 1k", Replace("@DESIGNATOR @VALUE", ("Designator", "R1"), ("value", "1k")));
            // A parameter without a value takes the spaces before it away.
            Assert.Equal("C1", Replace("@DESIGNATOR   @VALUE", ("DESIGNATOR", "C1")));
            // '?' picks the first case when the parameter is set, '~' when it is not; each case
            // stands between its own pair of separators.
            Assert.Equal("V1 DC 5", Replace("@DESIGNATOR ?DC|DC @DC||AC 1|", ("DESIGNATOR", "V1"), ("DC", "5")));
            Assert.Equal("V1 AC 1", Replace("@DESIGNATOR ?DC|DC @DC||AC 1|", ("DESIGNATOR", "V1")));
            Assert.Equal("V1 ON", Replace("@DESIGNATOR ~OFF/ON//OFF/", ("DESIGNATOR", "V1")));
            // '#' cuts the rest of the line when its parameter is empty.
            Assert.Equal("Q1 ", Replace("@DESIGNATOR #AREA,AREA=@AREA,", ("DESIGNATOR", "Q1")));
            Assert.Equal("Q1 AREA=2", Replace("@DESIGNATOR #AREA,AREA=@AREA,", ("DESIGNATOR", "Q1"), ("AREA", "2")));
            // A condition whose first case is not closed drops the rest of the template.
            Assert.Equal("X1 ", Replace("@DESIGNATOR ?P|a", ("DESIGNATOR", "X1"), ("P", "1")));
        }

        // A condition marker that ends the template, or a quoted name left open, drops the rest of
        // the template like any other malformed condition.
        [Fact]
        public void ConditionCutShortByTheTemplatesEndDropsTheRest()
        {
            Assert.Equal("X1 ", Replace("@DESIGNATOR ?", ("DESIGNATOR", "X1")));
            Assert.Equal("X1 ", Replace("@DESIGNATOR ?\"P", ("DESIGNATOR", "X1")));
        }

        [Fact]
        public void PortMapGivesEachSchematicPinItsModelPins()
        {
            var map = global::NetlistGenerator.ExportFunctions.ParsePortMap("(1:A1,A2)(2:B1 B2)(3:C)");
            Assert.Equal(new[] { "1", "2", "3" }, map.Select(x => x.Item1));
            Assert.Equal(new[] { "A1", "A2" }, map[0].Item2);
            Assert.Equal(new[] { "B1", "B2" }, map[1].Item2);
            Assert.Empty(global::NetlistGenerator.ExportFunctions.ParsePortMap(string.Empty));
        }
    
        // The host creates the callback by name and asks it for the open sheet's netlist: the generator reaches for the
        // simulation engine's native library, which is not here.
        [Fact]
        public void The_netlist_of_the_open_sheet_stops_at_the_simulation_engines_library()
        {
            string sheet = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "netlist-" + System.Guid.NewGuid().ToString("N") + ".SchDoc");
            System.IO.File.WriteAllText(sheet, "eSchComponent Handle=U1 Location=0,0 LibReference=RES\n");
            try
            {
                var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--document", sheet, "--create", "NetlistGenerator.Callback",
                    System.IO.Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "NetlistGenerator.dll"), "GenerateNetlist");

                Assert.Equal(3, code);
                Assert.Contains("Host: NetlistGenerator.Callback.GenerateNetlist failed: DllNotFoundException: System\\SimDataEngine.dll", output);
            }
            finally
            {
                System.IO.File.Delete(sheet);
            }
        }
    }
}
