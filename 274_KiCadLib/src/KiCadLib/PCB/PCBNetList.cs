/*
 * Stores nets by id and keeps a second map from name to id, so FindNetByName needs two lookups.
 * Add(string, int) is the member that fills both maps. The find methods return null instead of
 * throwing when nothing matches.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    internal class PCBNet : PCBObject
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public PCBNetClass NetClass { get; set; }

        public PCBNet(string name, int id)
        {
            this.Name = name;
            this.Id = id;
        }
    }

    internal class PCBNetList : Dictionary<int, PCBNet>
    {
        Dictionary<string, int> nameToIdMap;

        public PCBNetList()
        {
            nameToIdMap = new Dictionary<string, int>();
        }

        public PCBNet FindNetByName(string name)
        {
            PCBNet net;
            int id;
            // A name is found only when its id is also still present in the base dictionary.
            if (nameToIdMap.TryGetValue(name, out id) && this.TryGetValue(id, out net))
                return net;
            return null;
        }

        public PCBNet FindNetById(int id)
        {
            PCBNet net;
            if (this.TryGetValue(id, out net))
                return net;
            return null;
        }

        public PCBNet Add(string name, int id)
        {
            PCBNet result = new PCBNet(name, id);
            // A repeated id or a repeated name throws ArgumentException from the dictionary where
            // it collides.
            base.Add(id, result);
            nameToIdMap.Add(name, id);
            return result;
        }
    }
}
