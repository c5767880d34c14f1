using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.State;

namespace Melnotro.PlatformAPIClient.State
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class GetExactSdmVersionResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetExactSdmVersionResultInfo(
            global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelVersionData
                sysSdmSystemModelVersionById)
        {
            SysSdmSystemModelVersionById = sysSdmSystemModelVersionById;
        }

        public global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelVersionData
            SysSdmSystemModelVersionById { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Melnotro.PlatformAPIClient.State.GetExactSdmVersionResultInfo(
                SysSdmSystemModelVersionById);
        }
    }
}
