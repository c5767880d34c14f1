/*
 * Evaluates BOM filter text against dictionaries of parameter text and round-trips that text
 * through its expression form. Also checks that a mapping parameter list routes mapped names to
 * getters and setters and keeps the rest in a custom list. Matches parses the filter with a string
 * serializer bound to a small evaluator that only looks parameter names up in the dictionary given
 * as context.
 */
using System.Collections.Generic;
using Melnotro.BOM;
using Melnotro.BOM.ExpressionEvaluator;
using Melnotro.BOM.Filtering;
using Xunit;

namespace Melnotro.Tests.BOMFiltering
{
    /// <summary>
    /// The BOM's filters: their text and its evaluation against parameter values (the first-version
    /// form that output jobs keep writes text in the Windows code page, which Mono cannot read).
    /// </summary>
    public class BomFilterTests
    {
        /// <summary>
        /// Looks a name up by exact dictionary key; a missing name gives null, which is what IsNull
        /// tests.
        /// </summary>
        private sealed class Evaluator : AbstractFilterEvaluator
        {
            protected override object GetPropertyValue(string name, object context) =>
                ((Dictionary<string, string>)context).TryGetValue(name, out var value) ? value : null;
        }

        private static bool Matches(string filter, Dictionary<string, string> parameters)
        {
            var evaluator = new Evaluator();
            // One evaluator both converts and evaluates, and the dictionary passed to Evaluate
            // becomes the context of each GetPropertyValue call.
            return evaluator.Evaluate(evaluator.ConvertExpression(filter, new StringExpressionSerializer(evaluator)), parameters);
        }

        /// <summary>
        /// All values are text; the comparisons below read them as numbers where the constant is a
        /// number.
        /// </summary>
        private static readonly Dictionary<string, string> Resistor = new Dictionary<string, string>
        {
            ["Designator"] = "R12", ["Comment"] = "10k 1%", ["Quantity"] = "4", ["Price"] = "0.015"
        };

        [Fact]
        public void ComparisonsReadParameterTextAsTheConstantsType_AndGroupsCombineThem()
        {
            // "4" > 3, "0.015" <= 0.02 and "R12" starts with 'R', so every operand of the AND
            // holds.
            Assert.True(Matches("Group(AND, [Quantity] > 3, [Price] <= 0.02, StartsWith([Designator], 'R'))", Resistor));
            // Quantity 4 is not greater than 4, so the AND fails even though Comment contains
            // "1%"; the OR form below holds through that second operand.
            Assert.False(Matches("Group(AND, [Quantity] > 4, Contains([Comment], '1%'))", Resistor));
            Assert.True(Matches("Group(OR, [Quantity] > 4, Contains([Comment], '1%'))", Resistor));
            // Not binds looser than the comparison; a missing parameter is null.
            Assert.True(Matches("Not [Quantity] = 5", Resistor));
            Assert.True(Matches("IsNull([Footprint])", Resistor));
            Assert.True(Matches("In([Designator], 'C1', 'R12')", Resistor));
            // Quantity is exactly 4, so Between includes its upper bound.
            Assert.True(Matches("Between([Quantity], 2, 4)", Resistor));
            // Like's % stands for any text, and the pattern matches the whole value.
            Assert.True(Matches("Like([Designator], 'R%')", Resistor));
            Assert.False(Matches("Like([Designator], 'C%')", Resistor));
        }

        [Fact]
        public void TheTextComesBackAsWritten_BlankMeansNoFilter()
        {
            // A doubled ']' escapes a bracket inside a name, so [Part [1]]] names "Part [1]"; a
            // doubled quote escapes one inside a constant.
            var text = ConvertFilter.FromExpressionToString(ConvertFilter.FromStringToExpression("Group(AND, [Part [1]]] = 'it''s', Not IsNullOrEmpty([Value]))"));
            // The writer quotes the group operator and wraps each operand in parentheses, and this
            // written form reads back to itself.
            Assert.Equal("Group('AND', ([Part [1]]] = 'it''s'), (Not IsNullOrEmpty([Value])))", text);
            Assert.Equal(text, ConvertFilter.FromExpressionToString(ConvertFilter.FromStringToExpression(text)));
            Assert.Null(ConvertFilter.FromStringToExpression("  "));
            Assert.Equal("", ConvertFilter.FromExpressionToString(null));
        }

        [Fact]
        public void MappedParametersReadAndWriteTheirTargets_OthersTheCustomList()
        {
            int quantity = 3;
            var list = new MappingParameterList(new ParameterList());
            // Quantity's mapping reads and writes the local variable through the two delegates
            // instead of a stored entry.
            list.AddMapping("Quantity", ParameterMapping<int>.Create(() => quantity, value => quantity = value));
            list.SetParameters("Quantity=7|Note=\"a|b\"");
            Assert.Equal(7, quantity);
            // Note is unmapped, so it lands in the custom list. It is found under "note", so
            // lookup there ignores case, and the quoted value keeps its '|'.
            Assert.Equal("a|b", list["note"]);
            // The text takes Quantity from its getter, keeps the input's order and quotes again
            // the value that contains '|'.
            Assert.Equal("Quantity=7|Note=\"a|b\"", list.AsString());
        }
    }
}
