// Stands in for the native host program's board (see HostPcbBoard.cs): the board written in the text it is
// read from, as the PCB editor saves its document: the teardrop options turned on, its nets, then its tracks
// and vias (those read from its file with their words, then those an importer added; "-" for no net).
// Objects the text has no line for (components and their pads, arcs, texts, regions) and layers are not
// written.
using System;
using System.Collections.Generic;
using System.Linq;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbBoard
    {
        // The tracks and vias read as teardrops (the host's via answers no teardrop state).
        private readonly List<Melnotro.Pcb.DataModel.Wrappers.Primitive> teardrops = new List<Melnotro.Pcb.DataModel.Wrappers.Primitive>();

        public IEnumerable<String> Text()
        {
            var lines = new List<String>();
            var options = teardropOptions.Where(o => o.Value is true).Select(o => o.Key).ToList();
            if (options.Count > 0)
                lines.Add("teardrop-options " + String.Join(" ", options));
            var objects = SdkObjects().Select((o, i) => (Object: o, Index: i)).ToList();
            // The file's tracks and vias come after its nets, in the order of their wrappers.
            var words = Primitives.Select(p => (p.Selected ? " selected" : "") + (teardrops.Any(t => ReferenceEquals(t, p)) ? " teardrop" : "")).ToList();
            String Words(Int32 index) => index >= nets.Count && index < nets.Count + words.Count ? words[index - nets.Count] : "";
            String Net(IPCB_Primitive o) => o.GetState_Net()?.GetState_Name() ?? "-";
            foreach (var (o, _) in objects)
                if (o is IPCB_Net net)
                    lines.Add($"net {net.GetState_Name()}");
            foreach (var (o, i) in objects)
                if (o is IPCB_Track t)
                    lines.Add($"track {Net(t)} {Mils(t.GetState_X1())} {Mils(t.GetState_Y1())} {Mils(t.GetState_X2())} {Mils(t.GetState_Y2())} {Mils(t.GetState_Width())}{Words(i)}");
            foreach (var (o, i) in objects)
                if (o is IPCB_Via v)
                    lines.Add($"via {Net(v)} {Mils(v.GetState_XLocation())} {Mils(v.GetState_YLocation())} {Mils(v.GetState_Size())} {Mils(v.GetState_HoleSize())}{Words(i)}");
            return lines;
        }
    }
}
