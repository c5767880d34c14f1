/*
 * Turns the raw data of a CreateSdmVersion response into the typed result objects that callers
 * read. Create accepts only a CreateSdmVersionResultInfo and maps its payload, and the payload
 * mapper in turn maps the nested system model version. Each mapper picks the concrete type by an
 * ordinal comparison of the __typename string and throws NotSupportedException for any other
 * value. The entity store snapshot is accepted but not read, because the result is built entirely
 * from the info object.
 */
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable NU1605 // Warning As Error: Detected package downgrade
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Melnotro.PlatformAPIClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class CreateSdmVersionResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.CreateSdmVersionResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Holds no state, so one instance can serve any number of Create calls.
        /// </summary>
        public CreateSdmVersionResultFactory()
        {
        }

        /// <inheritdoc />
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ICreateSdmVersionResult);

        public global::Melnotro.PlatformAPIClient.CreateSdmVersionResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo, 
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // Any other IOperationResultDataInfo type, and null as well, fails the pattern match
            // and leads to the ArgumentException below.
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.CreateSdmVersionResultInfo info)
            {
                return new global::Melnotro.PlatformAPIClient.CreateSdmVersionResult(
                    MapNonNullableICreateSdmVersion_SysSdmCreateSystemModelVersion(info.SysSdmCreateSystemModelVersion)
                );
            }
            throw new global::System.ArgumentException("CreateSdmVersionResultInfo expected.");
        }

        /// <summary>
        /// The payload is treated as required: there is no null check, and only the exact typename
        /// SysSdmCreateSystemModelVersionPayload is accepted.
        /// </summary>
        private global::Melnotro.PlatformAPIClient.ICreateSdmVersion_SysSdmCreateSystemModelVersion MapNonNullableICreateSdmVersion_SysSdmCreateSystemModelVersion(
            global::Melnotro.PlatformAPIClient.State.SysSdmCreateSystemModelVersionPayloadData data
        )
        {
            global::Melnotro.PlatformAPIClient.ICreateSdmVersion_SysSdmCreateSystemModelVersion renewType;
            // The ordinal comparison is case-sensitive, so a typename that differs only in case is
            // rejected.
            if (data.__typename.Equals("SysSdmCreateSystemModelVersionPayload", global::System.StringComparison.Ordinal))
            {
                renewType = new global::Melnotro.PlatformAPIClient.CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmCreateSystemModelVersionPayload(
                    MapICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion(
                        data.SysSdmSystemModelVersion
                    )
                );
            }

            else 
            {
                throw new global::System.NotSupportedException();
            }

            return renewType;
        }

        private global::Melnotro.PlatformAPIClient.ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion? MapICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion(
            global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelVersionData? data
        )
        {
            // Unlike the payload, the version object is optional: null data yields a null system
            // model version on the payload instead of an exception.
            if (data is null)
            {
                return null;
            }

            global::Melnotro.PlatformAPIClient.ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion renewType;
            if (data?.__typename.Equals("SysSdmSystemModelVersion", global::System.StringComparison.Ordinal) == true)
            {
                var downloadUrl = data.DownloadUrl;

                // downloadUrl, id and version must be present, and each missing one raises an
                // ArgumentNullException with no parameter name; name and SchemaVersion are passed
                // on without any null check.
                if(downloadUrl is null) {
                    throw new global::System.ArgumentNullException();
                }
                
                var id = data.Id;

                if(id is null) {
                    throw new global::System.ArgumentNullException();
                }

                var name = data.Name;

                var version = data.Version;

                if(version is null) {
                    throw new global::System.ArgumentNullException();
                }

                // version was checked for null above, so GetValueOrDefault here returns the
                // received value, never a default.
                renewType = new global::Melnotro.PlatformAPIClient.CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion(
                    downloadUrl,
                    id,
                    name,
                    version.GetValueOrDefault(),
                    data.SchemaVersion
                );
            }

            else 
            {
                throw new global::System.NotSupportedException();
            }

            return renewType;
        }

        /// <summary>
        /// The non-generic interface form forwards to the typed Create, so both entry points apply
        /// the same checks and mapping.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
