/*
 * Models a named footprint pad with its list of geometries, plus a collection of pads keyed by
 * name.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBFootprintPad : PCBObject
    {
        public string Name { get; set; }
        public int? Uver { get; set; }
        public CoordRect Area { get; set; }
        public CoordPoint Grid { get; set; }
        public bool? PanelUse { get; set; }

        public GeometryList GeometryList { get; private set; }

        public PCBFootprintPad(){
            // The geometry list is created empty and cannot be replaced from outside.
            this.GeometryList = new GeometryList();
        }
        
        public override string ToString() => $"Pad {Name}";
    }
    
    // This class holds footprint pads in associative collection where key is name of the pad. 
    internal class PCBFootprintPadList : Dictionary<string, PCBFootprintPad>
    {
        public void Add(PCBFootprintPad pad){
            // The pad's Name is the key; a duplicate name throws ArgumentException and a null name
            // throws ArgumentNullException.
            base.Add(pad.Name, pad);
        }

        public PCBFootprintPad GetByName(string name){
            // Returns null for an unknown name instead of throwing.
            if(TryGetValue(name, out PCBFootprintPad ret)){
                return ret;
            }
            return null;
        }
    }
}
