using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// A scope of a data transaction (<see cref="TransactionalDataSourceBase.BeginScope"/>). The
    /// changes made while it is open commit when the outermost scope of the transaction is disposed
    /// and every scope of it completed; otherwise they are rolled back.
    /// </summary>
    public interface IDataTransactionScope : IDisposable
    {
        /// <summary>True for the scope that opened the transaction.</summary>
        bool IsOuter { get; }

        /// <summary>Values shared by all the scopes of the transaction.</summary>
        IDictionary<string, object> Items { get; }

        void Complete();
    }
}
