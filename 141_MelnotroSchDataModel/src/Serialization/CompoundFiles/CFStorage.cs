/*
 * Wraps an OpenMcdf Storage so that callers navigate a compound file by entry name. Storage
 * lookups return new CFStorage wrappers, while stream lookups return CFStream objects built from
 * this storage and the stream name. TryGetStorage gives null when TryOpenStorage fails. The stream
 * lookups need an existing entry of stream type: TryGetStream gives null otherwise and GetStream
 * throws. VisitEntries walks the entries depth-first and hands each storage to the action before
 * its own children.
 */
using OpenMcdf;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// A storage of a compound file (OpenMcdf 3's Storage): its sub-storages and streams by name.
    /// </summary>
    internal sealed class CFStorage : CFItem
    {
        private readonly Storage storage;

        public CFStorage(Storage storage)
        {
            this.storage = storage;
        }

        public override string Name => storage.EntryInfo.Name;

        public CFStorage TryGetStorage(string name) => storage.TryOpenStorage(name, out Storage child) ? new CFStorage(child) : null;

        public CFStorage GetStorage(string name) => new CFStorage(storage.OpenStorage(name));

        public CFStorage AddStorage(string name) => new CFStorage(storage.CreateStorage(name));

        public CFStream TryGetStream(string name) => storage.TryGetEntryInfo(name, out EntryInfo info) && info.Type == EntryType.Stream ? new CFStream(storage, name) : null;

        public CFStream GetStream(string name) => storage.TryGetEntryInfo(name, out EntryInfo info) && info.Type == EntryType.Stream ? new CFStream(storage, name) : throw new FileNotFoundException(name);

        public CFStream AddStream(string name)
        {
            // The stream is created and its handle closed at once. The returned CFStream refers to
            // it only through this storage and the name.
            storage.CreateStream(name).Dispose();
            return new CFStream(storage, name);
        }

        public void Delete(string name) => storage.Delete(name);

        /// <summary>
        /// Hands each entry to the action, storages as CFStorage; recursive walks the sub-storages too.
        /// </summary>
        public void VisitEntries(Action<CFItem> action, bool recursive)
        {
            // The entries are copied into a list before the loop, so additions or deletions made
            // by the action do not affect this enumeration.
            foreach (EntryInfo entry in storage.EnumerateEntries().ToList())
            {
                if (entry.Type == EntryType.Storage)
                {
                    var child = new CFStorage(storage.OpenStorage(entry.Name));
                    action(child);
                    if (recursive)
                    {
                        child.VisitEntries(action, true);
                    }
                }
                else
                {
                    action(new CFStream(storage, entry.Name));
                }
            }
        }
    }
}
