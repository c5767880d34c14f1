/*
 * Exercises MGLibMapping in two ways. The Oracle generator is created through the assembly's
 * Factory, both in-process through DotNetTools and through the host executable. A Generator
 * subclass skips the database and supplies one component's text block. The connection tests open a
 * loopback listener on a free port and stop it, so each attempt finds nothing listening. The
 * mapping test calls GenerateMappingData before and after ReadComponentData, which shows the order
 * the generator needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using MGLibMapping;
using MGLibMapping.Interfaces;
using Melnotro.DotNetSupport;
using RT_Importer;
using Xunit;

namespace Melnotro.Tests.MGLibMapping
{
    /// <summary>
    /// Part 212: the Oracle generator the host creates by name through the part's Factory (connect,
    /// refused on a second try until Disconnect), and the pin mapping file written from the component
    /// text blocks read from the library database.
    /// </summary>
    public class MGLibMappingTests
    {
        /// <summary>
        /// Turns every database step into a no-op and supplies one component to AddToDictionary
        /// from Blob, so only the base class's parsing and file writing run.
        /// </summary>
        private class OneComponentDatabase : Generator
        {
            public string Blob;

            public override bool ConnectToDB(string host, string port, string database, string userName, string password, out string errorMessage) { errorMessage = null; return true; }
            public override void Disconnect() { }
            /// <summary>
            /// Answers a two-element array of nulls for any parameter name.
            /// </summary>
            protected override string[] GetTableModel(string paramName) => new string[2];
            protected override void ReadPartAndMappingData(string sql, List<int> mapOutputOrder, SortedDictionary<string, ComponentData> elements, Dictionary<string, string> footCatalog, string fileOutputName) { }
            protected override void InternalReadFootCatalog(IHandler_Status handler) { }
            protected override void InternalReadComponentData(IHandler_Status handler) =>
                AddToDictionary("R1", "Resistors", Blob, "RC0603", "Yageo", "311-10K", "Digi");
        }

        [Fact]
        public void The_Oracle_generator_reports_a_missing_listener_and_refuses_a_second_connect_until_Disconnect()
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            // CreateObject loads the assembly from its path and returns an ObjectHandle, which
            // Unwrap turns into the factory.
            var factory = (IMGLibMappingFactory)((ObjectHandle)((IDotNetTools)tools).CreateObject(typeof(Factory).Assembly.Location, "MGLibMapping.Factory")).Unwrap();
            var generator = factory.CreateOracleMGLibMappingGenerator();
            // Port 0 lets the OS choose a free port. Stopping the listener leaves that port closed
            // for the attempts below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();

            Assert.False(generator.ConnectToDB("127.0.0.1", port, "LIB", "user", "pw", out var first));
            Assert.StartsWith("ORA-12541", first);
            // A second attempt without Disconnect in between fails with a null message instead of
            // the connection error.
            Assert.False(generator.ConnectToDB("127.0.0.1", port, "LIB", "user", "pw", out var second));
            Assert.Null(second);
            generator.Disconnect();
            // After Disconnect, the next attempt reports the connection error again.
            Assert.False(generator.ConnectToDB("127.0.0.1", port, "LIB", "user", "pw", out var third));
            Assert.StartsWith("ORA-12541", third);
        }

        [Fact]
        public void The_mapping_file_joins_symbol_and_slot_pins_by_gate_in_pin_number_order()
        {
            string file = Path.Combine(Path.GetTempPath(), "mglib-" + Guid.NewGuid().ToString("N") + ".csv");
            var generator = new OneComponentDatabase
            {
                Blob = ".Number R1\r\n..TopCell R0603\n..BottomCell R0603B\r..AltCell R0805\n..AltCell R1206\n..Symbol \"RES A\"\n" +
                       "...Symbol_SwapGroup G1\n....PinName 1\n....PinName 2\n...Slot_SwapGroup G1\n....PinNumber 10\n....PinNumber 2\n..Name\n"
            };
            generator.GenerateMappingData(null, file, null, null);
            Assert.False(File.Exists(file)); // nothing before the component data is read

            generator.ReadComponentData(null);
            generator.GenerateMappingData(null, file, null, null);

            var lines = File.ReadAllLines(file);
            File.Delete(file);
            // One header line plus one row for each of the two pin pairs.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Component Number,FootPrint Pin Name,Symbol Pin Name,", lines[0]);
            // The shared tail after the three pin columns: two empty columns, G1, another empty
            // column, then R0603, R0603B, R0805, RES A and R1206, thirteen empty columns, and the
            // AddToDictionary values in the order Yageo, RC0603, Digi, 311-10K.
            string rest = ",,G1,,R0603,R0603B,R0805,RES A,R1206" + new string(',', 13) + ",Yageo,RC0603,Digi,311-10K";
            // Symbol and slot pins pair by position, so 1 goes with 10 and 2 with 2. Rows follow
            // numeric pin number order, 2 before 10, where a string sort would put 10 first.
            Assert.Equal("R1,2,2" + rest, lines[1]);
            Assert.Equal("R1,10,1" + rest, lines[2]);
            // A data row has as many columns as the header.
            Assert.Equal(lines[0].Split(',').Length, lines[1].Split(',').Length);
        }
    
        // The host's call: the factory made by name, its Oracle generator connected to the library database, here refused.
        [Fact]
        public void The_host_stops_at_the_library_databases_refused_connection()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            string file = Path.Combine(Path.GetTempPath(), "mglib-" + Guid.NewGuid().ToString("N") + ".csv");

            // --create names the factory type and its dll. The last argument names the method to
            // call, followed by its settings separated by '|'.
            var (code, output) = Melnotro.Tests.HostTests.HostRun.Run("--create", "MGLibMapping.Factory", Path.Combine(Melnotro.Tests.HostTests.HostRun.OutputFolder, "MGLibMapping.dll"),
                $"CreateOracleMGLibMappingGenerator=Host=127.0.0.1|Port={port}|Database=LIB|User=lib|Password=pw|File={file}");

            // The host exits with 0 even though the connection is refused. The refusal appears
            // only in its output.
            Assert.True(code == 0, output);
            Assert.Contains("Host: MGLibMapping.Factory.CreateOracleMGLibMappingGenerator: not connected: ORA-12541", output);
            // No mapping file is written when the connection fails.
            Assert.False(File.Exists(file));
        }
    }
}
