// Stand-in for the Dropbox.Api.Files types of the Dropbox .NET SDK that part 273 uses: the
// write mode, upload-session cursor and commit, and the upload routes (files/upload,
// files/upload_session/start, append_v2, finish).
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Dropbox.Api.Files
{
    /// <summary>What an upload does when the path exists.</summary>
    public class WriteMode
    {
        internal string Tag { get; }

        private WriteMode(string tag) { Tag = tag; }

        /// <summary>Replace the file that is there.</summary>
        public sealed class Overwrite
        {
            public static readonly WriteMode Instance = new WriteMode("overwrite");
        }
    }

    /// <summary>Where an upload session stands: its id and the bytes sent so far.</summary>
    public class UploadSessionCursor
    {
        public UploadSessionCursor(string sessionId, ulong offset)
        {
            SessionId = sessionId;
            Offset = offset;
        }

        public string SessionId { get; }
        public ulong Offset { get; }

        internal object ToArg() => new { session_id = SessionId, offset = Offset };
    }

    /// <summary>Where the file of a finished session goes.</summary>
    public class CommitInfo
    {
        public CommitInfo(string path, WriteMode mode, bool autorename)
        {
            Path = path;
            Mode = mode;
            Autorename = autorename;
        }

        public string Path { get; }
        public WriteMode Mode { get; }
        public bool Autorename { get; }

        internal object ToArg() => new { path = Path, mode = Mode.Tag, autorename = Autorename };
    }

    public class FileMetadata
    {
        /// <summary>
        /// Only id, name and path_display are read. The SDK's FileMetadata also carries fields such
        /// as Size, Rev and the modified times, which this stub lacks.
        /// </summary>
        internal FileMetadata(JObject json)
        {
            Id = (string)json["id"];
            Name = (string)json["name"];
            PathDisplay = (string)json["path_display"];
        }

        public string Id { get; }
        public string Name { get; }
        public string PathDisplay { get; }
    }

    public class UploadSessionStartResult
    {
        internal UploadSessionStartResult(string sessionId) { SessionId = sessionId; }

        public string SessionId { get; }
    }
}

namespace Dropbox.Api.Files.Routes
{
    public class FilesUserRoutes
    {
        private readonly DropboxClient _client;

        internal FilesUserRoutes(DropboxClient client) { _client = client; }

        public async Task<FileMetadata> UploadAsync(string path, WriteMode mode, bool autorename, DateTime? clientModified, bool mute, Stream body)
        {
            var arg = new JObject { ["path"] = path, ["mode"] = mode.Tag, ["autorename"] = autorename, ["mute"] = mute };
            if (clientModified.HasValue)
                arg["client_modified"] = clientModified.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
            return new FileMetadata(await _client.UploadAsync("files/upload", arg, body).ConfigureAwait(false));
        }

        public async Task<UploadSessionStartResult> UploadSessionStartAsync(bool close, Stream body)
        {
            var json = await _client.UploadAsync("files/upload_session/start", new { close = close }, body).ConfigureAwait(false);
            return new UploadSessionStartResult((string)json["session_id"]);
        }

        public async Task UploadSessionAppendV2Async(UploadSessionCursor cursor, bool close, Stream body)
        {
            await _client.UploadAsync("files/upload_session/append_v2", new { cursor = cursor.ToArg(), close = close }, body).ConfigureAwait(false);
        }

        public async Task<FileMetadata> UploadSessionFinishAsync(UploadSessionCursor cursor, CommitInfo commit, Stream body)
        {
            var json = await _client.UploadAsync("files/upload_session/finish", new { cursor = cursor.ToArg(), commit = commit.ToArg() }, body).ConfigureAwait(false);
            return new FileMetadata(json);
        }
    }
}
