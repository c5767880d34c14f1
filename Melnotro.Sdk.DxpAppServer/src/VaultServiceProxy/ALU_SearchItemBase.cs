using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// An object the vault's search found: its parameters written "Name=Value" and when it was made.
    /// </summary>
    [XmlInclude(typeof(ALU_SearchItem))]
    public class ALU_SearchItemBase : ALU_Object
    {
        public List<string> Parameters { get; set; } = new List<string>();

    }

    /// <summary>A found object with its parameters typed.</summary>
    public class ALU_SearchItem : ALU_SearchItemBase
    {
        public List<ALU_SearchItemParameter> TypedParameters { get; set; } = new List<ALU_SearchItemParameter>();
    }

    public class ALU_SearchItemParameter
    {
        public string ParamName { get; set; }

        public string ParamValue { get; set; }

        public string ParamType { get; set; }
    }
}
