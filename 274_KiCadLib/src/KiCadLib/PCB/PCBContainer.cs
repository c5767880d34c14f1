/*
 * Groups primitives under a position Pt and is the base for components and the document root. Its
 * rectangle and used layers are gathered from all of its primitives.
 */
using System.Collections.Generic;
using SDKImporter.KiCad;

namespace KiCadLib.PCB
{
    internal class PCBContainer: PCBPrimitive
    {
        public Pt Pt { get; set; }
        public PCBPrimitiveList Primitives
        {
            get { return primitives; }
        }

        private PCBPrimitiveList primitives = new PCBPrimitiveList();

        /// <summary>
        /// No layer is passed, so the container adds a layer of its own only if Layer is set later.
        /// </summary>
        public PCBContainer(int tag): base(null, tag)
        {
        }

        public override CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            foreach (var primitive in Primitives)
                result.Extend(primitive.Rect());
            return result;
        }

        public void AddPrimitive(PCBPrimitive primitive)
        {
            Condition.Check(primitive != null, "Cannot add undefined primitive to container.");
            Primitives.Add(primitive);
        }

        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            base.GetUsedLayers(layers);
            foreach (var p in Primitives)
                p.GetUsedLayers(layers);
        }
    }
}
