using System;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;

using Melnotro.Designer.Mechatronic.Contracts.Composition;

namespace Melnotro.Designer.Mechatronic.Composition
{
    /// <summary>
    /// Implementation of <see cref="IComponentScope{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of value to be managed.</typeparam>
    internal sealed class ComponentScope<T> : IComponentScope<T>
        where T : class
    {
        /// <summary>
        /// The export.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Lazy<T> export;

        /// <summary>
        /// The container.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CompositionContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentScope{T}"/> class.
        /// </summary>
        /// <param name="export">The export.</param>
        /// <param name="container">The container.</param>
        public ComponentScope(Lazy<T> export, CompositionContainer container)
        {
            // The scope does not own the container; disposing releases only this export.
            this.export = export;
            this.container = container;
        }

        /// <summary>
        /// <see cref="IComponentScope{T}.Value"/>
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T Value
        {
            get
            {
                // The first access creates the export.
                return export.Value;
            }
        }

        /// <summary>
        /// <see cref="IDisposable.Dispose"/>
        /// </summary>
        public void Dispose()
        {
            // Releases the export from the container; NonShared parts are disposed by it.
            container.ReleaseExport(export);
        }
    }
}
