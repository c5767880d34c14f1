using System;
using System.Linq.Expressions;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Validators
{
    /// <summary>
    /// The service that manipulates with validators for different types of data.
    /// </summary>
    public interface IValidationService
    {
        /// <summary>
        /// Must be called before validators are requested; the initializer supplies the validators.
        /// </summary>
        void Initialize( ValidationServiceInitializerBase initializer );

        /// <summary>
        /// Returns the validator registered for the accessor's property.
        /// </summary>
        BasePropertyValidator<TObject, TProperty> GetValidator<TObject, TProperty>
            ( PropertyAccessor<TObject, TProperty> accessor );

        /// <summary>
        /// Checks if the <paramref name="obj"/>'s property can be set to the specified value.
        /// Throws the "PropertyValueIsNotValidException" exception if 
        /// the <paramref name="obj"/>'s property cannot be set to the specified value.
        /// </summary>
        /// <typeparam name="TObject">Object type.</typeparam>
        /// <typeparam name="TProperty">Property type.</typeparam>
        /// <param name="obj">Specified object.</param>
        /// <param name="value">Specified property value to be checked.</param>
        /// <param name="projection">
        /// The projection that returns an object to retrieve value of <paramref name="obj"/>.
        /// </param>
        /// <param name="throwException">
        /// Indicates if an exception should be thrown if the value cannot be set to the property.
        /// </param>
        /// <returns>
        /// True if the <paramref name="obj"/>'s property can be set to the specified value,
        /// false if the <paramref name="obj"/>'s property cannot be set to the specified value 
        /// and the <paramref name="throwException"/> is false.
        /// </returns>
        bool CanSetValue<TObject, TProperty>( TObject obj, TProperty value,
                                              Expression<Func<TObject, TProperty>> projection, bool throwException );

        /// <summary>
        /// Checks if the <paramref name="obj"/>'s property can be set to the specified value.
        /// Throws the "PropertyValueIsNotValidException" exception if
        /// the <paramref name="obj"/>'s property cannot be set to the specified value.
        /// </summary>
        /// <typeparam name="TObject">Object type.</typeparam>
        /// <typeparam name="TProperty">Property type.</typeparam>
        /// <param name="obj">Specified object.</param>
        /// <param name="value">Specified property value to be checked.</param>
        /// <param name="accessor">
        /// The property accessor that returns an object to retrieve value of <paramref name="obj"/>.
        /// </param>
        /// <param name="throwException">
        /// Indicates if an exception should be thrown if the value cannot be set to the property.
        /// </param>
        /// <returns>
        /// True if the <paramref name="obj"/>'s property can be set to the specified value,
        /// false if the <paramref name="obj"/>'s property cannot be set to the specified value
        /// and the <paramref name="throwException"/> is false.
        /// </returns>
        bool CanSetValue<TObject, TProperty>( TObject obj, TProperty value,
                                              PropertyAccessor<TObject, TProperty> accessor, bool throwException );
    }
}
