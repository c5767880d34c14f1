/*
 * Exercises the parameter formula engine through three entry points. The first is an evaluator
 * that collects named raw values and evaluates them together. The second is the static one-shot
 * CalculateFormula. The third is a fast path over a parameter collector, which handles only a
 * formula that names a parameter holding a plain value. Results come back as strings, and errors
 * as #NAME? or as empty text.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Interfaces.Design;
using Xunit;

namespace Melnotro.Tests.SchBase
{
    /// <summary>
    /// Parameter formulas: references between parameters, levels, arithmetic, bad references and the
    /// fast path that copies a referenced value.
    /// </summary>
    public class FormulaEvaluatorTests
    {
        [Fact]
        public void Formulas_resolve_references_across_levels()
        {
            // Each parameter is added at its own level; Area is added before Height, so references
            // resolve over the whole set, not in insertion order.
            var evaluator = new FormulaEvaluator(hierarchical: true);
            evaluator.Add("Width", "20", ParameterLevel.Project);
            evaluator.Add("Area", "=Width*Height", ParameterLevel.Object);
            evaluator.Add("Height", "3", ParameterLevel.Document);
            evaluator.Add("Label", "='R'+Width", ParameterLevel.Object);
            evaluator.Add("Missing", "=Nothing", ParameterLevel.Object);
            evaluator.Add("Broken", "=2x+1", ParameterLevel.Object);

            Dictionary<string, string> result = evaluator.Evaluate();

            // Width 20 from the project level and Height 3 from the document level give 20 * 3 =
            // 60 for the object-level Area.
            Assert.Equal("60", result["Area"]);
            // + with a quoted string joins text: 'R' and 20 give R20.
            Assert.Equal("R20", result["Label"]);
            // An unknown name yields an empty string, while syntax that cannot be parsed, such as
            // 2x, yields #NAME?.
            Assert.Equal("", result["Missing"]);
            Assert.Equal("#NAME?", result["Broken"]);
        }

        [Fact]
        public void CalculateFormula_computes_or_returns_the_formula()
        {
            Assert.Equal("6", FormulaEvaluator.CalculateFormula("=2*3"));
            // Without the error flag an incomplete formula comes back unchanged, equals sign
            // included.
            Assert.Equal("=2*", FormulaEvaluator.CalculateFormula("=2*"));
            Assert.Equal("#NAME?", FormulaEvaluator.CalculateFormula("=2*", useCalculationErrorString: true));
        }

        [Fact]
        public void Function_arguments_may_quote_parentheses()
        {
            var evaluator = new FormulaEvaluator(hierarchical: false);
            // Parentheses inside quotes must not end the argument list. Pos counts from 1, so '('
            // in 'a(b' is at 2, and Copy('a)b', 1, 2) takes two characters from the first, giving
            // a).
            evaluator.Add("Open", "=Pos('(', 'a(b')");
            evaluator.Add("Close", "=Copy('a)b', 1, 2)");

            Dictionary<string, string> result = evaluator.Evaluate();

            Assert.Equal("2", result["Open"]);
            Assert.Equal("a)", result["Close"]);
        }

        private sealed class Parameter : IParameterInfo
        {
            /// <summary>
            /// Value starts as the raw text and only SetValue changes it, so a test can see what
            /// the fast path wrote while RawValue keeps the formula.
            /// </summary>
            public Parameter(string name, string rawValue) { Name = name; RawValue = Value = rawValue; }
            public string Name { get; }
            public string Value { get; private set; }
            public string RawValue { get; }
            public void SetValue(string value) => Value = value;
        }

        private sealed class Collector : IParametersCollector
        {
            public readonly Dictionary<string, IParameterInfo> Map = new Dictionary<string, IParameterInfo>();
            /// <summary>
            /// Filters every stored parameter with the caller's predicate; TryGetParameter looks up
            /// by dictionary key, which the tests keep equal to the parameter name.
            /// </summary>
            public IEnumerable<IParameterInfo> GetParameters(System.Func<IParameterInfo, bool> predicate) => Map.Values.Where(predicate);
            public bool TryGetParameter(string key, out IParameterInfo value) => Map.TryGetValue(key, out value);
        }

        [Fact]
        public void EvaluateFast_copies_a_plain_referenced_value_only()
        {
            var collector = new Collector();
            collector.Map["A"] = new Parameter("A", "=B");
            collector.Map["B"] = new Parameter("B", "10");
            // A refers to B and B holds the plain value 10, so the fast path copies 10 into A and
            // reports success.
            Assert.True(FastFormulaEvaluatorUtils.EvaluateFast(collector));
            Assert.Equal("10", collector.Map["A"].Value);

            // B is now itself a formula, and the fast path declines this case by returning false.
            collector.Map["B"] = new Parameter("B", "=C");
            Assert.False(FastFormulaEvaluatorUtils.EvaluateFast(collector));
        }
    }
}
