/*
 * Exercises UploadContext, the upload queue of one storage. Files are added and processing starts
 * on a cancellation token. Each file is uploaded, shared and marked Shared. Then the storage's
 * SetReferences runs over the request's files and OnRequestProcessed reports them.
 * RecordingStorage records every upload and reference and derives ids and links from file names,
 * so the asserts can trace each file. Run blocks on the event because processing does not happen
 * on the test thread, and failures are injected through OnUpload to check the status each cause
 * yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary;
using Xunit;
using UploadFile = SelsaRix.UploaderWcfServiceLibrary.Db.UploadFile;

namespace Melnotro.Tests.SelsaRixUploader
{
    /// <summary>
    /// The queue of one storage and request (UploadContext): each file is uploaded, shared and
    /// marked; when the last file of a request is done the storage sets the references and the
    /// request is reported.
    /// </summary>
    [Collection("SelsaRix uploader")]
    public class UploadContextTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so UploaderEnvironment.Use runs before each
        /// one.
        /// </summary>
        public UploadContextTests() => UploaderEnvironment.Use();

        private sealed class RecordingStorage : IStorage
        {
            /// <summary>
            /// Replaceable per test. By default the id is "id-" plus the file name, so a.pdf gets
            /// id-a.pdf.
            /// </summary>
            public Func<IStorageFile, string> OnUpload = file => "id-" + System.IO.Path.GetFileName(file.FilePath);
            public readonly List<string> Uploaded = new List<string>();
            public readonly List<string> Referenced = new List<string>();

            public EStorageType Type => EStorageType.Dropbox;
            public void Dispose() { }
            public string Upload(IStorageFile storageFile, string remotePath)
            {
                Uploaded.Add(storageFile.FilePath);
                return OnUpload(storageFile);
            }
            /// <summary>
            /// The link is built from the id that Upload returned, so the context must have stored
            /// it as StorageId first. For example, id-b.step becomes link-id-b.step.
            /// </summary>
            public string Share(IStorageFile storageFile) => "link-" + storageFile.StorageId;
            public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
            {
                foreach (var reference in references)
                {
                    // Files without a link are skipped and never passed to the update callback.
                    if (string.IsNullOrEmpty(reference.StorageLink))
                        continue;
                    Referenced.Add(reference.StorageLink);
                    updateReferenceProvider(reference);
                }
            }
        }

        /// <summary>
        /// Static and incremented with Interlocked, so every UploadFile gets a distinct Id across
        /// all tests of the class.
        /// </summary>
        private static int nextId;

        private static UploadFile File(string path, string requestId = "req") => new UploadFile
        {
            Id = Interlocked.Increment(ref nextId),
            FilePath = path,
            ProjectName = "Project",
            RequestId = requestId,
            Status = EUploadStatus.New,
        };

        /// <summary>Runs the queue and waits until its request is reported.</summary>
        private static List<UploadFile> Run(IStorage storage, params UploadFile[] files)
        {
            var context = new UploadContext(storage, "test");
            List<UploadFile> reported = null;
            var done = new ManualResetEventSlim();
            // The handler is attached before AddRange and StartProcessing, so the report cannot
            // fire before anyone listens.
            context.OnRequestProcessed += (requestId, processed) => { reported = processed; done.Set(); };
            context.AddRange(files);
            context.StartProcessing(CancellationToken.None);
            // The 20-second bound turns a queue that never reports into a failing assert instead
            // of a hung test.
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            return reported;
        }

        [Fact]
        public void FilesOfARequestAreUploadedSharedAndReportedTogether()
        {
            var storage = new RecordingStorage();
            var a = File(UploaderEnvironment.NewFile("a.pdf"));
            var b = File(UploaderEnvironment.NewFile("b.step"));

            var reported = Run(storage, a, b);

            // Both files come back in one report, in the order they were added.
            Assert.Equal(new[] { a, b }, reported);
            Assert.All(reported, f => Assert.Equal(EUploadStatus.Shared, f.Status));
            Assert.Equal("link-id-a.pdf", a.StorageLink);
            // SetReferences received both shared files in order. a has link-id-a.pdf because
            // Upload returned id-a.pdf for it.
            Assert.Equal(new[] { "link-id-a.pdf", "link-id-b.step" }, storage.Referenced);
        }

        [Fact]
        public void SamePathOfTheSameProjectIsUploadedOnce()
        {
            var storage = new RecordingStorage();
            var path = UploaderEnvironment.NewFile("drawing.pdf");
            var first = File(path);
            var second = File(path);

            Run(storage, first, second);

            // Two rows with the same path and project lead to one Upload call. The second row
            // still ends Shared, with the link taken over from the first.
            Assert.Single(storage.Uploaded);
            Assert.Equal(EUploadStatus.Shared, second.Status);
            Assert.Equal(first.StorageLink, second.StorageLink);
        }

        [Theory]
        [InlineData("missing file", EUploadStatus.FileError)]
        [InlineData("no id", EUploadStatus.UploadError)]
        [InlineData("unauthorized", EUploadStatus.AuthorizationError)]
        [InlineData("storage full", EUploadStatus.InsufficientStorage)]
        [InlineData("other error", EUploadStatus.UploadError)]
        public void FailedUploadGetsTheStatusOfItsCause(string cause, EUploadStatus expected)
        {
            var storage = new RecordingStorage();
            // Each case makes Upload fail in its own way: one of three exception types, or an
            // empty id, which counts as an upload error.
            storage.OnUpload = file =>
            {
                switch (cause)
                {
                    case "unauthorized": throw new APIUnauthorizedException("Unauthorized: {0}", "upload");
                    case "storage full": throw new InsufficientStorageException();
                    case "other error": throw new InvalidOperationException("broken");
                    // The "missing file" case also reaches this branch, but its nonexistent path
                    // must give FileError whatever Upload returns.
                    default: return string.Empty;
                }
            };
            // A fresh GUID in the path ensures that no such file exists.
            var path = cause == "missing file" ? "/nonexistent/" + Guid.NewGuid() + ".pdf" : UploaderEnvironment.NewFile("c.pdf");
            var file = File(path);

            Run(storage, file);

            Assert.Equal(expected, file.Status);
            // A failed file is never shared, so its StorageLink stays null.
            Assert.Null(file.StorageLink);
        }
    }
}
