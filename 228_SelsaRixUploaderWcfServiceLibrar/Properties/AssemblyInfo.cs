using System.Runtime.CompilerServices;

// The upload queue (UploadContext), the scheduler (ServiceWorker) and the storage selection
// (IStorageHelper) are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
