/*
 * Rebuilds a crimp ferrule component from saved version-one component data.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization(nameof(CrimpFerruleComponent))]
    internal class CrimpFerruleComponentData : ComponentData
    {
        /// <summary>
        /// Passes the inherited Id and Order unchanged into the new component.
        /// </summary>
        protected override Component CreateObject() => new CrimpFerruleComponent(Id, Order);
    }
}
