using Newtonsoft.Json;
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Xunit;

namespace Melnotro.Tests.TeldeZaContracts
{
    /// <summary>
    /// The comparison contracts' rules: a property's difference and its user representation, the
    /// thermal relief data's round trip through JSON in mils, and JSON that does not parse.
    /// </summary>
    public class ComparisonContractsTests
    {
        private class Context : IComparisonContext
        {
        }

        [Fact]
        public void A_changed_property_reports_both_user_values_and_an_equal_one_none()
        {
            // The raw values are coords; the user representation is mils, written invariantly.
            var comparer = new SimplePropertyComparer<int[], int>("Width", new Context(),
                (obj, user) => user ? (int)obj[0].CoordToMil() : obj[0]);

            Assert.Null(comparer.Compare(new[] { 100000 }, new[] { 100000 }));
            var difference = Assert.IsType<SimplePropertyDifference>(comparer.Compare(new[] { 100000 }, new[] { 250000 }));
            Assert.Equal("Width", difference.GetName());
            Assert.Equal("10", difference.GetOldValue());
            Assert.Equal("25", difference.GetNewValue());
        }

        [Fact]
        public void Thermal_relief_data_round_trips_through_json_in_mils()
        {
            var source = new TPadViaThermalReliefData { AirGapWidth = 100000, ConductorWidth = 254000, Entries = 4 };

            var json = JsonConvert.SerializeObject(new PcbThermalReliefData(source));
            Assert.Contains("\"AirGapWidth\":10.0", json);
            Assert.True(json.TryParseJson(out PcbThermalReliefData read));

            var back = read.ToPcb();
            Assert.Equal(100000, back.AirGapWidth);
            Assert.Equal(254000, back.ConductorWidth);
            Assert.Equal(4u, back.Entries);
        }

        [Fact]
        public void Json_that_does_not_parse_is_reported()
        {
            Assert.False("{\"AirGapWidth\": }".TryParseJson(out PcbThermalReliefData _));
            Assert.False("".TryParseJson(out PcbThermalReliefData _));
        }
    }
}
