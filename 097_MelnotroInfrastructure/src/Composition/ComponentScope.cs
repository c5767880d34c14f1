/*
 * Wraps one lazily created MEF export together with the container that produced it. Disposing the
 * scope hands the export back to that container.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;

namespace Melnotro.Infrastructure.Composition
{
    internal sealed class ComponentScope<T> : IComponentScope<T> where T : class
    {
        public ComponentScope( Lazy<T> export, CompositionContainer container )
        {
            this.export = export;
            this.container = container;
        }

        /// <summary>
        /// Reading Value creates the part on first access through the Lazy.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        public T Value => export.Value;

        /// <summary>
        /// The export is released to the same container given to the constructor, which lets that
        /// container dispose a non-shared instance.
        /// </summary>
        public void Dispose()
        {
            container.ReleaseExport( export );
        }

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private readonly CompositionContainer container;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private readonly Lazy<T> export;
    }
}
