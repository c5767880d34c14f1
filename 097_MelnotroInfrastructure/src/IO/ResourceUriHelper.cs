using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Melnotro.Infrastructure.IO
{
    /// <summary>
    /// URIs of the resources embedded in assemblies, so that a resource can stand wherever a source
    /// or template is named by URI: <c>altpack://&lt;assembly name&gt;/&lt;manifest resource name&gt;</c>.
    /// <see cref="GetResourceStream"/> opens such a URI, or a file URI.
    /// </summary>
    public static class ResourceUriHelper
    {
        public const string AltPackScheme = "altpack";

        public static Uri CreateAltPackResourceUri(Type typeInAssembly, string resourceName)
        {
            if (typeInAssembly == null)
                throw new ArgumentNullException(nameof(typeInAssembly));
            return CreateAltPackResourceUri(typeInAssembly.Assembly, resourceName);
        }

        public static Uri CreateAltPackResourceUri(Assembly assembly, string resourceName)
        {
            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));
            if (string.IsNullOrEmpty(resourceName))
                throw new ArgumentException("A resource name is required.", nameof(resourceName));
            var builder = new UriBuilder(AltPackScheme, assembly.GetName().Name)
            {
                Path = resourceName
            };
            return builder.Uri;
        }

        /// <summary>
        /// Opens the resource an altpack URI names (the resource name is matched exactly, then
        /// ignoring case), or the file of a file URI.
        /// </summary>
        public static Stream GetResourceStream(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            if (!uri.IsAbsoluteUri)
                throw new ArgumentException($"'{uri}' is not an absolute URI.", nameof(uri));

            if (uri.IsFile)
                return File.OpenRead(uri.LocalPath);

            if (!string.Equals(uri.Scheme, AltPackScheme, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException($"Resources of scheme '{uri.Scheme}' are not supported ({uri}).");

            var assembly = FindAssembly(uri.Host);
            var resourceName = Uri.UnescapeDataString(uri.AbsolutePath.TrimStart('/'));
            var stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
            {
                var match = assembly.GetManifestResourceNames()
                    .FirstOrDefault(n => string.Equals(n, resourceName, StringComparison.OrdinalIgnoreCase));
                if (match != null)
                    stream = assembly.GetManifestResourceStream(match);
            }

            return stream ?? throw new FileNotFoundException(
                $"Assembly '{assembly.GetName().Name}' holds no resource '{resourceName}'.", uri.ToString());
        }

        private static Assembly FindAssembly(string name)
        {
            // The host of a URI is lower-cased; assembly names are compared ignoring case.
            var loaded = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
            return loaded ?? Assembly.Load(new AssemblyName(name));
        }
    }
}
