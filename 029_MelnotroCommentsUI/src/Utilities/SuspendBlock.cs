/*
 * Disposing the block calls ReleaseSuspendBlock on its consumer; creating it does nothing else.
 */
using System;
using Melnotro.Comments.UI.Interfaces;

namespace Melnotro.Comments.UI.Utilities
{
    class SuspendBlock : IDisposable
    {
        private readonly ISuspendBlockConsumer consumer;

        public SuspendBlock(ISuspendBlockConsumer consumer)
        {
            this.consumer = consumer;
        }

        /// <summary>
        /// This is an explicit implementation, so Dispose is reached through IDisposable, for
        /// example by a using statement.
        /// </summary>
        void IDisposable.Dispose()
        {
            consumer.ReleaseSuspendBlock();
        }
    }
}
