/*
 * Contract for a storage back-end: upload a file to a remote path, share it, and pass referenced
 * files with an update callback. It is also disposable.
 */
using System;
using System.Collections.Generic;

namespace SelsaRix.UploaderStorage
{
    public interface IStorage : IDisposable
    {
        EStorageType Type { get; }

        string Upload(IStorageFile storageFile, string remotePath);

        string Share(IStorageFile storageFile);

        void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider);
    }
}
