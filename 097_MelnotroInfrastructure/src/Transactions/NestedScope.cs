using System;

namespace Melnotro.Infrastructure.Transactions
{
    /// <summary>
    /// One level of a nesting of scopes made by a <see cref="NestedScopeManager{TScope}"/>; disposing
    /// it closes it. Scopes close in the reverse order they were opened.
    /// </summary>
    public class NestedScope : IDisposable
    {
        private Action<NestedScope> close;

        /// <summary>
        /// The outermost scope of the nesting this scope belongs to; the scope itself when it is the
        /// outermost.
        /// </summary>
        public NestedScope OuterScope { get; private set; }

        internal void Open(NestedScope outerScope, Action<NestedScope> closeAction)
        {
            OuterScope = outerScope ?? this;
            close = closeAction;
        }

        public void Dispose()
        {
            var action = close;
            close = null;
            action?.Invoke(this);
        }
    }
}
