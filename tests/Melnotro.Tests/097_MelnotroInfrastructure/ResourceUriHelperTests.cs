/*
 * Checks ResourceUriHelper. A URI made by CreateAltPackResourceUri from an assembly and a manifest
 * resource name opens the same bytes as GetManifestResourceStream, and a missing resource throws
 * FileNotFoundException. A file URI is read from disk, and any other scheme throws
 * NotSupportedException.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Infrastructure.IO;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class ResourceUriHelperTests
    {
        [Fact]
        public void A_resource_uri_opens_the_embedded_resource_it_names()
        {
            // Any assembly with a manifest resource will do; the framework's own assemblies have some.
            var assembly = AppDomain.CurrentDomain.GetAssemblies()
                .First(a => !a.IsDynamic && a.GetManifestResourceNames().Length > 0);
            // Whatever the first resource is, the test only compares bytes, so its content does
            // not matter.
            var name = assembly.GetManifestResourceNames()[0];
            byte[] expected;
            using (var direct = assembly.GetManifestResourceStream(name))
            using (var copy = new MemoryStream())
            {
                direct.CopyTo(copy);
                expected = copy.ToArray();
            }

            var uri = ResourceUriHelper.CreateAltPackResourceUri(assembly, name);

            using (var stream = ResourceUriHelper.GetResourceStream(uri))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Assert.Equal(expected, copy.ToArray());
            }
            // The assembly is real and only the name is missing, so the failure comes from the
            // resource lookup and not from the URI.
            Assert.Throws<FileNotFoundException>(() => ResourceUriHelper.GetResourceStream(
                ResourceUriHelper.CreateAltPackResourceUri(assembly, "No.Such.Resource.xml")));
        }

        [Fact]
        public void File_uris_are_read_from_disk_and_other_schemes_are_refused()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "stackup");
                // new Uri on an absolute path gives a file-scheme URI, which is read from disk.
                using (var reader = new StreamReader(ResourceUriHelper.GetResourceStream(new Uri(path))))
                    Assert.Equal("stackup", reader.ReadToEnd());
            }
            finally
            {
                File.Delete(path);
            }

            // http is not an accepted scheme, so GetResourceStream throws instead of fetching
            // anything.
            Assert.Throws<NotSupportedException>(() => ResourceUriHelper.GetResourceStream(new Uri("http://localhost/a.xml")));
        }
    }
}
