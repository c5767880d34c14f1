using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// The pin map of a model implementation: definers looked up by the pin they map.
    /// </summary>
    public class SchDataImplementationMapMendTests
    {
        [Fact]
        public void A_definer_inserted_into_a_new_map_maps_its_pin()
        {
            var map = new SchDataImplementationMap(null, TObjectId.eImplementationMapHolder);
            var definer = new SchDataMapDefiner(null, TObjectId.eMapDefiner);
            definer.SetDesignatorInterface("1");

            map.Insert(definer, 0);

            Assert.Same(definer, map.FindMapDefiner("1"));
        }
    }
}
