/*
 * These tests set a native factory made of answer tables on the wrapper entry point, then create
 * wrappers directly. They check what crosses to the host and back: objects stored in a host hash
 * map, a chain-link array, and a layer range. Implementation gives each host implementation a slot
 * for its managed wrapper. JoinHost adds the three creators every test needs before setting the
 * factory, so a test lists only the creators it uses.
 */
using System;
using System.Collections.Generic;
using ConnectivityGraphDefs;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Tests.GalroZo;
using NativeImplementationFactory_intf;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.PcbDataModelWrappers
{
    /// <summary>
    /// The wrappers as the host joins them: it hands the wrapper entry point its native factory, each
    /// wrapper then has its host implementation made there, and values cross between the two sides.
    /// </summary>
    public class WrapperConversionTests
    {
        // A host implementation that keeps the managed wrapper it is given, as the host's objects do.
        private static T Implementation<T>(Answers more = null)
        {
            // Each call gets its own slot. GetOrCreateManagedWrapper answers null until
            // SetManagedWrapper has stored a wrapper.
            object wrapper = null;
            var answers = new Answers
            {
                ["SetManagedWrapper"] = a => { wrapper = a[0]; return null; },
                ["GetOrCreateManagedWrapper"] = a => wrapper,
            };
            // Extra answers are copied in after the two defaults, so a test's answer with the same
            // name replaces a default. A null argument means there are no extras.
            foreach (var answer in more ?? new Answers()) answers[answer.Key] = answer.Value;
            return HostObject.Of<T>(answers);
        }

        /// <summary>
        /// Writes into the caller's dictionary, overwriting any of these three names it already
        /// holds.
        /// </summary>
        private static void JoinHost(Answers creators)
        {
            creators["CreateDatamodelCompatibility"] = a => HostObject.Of<DatamodelCompatibility_intf.IDatamodelCompatibility>(new Answers());
            creators["CreateGlobalVariables"] = a => HostObject.Of<DatamodelCompatibility_intf.IGlobalVariables>(new Answers());
            creators["CreateTools"] = a => HostObject.Of<DatamodelCompatibility_intf.ITools>(new Answers());
            EntryPoint.Instance.SetNativeImplementationFactory(HostObject.Of<INativeImplementationFactory>(creators));
        }

        [Fact]
        public void ObjectClassesStoredInTheHostMapComeBackAsTheirWrappers()
        {
            var map = new Dictionary<string, object>();
            JoinHost(new Answers
            {
                ["CreateObjectClassImplementation"] = a => Implementation<Datalib0_intf.IObjectClassImplementation>(),
                ["CreateStringHashMapImplementation"] = a => Implementation<ObjectClassHash_intf.IStringHashMapImplementation>(new Answers
                {
                    ["Add"] = a2 => { map[(string)a2[0]] = a2[1]; return null; },
                    ["GetState_Data"] = a2 => map.TryGetValue((string)a2[0], out var found) ? found : null,
                    ["Count"] = a2 => map.Count,
                }),
            });
            var netClass = new ObjectClass();
            var classes = new StringHashMap();

            // Add passes the key and the wrapper to the host's Add, which stores them in map.
            classes.Add("Power", netClass);

            Assert.Equal(1, classes.Count());
            // Same shows that reading by key gives back the very wrapper that was added. A missing
            // key comes back as null.
            Assert.Same(netClass, classes.Data["Power"]);
            Assert.Null(classes.Data["Ground"]);
        }

        [Fact]
        public void AChainLinkPathReachesTheHostAsAnArrayInItsOrder()
        {
            var seen = new List<double>();
            int length = -1;
            JoinHost(new Answers
            {
                ["CreatePinPairsManagerImplementation"] = a => Implementation<PinPairsManager_intf.IPinPairsManagerImplementation>(new Answers
                {
                    ["CreatePinsList"] = a2 =>
                    {
                        // The host sees the path only through the array interface: its length, and
                        // an enumerator that yields the items in the order they were given.
                        var path = (DynChainLinkArray_intf.IDynChainLinkArray)a2[0];
                        length = path.GetLength();
                        var items = path.GetEnumerator();
                        while (items.MoveNext()) seen.Add(items.GetCurrent().Length);
                        return null;
                    },
                }),
            });

            // The host answer returns null, and that null comes back as pins.
            var pins = new PinPairsManager().CreatePinsList(new[] { new TChainLink { Length = 1.5 }, new TChainLink { Length = 2.5 } });

            Assert.Null(pins);
            Assert.Equal(2, length);
            Assert.Equal(new[] { 1.5, 2.5 }, seen);
        }

        [Fact]
        public void TheAvailableLayersReachTheHostAsTheRangeToEnableOrDisable()
        {
            var available = HostObject.Of<LayerObj_intf.ILayerObjectImplementationIterator>(new Answers());
            var ranges = new List<object>();
            JoinHost(new Answers
            {
                ["CreateMasterLayerStackImplementation"] = a => Implementation<LayerObj_intf.IMasterLayerStackImplementation>(new Answers
                {
                    ["GetAllAvailableLayers"] = a2 => available,
                    ["EnableLayers"] = a2 => { ranges.Add(a2[1]); return null; },
                    ["DisableLayers"] = a2 => { ranges.Add(a2[1]); return null; },
                }),
            });
            var stack = new MasterLayerStack();

            // Each call's second argument is recorded. Same shows it is the host's own iterator
            // from GetAllAvailableLayers.
            stack.EnableLayers(null, stack.GetAllAvailableLayers());
            stack.DisableLayers(null, stack.GetAllAvailableLayers());

            Assert.Equal(2, ranges.Count);
            Assert.Same(available, ranges[0]);
            Assert.Same(available, ranges[1]);
        }
    }
}
