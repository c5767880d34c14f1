/*
 * Builds blanket polygons from coordinate pairs and runs CheckSelfIntersection on two four-vertex
 * outlines that differ only in their third vertex.
 */
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using rt_basic;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// The self-intersection check of a straight polygon (a blanket), whose closing edge runs from
    /// the last vertex back to the first.
    /// </summary>
    public class SchStraightPolygonMendTests
    {
        static SchStraightPolygonMendTests()
        {
            ProcessContext.Context = Context.Standalone;
            ModelContext.Init();
        }

        /// <summary>
        /// Takes x,y pairs: eight values give four vertices, set from index 1, and an odd trailing
        /// value is dropped by the integer division.
        /// </summary>
        private static SchStraightPolygon Blanket(params int[] xy)
        {
            var data = Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eBlanket);
            var polygon = (SchStraightPolygon)ObjectsFactory.Instance.CreateObjectByDataObject(data, TUnitSystem.eImperial);
            polygon.SetState_VerticesCount(xy.Length / 2);
            for (int i = 0; i < xy.Length / 2; i++)
            {
                polygon.SetState_Vertex(i + 1, new TLocation { X = xy[2 * i], Y = xy[2 * i + 1] });
            }
            return polygon;
        }

        [Fact]
        public void A_closing_edge_running_back_over_the_last_side_is_an_intersection()
        {
            // The closing edge (3000,1000)-(1000,1000) lies over the last side (2000,1000)-(3000,1000).
            var folded = Blanket(1000, 1000, 1000, 3000, 2000, 1000, 3000, 1000);
            // The rectangle's closing edge from (3000,1000) to (1000,1000) meets other sides only
            // at its ends.
            var plain = Blanket(1000, 1000, 1000, 3000, 3000, 3000, 3000, 1000);

            // With the same argument, the check answers false for the folded outline and true for
            // the rectangle.
            Assert.False(folded.CheckSelfIntersection(true));
            Assert.True(plain.CheckSelfIntersection(true));
        }
    }
}
