using System.Collections.Generic;
using Melnotro.GenericComponents.Contracts;
using Xunit;

namespace Melnotro.Tests.GenericComponents
{
    /// <summary>
    /// The comment of a generic component: its id, then its parameter values by name, without
    /// empty values and the parameters that name the type or the comment itself.
    /// </summary>
    public class GenericComponentCommentTests
    {
        [Fact]
        public void CommentListsValuesSortedByParameterName()
        {
            var parameters = new Dictionary<string, string>
            {
                { "Value", "10k" }, { "Tolerance", "1%" }, { "Power", "" }, { "component type", "Resistor" }, { "Comment", "old" },
            };
            Assert.Equal("R1,1%,10k", ParametersBuilder.GetCommentValueForGenericComponent("R1", parameters));

            // Without an id the comment starts with the first value, without a comma.
            Assert.Equal("1%,10k", ParametersBuilder.GetCommentValueForGenericComponent(null, parameters));
        }
    }
}
