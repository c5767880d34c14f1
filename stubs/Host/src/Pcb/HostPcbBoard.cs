// Stands in for a board the native host program's PCB editor (server "PCB", HostPcbServer) holds: read
// from a plain text file, one object a line, coordinates and widths in mils, '#' a comment, "-" for no net
// (the editor saves a board in the same text, HostPcbBoard.Text.cs):
//   net <name>
//   track <net> <x1> <y1> <x2> <y2> <width>
//   via <net> <x> <y> <size> <hole>
//   teardrop-options <option>...
// A track or via line may end in the words "selected" (the primitive is selected) and "teardrop" (it
// is a teardrop); the teardrop options line turns on the board's teardrop options named (e.g.
// SelectedObjectsOnly; the others start off, every kind of object enabled).
// The board and its nets are the host's objects (the data model's native implementations, answering
// the members the plug-ins call); its tracks and vias are the project's own (112's wrappers over
// 110's implementations). A net's routed length is the length of its tracks, its via count its vias.
// Its layer stack: HostPcbBoard.Layers.cs.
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
    public sealed partial class HostPcbBoard
    {
        private const Int32 CoordsPerMil = 10000;

        private readonly List<Net> nets = new List<Net>();
        private readonly List<Track> tracks = new List<Track>();
        private readonly List<Via> vias = new List<Via>();
        private readonly Guid guid = Guid.NewGuid();
        private readonly Dictionary<String, Object> teardropOptions = new Dictionary<String, Object>();
        private readonly HostPcbServer server;

        /// <summary>Reads the board; the server's data model makes its implementations meanwhile.</summary>
        public HostPcbBoard(String file, HostPcbServer server)
        {
            FileName = Path.GetFullPath(file);
            this.server = server;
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

        private static Int32 Mils(String value) => checked((Int32)Math.Round(Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture) * CoordsPerMil));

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
                    if (fields[1] != "-")
                        track.vNet = NetNamed(fields[1]);
                    Flags(track, fields.Skip(7));
                    tracks.Add(track);
                    break;
                case "via":
                    var via = new Via { x = Mils(fields[2]), y = Mils(fields[3]), Size = Mils(fields[4]), HoleSize = Mils(fields[5]) };
                    if (fields[1] != "-")
                        via.vNet = NetNamed(fields[1]);
                    Flags(via, fields.Skip(6));
                    vias.Add(via);
                    break;
                case "teardrop-options":
                    foreach (var option in fields.Skip(1))
                        teardropOptions[option] = true;
                    break;
                default:
                    throw new FormatException($"unknown object {fields[0]}");
            }
        }

        private void Flags(Primitive primitive, IEnumerable<String> words)
        {
            foreach (var word in words)
            {
                if (word == "selected")
                    primitive.Selected = true;
                else if (word == "teardrop")
                {
                    primitive.SetTearDrop(true);
                    teardrops.Add(primitive);
                }
                else
                    throw new FormatException($"unknown word {word}");
            }
        }

        /// <summary>The board's tracks and vias.</summary>
        public IEnumerable<Primitive> Primitives => tracks.Cast<Primitive>().Concat(vias);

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

        /// <summary>The host's implementation of a board (Boardobj_intf.IBoardImplementation, RT_PCB.IPCB_Board and PCBInterfaces.IPCB_Board4).</summary>
        internal IBoardImplementation CreateImplementation()
        {
            return (IBoardImplementation)HostImplementation(typeof(IBoardImplementation), new Dictionary<String, Func<Object[], Object>>
            {
                ["FileName"] = a => FileName,
                ["GetState_FileName"] = a => FileName,
                // The file holds no board GUID: each board read is a board of its own.
                ["GetGUID"] = a => guid,
                ["GetState_DisplayUnit"] = a => RT_PCB.TUnit.eImperial,
                ["GetState_ObjectID"] = a => RT_PCB.TObjectId.eBoardObject,
                ["BoardIterator_Create"] = a => CreateIterator(),
                ["GetState_LayerStack"] = a => LayerStack,
                ["BoardIterator_Destroy"] = a => null,
                ["ProcessAllNets"] = a => Process(nets, a[0]),
                ["ProcessAllTracks"] = a => Process(tracks, a[0]),
                ["ProcessAllVias"] = a => Process(vias, a[0]),
                ["GetProperty_DataModel"] = a => HostObject.Of<PCBDataModel.Interfaces.DataModel.IPCBDM_DataModel>(new Dictionary<String, Func<Object[], Object>>
                {
                    ["CreateFlatIterator"] = b => HostPcbPrimitives.FlatIterator(() => Primitives),
                }),
                ["GetProperty_TeardropOptions"] = a => TeardropOptions(),
                // A primitive taken off the board.
                ["CancelPrimaryWarehouseRegistration"] = a =>
                {
                    tracks.RemoveAll(t => ReferenceEquals(t.Implementation, a[0]));
                    vias.RemoveAll(v => ReferenceEquals(v.Implementation, a[0]));
                    sdkObjects = null;
                    return null;
                },
                ["SetState_DocumentHasChanged"] = a => null,
                ["GetState_SelectecObjectCount"] = a => Primitives.Count(p => p.Selected),
                ["GetState_SelectecObject"] = a => SdkObjects().Skip(nets.Count).Where((o, i) => Primitives.ElementAt(i).Selected).ElementAt((Int32)a[0]),
                // Its boards hold no unions (via stitching, shielding ...).
                ["UnionManager_ItemsCount"] = a => 0,
                ["GetState_UIManager"] = a => server.UIManager,
            }.Concat(DesignMembers()).Concat(ExportMembers()).ToDictionary(m => m.Key, m => m.Value),
            typeof(PCBInterfaces.IPCB_Board4), typeof(RT_PCB.IPCB_Primitive2), typeof(RT_PCB.IPCB_Base));
        }

        /// <summary>
        /// An iterator over the board's objects as the host's SDK objects (RT_PCB.IPCB_Primitive): its nets, then
        /// its tracks and vias; filtered by object kind when a filter is added (the file gives no layers: a layer
        /// filter keeps all).
        /// </summary>
        private RT_PCB.IPCB_BoardIterator CreateIterator()
        {
            var kinds = new HashSet<RT_PCB.TObjectId>();
            List<RT_PCB.IPCB_Primitive> objects = null;
            var next = 0;
            RT_PCB.IPCB_Primitive Next()
            {
                objects ??= SdkObjects().Where(o => kinds.Count == 0 || kinds.Contains(o.GetState_ObjectID())).ToList();
                return next < objects.Count ? objects[next++] : null;
            }
            return HostObject.Of<RT_PCB.IPCB_BoardIterator>(new Dictionary<String, Func<Object[], Object>>
            {
                ["SetState_FilterAll"] = a => { kinds.Clear(); return null; },
                ["AddFilter_ObjectSet"] = a =>
                {
                    var set = (RT_PCB.TObjectSet)a[0];
                    kinds.UnionWith(Enum.GetValues(typeof(RT_PCB.TObjectId)).Cast<RT_PCB.TObjectId>().Where(k => Basic.SetConverter<RT_PCB.TObjectId>.ContainsValue((Byte)k, set.RawData)));
                    return null;
                },
                ["AddFilter_IPCB_LayerSet"] = a => null,
                ["AddFilter_LayerSet"] = a => null,
                ["AddFilter_AllLayers"] = a => null,
                // Its objects are all free (the file gives no components): every method keeps all.
                ["AddFilter_Method"] = a => null,
                ["FirstPCBObject"] = a => { next = 0; return Next(); },
                ["NextPCBObject"] = a => Next(),
            });
        }

        private List<RT_PCB.IPCB_Primitive> sdkObjects;

        /// <summary>The board's objects as the host's SDK objects, made once: nets are the host's own, tracks and vias answer from their wrappers.</summary>
        private List<RT_PCB.IPCB_Primitive> SdkObjects()
        {
            return sdkObjects ??= nets.Select(n => (RT_PCB.IPCB_Primitive)n.Implementation)
                .Concat(tracks.Select(t => SdkObject(t, typeof(RT_PCB.IPCB_Track), RT_PCB.TObjectId.eTrackObject, RT_PCB.TViewableObjectID.eViewableObject_Track, new Dictionary<String, Func<Object[], Object>>
                {
                    ["GetState_X1"] = a => t.x1,
                    ["GetState_Y1"] = a => t.y1,
                    ["GetState_X2"] = a => t.x2,
                    ["GetState_Y2"] = a => t.y2,
                    ["GetState_Width"] = a => (Int32)t.Width,
                    ["GetState_Layer"] = a => RT_PCB.TV6_Layer.eTopLayer,
                })))
                .Concat(vias.Select(v => SdkObject(v, typeof(RT_PCB.IPCB_Via), RT_PCB.TObjectId.eViaObject, RT_PCB.TViewableObjectID.eViewableObject_Via, ViaLayers(v, new Dictionary<String, Func<Object[], Object>>
                {
                    ["GetState_XLocation"] = a => v.x,
                    ["GetState_YLocation"] = a => v.y,
                    ["GetState_Size"] = a => v.Size,
                    ["GetState_HoleSize"] = a => v.HoleSize,
                }))))
                .Concat(added)
                .ToList();
        }

        private RT_PCB.IPCB_Primitive SdkObject(Primitive primitive, Type kind, RT_PCB.TObjectId id, RT_PCB.TViewableObjectID viewableId, Dictionary<String, Func<Object[], Object>> members)
        {
            var guid = Guid.NewGuid();
            members["GetState_ObjectID"] = a => id;
            members["GetState_ViewableObjectID"] = a => viewableId;
            members["GetState_Net"] = a => (RT_PCB.IPCB_Net)primitive.vNet?.Implementation;
            members["GetState_InNet"] = a => primitive.vNet != null;
            members["GetState_Board"] = a => Implementation;
            members["GetGUID"] = a => guid;
            return (RT_PCB.IPCB_Primitive)HostPcbDataModel.KeptState(kind, members, new Dictionary<String, Object>(), typeof(RT_PCB.IPCB_Primitive2));
        }

        /// <summary>
        /// The board's teardrop options (RT_PCB.ITeardropOptions), keeping what is set on them; every kind of
        /// object enabled unless set.
        /// </summary>
        private RT_PCB.ITeardropOptions TeardropOptions()
        {
            var enabled = new Dictionary<RT_PCB.TTeardropObject, Boolean>();
            return (RT_PCB.ITeardropOptions)HostPcbDataModel.KeptState(typeof(RT_PCB.ITeardropOptions), new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_ObjectEnabled"] = a => !enabled.TryGetValue((RT_PCB.TTeardropObject)a[0], out var value) || value,
                ["SetState_ObjectEnabled"] = a => { enabled[(RT_PCB.TTeardropObject)a[0]] = (Boolean)a[1]; return null; },
            }, teardropOptions);
        }

        /// <summary>The host's implementation of a net: its name, the routed length of its tracks, its vias and its objects.</summary>
        internal INetImplementation CreateNetImplementation()
        {
            INetImplementation net = null;
            Boolean Mine(Primitive primitive) => primitive.vNet?.Implementation == net;
            return net = (INetImplementation)HostImplementation(typeof(INetImplementation), new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_RoutedLength"] = a => tracks.Where(Mine).Sum(t => (Int64)Math.Round(t.GetLength())),
                ["GetState_ViaCount"] = a => vias.Count(Mine),
                ["GetState_Name"] = a => nets.First(n => n.Implementation == net).Name,
                ["GetState_UniqueId"] = a => nets.First(n => n.Implementation == net).Name,
                ["GetState_ObjectID"] = a => RT_PCB.TObjectId.eNetObject,
                ["GetState_ViewableObjectID"] = a => RT_PCB.TViewableObjectID.eViewableObject_Net,
                // The net's objects of the kinds of a set; one of a kind by its number, from 1.
                ["GetPrimitiveCount"] = a => NetObjects(net, (RT_PCB.TObjectSet)a[0]).Count(),
                ["GetPrimitiveAt"] = a => NetObjects(net, new RT_PCB.TObjectSet(new[] { (RT_PCB.TObjectId)a[1] })).ElementAtOrDefault((Int32)a[0] - 1),
            }, typeof(RT_PCB.IPCB_Net), typeof(RT_PCB.IPCB_Primitive2));
        }

        private IEnumerable<RT_PCB.IPCB_Primitive> NetObjects(INetImplementation net, RT_PCB.TObjectSet kinds)
        {
            return SdkObjects().Skip(nets.Count).Where(o => ReferenceEquals(o.GetState_Net(), net)
                && Basic.SetConverter<RT_PCB.TObjectId>.ContainsValue((Byte)o.GetState_ObjectID(), kinds.RawData));
        }
    }
}
