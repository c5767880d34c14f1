using System;

namespace Melnotro.Sdk.DxpAppServer.Projects
{
    /// <summary>
    /// One access-control entry of a project: the trustee (its kind and GUID), the kind of object
    /// it is granted on and the rights granted (AccessRights' values).
    /// </summary>
    public class ACLObject
    {
        public string ObjectGUID { get; set; }

        public int TrusteeType { get; set; }

        public string TrusteeGUID { get; set; }

        public string ObjectType { get; set; }

        public int AccessRights { get; set; }

        public DateTime LastModifiedAt { get; set; }
    }
}
