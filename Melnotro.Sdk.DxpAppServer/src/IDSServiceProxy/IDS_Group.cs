using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.IDSServiceProxy
{
    /// <summary>A group of the identity service, as its name/value parameters (GroupId, Name ...).</summary>
    public class IDS_Group : List<IDSAssetParameter>
    {
    }

    /// <summary>One name/value parameter of an identity service asset (a group).</summary>
    public class IDSAssetParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>The groups an identity service query gives.</summary>
    public class IDSAssets : List<IDS_Group>
    {
    }
}
