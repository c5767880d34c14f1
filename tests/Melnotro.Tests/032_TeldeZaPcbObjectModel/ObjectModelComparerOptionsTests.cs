using TeldeZa.Contracts;
using TeldeZa.PcbObjectModel;
using Xunit;

namespace Melnotro.Tests.TeldeZaPcbObjectModel
{
    /// <summary>
    /// The object model comparer's options, as the factory hands it out: a length unit, the layer
    /// kinds to ignore by their group names, and what it refuses.
    /// </summary>
    public class ObjectModelComparerOptionsTests
    {
        [Fact]
        public void Options_are_set_and_read_back_and_unknown_values_leave_them_as_they_were()
        {
            var comparer = (ComparerBase)Factory.CreateComparer();

            Assert.True(comparer.SetOption("LengthUnit", "Millimeters"));
            Assert.False(comparer.SetOption("LengthUnit", "Inches"));
            Assert.Equal("Millimeters", comparer.GetOption("LengthUnit"));
            Assert.False(comparer.SetOption("NoSuchOption", "true"));
            Assert.Null(comparer.GetOption("NoSuchOption"));
        }

        [Fact]
        public void Layer_kinds_to_ignore_are_read_by_group_and_unknown_groups_are_dropped()
        {
            var comparer = (ComparerBase)Factory.CreateComparer();

            Assert.True(comparer.SetOption("IgnoreLayerKinds", "copper, DIELECTRIC, Gold"));
            Assert.Equal("Dielectric, Copper", comparer.GetOption("IgnoreLayerKinds"));
            Assert.False(comparer.SetOption("IgnoreLayerKinds", "Gold"));
            Assert.Equal("", comparer.GetOption("IgnoreLayerKinds"));
        }
    }
}
