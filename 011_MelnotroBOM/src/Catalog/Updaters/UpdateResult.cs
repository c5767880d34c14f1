using System;

namespace Melnotro.BOM.Catalog.Updaters
{
    /// <summary>
    /// The outcome of one update task: success and whether it changed items, or its error.
    /// </summary>
    public sealed class UpdateResult : IUpdateResult
    {
        private UpdateResult(Exception error, bool itemsChanged)
        {
            Error = error;
            ItemsChanged = itemsChanged;
        }

        public bool Success => Error == null;

        public Exception Error { get; }

        public bool ItemsChanged { get; }

        public static IUpdateResult Succeeded(bool itemsChanged = true) => new UpdateResult(null, itemsChanged);

        public static IUpdateResult Failed(Exception error) => new UpdateResult(error, false);
    }
}
