using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace SelsaRix.UploaderStorage.Onshape.Models
{
    /// <summary>
    /// The owner type is written as a string of digits, such as 0, and Undefined is written as the
    /// word null.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OnshapeOwnerType
    {
        [EnumMember(Value = @"0")]
        User,

        [EnumMember(Value = @"1")]
        Company,

        [EnumMember(Value = @"2")]
        Onshape,

        [EnumMember(Value = @"null")]
        Undefined = 100
    }

    /// <summary>
    /// https://onshape-public.github.io/docs/dev_guides/storage/
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OnshapeDocumentFilter
    {
        [EnumMember(Value = "0")]
        MyDocs,

        [EnumMember(Value = "1")]
        Created,

        [EnumMember(Value = "2")]
        Shared,

        [EnumMember(Value = "3")]
        Trash,

        [EnumMember(Value = "4")]
        Public,

        [EnumMember(Value = "5")]
        Recent,

        /// <summary>
        /// Documents based on the Owner. User if ownerType is 0, Company id ownerType is 1, and Onshape if ownerType is 2
        /// </summary>
        [EnumMember(Value = "6")]
        ByOwner,

        /// <summary>
        /// Documents Company. Default is user Company. (ownerType 1)
        /// </summary>
        [EnumMember(Value = "7")]
        ByCompany,

        [EnumMember(Value = "9")]
        ByTeam = 9,

        [EnumMember(Value = "null")]
        Undefined = 100
    }
}
