/*
 * Clones two harness covering component items built with a null owner and checks what each clone
 * keeps: one wraps a graphical object made by the factory, the other holds only an id that names
 * no object. With no owner the id cannot be looked up, so the unresolved clone has no graphical
 * object and must carry the id itself.
 */
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.CoveredItem;
using Rt_Schematic;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// A harness covering's component item, cloned when the covering is copied: the copy's items
    /// have no owner to look an id up in.
    /// </summary>
    public class CoveredComponentMendTests
    {
        static CoveredComponentMendTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        [Fact]
        public void A_clone_keeps_the_resolved_component_or_else_the_id()
        {
            var component = (IGraphicalObject)ObjectsFactory.Instance.CreateObjectById(TObjectId.eJunction);
            // The fourth argument is what LastPin later returns, which is why the resolved clone
            // is checked for 4.
            var resolved = new CoveredComponent(null, component, "1", "4");
            var unresolved = new CoveredComponent(null, "NOSUCHID", "1", "4");

            var resolvedClone = (CoveredComponent)resolved.Clone();
            var unresolvedClone = (CoveredComponent)unresolved.Clone();

            Assert.Same(component, resolvedClone.GraphicalObject);
            Assert.Equal("4", resolvedClone.LastPin);
            Assert.Null(unresolvedClone.GraphicalObject);
            Assert.Equal("NOSUCHID", unresolvedClone.ObjectUniqueId);
        }
    }
}
