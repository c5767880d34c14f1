/*
 * Converts BOM filter text to DevExpress grid criteria and back, and rewrites older grid filter
 * text into the current BOM notation while refusing functions it does not know.
 */
using DevExpress.Data.Filtering;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Common.UI.ViewModels;
using Xunit;

namespace Melnotro.Tests.BOMCommonUI
{
    public class FilterConversionTests
    {
        [Fact]
        public void ABomFilterBecomesGridCriteriaAndComesBack()
        {
            var criteria = DevExConvertFilter.FromStringToCriteria("Group(AND, [Quantity] > 3, Like([Designator], 'R%'), In([Value], '1k', '2k'))");

            var group = Assert.IsType<GroupOperator>(criteria);
            Assert.Equal(GroupOperatorType.And, group.OperatorType);
            // Comparisons map to binary operators, Like to a custom function operator and In to an
            // InOperator.
            Assert.Equal(BinaryOperatorType.Greater, Assert.IsType<BinaryOperator>(group.Operands[0]).OperatorType);
            Assert.Equal(FunctionOperatorType.Custom, Assert.IsType<FunctionOperator>(group.Operands[1]).OperatorType);
            Assert.IsType<InOperator>(group.Operands[2]);

            var text = DevExConvertFilter.FromCriteriaToString(criteria);
            // The first written text may differ from the input, so the check is that it survives a
            // second round trip unchanged; blank text gives null.
            Assert.Equal(text, DevExConvertFilter.FromCriteriaToString(DevExConvertFilter.FromStringToCriteria(text)));
            Assert.Null(DevExConvertFilter.FromStringToCriteria(" "));
        }

        [Fact]
        public void AnOlderFilterIsRewrittenInTheCurrentNotation_ACustomFunctionIsRefused()
        {
            // The old column path RowData.Row.BomItem.Parameters[Width\]] reduces to [Width], "Is
            // Null" becomes IsNull, and the And becomes an AND group.
            Assert.True(FilterCompatibility.TryMakeValid("[RowData.Row.BomItem.Parameters[Width\\]] > 3 And [Kind] Is Null", out var valid, out var reason));
            Assert.Null(reason);
            Assert.Equal("Group('AND', ([Width] > 3), IsNull([Kind]))", valid);

            // A refusal comes with a reason, and IsValidFilter refuses the same text.
            Assert.False(FilterCompatibility.TryMakeValid("MyFunction([Width])", out _, out reason));
            Assert.NotNull(reason);
            Assert.False(FilterCompatibility.IsValidFilter("MyFunction([Width])"));
        }
    }
}
