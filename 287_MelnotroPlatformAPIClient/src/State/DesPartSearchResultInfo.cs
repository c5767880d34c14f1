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
    public class DesPartSearchResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public DesPartSearchResultInfo(
            global::Melnotro.PlatformAPIClient.State.DesPartSearchConnectionData? desPartSearch)
        {
            DesPartSearch = desPartSearch;
        }

        public global::Melnotro.PlatformAPIClient.State.DesPartSearchConnectionData? DesPartSearch { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Melnotro.PlatformAPIClient.State.DesPartSearchResultInfo(DesPartSearch);
        }
    }
}
