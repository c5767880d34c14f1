using System.Collections.Generic;
using System.Linq;
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;
using Melnotro.Tests.GalroZo;
using RT_PCB;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.ReuseTopology
{
    /// <summary>
    /// The reuse topology's board context over a host board: which components can take part in
    /// copies of a source block, and how many copies the board can hold.
    /// </summary>
    public class PcbContextTests : System.IDisposable
    {
        // The host's client, with no project in focus (no component has a schematic sheet).
        public PcbContextTests() => DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Answers());

        public void Dispose() => DXP.GlobalVars.Client = null;

        // A host iterator over the given objects (the host filters by kind; these are all components).
        private static T Iterator<T>(IList<IPCB_Primitive> objects)
        {
            int next = 0;
            return HostObject.Of<T>(new Answers
            {
                ["FirstPCBObject"] = a => (next = 1) <= objects.Count ? objects[0] : null,
                ["NextPCBObject"] = a => next < objects.Count ? objects[next++] : null,
            });
        }

        private static IPCB_Text Text(string text) => HostObject.Of<IPCB_Text>(new Answers { ["GetState_Text"] = a => text });

        private static IPCB_Primitive Component(string name, string footprint) => HostObject.Of<IPCB_Component>(new Answers
        {
            ["GetState_ObjectID"] = a => TObjectId.eComponentObject,
            ["GetState_SourceDesignator"] = a => name.Split('_')[0],
            ["GetState_Pattern"] = a => footprint,
            ["GetState_Name"] = a => Text(name),
            ["GetState_Comment"] = a => Text(""),
            ["GroupIterator_Create"] = a => Iterator<IPCB_GroupIterator>(new IPCB_Primitive[0]),
        });

        [Fact]
        public void TheScarcestFootprintBoundsTheCopiesAndSourcesAndOtherFootprintsAreNoCandidates()
        {
            var parts = new List<IPCB_Primitive>();
            parts.AddRange(new[] { "U1", "U2", "R1" }.Select(n => Component(n, n[0] == 'U' ? "SOIC8" : "0603")));
            parts.AddRange(Enumerable.Range(3, 5).Select(i => Component("U" + i, "SOIC8")));
            parts.AddRange(Enumerable.Range(2, 3).Select(i => Component("R" + i + "_B", "0603")));
            parts.Add(Component("C1", "0402"));
            var board = HostObject.Of<IPCB_Board>(new Answers { ["BoardIterator_Create"] = a => Iterator<IPCB_BoardIterator>(parts) });

            var context = new PcbContext(board);
            var source = context.Board.Components.Where(c => c.Name == "U1" || c.Name == "U2" || c.Name == "R1").ToList();

            Assert.Equal(8, context.GetComponentsForMatch(source).Count());
            Assert.Equal(2, context.GetMaxPossibleTargetBlocks(source, out _)); // min(5 / 2, 3 / 1)
            var channel = context.Board.Components.First(c => c.Name == "R2_B");
            Assert.Equal(("R2", "_B", true), (channel.RefDes, channel.ChannelName, channel.IsChannelInstance));
            Assert.Equal("", source[0].ChannelName);
        }
    }
}
