/*
 * Google Drive response kinds and MIME types, with each member mapped to its wire string by
 * EnumMember. Neither enum has a JsonConverter attribute, so Json.NET uses these strings only when
 * a StringEnumConverter is configured in the serializer settings. Otherwise the members are
 * written as their numeric positions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SelsaRix.UploaderStorage.GoogleDrive
{
    /// <summary>
    /// Kind of response
    /// </summary>
    public enum EGoogleKind
    {
        /// <summary>
        /// The kind string tells a file list response apart from a single file, user or permission
        /// object.
        /// </summary>
        [EnumMember(Value = "drive#fileList")]
        FileList,

        [EnumMember(Value = "drive#file")]
        File,

        [EnumMember(Value = "drive#user")]
        User,

        [EnumMember(Value = "drive#permission")]
        Permission
    }

    /// <summary>
    /// https://developers.google.com/drive/api/v3/mime-types
    /// </summary>
    public enum EGoogleMimeType
    {
        /// <summary>
        /// Members have no explicit numbers, so inserting one in the middle shifts the numeric
        /// value of every member after it whenever they are serialized as numbers.
        /// </summary>
        [EnumMember(Value = "application/vnd.google-apps.document")]
        GoogleDocs,

        [EnumMember(Value = "application/vnd.google-apps.drawing")]
        GoogleDrawing,

        [EnumMember(Value = "application/vnd.google-apps.file")]
        GoogleDriveFile,

        /// <summary>
        /// Drive marks folders with this MIME type, so this is the value to compare when separating
        /// folders from files.
        /// </summary>
        [EnumMember(Value = "application/vnd.google-apps.folder")]
        GoogleDriveFolder,

        [EnumMember(Value = "application/vnd.google-apps.form")]
        GoogleForms,

        [EnumMember(Value = "application/vnd.google-apps.fusiontable")]
        GoogleFusionTables,

        [EnumMember(Value = "application/vnd.google-apps.map")]
        GoogleMyMaps,

        [EnumMember(Value = "application/vnd.google-apps.presentation")]
        GoogleSlides,

        [EnumMember(Value = "application/vnd.google-apps.script")]
        GoogleAppsScripts,

        [EnumMember(Value = "application/vnd.google-apps.site")]
        GoogleSites,

        [EnumMember(Value = "application/vnd.google-apps.spreadsheet")]
        GoogleSheets,

        [EnumMember(Value = "application/vnd.google-apps.photo")]
        Photo,

        [EnumMember(Value = "application/vnd.google-apps.video")]
        Video,

        [EnumMember(Value = "application/vnd.google-apps.audio")]
        Audio,

        [EnumMember(Value = "application/vnd.google-apps.unknown")]
        Unknown,

        [EnumMember(Value = "application/vnd.google-apps.drive-sdk")]
        SdkShortcut
    }
}
