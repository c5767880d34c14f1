/*
 * Runs one action when it is constructed and another when it is disposed, so a using block
 * brackets its body between the two. Nothing() builds an instance with no actions, which does
 * nothing at either point.
 */
using System;

namespace CSharpPlugin.Utils
{
    public struct TryFinally : IDisposable
    {
        private readonly Action runAfter;

        public static IDisposable Nothing()
        {
            return new TryFinally(null, null);
        }

        /// <summary>
        /// runBefore runs right away inside the constructor, before the caller's using body starts,
        /// and it is not stored.
        /// </summary>
        public TryFinally(Action runBefore, Action runAfter)
        {
            if (runBefore != null)
            {
                runBefore();
            }

            this.runAfter = runAfter;
        }

        /// <summary>
        /// Dispose is an explicit interface member, so it runs through using or an IDisposable
        /// reference. Each call runs runAfter, so disposing twice runs it twice.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (runAfter != null)
            {
                runAfter();
            }
        }
    }
}
