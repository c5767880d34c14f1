/*
 * Tests the PCB object model importer against a host client built from answer tables. The client
 * opens a document for the file, which yields a board. It also serves a PCB module and a layer
 * stack manager module whose document gives one stack of three layers. The importer walks the
 * board with an iterator filtered by object kind and reads each component's own primitives through
 * a group iterator. It builds a comparison document with layer stack, primitives, component
 * parameters and board shape. A second test covers a nonexistent file and a document without a
 * board.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Basic;
using Melnotro.Importer.PcbObjectModel;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using Rt_LayerStackManager.Interfaces;
using RT_PCB;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.ImporterPcbObjectModel
{
    /// <summary>
    /// The importer as the comparison server hands it out: a board file the host opens, read with
    /// its layer stack (through the host's layer stack manager), nets, primitives and components.
    /// </summary>
    public class PcbObjectModelImporterTests : IDisposable
    {
        /// <summary>
        /// Layer type ids the stack answers for each layer; the stack assertion shows Signal layers
        /// read as conductive and Core as core.
        /// </summary>
        const string Signal = "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}", Core = "{1A79611A-039D-4D40-A204-53C26C50F8B5}";

        /// <summary>
        /// GetTempFileName creates the file, so it exists when the importer checks the path;
        /// Dispose deletes it after each test.
        /// </summary>
        readonly string file = Path.GetTempFileName();

        public void Dispose() => File.Delete(file);

        static T Host<T>(Answers answers, params Type[] more) => HostObject.Of<T>(answers, more);

        /// <summary>A host list (layers, stacks) read by count and item.</summary>
        static T List<T>(params object[] items) => Host<T>(new Answers { ["GetCount"] = a => items.Length, ["GetItem"] = a => items[(int)a[0]] });

        /// <summary>
        /// Equals compares by reference with the layer itself and GetHashCode uses the id, so the
        /// importer can find the same layer again, for example as a dictionary key.
        /// </summary>
        static ILsmSdkLayer2 Layer(string id, string type, TLsmSdkCopperOrientation orientation = TLsmSdkCopperOrientation.LsmCopperOrientation_Above)
        {
            // Declared before assignment so the Equals answer can refer to the object being
            // created.
            ILsmSdkLayer2 layer = null;
            return layer = Host<ILsmSdkLayer2>(new Answers
            {
                ["GetState_Id"] = a => id, ["GetState_Name"] = a => id, ["GetState_TypeId"] = a => type,
                ["GetState_IsEnabled"] = a => true, ["GetState_CopperOrientation"] = a => orientation,
                ["Equals"] = a => ReferenceEquals(a[0], layer), ["GetHashCode"] = a => id.GetHashCode(),
            });
        }

        /// <summary>Iterates the given objects of the kind its filter asks for.</summary>
        static object Iterator<T>(IPCB_Primitive[] objects)
        {
            // found starts as all objects, so iterating without a filter walks everything; a
            // filter narrows it to objects whose object id gives the requested set.
            IPCB_Primitive[] found = objects;
            int next = 0;
            return Host<T>(new Answers
            {
                ["AddFilter_ObjectSet"] = a => { found = objects.Where(o => new TObjectSet(o.GetState_ObjectID()) == (TObjectSet)a[0]).ToArray(); return null; },
                ["FirstPCBObject"] = a => { next = 0; return found.Length > 0 ? found[next++] : null; },
                ["NextPCBObject"] = a => next < found.Length ? found[next++] : null,
            });
        }

        /// <summary>
        /// Every primitive answers its object id, local unique id and layer; these entries
        /// overwrite any the caller gave under those names, and IPCB_Primitive3 is always among the
        /// interfaces.
        /// </summary>
        static T Prim<T>(TObjectId kind, uint id, byte layer, Answers answers, params Type[] more)
        {
            answers["GetState_ObjectID"] = a => kind;
            answers["GetLocalUniqueID"] = a => id;
            answers["GetState_V7Layer"] = a => new TV7_Layer { ID = layer };
            return Host<T>(answers, more.Concat(new[] { typeof(IPCB_Primitive3) }).ToArray());
        }

        /// <summary>
        /// Builds the client the importer talks to: the document kind is always PCB, opening any
        /// path gives the document for the temp file, and server modules are looked up by name.
        /// </summary>
        IClient Client(IPCB_Board2 board)
        {
            // Top and Core face above and Bottom below; the bottom's orientation is read back by
            // the stack assertion.
            var layers = List<ILsmSdkLayerCollection>(Layer("Top", Signal), Layer("Core", Core),
                Layer("Bottom", Signal, TLsmSdkCopperOrientation.LsmCopperOrientation_Below));
            var lsmDocument = Host<ILayerStackDocument>(new Answers
            {
                ["GetState_Stackup"] = a => Host<ILsmSdkStackup>(new Answers
                {
                    ["GetState_Stacks"] = a2 => List<ILsmSdkLayerStackCollection>(Host<ILsmSdkLayerStack>(new Answers
                    {
                        ["GetState_Id"] = a3 => "stack", ["GetState_Name"] = a3 => "Board Layer Stack",
                        ["GetState_Layers"] = a3 => layers,
                    })),
                }),
            });
            // Only the PCB and LayerStackManager modules are served; asking for any other name
            // throws from the dictionary lookup.
            var servers = new Dictionary<string, object>
            {
                ["PCB"] = Host<IServerModule>(new Answers(), typeof(IPCB_ServerInterface)),
                ["LayerStackManager"] = Host<IServerModule>(new Answers { ["OpenDocumentFromPcb"] = a => lsmDocument }, typeof(ILayerStackManager)),
            };
            // The document also exposes IPCBDocumentInterface and hands out the board given to
            // Client, which may be null.
            var document = Host<IServerDocument>(new Answers { ["GetFileName"] = a => file, ["GetIBoard"] = a => board }, typeof(IPCBDocumentInterface));
            return Host<IClient>(new Answers
            {
                ["GetDocumentKindFromDocumentPath"] = a => "PCB",
                ["OpenDocumentShowOrHide"] = a => document,
                ["GetServerModuleByName"] = a => servers[(string)a[0]],
            });
        }

        [Fact]
        public void A_board_file_is_read_with_its_stack_nets_track_component_pads_and_shape()
        {
            // The board's iterator yields the net, track, component and pad, yet only the track
            // and the component come back as top-level primitives.
            var net = Prim<IPCB_Net>(TObjectId.eNetObject, 1, 0, new Answers { ["GetState_Name"] = a => "GND" });
            // A horizontal track at y 100000 from x 0 to 500000 and 80000 wide; the asserts expect
            // 500000 to read as 50 and 80000 as 8, a division by 10000.
            var track = Prim<IPCB_Track>(TObjectId.eTrackObject, 2, 1, new Answers
            {
                ["GetState_Net"] = a => net, ["GetState_X1"] = a => 0, ["GetState_Y1"] = a => 100000,
                ["GetState_X2"] = a => 500000, ["GetState_Y2"] = a => 100000, ["GetState_Width"] = a => 80000,
            });
            // The pad belongs to a component and sits at 1100000, 500000, which is 100000 to the
            // right of the component's 1000000, 500000.
            var pad = Prim<IPCB_Pad>(TObjectId.ePadObject, 4, 74, new Answers
            {
                ["GetState_Name"] = a => "1", ["GetState_XLocation"] = a => 1100000, ["GetState_YLocation"] = a => 500000,
                ["GetState_TopShape"] = a => TShape.eRounded, ["GetState_TopXSize"] = a => 600000, ["GetState_TopYSize"] = a => 600000,
                ["GetState_InComponent"] = a => true,
            });
            // The component is turned 90 degrees, has designator R1, comment 4k7 and pattern 0603;
            // its group iterator yields only the pad.
            var component = Prim<IPCB_Component>(TObjectId.eComponentObject, 3, 1, new Answers
            {
                ["GetState_XLocation"] = a => 1000000, ["GetState_YLocation"] = a => 500000, ["GetState_Rotation"] = a => 90.0,
                ["GetState_Name"] = a => Host<IPCB_Text>(new Answers { ["GetState_Text"] = a2 => "R1" }),
                ["GetState_Comment"] = a => Host<IPCB_Text>(new Answers { ["GetState_Text"] = a2 => "4k7" }),
                ["GetState_Pattern"] = a => "0603", ["GroupIterator_Create"] = a => Iterator<IPCB_GroupIterator>(new IPCB_Primitive[] { pad }),
            });
            // Corners of a 2000000 by 1000000 rectangle, handed out by index from the outline's
            // single contour.
            var corners = new[] { (0, 0), (2000000, 0), (2000000, 1000000), (0, 1000000) };
            var board = Host<IPCB_Board2>(new Answers
            {
                ["BoardIterator_Create"] = a => Iterator<IPCB_BoardIterator>(new IPCB_Primitive[] { net, track, component, pad }),
                ["GetState_MasterStack"] = a => Host<IPCB_MasterLayerStack>(new Answers
                {
                    ["GetMechanicalLayer"] = a2 => Host<IPCB_MechanicalLayer>(new Answers()),
                }, typeof(IPCB_MasterLayerStack2)),
                ["GetState_BoardOutline"] = a => Host<IPCB_BoardOutline>(new Answers
                {
                    ["BoardOutline_GeometricPolygon"] = a2 => Host<IPCB_GeometricPolygon>(new Answers
                    {
                        ["GetState_Count"] = a3 => 1,
                        ["GetState_Contour"] = a3 => Host<IPCB_Contour>(new Answers
                        {
                            ["GetState_Count"] = a4 => 4,
                            ["GetState_PointX"] = a4 => corners[(int)a4[0]].Item1,
                            ["GetState_PointY"] = a4 => corners[(int)a4[0]].Item2,
                        }),
                    }),
                }),
            });

            // Importing runs the whole path: open the document, get the board, read the layer
            // stack through the layer stack manager, then iterate the board.
            var document = new PCBObjectModelImporter(Client(board)).ImportFromPCBFile(file);

            Assert.Equal(file, document.GetSourcePath());
            var stack = document.GetBoard().GetLayerStack().GetSubStack(0);
            // Layer kinds follow the stack order Top, Core, Bottom.
            Assert.Equal(new[] { TCMP_LayerKind.Conductive, TCMP_LayerKind.Core, TCMP_LayerKind.Conductive },
                Enumerable.Range(0, stack.GetLayerCount()).Select(i => stack.GetLayer(i).GetLayerKind()).ToArray());
            Assert.Equal(TCMP_LayerOrientation.Bottom, stack.GetLayer(2).GetLayerOrientation());

            var primitives = document.GetBoard().GetPrimitives();
            // The two top-level primitives are the track, then the component.
            Assert.Equal(2, primitives.GetCount());
            var readTrack = (ICMP_Track)primitives.Get(0);
            Assert.Equal("GND", readTrack.GetNet().GetName());
            Assert.Equal("Top", readTrack.GetStartLayer().GetName());
            // The end point 500000, 100000 reads as 50, 10 after the same division by 10000.
            Assert.Equal(new TCMP_Point { X = 50, Y = 10 }, readTrack.GetGeometry().GetEndPoint());
            Assert.Equal(8, readTrack.GetGeometry().GetLineWidth());

            var readComponent = (ICMP_Component)primitives.Get(1);
            Assert.Equal("R1", readComponent.GetDesignator().GetStr());
            // The comment 4k7 becomes a Resistance parameter of 4.7KOhm, and no Capacitance
            // parameter is made.
            Assert.Equal("4.7KOhm", readComponent.GetParameters().GetValueByName("Resistance"));
            Assert.False(readComponent.GetParameters().Exists("Capacitance"));
            Assert.Equal("0603", readComponent.GetParameters().GetValueByName("FootprintName"));
            var readPad = (ICMP_Pad)readComponent.GetPrimitives().Get(0);
            // The pad lies 10 mils right of the component, which is turned by 90 degrees.
            Assert.Equal(0, readPad.GetLocation().X, 6);
            // Turning the offset (10, 0) by the component's 90 degrees gives (0, -10), with both
            // coordinates compared to six decimal places.
            Assert.Equal(-10, readPad.GetLocation().Y, 6);
            // The component's pad ends on the Bottom layer.
            Assert.Equal("Bottom", readPad.GetEndLayer().GetName());
            // A rounded pad with equal X and Y sizes of 600000 is read as a circle.
            Assert.IsAssignableFrom<ICMP_CircleGeometry>(readPad.GetGeometry().GetShape());

            var shape = document.GetBoard().GetBoardShape();
            // The four corners give a contour of four segments.
            Assert.Equal(4, shape.GetContour(0).GetSegments().GetCount());
        }

        [Fact]
        public void A_missing_file_and_a_document_without_a_board_are_refused()
        {
            // With a null board the client still opens a document for any path.
            var importer = new PCBObjectModelImporter(Client(null));
            // A path that does not exist fails with FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => importer.ImportFromPCBFile(file + ".missing"));
            // The temp file exists, so here the failure comes from the null board, and the message
            // says so.
            Assert.Contains("Cannot get PCB board", Assert.ThrowsAny<Exception>(() => importer.ImportFromPCBFile(file)).Message);
        }
    }
}
