// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data.Filtering {
    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }

    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }

    public enum GroupOperatorType { And, Or }

    public enum FunctionOperatorType { None, Custom, CustomNonDeterministic, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, Contains, StartsWith, EndsWith }

    /// <summary>
    /// A filter criterion: a tree of operators over properties and values. <see cref="Parse"/> reads
    /// the criteria language (<c>[Quantity] &gt; 3 And Contains([Comment], '1%')</c>), ToString writes it.
    /// </summary>
    public abstract class CriteriaOperator {
        /// <summary>Reads a criterion; blank text gives null, text it cannot read throws <see cref="CriteriaParserException"/>.</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters) {
            return string.IsNullOrWhiteSpace(criteria) ? null : new CriteriaParser(criteria, parameters).ParseAll();
        }

        /// <summary>As <see cref="Parse"/>, but text it cannot read gives null.</summary>
        public static CriteriaOperator TryParse(string criteria, params object[] parameters) {
            try {
                return Parse(criteria, parameters);
            } catch (CriteriaParserException) {
                return null;
            }
        }

        public override string ToString() => CriteriaWriter.Write(this);
    }

    public class CriteriaParserException : Exception {
        public CriteriaParserException(string message) : base(message) { }
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator> {
        public CriteriaOperatorCollection() { }
        public CriteriaOperatorCollection(IEnumerable<CriteriaOperator> operands) : base(operands) { }
    }

    /// <summary>A property of the filtered object, by name.</summary>
    public class OperandProperty : CriteriaOperator {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
    }

    /// <summary>A value (a parameter of the criterion).</summary>
    public class OperandValue : CriteriaOperator {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
    }

    /// <summary>A value written in the criterion's text.</summary>
    public class ConstantValue : OperandValue {
        public ConstantValue() { }
        public ConstantValue(object value) : base(value) { }
    }

    public class UnaryOperator : CriteriaOperator {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand) {
            OperatorType = operatorType;
            Operand = operand;
        }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
    }

    public class BinaryOperator : CriteriaOperator {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type) {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }
        /// <summary>The property equal to the value.</summary>
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type = BinaryOperatorType.Equal)
            : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
    }

    public class GroupOperator : CriteriaOperator {
        public GroupOperator() { }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) {
            OperatorType = type;
            Operands = new CriteriaOperatorCollection(operands);
        }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public GroupOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; set; } = new CriteriaOperatorCollection();

        /// <summary>The operands joined by the group type, null ones left out: none gives null, one gives itself.</summary>
        public static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) {
            var present = operands.Where(o => !ReferenceEquals(o, null)).ToList();
            if (present.Count == 0) return null;
            return present.Count == 1 ? present[0] : new GroupOperator(type, present);
        }
    }

    public class BetweenOperator : CriteriaOperator {
        public BetweenOperator() { }
        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression) {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
    }

    public class InOperator : CriteriaOperator {
        public InOperator() { }
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands) {
            LeftOperand = leftOperand;
            Operands = new CriteriaOperatorCollection(operands);
        }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperatorCollection Operands { get; set; } = new CriteriaOperatorCollection();
    }

    /// <summary>A function over operands; a custom one carries its name as the first operand.</summary>
    public class FunctionOperator : CriteriaOperator {
        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType operatorType, IEnumerable<CriteriaOperator> operands) {
            OperatorType = operatorType;
            Operands = new CriteriaOperatorCollection(operands);
        }
        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands) : this(operatorType, (IEnumerable<CriteriaOperator>)operands) { }
        public FunctionOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; set; } = new CriteriaOperatorCollection();
    }
}
