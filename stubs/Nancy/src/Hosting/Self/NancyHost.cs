// Stand-in for Nancy.Hosting.Self.NancyHost of the Nancy self host: listens on the given base
// URIs with HttpListener; each request goes to a new instance of the first NancyModule of the
// loaded assemblies that has a route for its method and path, and the route's result is written
// back as JSON (404 when no module has the route, 500 when the route throws).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace Nancy.Hosting.Self
{
    public class NancyHost : IDisposable
    {
        private readonly Uri[] baseUris;
        private HttpListener listener;

        public NancyHost(params Uri[] baseUris)
        {
            this.baseUris = baseUris;
        }

        public void Start()
        {
            listener = new HttpListener();
            foreach (var uri in baseUris)
            {
                var prefix = uri.ToString();
                listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            }
            listener.Start();
            Task.Run(() => Listen(listener));
        }

        public void Stop()
        {
            var l = listener;
            listener = null;
            if (l != null && l.IsListening)
                l.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        private void Listen(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var method = context.Request.HttpMethod;
                var path = RelativePath(context.Request.Url);
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                body.Position = 0;

                foreach (var moduleType in ModuleTypes())
                {
                    var module = (NancyModule)Activator.CreateInstance(moduleType);
                    module.Request = new Request(method, path, body);
                    object result;
                    try
                    {
                        if (!module.TryInvoke(method, path, out result))
                            continue;
                    }
                    catch (Exception)
                    {
                        response.StatusCode = 500;
                        return;
                    }
                    var bytes = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(result));
                    response.StatusCode = 200;
                    response.ContentType = "application/json; charset=utf-8";
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                    return;
                }
                response.StatusCode = 404;
            }
            finally
            {
                response.Close();
            }
        }

        /// <summary>The request path below the base URI it came in on.</summary>
        private string RelativePath(Uri url)
        {
            var path = url.AbsolutePath;
            foreach (var uri in baseUris)
            {
                var basePath = uri.AbsolutePath.TrimEnd('/');
                if (basePath.Length > 0 && path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    return path.Substring(basePath.Length);
            }
            return path;
        }

        private static IEnumerable<Type> ModuleTypes()
        {
            // Only assemblies built against Nancy can hold a module; looking at the types of the
            // others could load libraries that are not there (WPF under Mono).
            var nancy = typeof(NancyModule).Assembly.GetName().Name;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == nancy)))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (!type.IsAbstract && typeof(NancyModule).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                        yield return type;
                }
            }
        }
    }
}
