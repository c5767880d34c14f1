/*
 * Adapts an IDrillTableColumnImplementationEnumerator to IEnumerator<DrillTableColumn>. MoveNext
 * and GetCurrent go straight to the interface enumerator, and the inherited Current converts each
 * raw column implementation into a DrillTableColumn wrapper.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class DrillTableColumnImplementationEnumerator : EnumeratorWrapperToWComplex<DrillTableObject_intf.IDrillTableColumnImplementation, DrillTableColumn>
    {
        private readonly DrillTableObject_intf.IDrillTableColumnImplementationEnumerator enumerable;

        private DrillTableColumnImplementationEnumerator(DrillTableObject_intf.IDrillTableColumnImplementationEnumerator enumerable)
        {
            this.enumerable = enumerable;
        }

        public static DrillTableColumnImplementationEnumerator Create(DrillTableObject_intf.IDrillTableColumnImplementationEnumerator enumerable)
        {
            // Null in gives null out. Create is the only way to build one, so no instance holds a
            // null enumerator.
            if (enumerable == null)
            {
                return null;
            }
            return new DrillTableColumnImplementationEnumerator(enumerable);
        }

        public override DrillTableObject_intf.IDrillTableColumnImplementation GetCurrent()
        {
            return enumerable.GetCurrent();
        }

        public override bool MoveNext()
        {
            return enumerable.MoveNext();
        }
    }
}
