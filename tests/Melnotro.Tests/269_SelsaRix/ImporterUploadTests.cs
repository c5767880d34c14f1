/*
 * Tests two parts of the importer's upload path. First, GetRequiredRefFiles, reached through a
 * subclass that exposes it, decides from the cloud settings which referenced files of a BOM become
 * UploadFile entries. Second, SelsaRixWebService.UploadFiles posts the request as JSON to a local
 * HttpListener on a free port. The listener's single handler captures the method, path and body
 * and answers "true", and the test checks both the captured text and the returned bool. Each
 * instance works in its own temporary directory, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.Importer;
using SelsaRix.Importer.UploaderServiceReference;
using SelsaRix.Serializer;
using SelsaRix.Serializer.Model;
using Xunit;

namespace Melnotro.Tests.SelsaRixImporter
{
    /// <summary>
    /// Which files of an export the importer hands to the uploader, and the uploader's REST route
    /// on this machine that it falls back to when the named pipe is not there.
    /// </summary>
    public class ImporterUploadTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "hsr2-" + Guid.NewGuid().ToString("N"));

        public ImporterUploadTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private class Context : SerializerContext
        {
            public override string SourceProductVersion => "1";
            public override string SourceProductName => "Melnotro";
        }

        private class TestImporter : SelsaRix.Importer.Importer
        {
            public TestImporter(ConfigurationModel configuration)
                : base(configuration, new Context(), importer => Enumerable.Empty<ICADEntity>()) { }

            /// <summary>
            /// Exposes the protected GetRequiredRefFiles and materialises its result.
            /// </summary>
            public List<UploadFile> Required(IEnumerable<BoMReferences> references) => GetRequiredRefFiles(references).ToList();
        }

        private BoMReferences Reference(string name, CADReferenceDataType type)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, name);
            // The files are written to disk with their name as content. The third constructor
            // argument is true only for the 3D PDF, and it comes back as that file's delete flag.
            return new BoMReferences("parent", "bom", new CADFileReference(path, type, type == CADReferenceDataType.Pdf3Dfile));
        }

        [Fact]
        public void ThumbnailsAlwaysGoAndOtherFilesOnlyAsTheCloudSettingsAsk()
        {
            // The cloud is set, a 3D PDF is asked for and CAD files are not sent.
            var configuration = new ConfigurationModelMelnotro
            {
                CloudType = ECloudType.GoogleDrive,
                CloudConfiguration = "token",
                CloudPDFType = EPDFGenerationType.Pdf3D,
                CloudSendCadFiles = false
            };
            var references = new[]
            {
                Reference("model.step", CADReferenceDataType.ModelFile),
                Reference("drawing.pdf", CADReferenceDataType.Pdf2Dfile),
                Reference("model.pdf", CADReferenceDataType.Pdf3Dfile),
                Reference("thumb.png", CADReferenceDataType.Thumbnail),
                Reference("thumb2.png", CADReferenceDataType.Thumbnail),
            };

            // Of the five references, the model file is left out because CAD files are off and the
            // 2D PDF because the cloud wants 3D. The two thumbnails share parent, BOM and type, so
            // they count as one. That leaves a thumbnail and the 3D PDF.
            var files = new TestImporter(configuration).Required(references);

            // One file per parent, BOM and type, in the order of the type's number.
            Assert.Equal(new[] { "Thumbnail", "3D PDF" }, files.Select(f => f.fileType));
            // The delete flags follow the references: false for the thumbnail and true for the 3D
            // PDF.
            Assert.Equal(new[] { false, true }, files.Select(f => f.delete));
            Assert.All(files, f => Assert.Equal("parent", f.parentId));

            // Without a cloud only the thumbnail remains.
            configuration.CloudType = ECloudType.Undefined;
            Assert.Equal(new[] { "Thumbnail" }, new TestImporter(configuration).Required(references).Select(f => f.fileType));
        }

        private static int FreePort()
        {
            // Binding port 0 lets the system pick a free loopback port, which is read and
            // released. Another process could take it before it is used.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TheRestRouteGetsTheRequestAsJsonAndItsAnswerIsTheResult()
        {
            var port = FreePort();
            var request = new UploadFilesRequest { requestId = "r1", bomDocumentId = "b1", projectName = "Board", storageType = EStorageType.SelsaRix };
            // The address given here is not the one the test listens on; the port passed to
            // UploadFiles chooses where the request goes, as the served request shows.
            var api = new SelsaRixWebService(string.Empty, string.Empty, "http://localhost:1");
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://localhost:{port}/");
                listener.Start();
                // Serves exactly one request on a worker thread. It reads the whole body, answers
                // "true", and returns the method, path and body joined by spaces.
                var served = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                        body = reader.ReadToEnd();
                    var answer = System.Text.Encoding.UTF8.GetBytes("true");
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                    return context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + body;
                });

                // The answer body "true" makes UploadFiles return true.
                Assert.True(api.UploadFiles(request, port.ToString()));
                // Result waits for the handler, so the request has been fully read before it is
                // checked.
                var received = served.Result;
                Assert.StartsWith("POST /uploaderService ", received);
                // The enum goes as a number or, once 273 has set its process-wide JSON defaults, as text.
                var sent = Newtonsoft.Json.Linq.JObject.Parse(received.Substring("POST /uploaderService ".Length));
                Assert.Equal("r1", (string)sent["requestId"]);
                // ToObject accepts the enum either as a number or as its name, so this check holds
                // whichever form the JSON settings produced.
                Assert.Equal(EStorageType.SelsaRix, sent["storageType"].ToObject<EStorageType>());
            }

            // Nothing listening: the route counts as failed.
            Assert.False(api.UploadFiles(request, FreePort().ToString()));
        }
    }
}
