/*
 * Operators and functions build the nodes of an expression tree and later turn their compiled
 * operands into one LINQ expression through the CompileExpression that each subclass supplies.
 * Both check their operands before making a node. An operator refuses an arity it did not declare.
 * A function refuses a parameter count that Accepts rejects, and the evaluator's two-argument
 * FindFunction uses the same test to choose among functions that share a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Melnotro.BOM.ExpressionEvaluator
{
    public enum OperatorArity
    {
        Unary,
        Binary
    }

    /// <summary>
    /// The arities an operator accepts.
    /// </summary>
    public sealed class OperatorAritySet
    {
        /// <summary>
        /// A set, so listing an arity twice changes nothing; an operator given both Unary and
        /// Binary can build either form of node.
        /// </summary>
        private readonly HashSet<OperatorArity> arities;

        public OperatorAritySet(params OperatorArity[] arities)
        {
            this.arities = new HashSet<OperatorArity>(arities);
        }

        public bool Contains(OperatorArity arity) => arities.Contains(arity);
    }

    /// <summary>
    /// An operator written between its operands (or before its one operand); a higher precedence
    /// binds tighter.
    /// </summary>
    public abstract class Operator
    {
        protected Operator(string name, OperatorAritySet arity, int precedence)
        {
            Name = name;
            Arity = arity;
            Precedence = precedence;
        }

        public string Name { get; }
        public OperatorAritySet Arity { get; }
        public int Precedence { get; }

        /// <param name="leftExpr">null for a unary operator</param>
        public abstract Expression CompileExpression(Expression leftExpr, Expression rightExpr, ParameterExpression context);

        public AbstractExpression GetExpression(AbstractExpression operand)
        {
            // This check means CompileExpression is only handed a null left operand by an operator
            // that declared Unary, because OperatorExpression passes a null left side on as null.
            if (!Arity.Contains(OperatorArity.Unary))
            {
                throw new InvalidOperationException($"Operator {Name} is not unary.");
            }
            return new OperatorExpression(this, null, operand);
        }

        public AbstractExpression GetExpression(AbstractExpression leftOperand, AbstractExpression rightOperand)
        {
            if (!Arity.Contains(OperatorArity.Binary))
            {
                throw new InvalidOperationException($"Operator {Name} is not binary.");
            }
            return new OperatorExpression(this, leftOperand, rightOperand);
        }
    }

    /// <summary>
    /// A function called by name; a negative parameter count takes any number of parameters.
    /// </summary>
    public abstract class Function
    {
        protected Function(string name, int parameterCount = -1)
        {
            Name = name;
            ParameterCount = parameterCount;
        }

        public string Name { get; }
        public int ParameterCount { get; }

        /// <summary>
        /// With ParameterCount -1 any count passes, so 0, 1 and 5 are all accepted; with
        /// ParameterCount 2 only 2 passes.
        /// </summary>
        public bool Accepts(int parameterCount) => ParameterCount < 0 || ParameterCount == parameterCount;

        public abstract Expression CompileExpression(Expression[] paramExpr, ParameterExpression context);

        public AbstractExpression GetExpression(params AbstractExpression[] parameters) => GetExpression((IEnumerable<AbstractExpression>)parameters);

        public AbstractExpression GetExpression(IEnumerable<AbstractExpression> parameters)
        {
            // Copying the parameters into an array reads the sequence once, so the count that is
            // checked is the count of the parameters the node stores.
            var array = parameters.ToArray();
            if (!Accepts(array.Length))
            {
                throw new ArgumentException($"Function {Name} takes {ParameterCount} parameters, not {array.Length}.");
            }
            return new FunctionExpression(this, array);
        }
    }
}
