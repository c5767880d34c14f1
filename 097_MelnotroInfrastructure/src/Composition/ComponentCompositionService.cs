using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// Provides services for a composite application and for application components
    /// based on Managed Extensibility Framework (MEF) services.
    /// </summary>
    [Export( typeof( IComponentCompositionService ) )]
    public sealed class ComponentCompositionService : IComponentCompositionService
    {
        #region Composite Methods

        /// <summary>
        /// Retrieves an object defined by the specified generic type parameter that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the object to retrieve.</typeparam>
        /// <returns>The named type or generic type.</returns>
        /// <exception cref="ArgumentNull">value is null.</exception>
        /// <exception cref="InvalidOperationException">The object could not be found.</exception>
        [DebuggerNonUserCode]
        public T Resolve<T>()
        {
            // Throws when no export or more than one export matches T, since GetExportedValue
            // demands exactly one.
            return compositionContainer.GetExportedValue<T>();
        }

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
        [DebuggerNonUserCode]
        public T Resolve<T>( string contractName )
        {
            // Same single-match rule as the parameterless overload, but keyed by contract name
            // instead of the type's default contract.
            return compositionContainer.GetExportedValue<T>( contractName );
        }

        /// <summary>
        /// Tries to retrieve an object defined by the specified generic type parameter that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the object to retrieve.</typeparam>
        /// <returns>The named type or generic type. Default if not found.</returns>
        public T TryResolve<T>()
        {
            // Returns default(T) when nothing matches, but still throws when more than one export
            // matches.
            return compositionContainer.GetExportedValueOrDefault<T>();
        }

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
        public T TryResolve<T>( string contractName )
        {
            // Missing contract yields default(T); several matching exports still throw.
            return compositionContainer.GetExportedValueOrDefault<T>( contractName );
        }

        /// <summary>
        /// Creates scope for defined type. Not thread safe due to implementation.
        /// T shoud be in container.
        /// </summary>
        public IComponentScope<T> Create<T>() where T : class
        {
            // GetExport returns a Lazy, so the part is created only when Value is first read; the
            // scope keeps the container to release it later.
            return new ComponentScope<T>( compositionContainer.GetExport<T>(), compositionContainer );
        }

        /// <summary>
        /// Composes specified part to current container. Do not use
        /// part marshall to other AppDomains.
        /// </summary>
        public void ComposeParts( object component )
        {
            // Composition changes the container's catalog state, so concurrent ComposeParts and
            // RegisterComponent calls are serialized on the container itself.
            lock ( compositionContainer )
            {
                // Adds the component as a part, so its exports become visible to later resolves
                // and its imports are satisfied now.
                AttributedModelServices.ComposeParts( compositionContainer, component );
            }
        }

        /// <summary>
        /// Composes single instance of the part.
        /// </summary>
        public void SatisfyImportsOnce( object component )
        {
            // Fills the component's imports without adding it to the container, so it exports
            // nothing and is not recomposed later; this call takes no lock.
            AttributedModelServices.SatisfyImportsOnce( compositionContainer, component );
        }

        /// <summary>
        /// Retrieves all exported values that match the specified generic type parameter that is created by
        /// the Export(TypeAs) implementation.
        /// </summary>
        /// <typeparam name="T">The generic type of the objects to retrieve.</typeparam>
        /// <returns>
        /// The exported objects that match the specified generic type.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">value is null</exception>
        /// <exception cref="System.InvalidOperationException">Unable to retrieve the exported objects.</exception>
        public T[] ResolveAll<T>()
        {
            // ToArray materializes every matching export now, creating any lazily built instances;
            // an empty array means none matched.
            return compositionContainer.GetExportedValues<T>().ToArray();
        }

        #endregion

        #region IComponentCompositionService Members
        /// <summary>
        /// Registers already created component instance.
        /// Only single instance of type T can be registered.
        /// </summary>
        [DebuggerNonUserCode]
        public void RegisterComponent<T>( T instance )
        {
            // Shares the lock with ComposeParts and type registration so container changes never
            // interleave.
            lock ( compositionContainer )
            {
                // Exports the given instance under T's contract; a second registration of the same
                // T makes single-value resolves of T fail as ambiguous.
                AttributedModelServices.ComposeExportedValue( compositionContainer, instance );
            }
        }

        /// <summary>
        /// Builds a part from the type's attributes and composes it into the container, so the
        /// container creates the instance, not the caller.
        /// </summary>
        private void RegisterComponent( Type type )
        {
            // A batch lets the part be added and composed as one unit.
            var container = new CompositionBatch();

            // The null origin and false flag mean no reflection context origin is attached and
            // errors surface as usual during composition.
            var partDefinition = AttributedModelServices.CreatePartDefinition( type, null, false );

            var part = partDefinition.CreatePart();

            container.AddPart( part );

            // Compose must not overlap other container changes, hence the shared lock.
            lock ( compositionContainer )
            {
                compositionContainer.Compose( container );
            }
        }
        /// <summary>
        /// Automatically creates an instance of <typeparamref name="T"/> and adds it to the composition container.
        /// Other components within the composition can then import this type.
        /// </summary>
        /// <typeparam name="T">The type of component to create an instance of and register within the composition container.</typeparam>
        public void RegisterComponent<T>()
        {
            // The open generic lets callers register without an instance; the type must carry MEF
            // export attributes to be useful.
            RegisterComponent( typeof( T ) );
        }

        #endregion

        /// <summary>
        /// The container is itself imported, so this service works only after composition has
        /// supplied it; before that every member would hit a null field.
        /// </summary>
        [Import]
        private CompositionContainer compositionContainer;
    }
}
