/*
 * Rebuilds a wire termination component from saved version-one component data.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    /// <summary>
    /// Using nameof keeps the registered name matching the component class name, even after a
    /// rename.
    /// </summary>
    [LogicalItemTypeSerialization(nameof(WireTerminationComponent))]
    internal class WireTerminationComponentData : ComponentData
    {
        protected override Component CreateObject() => new WireTerminationComponent(Id, Order);
    }
}
