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
    public class GetExactSdmVersionResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<
            global::Melnotro.PlatformAPIClient.GetExactSdmVersionResult>
    {
        public GetExactSdmVersionResultFactory()
        {
        }

        global::System.Type global::StrawberryShake
            .IOperationResultDataFactory.ResultType => typeof(IGetExactSdmVersionResult);

        public global::Melnotro.PlatformAPIClient.GetExactSdmVersionResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.GetExactSdmVersionResultInfo
                typedDataInfo)
            {
                return new global::Melnotro.PlatformAPIClient.GetExactSdmVersionResult(
                    MapNonNullableIGetExactSdmVersion_SysSdmSystemModelVersionById(
                        typedDataInfo.SysSdmSystemModelVersionById)
                    );
            }

            throw new global::System.ArgumentException(
                "GetExactSdmVersionResultInfo expected.");
        }

        private global::Melnotro.PlatformAPIClient.IGetExactSdmVersion_SysSdmSystemModelVersionById
            MapNonNullableIGetExactSdmVersion_SysSdmSystemModelVersionById(
            global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelVersionData data)
        {
            global::Melnotro.PlatformAPIClient.IGetExactSdmVersion_SysSdmSystemModelVersionById? entity = null;

            if (
                data.__typename.Equals("SysSdmSystemModelVersion", global::System.StringComparison.Ordinal)
                == true)
            {
                var downloadUrl = data.DownloadUrl;
                if (downloadUrl is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                var id = data.Id;
                if (id is null)
                {
                    throw new global::System.ArgumentNullException();
                }
                var name = data.Name;
                var version = data.Version;
                if (!version.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity =
                    new global::Melnotro.PlatformAPIClient.GetExactSdmVersion_SysSdmSystemModelVersionById_SysSdmSystemModelVersion(
                        downloadUrl,
                        id,
                        name,
                        version.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        object? global::StrawberryShake
            .IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        => Create(dataInfo, snapshot);
    }
}
