/*
 * Models a primitive with no layer of its own that owns a list of child primitives and an optional
 * placement point. Its bounds and its used layers are the union over its children, gathered
 * recursively through each child's own overrides.
 */
using SDKImporter.Common;
namespace CRLib.PCB
{
    using System.Collections.Generic;
    using SDKImporter.Zuken;

    internal class PCBContainer : PCBPrimitive
    {
        private PCBPrimitiveList primitives = new PCBPrimitiveList();

        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public Pt Pt { get; set; }

        public PCBPrimitiveList Primitives => primitives;

        public PCBContainer(int tag) : base(null, tag)
        {
        }

        public override CoordRect Rect()
        {
            // An empty container returns a freshly constructed CoordRect with nothing merged into
            // it.
            CoordRect ret = new CoordRect();
            foreach(var prim in Primitives){
                ret.Extend(prim.Rect());
            }
            return ret;
        }

        public void AddPrimitive(PCBPrimitive primitive)
        {
            // A null primitive is refused through Condition.Check before it can reach the list.
            Condition.Check(primitive != null, "Cannot add undefined primitive to container.");
            Primitives.Add(primitive);
        }
        
        public override void GetUsedLayers(HashSet<PCBLayer> layers){
            base.GetUsedLayers(layers);
            
            foreach(var primitive in Primitives){
                primitive.GetUsedLayers(layers);
            }
        }
    }
}
