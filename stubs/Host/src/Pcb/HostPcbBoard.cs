// Stands in for a board the native host program's PCB editor (server "PCB", HostPcbServer) holds: read
// from a plain text file, one object a line, coordinates and widths in mils, '#' a comment:
//   net <name>
//   track <net> <x1> <y1> <x2> <y2> <width>
//   via <net> <x> <y> <size> <hole>
// The board and its nets are the host's objects (the data model's native implementations, answering
// the members the plug-ins call); its tracks and vias are the project's own (112's wrappers over
// 110's implementations). A net's routed length is the length of its tracks, its via count its vias.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Boardobj_intf;
using Datalib0_intf;
using Melnotro.Pcb.DataModel.Wrappers;
using Netobj_intf;

namespace Host.Pcb
{
    public sealed class HostPcbBoard
    {
        private const Int32 CoordsPerMil = 10000;

        private readonly List<Net> nets = new List<Net>();
        private readonly List<Track> tracks = new List<Track>();
        private readonly List<Via> vias = new List<Via>();

        /// <summary>Reads the board; the server's data model makes its implementations meanwhile.</summary>
        public HostPcbBoard(String file, HostPcbServer server)
        {
            FileName = Path.GetFullPath(file);
            server.Loading = this;
            try
            {
                Wrapper = new Board();
                Read();
            }
            finally
            {
                server.Loading = null;
            }
        }

        private void Read()
        {
            var lineNumber = 0;
            foreach (var line in File.ReadAllLines(FileName))
            {
                lineNumber++;
                var fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0 || fields[0].StartsWith("#"))
                    continue;
                try
                {
                    Add(fields);
                }
                catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is InvalidOperationException)
                {
                    throw new InvalidDataException($"{FileName}({lineNumber}): {line.Trim()}: {ex.Message}");
                }
            }
        }

        public String FileName { get; }

        /// <summary>The board as the data model's wrapper (112), over the host's implementation.</summary>
        public Board Wrapper { get; }

        /// <summary>The host's implementation of the board, which the tools' entry point takes.</summary>
        public IBoardImplementation Implementation => (IBoardImplementation)Wrapper.Implementation;

        private static Int32 Mils(String value) => checked(Int32.Parse(value, System.Globalization.CultureInfo.InvariantCulture) * CoordsPerMil);

        private Net NetNamed(String name) => nets.FirstOrDefault(n => n.Name == name) ?? throw new InvalidOperationException($"no net {name}");

        private void Add(String[] fields)
        {
            switch (fields[0])
            {
                case "net":
                    var net = new Net { Name = fields[1] };
                    nets.Add(net);
                    break;
                case "track":
                    var track = new Track { x1 = Mils(fields[2]), y1 = Mils(fields[3]), x2 = Mils(fields[4]), y2 = Mils(fields[5]) };
                    track.Width = Mils(fields[6]);
                    track.vNet = NetNamed(fields[1]);
                    tracks.Add(track);
                    break;
                case "via":
                    var via = new Via { x = Mils(fields[2]), y = Mils(fields[3]), Size = Mils(fields[4]), HoleSize = Mils(fields[5]) };
                    via.vNet = NetNamed(fields[1]);
                    vias.Add(via);
                    break;
                default:
                    throw new FormatException($"unknown object {fields[0]}");
            }
        }

        /// <summary>Hands each primitive to the callback the data model gave, as the host's board iterates.</summary>
        private static Object Process<T>(IEnumerable<T> primitives, Object proc) where T : BaseWrapper
        {
            foreach (var primitive in primitives.ToList())
                ((IProcPrimitive)proc).Invoke((IPrimitiveImplementation)primitive.Implementation);
            return null;
        }

        /// <summary>
        /// A host implementation of the data model (a native object): it keeps what is set on it and the
        /// managed wrapper it is given; the members given answer first.
        /// </summary>
        internal static Object HostImplementation(Type type, Dictionary<String, Func<Object[], Object>> members, params Type[] more)
        {
            var state = new Dictionary<String, Object>();
            members["SetManagedWrapper"] = a => { state["ManagedWrapper"] = a[0]; return null; };
            members["GetOrCreateManagedWrapper"] = a => state.TryGetValue("ManagedWrapper", out var wrapper) ? wrapper : null;
            members["InitAfterCreation"] = a => null;
            return HostPcbDataModel.KeptState(type, members, state, more);
        }

        /// <summary>The host's implementation of a board (Boardobj_intf.IBoardImplementation, RT_PCB.IPCB_Board).</summary>
        internal IBoardImplementation CreateImplementation()
        {
            return (IBoardImplementation)HostImplementation(typeof(IBoardImplementation), new Dictionary<String, Func<Object[], Object>>
            {
                ["FileName"] = a => FileName,
                ["GetState_DisplayUnit"] = a => RT_PCB.TUnit.eImperial,
                ["ProcessAllNets"] = a => Process(nets, a[0]),
                ["ProcessAllTracks"] = a => Process(tracks, a[0]),
                ["ProcessAllVias"] = a => Process(vias, a[0]),
            }, typeof(RT_PCB.IPCB_Board));
        }

        /// <summary>The host's implementation of a net: its name, the routed length of its tracks and its vias.</summary>
        internal INetImplementation CreateNetImplementation()
        {
            INetImplementation net = null;
            Boolean Mine(Primitive primitive) => primitive.vNet?.Implementation == net;
            return net = (INetImplementation)HostImplementation(typeof(INetImplementation), new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_RoutedLength"] = a => tracks.Where(Mine).Sum(t => (Int64)Math.Round(t.GetLength())),
                ["GetState_ViaCount"] = a => vias.Count(Mine),
            });
        }
    }
}
