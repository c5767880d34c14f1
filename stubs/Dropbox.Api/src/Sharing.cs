// Stand-in for the Dropbox.Api.Sharing types of the Dropbox .NET SDK that part 273 uses: the
// shared links of a path (sharing/list_shared_links) and a new public link
// (sharing/create_shared_link_with_settings).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Dropbox.Api.Sharing
{
    /// <summary>Who may open a link; AsPublic is anyone with the link.</summary>
    public class RequestedVisibility
    {
        internal virtual string Tag => null;

        /// <summary>
        /// Gives Public.Instance whatever this instance is. In the SDK, AsPublic returns this
        /// instance as Public, or null for any other visibility.
        /// </summary>
        public RequestedVisibility AsPublic => Public.Instance;

        public sealed class Public : RequestedVisibility
        {
            public static readonly Public Instance = new Public();
            internal override string Tag => "public";
        }
    }

    public class SharedLinkSettings
    {
        public SharedLinkSettings(RequestedVisibility requestedVisibility, string linkPassword, DateTime? expires)
        {
            RequestedVisibility = requestedVisibility;
            LinkPassword = linkPassword;
            Expires = expires;
        }

        public RequestedVisibility RequestedVisibility { get; }
        public string LinkPassword { get; }
        public DateTime? Expires { get; }

        internal JObject ToArg()
        {
            var arg = new JObject();
            if (RequestedVisibility?.Tag != null)
                arg["requested_visibility"] = RequestedVisibility.Tag;
            if (LinkPassword != null)
                arg["link_password"] = LinkPassword;
            if (Expires.HasValue)
                arg["expires"] = Expires.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
            return arg;
        }
    }

    public class SharedLinkMetadata
    {
        /// <summary>
        /// This stub has one concrete class that reads only url and name. The SDK's
        /// SharedLinkMetadata is the base of the file and folder link types, which carry more
        /// fields.
        /// </summary>
        internal SharedLinkMetadata(JToken json)
        {
            Url = (string)json["url"];
            Name = (string)json["name"];
        }

        public string Url { get; }
        public string Name { get; }
    }

    public class ListSharedLinksResult
    {
        internal ListSharedLinksResult(JObject json)
        {
            Links = (json["links"] as JArray ?? new JArray()).Select(l => new SharedLinkMetadata(l)).ToList();
            HasMore = (bool?)json["has_more"] ?? false;
            Cursor = (string)json["cursor"];
        }

        public IList<SharedLinkMetadata> Links { get; }
        public bool HasMore { get; }
        public string Cursor { get; }
    }
}

namespace Dropbox.Api.Sharing.Routes
{
    public class SharingUserRoutes
    {
        private readonly DropboxClient _client;

        internal SharingUserRoutes(DropboxClient client) { _client = client; }

        public async Task<ListSharedLinksResult> ListSharedLinksAsync(string path, string cursor, bool? directOnly)
        {
            var arg = new JObject { ["path"] = path };
            if (cursor != null)
                arg["cursor"] = cursor;
            if (directOnly.HasValue)
                arg["direct_only"] = directOnly.Value;
            return new ListSharedLinksResult(await _client.RpcAsync("sharing/list_shared_links", arg).ConfigureAwait(false));
        }

        public async Task<SharedLinkMetadata> CreateSharedLinkWithSettingsAsync(string path, SharedLinkSettings settings)
        {
            var arg = new JObject { ["path"] = path, ["settings"] = settings.ToArg() };
            return new SharedLinkMetadata(await _client.RpcAsync("sharing/create_shared_link_with_settings", arg).ConfigureAwait(false));
        }
    }
}
