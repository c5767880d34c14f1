using System;
using System.Globalization;
using System.Linq.Expressions;

namespace Melnotro.BOM.ExpressionEvaluator
{
    /// <summary>
    /// Type coercion of compiled operands: property values arrive as objects (mostly text) and are
    /// converted to the type the other operand or the operation needs.
    /// </summary>
    public static class ExpressionExtensions
    {
        public static Expression EnsureType<T>(this Expression expression) => expression.EnsureType(typeof(T));

        public static Expression EnsureType(this Expression expression, Type type)
        {
            if (expression.Type == type)
            {
                return expression;
            }
            var convert = typeof(ExpressionExtensions).GetMethod(nameof(ConvertValue));
            return Expression.Convert(
                Expression.Call(convert, Expression.Convert(expression, typeof(object)), Expression.Constant(type)),
                type);
        }

        /// <summary>
        /// Numbers keep their type; anything else is compared as a double.
        /// </summary>
        public static Type ToNumericType(this Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return type;
                default:
                    return typeof(double);
            }
        }

        /// <summary>
        /// Converts with the invariant culture. A null or a text that is no number gives NaN for
        /// floating-point types (so no comparison holds), otherwise the type's default.
        /// </summary>
        public static object ConvertValue(object value, Type type)
        {
            if (value == null)
            {
                return DefaultOf(type);
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return value is string s ? bool.TryParse(s.Trim(), out var b) && b : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            if (type.ToNumericType() == type && value is string text)
            {
                if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    return DefaultOf(type);
                }
                value = number;
            }
            try
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return DefaultOf(type);
            }
        }

        private static object DefaultOf(Type type)
        {
            if (type == typeof(double))
                return double.NaN;
            if (type == typeof(float))
                return float.NaN;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
