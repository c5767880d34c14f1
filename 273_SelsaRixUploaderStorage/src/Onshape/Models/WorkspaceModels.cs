/*
 * Onshape element and version kinds. Only EElementType maps its members to upper-case wire
 * strings, and neither enum has a converter attribute here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace SelsaRix.UploaderStorage.Onshape.Models
{
    public enum EElementType
    {
        [EnumMember(Value = "PARTSTUDIO")]
        PartStudio,
        [EnumMember(Value = "ASSEMBLY")]
        Assembly,
        [EnumMember(Value = "APPLICATION")]
        Application,
        [EnumMember(Value = "BLOB")]
        Blob
    }

    public enum EVersionType
    {
        Workspace,
        Version,
        Microversion
    }
}
