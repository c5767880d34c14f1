/*
 * Scans every type in the data model interfaces assembly whose name ends in Consts and that has
 * First and Last fields of an enum type. For each one it requires First to equal that enum's
 * lowest value and Last its highest.
 */
using System;
using System.Linq;
using System.Reflection;
using PCBDataModel.Interfaces.DataModel;
using Xunit;

namespace Melnotro.Tests.PCBDataModel
{
    /// <summary>
    /// The part's First/Last bounds, which callers loop and range-check over ("Last must follow any
    /// mode appended").
    /// </summary>
    public class ConstsBoundsTests
    {
        [Fact]
        public void RangeBoundsOfEachEnumAreItsLowestAndHighestMembers()
        {
            var bounds = typeof(TDRCModeConsts).Assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Consts"))
                .Select(t => (t, first: t.GetField("First"), last: t.GetField("Last")))
                .Where(b => b.first != null && b.last != null && b.first.FieldType.IsEnum)
                .ToList();
            var wrong = bounds.Where(b =>
            {
                // Values are widened to Int64 so that enums of any underlying integer type compare
                // alike.
                var values = Enum.GetValues(b.first.FieldType).Cast<object>().Select(Convert.ToInt64).ToArray();
                return Convert.ToInt64(b.first.GetValue(null)) != values.Min() || Convert.ToInt64(b.last.GetValue(null)) != values.Max();
            }).Select(b => b.t.FullName);
            Assert.Empty(wrong);
            // Guards against the filter matching nothing, which would leave wrong empty and let
            // the test pass.
            Assert.True(bounds.Count >= 5, bounds.Count + " bound pairs found");
        }
    }
}
