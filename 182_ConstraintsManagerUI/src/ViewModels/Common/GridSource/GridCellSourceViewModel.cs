/*
 * Base class for cell view models that read and write one property of a row object. SourceObject
 * is fixed at construction, and CreateSetter turns a property-reading lambda into a compiled
 * assignment that the subclasses use for writes.
 */
using System.Linq.Expressions;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public abstract class GridCellSourceViewModel : BaseGridCellViewModel
    {
        public GridCellSourceViewModel(object sourceObject)
        {
            SourceObject = sourceObject;
        }

        public object SourceObject { get; }


        /// <summary>
        /// Builds (source, value) =&gt; source.Name = value from the member name alone, looking it
        /// up as a property of TSource; a field, a read-only property or a missing name makes
        /// construction throw, and that returns null just like a lambda with no member access.
        /// </summary>
        protected Action<TSource, TProperty> CreateSetter<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression)
        {
            try
            {
                if(Helpers.ExpressionHelper.TryFindMemberExpression(expression, out var memberExpression))
                {
                    var propertyName = memberExpression.Member.Name;
                    var parameter  = Expression.Parameter(typeof(TSource));
                    var valueParameter = Expression.Parameter(typeof(TProperty), propertyName);
                    var setter = Expression.Lambda<Action<TSource, TProperty>>(
                        Expression.Assign(Expression.Property(parameter, propertyName), valueParameter),
                        parameter,
                        valueParameter);
                    return setter.Compile();
                }

            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }
    }
}
