/*
 * Walks a component's iterator to its end twice, once through First and once through foreach, then
 * gives it a new depth and queries again. Setting the depth must not throw, and the query must
 * still find the single rectangle.
 */
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// The data model's iterator walked with First/Next and with foreach, then given a new depth.
    /// </summary>
    public class SchDataIteratorMendTests
    {
        [Fact]
        public void A_depth_set_after_First_and_a_foreach_does_not_throw()
        {
            var model = Melnotro.Sch.DataModel.SchDataModel.Instance;
            var component = (SchDataComponent)model.CreateDataModelObject(null, TObjectId.eSchComponent);
            component.Add(model.CreateDataModelObject(null, TObjectId.eRectangle));
            var iterator = new SchDataIterator(component);
            iterator.First(component);
            foreach (var _ in iterator)
            {
            }

            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);

            // The component holds exactly one child, the rectangle, so the first-level query must
            // return just that one.
            Assert.Single(iterator.GetObjects<ISchDataRectangle>());
        }
    }
}
