using System;

namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// Provides services for a composite application and for application components
    /// based on Managed Extensibility Framework (MEF) services.
    /// </summary>
    public interface IComponentCompositionService
    {
        /// <summary>
        /// Retrieves an object defined by the specified generic type parameter that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the object to retrieve.</typeparam>
        /// <returns>The named type or generic type.</returns>
        /// <exception cref="ArgumentNull">value is null.</exception>
        /// <exception cref="InvalidOperationException">The object could not be found.</exception>
        T Resolve<T>();

        /// <summary>
        /// Retrieves an object that is defined by the generic type parameter (contractName) that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the object to retrieve.</typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <returns>
        /// The contract name or generic type of the object to retrieve.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="contractName" /> is <see langword="null" />.</exception>
        /// <exception cref="CompositionException">The composition failed.</exception>
        T Resolve<T>( string contractName );

        /// <summary>
        /// Tries to retrieve an object defined by the specified generic type parameter that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the object to retrieve.</typeparam>
        /// <returns>The named type or generic type. Default if not found.</returns>
        T TryResolve<T>();

        /// <summary>
        /// Tries to retrieve an object that is defined by the generic type parameter and contract name
        /// that is created by the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the object to retrieve.</typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <returns>
        /// The contract name or generic type of the object to retrieve. Default if not found.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="contractName" /> is <see langword="null" />.</exception>
        /// <exception cref="CompositionException">The composition failed.</exception>
        T TryResolve<T>( string contractName );

        /// <summary>
        /// Retrieves all exported values that match the specified generic type parameter that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the objects to retrieve.</typeparam>
        /// <returns>
        /// The exported objects that match the specified generic type.
        /// </returns>
        /// <exception cref="ArgumentNullException">value is null</exception>
        /// <exception cref="InvalidOperationException">Unable to retrieve the exported objects.</exception>
        T[] ResolveAll<T>();

        /// <summary>
        /// Creates scope for defined type. Not thread safe due to implementation.
        /// Type should be in container.
        /// </summary>
        IComponentScope<T> Create<T>() where T : class;

        /// <summary>
        /// Composes specified part to current container. Do not use
        /// part marshall to other AppDomains.
        /// </summary>
        void ComposeParts( object component );

        /// <summary>
        /// Composes single instance of the part.
        /// </summary>
        void SatisfyImportsOnce( object component );

        /// <summary>
        /// Registers already created component instance.
        /// Only single instance of type T can be registered.
        /// </summary>
        void RegisterComponent<T>( T instance );

        /// <summary>
        /// Automatically creates an instance of <typeparamref name="T"/> and adds it to the composition container.
        /// Other components within the composition can then import this type.
        /// </summary>
        /// <typeparam name="T">The type of component to create an instance of and register within the composition container.</typeparam>
        void RegisterComponent<T>();
    }
}
