/*
 * Shared base for dimension primitives placed on a layer; it adds only an optional font number.
 */
namespace CRLib.PCB
{

    internal abstract class PCBAbstractDimension : PCBPrimitive
    {
        /// <summary>
        /// [OPTIONAL]
        /// </summary>
        public int? Font { get; set; }

        protected PCBAbstractDimension(PCBLayer layer, int tag) : base(layer, tag) { }
    }
}
