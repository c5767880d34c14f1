/*
 * Replicates a multi-part component that holds one rectangle. It checks that the copy gets a child
 * of its own, while the source component keeps its own child, owner link and index.
 */
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// A multi-part component replicated with its children.
    /// </summary>
    public class SchDataMultiComponentMendTests
    {
        [Fact]
        public void A_replica_gets_its_own_children_and_the_original_keeps_its_own()
        {
            var original = new SchDataMultiComponent(null, TObjectId.eSchComponent);
            var child = Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eRectangle);
            child.SetUniqueId("R");
            original.Add(child);

            var replica = (SchDataMultiComponent)original.Replicate();

            // Replication must not move the child: its owner stays the source component, and it
            // stays at index 0.
            Assert.Same(original, child.GetOwnerContainer());
            Assert.Equal(0, original.IndexOf(child));
            Assert.Equal(1, replica.Count());
            Assert.NotSame(child, replica.GetAt(0));
        }
    }
}
