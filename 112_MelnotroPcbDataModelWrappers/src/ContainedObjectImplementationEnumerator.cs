/*
 * Adapts an IContainedObjectImplementationEnumerator to IEnumerator<ContainedObject>. This class
 * forwards MoveNext and GetCurrent to the interface, and the inherited Current converts each raw
 * implementation into a ContainedObject wrapper only when Current is read.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class ContainedObjectImplementationEnumerator : EnumeratorWrapperToWComplex<ContainedObject_intf.IContainedObjectImplementation, ContainedObject>
    {
        private readonly ContainedObjectImplementationEnumerator_intf.IContainedObjectImplementationEnumerator enumerable;

        private ContainedObjectImplementationEnumerator(ContainedObjectImplementationEnumerator_intf.IContainedObjectImplementationEnumerator enumerable)
        {
            this.enumerable = enumerable;
        }

        public static ContainedObjectImplementationEnumerator Create(ContainedObjectImplementationEnumerator_intf.IContainedObjectImplementationEnumerator enumerable)
        {
            // Null in gives null out. The constructor is private, so every instance built through
            // Create wraps a real enumerator.
            if (enumerable == null)
            {
                return null;
            }
            return new ContainedObjectImplementationEnumerator(enumerable);
        }

        public override ContainedObject_intf.IContainedObjectImplementation GetCurrent()
        {
            return enumerable.GetCurrent();
        }

        public override bool MoveNext()
        {
            return enumerable.MoveNext();
        }
    }
}
