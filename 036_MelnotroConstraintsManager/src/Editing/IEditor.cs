/*
 * Declares an editor that sets a property, picked by an expression over the object, to a value
 * under an optional operation tag, and tests whether that property already equals a value. It also
 * exposes the editing service and the document context it works with.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Interfaces;
using System;
using System.Linq.Expressions;

namespace Melnotro.ConstraintsManager.Editing
{
    public interface IEditor
    {
        /// <summary>
        /// TObject must be a reference type. The expression selects the property, so a call names
        /// the property in a lambda rather than as a string.
        /// </summary>
        bool SetProperty<TObject, TProperty>(TObject                             obj,
                                             TProperty                           value,
                                             Expression<Func<TObject, TProperty>>      expression,
                                             OperationTag                 tag = null)
            where TObject : class;

        /// <summary>
        /// Tests the property against a value without changing it.
        /// </summary>
        bool IsPropertyEqualsTo<TObject, TProperty>(TObject                        obj,
                                                    TProperty                      value,
                                                    Expression<Func<TObject, TProperty>> expression)
            where TObject : class;

        IEditingService EditingService { get; }
        IDocumentContext DocumentContext { get; }
    }
}
