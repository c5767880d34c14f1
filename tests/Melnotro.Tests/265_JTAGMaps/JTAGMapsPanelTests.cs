/*
 * Tests the JTAGMaps panel inside a HostClient. The constructor writes a schematic file with four
 * wires and opens it as a sheet. It then builds the focused project from HostObject proxies, whose
 * named DM_ members answer through lambdas, and stores one colour option. Finally it loads the
 * plugin and takes its panel form. Each test feeds the panel a native linked list of result
 * records, built in unmanaged memory by RecordList, and reads back the item text and each wire's
 * UnderlineColor. Dispose frees that memory, disposes the panel, resets the global client and the
 * cached schematic server, and deletes the temporary directory.
 */
extern alias jtagmaps;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Host;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;
using ImsgContentsForm = jtagmaps::JTAGMaps.Source_Code.ImsgContentsForm;
using JTQuickScanRecord = jtagmaps::JTAGMaps.Source_Code.JTQuickScanRecord;
using PluginFactory = jtagmaps::CSharpPlugin.PluginFactory;

namespace Melnotro.Tests.JTAGMaps
{
    /// <summary>
    /// Part 265's panel on the host stand-in's client and schematic: the results of a boundary-scan
    /// project (the library's record list) are listed, and the colour button colours the wires of the
    /// nets of the checked ones on the focused project's sheet with the options' colours. The
    /// project's compiled nets are the test's: the stand-in's compile makes none.
    /// </summary>
    public class JTAGMapsPanelTests : IDisposable
    {
        /// <summary>
        /// A unique temporary directory per test instance keeps the sheet and project files of
        /// concurrent or repeated runs apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jtag-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every HGlobal block that Ansi and RecordList allocate is recorded here and freed in
        /// Dispose.
        /// </summary>
        private readonly List<IntPtr> memory = new List<IntPtr>();
        private readonly HostSchDocument sheet;
        private readonly ImsgContentsForm panel;

        public JTAGMapsPanelTests()
        {
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Sheet1.SchDoc");
            // One "eWire Handle=..." line per wire; UnderlineColor later finds these wires among
            // the sheet's children by their Handle.
            File.WriteAllText(file, "eWire Handle=W1\neWire Handle=W2\neWire Handle=W3\neWire Handle=W4\n");
            var client = new HostClient(new StringWriter(), null, new Dictionary<string, string>());
            // The global client is set before the document is opened and before the plugin is
            // loaded.
            DXP.GlobalVars.Client = client;
            sheet = (HostSchDocument)((IClient)client).OpenNewDocument("SCH", file, "", false);
            // Cleared after the new client is set, so the module's next read of the schematic
            // server goes through this test's client.
            ForgetSchServer();
            // The compiled project: the sheet's nets A1 (W1, W2), A10 (W3) and B (W4).
            var nets = new[] { Net("A1", "W1", "W2"), Net("A10", "W3"), Net("B", "W4") };
            // HostObject.Of makes an IDocument whose listed members answer through the lambdas.
            // The argument array holds the call's arguments, so DM_Nets(i) returns nets[i].
            var physical = HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_DocumentKind"] = a => "SCH",
                ["DM_FileName"] = a => "Sheet1.SchDoc",
                ["DM_FullPath"] = a => file,
                ["DM_NetCount"] = a => nets.Length,
                ["DM_Nets"] = a => nets[(int)a[0]],
            });
            // The project exposes exactly one physical document, the sheet above.
            var project = HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_PhysicalDocumentCount"] = a => 1,
                ["DM_PhysicalDocument"] = a => physical,
            });
            // The focused document is the project, and DM_GetProjectFromPath answers null. The
            // proxy also implements IDXPWorkSpace.
            client.Workspace = HostObject.Of<IWorkspace>(new Dictionary<string, Func<object[], object>> { ["DM_FocusedDocument"] = a => project, ["DM_GetProjectFromPath"] = a => null }, typeof(IDXPWorkSpace));
            // The options' colour of display state 13: red 0x10, green 0x20, blue 0x30.
            DXP.Utils.ServerOptionsWriter("JTAGMaps").WriteInteger("ColorInformation", "Color.13", 0x102030);

            // Loading the plugin registers the server view named "JTAGMaps" that is looked up
            // next; Show creates the view's form.
            new PluginFactory().InvokePluginFactory(client);
            var view = (DXP.ServerPanelView)((IClient)client).GetServerViewFromName("JTAGMaps");
            view.Show();
            panel = (ImsgContentsForm)view.Frm;
        }

        public void Dispose()
        {
            // The panel is disposed before the native record memory is freed.
            panel.Dispose();
            memory.ForEach(Marshal.FreeHGlobal);
            DXP.GlobalVars.Client = null;
            ForgetSchServer();
            Directory.Delete(dir, true);
        }

        // The module reads the schematic server once a process (060's SCH.GlobalVars); each test has its own client.
        private static void ForgetSchServer()
        {
            // Both private static fields of SCH.GlobalVars are set to null through reflection.
            foreach (var field in new[] { "schServer", "schServerModule" })
                typeof(global::SCH.GlobalVars).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Each net has one net item giving its flattened name and one line per wire, whose
        /// DM_SchHandle is the wire's handle. Nets A1 and A10 sit side by side, and checking A1
        /// leaves W3 of A10 uncoloured, so a name must match whole and not as a prefix.
        /// </summary>
        private static INet Net(string name, params string[] wires)
        {
            var item = HostObject.Of<INetItem>(new Dictionary<string, Func<object[], object>> { ["DM_FlattenedNetName"] = a => name });
            var lines = wires.Select(w => HostObject.Of<ILine>(new Dictionary<string, Func<object[], object>> { ["DM_SchHandle"] = a => w })).ToArray();
            return HostObject.Of<INet>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_AllNetItemCount"] = a => 1,
                ["DM_AllNetItems"] = a => item,
                ["DM_LineCount"] = a => lines.Length,
                ["DM_Lines"] = a => lines[(int)a[0]],
            });
        }

        private IntPtr Ansi(string text)
        {
            // An ANSI copy in unmanaged memory, recorded so Dispose can free it.
            IntPtr p = Marshal.StringToHGlobalAnsi(text);
            memory.Add(p);
            return p;
        }

        /// <summary>The library's record list: object, id, type, description and colour index per record.</summary>
        private IntPtr RecordList(params (string obj, string id, string type, string descr, int color)[] records)
        {
            // The records are built back to front, so each one's m_pNext points to the record
            // after it and the last pointer written is the head. With no records the result is
            // IntPtr.Zero.
            var next = IntPtr.Zero;
            foreach (var r in Enumerable.Reverse(records))
            {
                // The block size comes from the struct's marshalled layout, and each field is
                // written at its OffsetOf, so the block matches what the panel reads.
                IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(JTQuickScanRecord)));
                memory.Add(p);
                void Write(string field, IntPtr value) => Marshal.WriteIntPtr(p, (int)Marshal.OffsetOf(typeof(JTQuickScanRecord), field), value);
                Write("m_strObj", Ansi(r.obj));
                Write("m_strId", Ansi(r.id));
                Write("m_strType", Ansi(r.type));
                Write("m_strDescr", Ansi(r.descr));
                // The colour index is a 32-bit integer written in place, not a pointer.
                Marshal.WriteInt32(p, (int)Marshal.OffsetOf(typeof(JTQuickScanRecord), "m_iColor"), r.color);
                Write("m_pNext", next);
                next = p;
            }
            return next;
        }

        /// <summary>
        /// Looks only at the panel's direct child controls and takes the first of the type that
        /// matches.
        /// </summary>
        private T Control<T>(Func<T, bool> which) where T : Control => panel.Controls.OfType<T>().First(which);

        /// <summary>
        /// Get returns null for a wire whose UnderlineColor was never set, which is how an
        /// uncoloured wire shows up.
        /// </summary>
        private object UnderlineColor(string handle) => sheet.Sheet.Children.First(w => (string)w.Get("Handle") == handle).Get("UnderlineColor");

        [Fact]
        public void The_checked_results_colour_their_nets_wires_with_the_options_colours()
        {
            // The colour indices are 13, 16 and 24; only 13 has a stored option, so the others
            // fall back to defaults.
            panel.ListRecords(RecordList(("NET", "A1", "OPEN", "stuck at 0", 13), ("NET", "A10", "OPEN", "open", 16),
                ("NET", "B", "SHORT", "short to A1", 24), ("DEVICE", "U1", "CHIP", "ok", 16)));
            var results = Control<ListView>(c => true);
            // Each item reads "object id [type]", in list order.
            Assert.Equal(new[] { "NET A1 [OPEN]", "NET A10 [OPEN]", "NET B [SHORT]", "DEVICE U1 [CHIP]" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));
            // A1, B and the DEVICE row are checked. U1 has no net on the sheet, so it colours
            // nothing.
            results.Items[0].Checked = results.Items[2].Checked = results.Items[3].Checked = true;

            Control<Button>(b => b.Text == "Color nets").PerformClick();

            // A1 in the options' colour (blue-green-red), B in display state 24's default blue; A10 unchecked.
            Assert.Equal(0x302010u, UnderlineColor("W1"));
            Assert.Equal(0x302010u, UnderlineColor("W2"));
            Assert.Null(UnderlineColor("W3"));
            Assert.Equal(0xFF0000u, UnderlineColor("W4"));
        }

        [Fact]
        public void Without_the_boundary_scan_library_a_project_lists_nothing_and_colours_nothing()
        {
            // A checked result is in place before the load, so the test shows that a failed load
            // clears it.
            panel.ListRecords(RecordList(("NET", "A1", "OPEN", "stuck at 0", 13)));
            Control<ListView>(c => true).Items[0].Checked = true;
            string project = Path.Combine(dir, "Board.jtp");
            // An empty project file, which the panel cannot open through the boundary-scan
            // library.
            File.WriteAllText(project, "");

            // The failed load writes its message to the first Label and empties the list.
            panel.LoadProject(project);
            Assert.StartsWith("The boundary-scan library cannot be loaded", Control<Label>(c => true).Text);
            Assert.Empty(Control<ListView>(c => true).Items);

            // With nothing listed, the button colours no wire.
            Control<Button>(b => b.Text == "Color nets").PerformClick();
            Assert.Null(UnderlineColor("W1"));
        }
    }
}
