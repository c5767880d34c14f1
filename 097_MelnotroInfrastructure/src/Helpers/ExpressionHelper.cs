/*
 * Builds and reads member-access expression trees. ToExpression turns a dotted path into a chain
 * of member reads starting from a parameter cast to the source's runtime type. GetFullPropertyName
 * walks a lambda body's member chain back to its root and joins the names with dots. It steps
 * through one conversion node at each level using TryFindMemberExpression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Melnotro.Infrastructure.Helpers
{
  public static class ExpressionHelper
  {
    public static Expression<Func<T, TProperty>> ToExpression<T, TProperty>(this string propertyPath, T source)
    {
      string[] propertyNames = propertyPath.Split('.');

      ParameterExpression parameter = Expression.Parameter(typeof(object), "x");

      // The cast uses source.GetType(), so members declared on the runtime type resolve. A null
      // source throws here. For example, "Address.City" becomes (x as Runtime).Address.City.
      Expression getPropertyExpression = Expression.PropertyOrField(Expression.TypeAs(parameter, source.GetType()), propertyNames[0]);
      for (int i = 1; i < propertyNames.Length; i++)
      {
        string propertyName = propertyNames[i];
        getPropertyExpression = Expression.PropertyOrField(getPropertyExpression, propertyName);
      }

      return Expression.Lambda<Func<T, TProperty>>(getPropertyExpression, parameter);
    }

    public static string GetFullPropertyName<T, TProperty>(this Expression<Func<T, TProperty>> expression)
    {
      // A body that is not a member access, such as a method call, gives an empty string.
      if (!TryFindMemberExpression(expression.Body, out MemberExpression memberExpression))
        return string.Empty;

      var stack = new Stack<string>();
      // For x => x.Address.City, City is pushed, then Address, and the loop stops at the
      // parameter. Popping order gives "Address.City".
      do
      {
        stack.Push(memberExpression.Member.Name);
      } while (TryFindMemberExpression(memberExpression.Expression, out memberExpression));
      return string.Join(".", stack.ToArray());
    }

    /// <summary>
    /// For a captured local obj, () =&gt; obj.Name walks through the closure field and gives
    /// "obj.Name".
    /// </summary>
    public static string GetFullPropertyName<TProperty>(this Expression<Func<TProperty>> expression)
    {
      if (!TryFindMemberExpression(expression.Body, out MemberExpression memberExpression))
        return string.Empty;

      var stack = new Stack<string>();
      do
      {
        stack.Push(memberExpression.Member.Name);
      } while (TryFindMemberExpression(memberExpression.Expression, out memberExpression));
      return string.Join(".", stack.ToArray());
    }

    public static bool TryFindMemberExpression(Expression exp, out MemberExpression memberExp)
    {
      memberExp = exp as MemberExpression;
      if (memberExp != null)
        return true;

      // Conversion nodes appear when a value-type member is boxed, as in x => (object)x.Count.
      // Only one such layer is unwrapped.
      if (IsConversion(exp) && (exp is UnaryExpression))
      {
        memberExp = ((UnaryExpression)exp).Operand as MemberExpression;
        if (memberExp != null) { return true; }
      }

      return false;
    }

    private static bool IsConversion(Expression exp)
    {
      return exp != null && (exp.NodeType == ExpressionType.Convert || exp.NodeType == ExpressionType.ConvertChecked);
    }
  }
}
