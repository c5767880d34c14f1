/*
 * Builds and prints a tree of And/Or conditions whose leaves are plain strings. Each node holds an
 * optional operator, its string operands and its child nodes. AddExpression grows the tree in
 * place. It either adds to the current operator level or, when the operator changes, pushes the
 * current content down into a new child. For whole sub-expressions it first drops redundant input
 * and tries a small factoring step. ToString renders children in parentheses, and the copy
 * constructor deep-copies the tree while rewriting operand text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable InconsistentNaming

namespace Melnotro.Importers.Allegro.RulesTranslator
{
    internal class LogicExpressionData
    {
        public static readonly string OrOperatorSpaced = " Or ";
        public static readonly string AndOperatorSpaced = " And ";

        internal enum Operator
        {
            And,
            Or,
        }

        /// <summary>
        /// Deep-copies the given tree into new nodes and applies every replacement to each operand
        /// string; the source tree is not changed.
        /// </summary>
        public LogicExpressionData(LogicExpressionData expressionData, Dictionary<string, string> replacements)
        {
            CopyData(expressionData, this, replacements);
        }
        
        /// <summary>
        /// Creates a node with no operator and the single given operand; the first operator-taking
        /// AddExpression sets its operator.
        /// </summary>
        public LogicExpressionData(string initialCondition)
        :this(null, new[] { initialCondition })
        {
        }

        private LogicExpressionData(Operator? logicalOperator, IEnumerable<string> operands, IEnumerable<LogicExpressionData> expressions = null)
        {
            mainOperator = logicalOperator;
            this.operands.AddRange(operands);
            if (expressions != null)
            {
                this.expressions.AddRange(expressions);
            }
        }
        /// <summary>
        /// Adds one string operand. If the operator matches, or none is set yet, the operand joins
        /// this level unless it is already present. Otherwise the current content moves into a new
        /// child and this node takes the new operator, with the operand beside that child. Example:
        /// "A" plus And "B" gives "A And B"; then Or "C" gives "(A And B) Or C".
        /// </summary>
        public void AddExpression(Operator logicalOperator, string operand)
        {
            mainOperator ??= logicalOperator;
            
            if (mainOperator == logicalOperator)
            {
                if (!operands.Contains(operand))
                {
                    operands.Add(operand);
                }

                return;
            }
            
            var newChildExpressions = new LogicExpressionData(mainOperator, operands, expressions);

            mainOperator = logicalOperator;
            this.operands = new List<string> { operand };
            this.expressions = new List<LogicExpressionData> { newChildExpressions };
        }
        /// <summary>
        /// Adds a whole sub-expression in this order: drop it if redundant, flatten it if it has no
        /// operator, try to factor it into a matching branch, append it as a child if the operator
        /// matches, and otherwise push the current content down and pair it with the new child.
        /// </summary>
        public void AddExpression(Operator logicalOperator, LogicExpressionData currentScopeExpression)
        {
            if (!CheckIfNeeded(logicalOperator, currentScopeExpression))
            {
                return;
            }
            
            // An operand-only expression is merged flat under the requested operator.
            if (currentScopeExpression.mainOperator == null)
            {
                foreach (var operand in currentScopeExpression.operands)
                {
                    AddExpression(logicalOperator, operand);
                }
                // The incoming children are appended only after its operands have been merged, so
                // they land at whatever level this node has reached after those merges.
                expressions.AddRange(currentScopeExpression.expressions);
                return;
            }

            if (TryFitIntoExistingCondition(logicalOperator, currentScopeExpression))
            {
                return;
            }
            
            if (mainOperator == logicalOperator)
            {
                expressions.Add(currentScopeExpression);
                return;
            }
            
            // After this, the node prints as "(old content) Op (new expression)". The operand list
            // is emptied because the old operands now live in the child.
            var newChildExpressions = new LogicExpressionData(mainOperator, operands, expressions);

            mainOperator = logicalOperator;
            expressions = new List<LogicExpressionData> { newChildExpressions, currentScopeExpression };
            operands = new List<string>();
        }

        /// <summary>
        /// Children always print first, each in parentheses, followed by the bare operands,
        /// whatever order they were added in. A node with no operator uses the Or separator, which
        /// only shows when the node holds more than one item.
        /// </summary>
        public override string ToString()
        {
            var operandsStringified = new List<string>(
                expressions.Select(expr => $"({expr})"));
            
            operandsStringified.AddRange(operands);

            return string.Join(mainOperator == Operator.And ? AndOperatorSpaced : OrOperatorSpaced, operandsStringified);
        }

        /// <summary>
        /// Replacements run one after another on the same operand, so a later pair sees the output
        /// of earlier ones. Example: with "TOP" mapped to "L1", operand "NET_TOP" becomes "NET_L1".
        /// Children are copied recursively into fresh nodes.
        /// </summary>
        private static void CopyData(LogicExpressionData copyFrom, LogicExpressionData copyTo, Dictionary<string, string> replacements)
        {
            copyTo.mainOperator = copyFrom.mainOperator;
            foreach (var sourceOperand in copyFrom.operands)
            {
                var destOperand = sourceOperand;
                foreach (var (from, to) in replacements)
                {
                    destOperand = destOperand.Replace(from, to);
                }
                
                copyTo.operands.Add(destOperand);
            }

            foreach (var childExpr in copyFrom.expressions)
            {
                var destinationExpression = new LogicExpressionData(null, Array.Empty<string>());
                
                CopyData(childExpr, destinationExpression, replacements);
                copyTo.expressions.Add(destinationExpression);
            }
        }
        // Just a quick simplification where similar expression is added into 
        // the main expression under condition assumptions:
        // a*b + a*a*b => a*b + a*c*b => a*b*(c+c)
        // (a*b or x) + (a*a*b or x) => (a*b)(c or d) or x
        // a*b + a*a => a*(b+a)
        // NOTE: Currently doesn't touch multiple conditions in prev or new expressions
        // At least one expression should not have any child expressions to work
        private bool TryFitIntoExistingCondition(Operator logicalOperator, LogicExpressionData currentScopeExpression)
        {
            // Only an incoming node with exactly two operands and no children can be factored;
            // anything else falls back to the normal add.
            if (currentScopeExpression.operands.Count != 2 || currentScopeExpression.expressions.Count != 0)
            {
                return false;
            }

            // a*b + a*a*b
            if (mainOperator == currentScopeExpression.mainOperator &&
                operands.Count == 2 && expressions.Count == 0 && currentScopeExpression.operands[1] == operands[1])
            {
                // Both nodes have two operands, the same operator and the same second operand.
                // Example: this is "A And X" and the call is Or "B And X". The result has operands
                // [X] and the child (A Or B), printed "(A Or B) And X".
                var expandedOperands = new LogicExpressionData(logicalOperator, new[] {operands[0], currentScopeExpression.operands[0]});
                operands.RemoveAt(0);
            
                expressions.Add(expandedOperands);
                return true;
            }
            
            // (a * b or x) + (a * a * b or x)
            if (mainOperator == currentScopeExpression.mainOperator &&
                operands.Count == 1 && expressions.Count == 1 && currentScopeExpression.operands[1] == operands[0])
            {
                // The shared operand is already this node's only operand, so the incoming first
                // operand joins the existing child. Continuing the example, Or "C And X" turns the
                // child into "A Or B Or C".
                expressions[0].AddExpression(logicalOperator, currentScopeExpression.operands[0]);
                return true;
            }

            // a*b*c + a*a*b*d
            var sameOperandsExpression = expressions.FirstOrDefault(expr => expr.mainOperator == currentScopeExpression.mainOperator &&
                                                  expr.operands.Count == 2 && expr.expressions.Count == 0 && currentScopeExpression.operands[1] == expr.operands[1]);

            // Same factoring as the first case, applied to a matching two-operand child instead of
            // to this node.
            if (sameOperandsExpression != null)
            {
                var expandedOperands = new LogicExpressionData(logicalOperator, new[] {sameOperandsExpression.operands[0], currentScopeExpression.operands[0]});
                sameOperandsExpression.operands.RemoveAt(0);
                
                sameOperandsExpression.expressions.Add(expandedOperands);
                return true;
            }
            
            // (e * d or x) + (a * a * b * c or x)
            var containsExpression = expressions.FirstOrDefault(expr => expr.expressions.Count == 1 && expr.operands.Count == 1 &&
                                                                           expr.mainOperator == currentScopeExpression.mainOperator &&
                                                                       expr.operands[0] == currentScopeExpression.operands[1]);
            // Same as the second case, applied to a child that was already factored.
            if (containsExpression != null)
            {
                containsExpression.expressions[0].AddExpression(logicalOperator, currentScopeExpression.operands[0]);
                return true;
            }

            return false;
        }
        
        private bool CheckIfNeeded(Operator logicalOperator, LogicExpressionData currentScopeExpression)
        {
            // Redundancy is judged by comparing rendered strings, so the same terms in a different
            // order are not seen as equal.
            var stringExpression = currentScopeExpression.ToString();

            // Stop recursion
            if (stringExpression.Equals(ToString()))
            {
                return false;
            }

            // Check if the same operator and has the same expr in multiple layers
            // AddExpression already does that with string operands.
            if (logicalOperator == mainOperator)
            {
                if (this.expressions.Any(expr => expr.ToString().Equals(stringExpression)) ||
                    this.operands.Any(operand => operand.Equals(stringExpression)))
                {
                    return false;
                }
            }

            // We need that operation inside this operation, so than result will be (new_cond) AND/OR (existing_cond)
            if (mainOperator == null && logicalOperator == Operator.Or && currentScopeExpression.mainOperator != Operator.Or &&
                this.expressions.Count == 0 && this.operands.Count == 1 && currentScopeExpression.operands.Contains(this.operands[0]))
            {
                // This node is a lone operand A, and the incoming term contains A without being an
                // Or. Since A Or (A And ...) equals A by absorption, the input is dropped.
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Stays null until an operand or expression is added with an operator; it decides the
        /// separator used between operands and children.
        /// </summary>
        private Operator? mainOperator;
        private List<LogicExpressionData> expressions = new List<LogicExpressionData>();
        private List<string> operands = new List<string>();
    }
}
