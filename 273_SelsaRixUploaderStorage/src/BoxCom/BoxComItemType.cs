/*
 * Box item kinds. The string enum converter reads and writes them as their EnumMember texts, for
 * example "upload_session" for UploadSession.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SelsaRix.UploaderStorage.BoxCom
{

    [JsonConverter(typeof(StringEnumConverter))]
    public enum BoxComItemType
    {
        [EnumMember(Value = "file")]
        File,

        [EnumMember(Value = "folder")]
        Folder,

        [EnumMember(Value = "upload_session")]
        UploadSession
    }

}
