/*
 * Models a library padstack definition: a named stack whose pad set lists, for each footprint
 * layer, the pad used and how that layer connects. The pad set starts empty and is filled through
 * its Add, which builds and returns the new entry. GetUsedLayers reports the pad set's non-null
 * layers. IsAllPadsHasSameShape compares every entry's geometry list with the first entry's.
 * Padstacks are stored by name: adding a duplicate name throws, and looking up an unknown name
 * returns null.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Gives named access to the tuple items: pad, footprint layer and connect status.
    /// </summary>
    internal class FootprintPadstackPadConnectStatus :
        System.Tuple<PCBFootprintPad, PCBFootprintLayer, PadstackLayerConnectStatus> {
        public PCBFootprintPad Pad => Item1;
        public PCBFootprintLayer Layer => Item2;
        public PadstackLayerConnectStatus ConnectStatus => Item3;

        public FootprintPadstackPadConnectStatus(
            PCBFootprintPad pad, PCBFootprintLayer layer, PadstackLayerConnectStatus connectStatus) 
            : base(pad, layer, connectStatus) {
        }
    }

    internal class PCBFootprintPadSet : List<FootprintPadstackPadConnectStatus> {
        /// <summary>
        /// Returns the created entry so that the caller can keep a reference to it.
        /// </summary>
        public FootprintPadstackPadConnectStatus Add(
            PCBFootprintPad pad, PCBFootprintLayer layer, PadstackLayerConnectStatus connectStatus){
            FootprintPadstackPadConnectStatus padSet = new FootprintPadstackPadConnectStatus(pad, layer, connectStatus);
            base.Add(padSet);
            return padSet;
        }

        public void GetUsedLayers(HashSet<PCBLayer> layers){
            foreach(var padset in this){
                // Entries without a layer are skipped.
                if(padset.Layer != null && !layers.Contains(padset.Layer)){
                    layers.Add(padset.Layer);
                }
            }
        }
    }


    internal class PCBFootprintPadstack : PCBObject
    {
        /// <summary>
        /// Name of the padstack
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public int? Uver { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public CoordRect Area { get; set; }

        public FootprintPadstackType PadstackType { get; set;}
        
        /// <summary>
        /// ??? Defines the padstack through mode ???
        /// </summary>
        public FootprintPadstackThroughMode ThroughMode { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// CAD import file for panelization.
        /// </summary>
        public bool? PanelUse { get; set; }
        
        /// <summary>
        /// Padset associated with that layer
        /// </summary>
        public PCBFootprintPadSet PadSet { get; private set; }

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public PCBFootprintHole Hole { get; set; }

        /// <summary>
        /// [OPTIONAL]
        /// Padstack of heel print Thermal Via
        /// </summary>
        public bool? IsBuildupVia { get; set; }

        public PCBFootprintPadstack(){
            PadSet = new PCBFootprintPadSet();
        }

        public bool IsAllPadsHasSameShape(){
            // An empty pad set counts as all pads having the same shape.
            if(!PadSet.Any()){
                return true;
            }
            PCBFootprintPad firstPad = PadSet.First().Pad;
            // Uses object.Equals, so the result depends on how GeometryList defines equality, and
            // two null lists count as equal.
            return PadSet.All(padset => object.Equals(padset.Pad.GeometryList, firstPad.GeometryList));
        }

        public void GetUsedLayers(HashSet<PCBLayer> layers){
            PadSet.GetUsedLayers(layers);
        }

        public override string ToString() => $"Padstack {Name}";
    }
    
    // This class holds footprint padstacks in associative collection where key is name of the padstack. 
    internal class PCBFootprintPadstackList : Dictionary<string, PCBFootprintPadstack>
    {
        public void Add(PCBFootprintPadstack padstack){
            // The padstack's Name is the key; a duplicate or null name makes Dictionary.Add throw.
            base.Add(padstack.Name, padstack);
        }

        public PCBFootprintPadstack GetByName(string name){
            // Returns null for an unknown name instead of throwing.
            if(TryGetValue(name, out PCBFootprintPadstack ret)){
                return ret;
            }
            return null;
        }
    }
}
