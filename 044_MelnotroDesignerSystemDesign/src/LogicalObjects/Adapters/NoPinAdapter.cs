/*
 * Adapts a NoPin like any other pin but reports the owning component's designator as its id, so
 * Component must be set.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class NoPinAdapter : PinAdapter
    {
        internal NoPinAdapter(NoPin adaptedObject)
            : base(adaptedObject)
        {
        }

        public override string GetId()
        {
            return AdaptedObject.Component.Designator;
        }
    }
}
