// Stand-in for Nancy.NancyModule and Nancy.Request of the Nancy web framework: a module declares
// its routes in its constructor; the host (NancyHost) makes a new module for each request, finds
// the route for the request's method and path and runs it with the request set.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;

namespace Nancy
{
    public abstract class NancyModule
    {
        private readonly Dictionary<string, Func<object, object>> routes =
            new Dictionary<string, Func<object, object>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The request being handled, set by the host before the route runs.</summary>
        public Request Request { get; internal set; }

        /// <summary>Declares the action that answers a POST to <paramref name="path"/>.</summary>
        protected void Post<T>(string path, Func<dynamic, T> action)
        {
            routes[Key("POST", path)] = parameters => action(parameters);
        }

        /// <summary>Runs the route for the method and path; false when the module has none.</summary>
        internal bool TryInvoke(string method, string path, out object result)
        {
            result = null;
            if (!routes.TryGetValue(Key(method, path), out var route))
                return false;
            result = route(new ExpandoObject());
            return true;
        }

        private static string Key(string method, string path)
        {
            return method.ToUpperInvariant() + " /" + (path ?? string.Empty).Trim('/');
        }
    }

    /// <summary>An incoming request: its method, path and body.</summary>
    public class Request
    {
        public Request(string method, string path, Stream body)
        {
            Method = method;
            Path = path;
            Body = body;
        }

        public string Method { get; }

        public string Path { get; }

        public Stream Body { get; }
    }
}
