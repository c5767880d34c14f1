using System;
using System.Linq.Expressions;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    internal static class ExpressionExtensions
    {
        /// <summary>The name of the member the expression selects (x => x.Name gives "Name").</summary>
        public static string RetrieveMemberName<T, TProperty>(this Expression<Func<T, TProperty>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
