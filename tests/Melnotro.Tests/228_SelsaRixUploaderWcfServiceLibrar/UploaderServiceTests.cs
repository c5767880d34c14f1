/*
 * Exercises the uploader service three ways: through a WCF host on a free loopback port, by
 * calling it directly, and through its REST endpoint. Request and NewFile build one complete
 * request whose files each sit in their own temporary folder. Each test then looks for its rows in
 * the shared SQLite queue through DBManager. The constructor must run before any DBManager call,
 * and the collection attribute keeps these tests from running alongside other uploader tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary;
using SelsaRix.UploaderWcfServiceLibrary.Db;
using Xunit;
using UploadConfiguration = SelsaRix.UploaderWcfServiceLibrary.UploadConfiguration;
using UploadFile = SelsaRix.UploaderWcfServiceLibrary.UploadFile;

namespace Melnotro.Tests.SelsaRixUploader
{
    /// <summary>
    /// The service's job: an upload request is checked, its files are stored in the queue and
    /// handed to the storage of the request; the state of every queued file can be asked for.
    /// No cloud storage is reachable here, so the requests name Dropbox without its cloud
    /// configuration: the storage is refused and the files end as upload errors.
    /// </summary>
    [Collection("SelsaRix uploader")]
    public class UploaderServiceTests
    {
        /// <summary>
        /// Touching UploaderEnvironment runs its static constructor, which sets DBManager.BasePath,
        /// so the first queue access already uses the test folder.
        /// </summary>
        public UploaderServiceTests() => UploaderEnvironment.Use();

        /// <summary>
        /// Every field the service checks is filled, so a request passes as built. A fresh
        /// requestId per call lets a test find its own rows among those earlier tests left in the
        /// queue.
        /// </summary>
        private static UploadFilesRequest Request(params UploadFile[] files) => new UploadFilesRequest
        {
            configuration = new UploadConfiguration { selsaRixUrl = "http://127.0.0.1:1/api", selsaRixLogin = "me", selsaRixPassword = "pw" },
            requestId = Guid.NewGuid().ToString(),
            bomDocumentId = "bom-1",
            bomDocumentType = "CustomObjectDocument",
            projectName = "Project",
            storageType = EStorageType.Dropbox,
            files = files.ToList(),
        };

        /// <summary>
        /// delete is set, and the WCF test checks that the file is gone after its upload.
        /// </summary>
        private static UploadFile NewFile(string name, string type) =>
            new UploadFile { sourceId = "src-" + name, filePath = UploaderEnvironment.NewFile(name), fileType = type, delete = true };

        /// <summary>
        /// Mono's ServiceHost leaves a finished transaction scope as the ambient transaction of
        /// the thread that opens and closes it, which SQLite connections of later tests on that
        /// thread refuse; a thread of its own keeps it away from them.
        /// </summary>
        private static void OnOwnThread(Action action)
        {
            // Join blocks until the action ends, so the caller goes on only once the host is open
            // or closed.
            var thread = new System.Threading.Thread(() => action());
            thread.Start();
            thread.Join();
        }

        [Fact]
        public void RequestSentThroughTheWcfContractIsQueuedAndReported()
        {
            // Port 0 makes the OS pick a free port. Stopping the listener releases it for the
            // ServiceHost.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var address = new Uri($"http://127.0.0.1:{port}/SelsaRix/UploaderService");
            var host = new ServiceHost(typeof(UploaderService), address);
            // An empty relative address places the endpoint at the base address itself, the one
            // the client dials.
            host.AddServiceEndpoint(typeof(IUploaderService), new BasicHttpBinding(), string.Empty);
            OnOwnThread(host.Open);
            try
            {
                var client = new ChannelFactory<IUploaderService>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
                var pdf = NewFile("part.pdf", "PDF");
                var thumbnail = NewFile("part.png", "Thumbnail");

                // UploadFiles answers true once the request passes its checks and its files are
                // queued, even though the later upload fails.
                Assert.True(client.UploadFiles(Request(pdf, thumbnail)));

                var files = client.GetUploads().files;
                // GetUploads names each file by its full path, so the paths pick out this
                // request's two entries.
                var pdfInfo = files.Single(f => f.name == pdf.filePath);
                var thumbnailInfo = files.Single(f => f.name == thumbnail.filePath);
                Assert.Equal(EStorageType.Dropbox, pdfInfo.storage);
                // The request names Dropbox, yet the thumbnail is recorded under Metadata, so the
                // file type decides its storage.
                Assert.Equal(EStorageType.Metadata, thumbnailInfo.storage);
                Assert.Equal(EUploadStatus.UploadError, pdfInfo.status);
                Assert.False(File.Exists(pdf.filePath));
            }
            finally
            {
                OnOwnThread(host.Close);
            }
        }

        [Theory]
        [InlineData("no files")]
        [InlineData("no BOM document")]
        [InlineData("no SelsaRix login")]
        [InlineData("file without path")]
        [InlineData("file without source id")]
        public void IncompleteRequestIsRefusedAndNothingQueued(string gap)
        {
            // Each case starts from a valid request and removes or spoils exactly one item, so the
            // refusal comes from that gap alone.
            var file = NewFile("refused.pdf", "PDF");
            var request = Request(file);
            switch (gap)
            {
                case "no files": request.files.Clear(); break;
                case "no BOM document": request.bomDocumentId = null; break;
                case "no SelsaRix login": request.configuration.selsaRixLogin = ""; break;
                // A second file is added beside the valid one. It has a source id but no path.
                case "file without path": request.files.Add(new UploadFile { sourceId = "x" }); break;
                case "file without source id": file.sourceId = null; break;
            }

            // Calling the service object directly needs no host, because only the checks and the
            // queue are involved.
            Assert.False(new UploaderService().UploadFiles(request));
            // Searching by the fresh requestId shows that no row of this request reached the
            // queue.
            Assert.DoesNotContain(DBManager.GetUploadFiles(), f => f.RequestId == request.requestId);
        }

        [Fact]
        public void SessionKeepsThePasswordOfItsConfigurationProtected()
        {
            // A folder of its own keeps dataStatus.json and the backup configuration apart from
            // other tests.
            var folder = Path.Combine(UploaderEnvironment.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            MetadataUploader.PathToDataStatus = Path.Combine(folder, "dataStatus.json");
            var configuration = new UploadConfiguration { folderPath = folder, selsaRixUrl = "http://127.0.0.1:1/api", selsaRixLogin = "me", selsaRixPassword = "pw" };
            var path = Path.Combine(folder, "UploaderBackup", "UploaderConfiguration.json");

            new UploaderService().SendData(configuration, new Dictionary<string, UploadFile[]>(), null);

            // The session writes its configuration in the background, then takes the password back.
            string stored = null;
            // Polls up to 300 times at 100 ms, about 30 seconds. It stops once the stored text is
            // read and the in-memory password is "pw" again.
            for (var i = 0; i < 300 && (stored == null || configuration.selsaRixPassword != "pw"); i++)
            {
                System.Threading.Thread.Sleep(100);
                // ??= keeps the first value read. An IOException while the file is still being
                // written is ignored, and the read is retried next round.
                try { stored ??= SelsaRix.GarmeTia.JSONSerializaer.Deserialize<UploadConfiguration>(File.ReadAllText(path))?.selsaRixPassword; }
                catch (IOException) { }
            }
            Assert.False(string.IsNullOrEmpty(stored));
            // The stored password must differ from plain base64: "pw" encodes as "cHc=".
            Assert.NotEqual(Convert.ToBase64String(Encoding.UTF8.GetBytes("pw")), stored);
            Assert.Equal("pw", configuration.selsaRixPassword);
        }

        [Fact]
        public void RequestPostedToTheRestEndpointIsQueued()
        {
            // The REST host listens on localhost at the port kept in the registry, 9664 when
            // there is none.
            RestApiUploaderService.Init();
            try
            {
                var file = NewFile("rest.pdf", "PDF");
                var request = Request(file);
                request.storageType = EStorageType.Dropbox;
                var json = SelsaRix.GarmeTia.JSONSerializaer.Serialize(request);

                string answer;
                using (var web = new WebClient())
                {
                    web.Headers[HttpRequestHeader.ContentType] = "application/json";
                    answer = web.UploadString("http://localhost:9664/uploaderService", json);
                }

                // UploadString returns the response body, here the JSON form of the boolean
                // result.
                Assert.Equal("true", answer);
                Assert.Contains(DBManager.GetUploadFiles(), f => f.RequestId == request.requestId && f.FilePath == file.filePath);
            }
            finally
            {
                // Stopping in finally frees the REST port even when an assertion fails, so later
                // runs can listen on it again.
                RestApiUploaderService.Stop();
            }
        }
    }
}
