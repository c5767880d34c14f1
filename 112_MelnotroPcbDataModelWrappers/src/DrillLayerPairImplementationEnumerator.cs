/*
 * Adapts an IDrillLayerPairImplementationEnumerator to IEnumerator<DrillLayerPair>. It forwards
 * MoveNext and GetCurrent, and the inherited Current converts each raw item into a DrillLayerPair
 * wrapper when it is read.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DrillLayerPairImplementationEnumerator : EnumeratorWrapperToWComplex<LayerObj_intf.IDrillLayerPairImplementation, DrillLayerPair>
    {
        private readonly LayerObj_intf.IDrillLayerPairImplementationEnumerator enumerable;

        private DrillLayerPairImplementationEnumerator(LayerObj_intf.IDrillLayerPairImplementationEnumerator enumerable)
        {
            this.enumerable = enumerable;
        }

        public static DrillLayerPairImplementationEnumerator Create(LayerObj_intf.IDrillLayerPairImplementationEnumerator enumerable)
        {
            // A null enumerator gives null rather than an empty enumerator. The private
            // constructor means each instance wraps a non-null one.
            if (enumerable == null)
            {
                return null;
            }
            return new DrillLayerPairImplementationEnumerator(enumerable);
        }

        public override LayerObj_intf.IDrillLayerPairImplementation GetCurrent()
        {
            return enumerable.GetCurrent();
        }

        public override bool MoveNext()
        {
            return enumerable.MoveNext();
        }
    }
}
