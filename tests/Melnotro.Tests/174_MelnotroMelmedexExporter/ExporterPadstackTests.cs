/*
 * Builds host board objects in which the listed members answer what the exporter reads and every
 * other member records its call. A pad and a via are turned into padstack definition data, and
 * that data is then written back onto the same objects. The board offers its layers through an
 * iterator and through a lookup by layer id. The recorded setter calls show what the import wrote;
 * each instance starts with an empty call list, and Call expects every setter exactly once.
 */
extern alias melmedexexporter;

using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using Host;
using melmedexexporter::Melnotro.Melmedex.Exporter;
using Melmedex.Ansoft.Edb;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Utility;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.MelmedexExporter
{
    /// <summary>
    /// A board's pads and vias written as padstack definitions and read back onto a pad or via:
    /// the host's board objects answer what the exporter asks and keep what the import sets.
    /// </summary>
    [Collection("MelmedexHelper")]
    public class ExporterPadstackTests
    {
        /// <summary>
        /// Gives the TV7_Layer for a TV6_Layer through the wrapper's conversions; the cases compare
        /// recorded arguments with its result or its ID.
        /// </summary>
        private static TV7_Layer V7(TV6_Layer layer) => (TV7_LayerWrapper)layer;

        /// <summary>
        /// Name and arguments of every call that a Recording object had no handler for, in the
        /// order the calls came.
        /// </summary>
        private readonly List<(string Name, object[] Args)> calls = new List<(string, object[])>();
        private readonly IPCB_LayerObject top = Layer("Top Layer", TV6_Layer.eTopLayer);
        private readonly IPCB_LayerObject plane = Layer("Internal Plane 1", TV6_Layer.eInternalPlane1);
        private readonly IPCB_LayerObject bottom = Layer("Bottom Layer", TV6_Layer.eBottomLayer);

        /// <summary>
        /// A layer object that answers its name and both of its ids.
        /// </summary>
        private static IPCB_LayerObject Layer(string name, TV6_Layer layer) => HostObject.Of<IPCB_LayerObject>(new Dictionary<string, Func<object[], object>>
        {
            ["GetState_LayerName"] = a => name,
            ["V7_LayerID"] = a => V7(layer),
            ["V6_LayerID"] = a => layer,
        });

        /// <summary>
        /// Next advances the index and returns false past the last layer, and LayerObject is valid
        /// only after Next returned true. SetBeforeFirst resets the walk so the stack can be
        /// iterated more than once. The electrical-layer filter is accepted and ignored, so every
        /// given layer is visited.
        /// </summary>
        private IPCB_Board Board(params IPCB_LayerObject[] layers)
        {
            int index = -1;
            var iterator = HostObject.Of<IPCB_LayerObjectIterator>(new Dictionary<string, Func<object[], object>>
            {
                ["AddFilter_ElectricalLayers"] = a => null,
                ["SetBeforeFirst"] = a => { index = -1; return null; },
                ["Next"] = a => ++index < layers.Length,
                ["LayerObject"] = a => layers[index],
            });
            var stack = HostObject.Of<IPCB_LayerStack>(new Dictionary<string, Func<object[], object>>
            {
                ["Iterator"] = a => iterator,
                ["LayerObject"] = a => layers.First(l => l.V6_LayerID() == (TV6_Layer)a[0]),
            });
            return HostObject.Of<IPCB_Board>(new Dictionary<string, Func<object[], object>> { ["GetState_LayerStack"] = a => stack });
        }

        /// <summary>A board object answering from <paramref name="members"/> and keeping every other call.</summary>
        private T Recording<T>(Dictionary<string, Func<object[], object>> members, params Type[] more) =>
            (T)HostObject.Of(typeof(T), members, (method, args) =>
            {
                calls.Add((method.Name, args));
                // Unhandled members return the default of their value type (0 for int, false for
                // bool), while void and reference types give null, so getters without a handler
                // still return a value.
                return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }, more);

        /// <summary>
        /// Single throws unless the named call happened exactly once, which fails the case.
        /// </summary>
        private object[] Call(string name) => calls.Single(c => c.Name == name).Args;

        [Fact]
        public void ARoundedPadIsExportedAndReadBackWithItsCornersAndHole()
        {
            var board = Board(top, bottom);
            // In board units: the hole is 100000 (10 mil) and the pad 400000 by 200000 (40 by 20
            // mil) with 50 percent corners. The pad is multilayer with a plated round hole.
            var pad = Recording<IPCB_Pad>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Layer"] = a => TV6_Layer.eMultiLayer,
                ["GetState_HoleWidth"] = a => 0,
                ["GetState_HoleSize"] = a => 100000,
                ["GetState_HoleRotation"] = a => 0.0,
                ["GetState_HoleType"] = a => TExtendedHoleType.eRoundHole,
                ["GetState_Plated"] = a => true,
                ["GetState_XSizeOnLayer"] = a => 400000,
                ["GetState_YSizeOnLayer"] = a => 200000,
                ["GetState_ShapeOnLayer"] = a => TShape.eRoundedRectangular,
                ["GetState_XPadOffsetOnLayer"] = a => 0,
                ["GetState_YPadOffsetOnLayer"] = a => 0,
                ["GetState_CRPercentageOnLayer"] = a => (byte)50,
            }, typeof(IPCB_Pad2));

            // The via argument is null; the pad itself is the source.
            PadstackDefData data = MelmedexHelper.CreatePadStackDefData(new Database(), board, null, pad);

            Assert.Equal("copper", data.GetMaterial());
            // A plated pad gives 100 percent plating.
            Assert.Equal(100, data.GetHolePlatingPercentage());
            Assert.True(data.GetPadParametersValue("Bottom Layer", PadType.RegularPad, out var shape, out var sizes, out _, out _, out _));
            Assert.Equal(PadGeometryType.Oval, shape);
            // The rounded rectangle is stored as Oval with width, height and corner radius; 50
            // percent of half the 20 mil side is 5 mil.
            Assert.Equal(new[] { "40mil", "20mil", "5mil" }, sizes.Select(v => v.ToString()));

            var layers = new Dictionary<string, IPCB_LayerObject> { ["Top Layer"] = top, ["Bottom Layer"] = bottom };
            // The map from layer names to board layers lets the import find the board layer for
            // each layer in the data.
            pad.FillPCBPadFromEDBStackDefData(data, layers);

            Assert.Equal(TPadMode.ePadMode_Simple, Call("SetState_Mode")[0]);
            // The shape is set once, on the top layer by its V7 id, because the pad is read back
            // in simple mode.
            Assert.Equal(new object[] { V7(TV6_Layer.eTopLayer), TShape.eRoundedRectangular }, Call("SetState_StackShapeOnLayer"));
            Assert.Equal(400000, Call("SetState_XStackSizeOnLayer")[1]);
            Assert.Equal(200000, Call("SetState_YStackSizeOnLayer")[1]);
            Assert.Equal((byte)50, Call("SetState_StackCRPctOnLayer")[1]);
            // The pad offset is set by the V6 top-layer id.
            Assert.Equal(TV6_Layer.eTopLayer, Call("SetState_XPadOffsetOnLayer")[0]);
            Assert.Equal(TV6_Layer.eMultiLayer, Call("SetState_Layer")[0]);
            Assert.Equal(TExtendedHoleType.eRoundHole, Call("SetState_HoleType")[0]);
            Assert.Equal(100000, Call("SetState_HoleSize")[0]);
            Assert.Equal(true, Call("SetState_Plated")[0]);
        }

        [Fact]
        public void AViaIsExportedWithAnAntipadOnItsPlaneAndReadBackAsASimpleVia()
        {
            var board = Board(top, plane, bottom);
            // The via's size is 0 on the plane and 200000 (20 mil) elsewhere, with a 10 mil hole
            // and a plane connection.
            var via = Recording<IPCB_Via>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_StartLayer"] = a => top,
                ["GetState_HoleSize"] = a => 100000,
                ["GetState_SizeOnLayer"] = a => ((TV7_Layer)a[0]).ID == V7(TV6_Layer.eInternalPlane1).ID ? 0 : 200000,
                ["GetState_IsConnectedToPlane"] = a => true,
            });

            // Plating 1 mil thick on both walls of a 10 mil hole is a fifth of it.
            PadstackDefData data = MelmedexHelper.CreatePadStackDefData(new Database(), board, via, 10000);

            // The percentage is a double, so it is compared to nine decimal places.
            Assert.Equal(20, data.GetHolePlatingPercentage(), 9);
            // The plane gets a 10 mil antipad, the same size as the hole, and no regular pad,
            // since the via's size there is 0.
            Assert.True(data.GetPadParametersValue("Internal Plane 1", PadType.AntiPad, out _, out var antipad, out _, out _, out _));
            Assert.Equal("10mil", antipad.Single().ToString());
            Assert.False(data.GetPadParametersValue("Internal Plane 1", PadType.RegularPad, out _, out _, out _, out _, out _));

            var layers = new Dictionary<string, IPCB_LayerObject> { ["Top Layer"] = top, ["Internal Plane 1"] = plane, ["Bottom Layer"] = bottom };
            via.FillPCBViaFromEDBStackDefData(data, layers);

            // Read back as a 10 mil hole and one 20 mil size taken from the non-plane layers,
            // spanning from the top layer to the bottom layer, compared by their IDs.
            Assert.Equal(100000, Call("SetState_HoleSize")[0]);
            Assert.Equal(TPadMode.ePadMode_Simple, Call("SetState_Mode")[0]);
            Assert.Equal(200000, Call("SetState_Size")[0]);
            Assert.Equal(V7(TV6_Layer.eTopLayer).ID, ((TV7_Layer)Call("SetState_LowLayer")[0]).ID);
            Assert.Equal(V7(TV6_Layer.eBottomLayer).ID, ((TV7_Layer)Call("SetState_HighLayer")[0]).ID);
        }
    }
}
