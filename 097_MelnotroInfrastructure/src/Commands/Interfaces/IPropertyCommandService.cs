/*
 * Turns property assignments on an object into commands. A single value is addressed either by a
 * property accessor or by a lambda projection, and a whole property set yields a sequence of
 * commands. The SetProperty and SetProperties members also take the ICommandContext in which the
 * change is to be made, instead of handing commands back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Infrastructure.Commands.Interfaces
{
    public interface IPropertyCommandService
    {
        /// <summary>
        /// validateValue defaults to true, so a caller must pass false to skip validation; tag
        /// defaults to null.
        /// </summary>
        ICommand GetCommand<TObject, TProperty>( TObject obj, TProperty value,
                                                 PropertyAccessor<TObject, TProperty> accessor,
                                                 bool validateValue = true, OperationTag tag = null );

        /// <summary>
        /// Same as the accessor overload, but the property is named by an expression such as o
        /// =&gt; o.Name.
        /// </summary>
        ICommand GetCommand<TObject, TProperty>( TObject obj, TProperty value,
                                                 Expression<Func<TObject, TProperty>> projection,
                                                 bool validateValue = true, OperationTag tag = null );

        IEnumerable<ICommand> GetCommands<TObject>( TObject obj, PropertySet<TObject> propertySet );

        bool SetProperty<TObject, TProperty>( TObject obj, TProperty value,
                                              Expression<Func<TObject, TProperty>> projection,
                                              ICommandContext commandContext,
                                              OperationTag tag = null );

        /// <summary>
        /// Because validateValue comes before tag here, it must be passed explicitly; the shorter
        /// overload above has no such parameter.
        /// </summary>
        bool SetProperty<TObject, TProperty>( TObject obj, TProperty value,
                                              Expression<Func<TObject, TProperty>> projection,
                                              ICommandContext commandContext, bool validateValue,
                                              OperationTag tag = null );

        /// <summary>
        /// Returns nothing: the set's changes are handed to the given context instead of being
        /// returned as GetCommands does.
        /// </summary>
        void SetProperties<TObject>( TObject obj, PropertySet<TObject> propertySet, ICommandContext commandContext );
    }
}
