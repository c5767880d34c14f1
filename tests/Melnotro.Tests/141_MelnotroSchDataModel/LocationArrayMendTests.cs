using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using rt_basic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// A location array is its own enumerator: each loop over it starts from its first point.
    /// </summary>
    public class LocationArrayMendTests
    {
        [Fact]
        public void A_second_loop_over_the_same_array_yields_its_points_again()
        {
            var array = new LocationArray();
            array.AddLocation(100, 200);
            array.AddLocation(300, 400);

            var first = array.Cast<TLocation>().Select(l => l.X).ToList();
            var second = array.Cast<TLocation>().Select(l => l.X).ToList();

            Assert.Equal(new[] { 100, 300 }, first);
            Assert.Equal(new[] { 100, 300 }, second);
        }
    }
}
