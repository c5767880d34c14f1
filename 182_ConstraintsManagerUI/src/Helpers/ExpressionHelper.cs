/*
 * Finds the member access inside a lambda expression, such as a property selector, and reports
 * through the return value whether one was found.
 */
namespace ConstraintsManager.UI.Helpers
{
    using System.Linq.Expressions;

    internal static class ExpressionHelper
    {
        public static bool TryFindMemberExpression(Expression exp, out MemberExpression? memberExpression)
        {
            memberExpression = null;

            if (exp is not LambdaExpression lambdaExpression)
            {
                return false;
            }

            // A body wrapped in one unary node, such as the conversion in x => (object)x.Count, is
            // unwrapped once; any other operand falls through and yields false.
            if (lambdaExpression.Body is UnaryExpression unaryExpression)
            {
                if (unaryExpression.Operand is MemberExpression me)
                {
                    memberExpression = me;
                    return true;
                }
            }

            memberExpression = lambdaExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                return false;
            }

            return true;
        }
    }
}
