/*
 * Groups a target component, a reference component and a unique ID string for the reference, all
 * set once by the constructor and read-only afterwards.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    internal class SwapPart
    {
        public readonly ISchComponent PartTarget;
        public readonly ISchComponent PartReference;
        public readonly string UniqueIDReference;

        public SwapPart(ISchComponent partTarget, ISchComponent partReference, string uniqueIDReference)
        {
            PartTarget = partTarget;
            PartReference = partReference;
            UniqueIDReference = uniqueIDReference;
        }
    }
}
