/*
 * Implements the component service over a MEF CompositionContainer that reaches the private field
 * through an import, so no method works until this service has itself been composed. The resolve
 * methods call the container's export lookups directly. Create wraps a lazy export in a
 * ComponentScope, whose Dispose hands it back to the container. ComposeParts and both
 * RegisterComponent overloads lock on the container. SatisfyImportsOnce and the resolve methods
 * take no lock.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Linq;

using Melnotro.Designer.Mechatronic.Contracts.Composition;

namespace Melnotro.Designer.Mechatronic.Composition
{
    /// <summary>
    /// Implementation of <see cref="IComponentCompositionService"/> based on MEF.
    /// </summary>
    [Export(typeof(IComponentCompositionService))]
    public sealed class ComponentCompositionService : IComponentCompositionService
    {
        /// <summary>
        /// The composition container.
        /// </summary>
        [Import]
        private CompositionContainer compositionContainer;

        /// <summary>
        /// <see cref="IComponentCompositionService.Resolve{T}"/>
        /// </summary>
        [DebuggerNonUserCode]
        public T Resolve<T>()
        {
            // GetExportedValue throws when no export or more than one export matches the contract
            // for T.
            return compositionContainer.GetExportedValue<T>();
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.Resolve{T}(string)"/>
        /// </summary>
        [DebuggerNonUserCode]
        public T Resolve<T>(string contractName)
        {
            return compositionContainer.GetExportedValue<T>(contractName);
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.TryResolve{T}"/>
        /// </summary>
        public T TryResolve<T>()
        {
            // Returns default(T), which is null for reference types, when nothing matches; more
            // than one match still throws.
            return compositionContainer.GetExportedValueOrDefault<T>();
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.TryResolve{T}(string)"/>
        /// </summary>
        public T TryResolve<T>(string contractName)
        {
            return compositionContainer.GetExportedValueOrDefault<T>(contractName);
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.Create{T}"/>
        /// </summary>
        public IComponentScope<T> Create<T>() where T : class
        {
            // GetExport returns a Lazy, so the part is not created until the scope's Value is
            // first read; disposing the scope passes this same Lazy to ReleaseExport.
            var exports = compositionContainer.GetExport<T>();
            return new ComponentScope<T>(exports, compositionContainer);
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.ComposeParts"/>
        /// </summary>
        public void ComposeParts(object component)
        {
            // The lock serializes this with the registration methods that also change the
            // container.
            lock (compositionContainer)
            {
                // ComposeParts fills the component's imports and also adds its exports to the
                // container; SatisfyImportsOnce below only fills imports.
                AttributedModelServices.ComposeParts(compositionContainer, component);
            }
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.SatisfyImportsOnce"/>
        /// </summary>
        public void SatisfyImportsOnce(object component)
        {
            AttributedModelServices.SatisfyImportsOnce(compositionContainer, component);
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.ResolveAll{T}"/>
        /// </summary>
        public T[] ResolveAll<T>()
        {
            // Returns every matching export, or an empty array when there are none.
            return compositionContainer.GetExportedValues<T>().ToArray();
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.RegisterComponent{T}(T)"/>
        /// </summary>
        [DebuggerNonUserCode]
        public void RegisterComponent<T>(T instance)
        {
            lock (compositionContainer)
            {
                // ComposeExportedValue adds the given instance as an export under the contract for
                // T.
                AttributedModelServices.ComposeExportedValue(compositionContainer, instance);
            }
        }

        /// <summary>
        /// Registers the component.
        /// </summary>
        /// <param name="type">The type.</param>
        private void RegisterComponent(Type type)
        {
            lock (compositionContainer)
            {
                var batch = new CompositionBatch();
                // The part definition is built from the type's attributes, so the container
                // creates the object itself instead of receiving an existing instance.
                batch.AddPart(AttributedModelServices.CreatePartDefinition(type, null, false).CreatePart());
                compositionContainer.Compose(batch);
            }
        }

        /// <summary>
        /// <see cref="IComponentCompositionService.RegisterComponent{T}()"/>
        /// </summary>
        public void RegisterComponent<T>()
        {
            RegisterComponent(typeof(T));
        }
    }
}
