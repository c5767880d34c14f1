/*
 * Adapts an IBoardRegionImplementationEnumerator to IEnumerator<BoardRegion>. MoveNext and
 * GetCurrent go straight to the interface enumerator, and the inherited Current converts each raw
 * item into a BoardRegion wrapper when it is read.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class BoardRegionImplementationEnumerator : EnumeratorWrapperToWComplex<BoardRegionObj_intf.IBoardRegionImplementation, BoardRegion>
    {
        private readonly BoardRegionImplementationEnumerator_intf.IBoardRegionImplementationEnumerator enumerable;

        private BoardRegionImplementationEnumerator(BoardRegionImplementationEnumerator_intf.IBoardRegionImplementationEnumerator enumerable)
        {
            this.enumerable = enumerable;
        }

        public static BoardRegionImplementationEnumerator Create(BoardRegionImplementationEnumerator_intf.IBoardRegionImplementationEnumerator enumerable)
        {
            // A null enumerator gives null, not an empty enumerator. Create is the only way to
            // build one, so every instance wraps a non-null enumerator.
            if (enumerable == null)
            {
                return null;
            }
            return new BoardRegionImplementationEnumerator(enumerable);
        }

        public override BoardRegionObj_intf.IBoardRegionImplementation GetCurrent()
        {
            return enumerable.GetCurrent();
        }

        public override bool MoveNext()
        {
            return enumerable.MoveNext();
        }
    }
}
