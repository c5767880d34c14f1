using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.SCH.ServerViews.Collectors;
using Melnotro.SCH.ServerViews.Models;
using Melnotro.Tests.EdpUI;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SCHServerViews
{
    /// <summary>
    /// The system design dashboard as the host finds it (its entry, by name) and what its view model
    /// collects for the focused document, on a host fake: a project whose primary implementation
    /// document belongs to a system design of two interfaces. The entry, the view model and a
    /// function's row (hyperlinks) are WPF, which Mono lacks: the collector's interfaces are taken
    /// as the view model takes them.
    /// </summary>
    public class DashboardTests
    {
        private const string Sheet = @"C:\Design\Power.SchDoc";

        [Fact]
        public void The_host_finds_the_entry_by_name_as_its_server_view_registry()
        {
            var entry = Type.GetType("Melnotro.SCH.ServerViews.Entry, Melnotro.SCH.ServerViews", true);
            Assert.True(typeof(IServerViewRegistry).IsAssignableFrom(entry));
        }

        [Fact]
        public void The_focused_sheet_lists_the_designs_interfaces_their_connections_and_signals()
        {
            var interfaces = Collect(Sheet);
            var power = interfaces[0];
            var bus = interfaces[1];
            // A port lists the functions it connects directly; a cluster with none is not connected.
            Assert.Equal(new[] { "Power", "Bus" }, interfaces.Select(i => i.Text));
            Assert.Equal("7", power.SchHandle);
            Assert.Equal("Power Supply", power.Model);
            Assert.Equal(new[] { "Regulator" }, power.ConnectedFunctions);
            Assert.Null(power.Info);
            Assert.Equal("Not connected", bus.Info);
            // A net with no editor object is left out; an unassigned one has no implementation.
            Assert.Equal(new[] { "VCC", "SDA" }, power.Signals.Concat(bus.Signals).Select(s => s.Text));
            Assert.Equal("N-VCC#1#2", power.Signals[0].SchHandle);
            Assert.Equal("+3V3", power.Signals[0].ImplementedBy);
            Assert.Null(bus.Signals[0].Implementation);

            // Another document focused: nothing of the design is in its context.
            Assert.Equal("Not applicable", Collect(@"C:\Design\Other.SchDoc")[0].Info);
        }

        private static List<Interface> Collect(string focused) => new EsdCollector(
                HostFake<IServerDocument>.Of((name, args) => focused),
                documents => documents.Contains(focused, StringComparer.OrdinalIgnoreCase),
                new Dictionary<string, bool>())
            .CollectInterfaces().ToList();

        public DashboardTests()
        {
            var sheet = HostFake<IDocument>.Of((name, args) => Sheet);
            IProject project = null;
            IElectronicsSystemDesignDocument design = null;
            IDMInterface Interface(string id, string text, params IElectronicsSystemDesignNet[] nets) => HostFake<IDMInterface>.Of((name, args) => name switch
            {
                "DM_UniqueId" => id,
                "DM_Name" => text,
                "DM_Model" => HostFake<IDMInterfaceModel>.Of((n, a) => text + " Supply"),
                "DM_ImplementingDocumentsCount" => 1,
                "DM_ImplementingDocument" => sheet,
                "DM_NetsCount" => nets.Length,
                _ => nets[(int)args[0]],
            });
            IElectronicsSystemDesignNet Net(string id, string netName) => HostFake<IElectronicsSystemDesignNet>.Of((name, args) => name switch
            {
                "DM_UniqueId" => id,
                "DM_LogicalDesignator" => id.Substring(2),
                _ => HostFake<IElectronicsSystemDesignNetImplementation>.Of((n, a) => n == "DM_SchHandle" ? "H" : netName),
            });
            RT_EDPMultiGraphicalObject Associated(int handle, int kind) => HostFake<RT_EDPMultiGraphicalObject>.Of((name, args) => name switch
            {
                "get_Handle" => handle,
                "get_HandleString" => handle.ToString(),
                "get_KindBase" => kind,
                _ => HostFake<RT_EDPLogicalObject>.Of((n, a) => "1;2"),
            });
            var interfaces = new[]
            {
                Interface("I-Power", "Power", Net("N-VCC", "+3V3"), Net("N-GHOST", null)),
                Interface("I-Bus", "Bus", Net("N-SDA", "")),
            };
            design = HostFake<IElectronicsSystemDesignDocument>.Of((name, args) => name switch
            {
                "DM_EdbParent" => design,
                "DM_FunctionsCount" => 0,
                "DM_InterfacesCount" => interfaces.Length,
                "DM_Interface" => interfaces[(int)args[0]],
                "EDP_GetAssociatedObject" => ((SCIObjectQuery)args[1]).Conditions[0].Value switch
                {
                    "I-Power" => Associated(7, SCIConst.eSCIObjectKind_Port),
                    "I-Bus" => Associated(8, SCIConst.eSCIObjectKind_Cluster),
                    "N-GHOST" => null,
                    _ => Associated(9, -1),
                },
                "Functions_FindConnectedObjectDisplayStrings" => (string)args[0] == "7" ? new[] { "Regulator" } : null,
                _ => new string[0],
            });
            project = HostFake<IProject>.Of((name, args) => name == "DM_ProjectFullPath" ? (object)@"C:\Design\Board.PrjPcb" : design);
            var workspace = HostFake<IWorkspace>.Of((name, args) => HostFake<IDocument>.Of((n, a) => project));
            typeof(EDP.GlobalVars).GetField("workspace", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, workspace);
        }
    
        // The entry the host creates by name for the schematic server is a WPF view entry: Mono cannot create it.
        [Fact]
        public void The_host_cannot_create_the_entry_without_WPF()
        {
            var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--create", "Melnotro.SCH.ServerViews.Entry", System.IO.Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "Melnotro.SCH.ServerViews.dll"), "Init");

            Assert.Equal(1, code);
            Assert.Contains("could not be created: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
        }
    }
}
