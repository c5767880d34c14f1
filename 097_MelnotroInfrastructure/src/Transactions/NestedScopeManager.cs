using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Transactions
{
    /// <summary>
    /// Opens scopes that nest: work done inside any of them is gathered by the outermost one, and
    /// the manager acts when the outermost one opens and closes.
    /// </summary>
    public class NestedScopeManager<TScope> where TScope : NestedScope
    {
        private readonly Action<TScope> onEndScope;
        private readonly Action<TScope> onInitializeScope;
        private readonly Action<TScope> startNewAction;
        private readonly Action<TScope> onEndNestedScope;
        private readonly Func<NestedScopeManager<TScope>, object, TScope> createScope;
        private readonly Stack<TScope> openScopes = new Stack<TScope>();

        /// <param name="onEndScope">Runs when the outermost scope closes, with that scope.</param>
        /// <param name="onInitializeScope">Runs when an outermost scope opens, after startNewAction.</param>
        /// <param name="startNewAction">Runs first when an outermost scope opens.</param>
        /// <param name="onEndNestedScope">Runs when a scope inside another closes.</param>
        /// <param name="createScope">Makes each scope from the manager and the context given to
        /// NewScope; when null, TScope's parameterless constructor is used.</param>
        public NestedScopeManager(Action<TScope> onEndScope = null, Action<TScope> onInitializeScope = null,
            Action<TScope> startNewAction = null, Action<TScope> onEndNestedScope = null,
            Func<NestedScopeManager<TScope>, object, TScope> createScope = null)
        {
            this.onEndScope = onEndScope;
            this.onInitializeScope = onInitializeScope;
            this.startNewAction = startNewAction;
            this.onEndNestedScope = onEndNestedScope;
            this.createScope = createScope ?? ((manager, context) => (TScope)Activator.CreateInstance(typeof(TScope), true));
        }

        public TScope NewScope(object context = null)
        {
            var scope = createScope(this, context);
            var outer = openScopes.Count > 0 ? (TScope)openScopes.Peek().OuterScope : null;
            scope.Open(outer, Close);
            openScopes.Push(scope);

            if (outer == null)
            {
                startNewAction?.Invoke(scope);
                onInitializeScope?.Invoke(scope);
            }

            return scope;
        }

        private void Close(NestedScope closing)
        {
            if (openScopes.Count == 0 || !ReferenceEquals(openScopes.Peek(), closing))
                throw new InvalidOperationException("Nested scopes must be closed in the reverse order they were opened.");

            var scope = openScopes.Pop();
            if (openScopes.Count == 0)
                onEndScope?.Invoke(scope);
            else
                onEndNestedScope?.Invoke(scope);
        }
    }
}
