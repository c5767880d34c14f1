/*
 * Carries the payload data of one CreateSdmVersion response into the result factory. It reports no
 * entity ids and a Version that is always 0. WithVersion returns a new instance around the same
 * payload without storing the version it is given, so every copy still reports 0.
 */
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable NU1605 // Warning As Error: Detected package downgrade
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Melnotro.PlatformAPIClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class CreateSdmVersionResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public CreateSdmVersionResultInfo(Melnotro.PlatformAPIClient.State.SysSdmCreateSystemModelVersionPayloadData sysSdmCreateSystemModelVersion)
        {
            SysSdmCreateSystemModelVersion = sysSdmCreateSystemModelVersion;
        }

        /// <summary>
        /// Set only by the constructor; the factory reads it to build the typed result.
        /// </summary>
        public Melnotro.PlatformAPIClient.State.SysSdmCreateSystemModelVersionPayloadData SysSdmCreateSystemModelVersion { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version { get; } = 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new CreateSdmVersionResultInfo(SysSdmCreateSystemModelVersion);
        }
    }
}
