namespace Melnotro.Services.Bom.Client.AD
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IBomAdClient
    {
        System.Threading.Tasks.Task<BomPropertiesDto> ADGetBomPropertiesAsync(string bomGuid);
        System.Threading.Tasks.Task<BomPropertiesDto> ADGetBomPropertiesAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<BomDetailsDto> ADGetBomRevisionPropertiesAsync(string bomGuid, string bomRevisionGuid);
        System.Threading.Tasks.Task<BomDetailsDto> ADGetBomRevisionPropertiesAsync(string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<BomHealthDto> ADGetBomHealthAsync(string bomGuid);
        System.Threading.Tasks.Task<BomHealthDto> ADGetBomHealthAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<BomHealthDto> ADGetBomRevisionHealthAsync(string bomGuid, string bomRevisionGuid);
        System.Threading.Tasks.Task<BomHealthDto> ADGetBomRevisionHealthAsync(string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task ADGetBasicHealthCheckAsync();
        System.Threading.Tasks.Task ADGetBasicHealthCheckAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<FileResponse> ADExportSystemBomAsync(string bomGuid);
        System.Threading.Tasks.Task<FileResponse> ADExportSystemBomAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<FileResponse> ADExportSystemBomRevisionAsync(string bomGuid, string bomRevisionGuid);
        System.Threading.Tasks.Task<FileResponse> ADExportSystemBomRevisionAsync(string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<BomDto> ADOnUploadAsync(FileParameter bomFile, string name, string description, string parentFolder, string designSourceData_DesignId, string designSourceData_VariantName, string designSourceData_AssemblyRevisionId, string designSourceData_SourceRevisionId);
        System.Threading.Tasks.Task<BomDto> ADOnUploadAsync(FileParameter bomFile, string name, string description, string parentFolder, string designSourceData_DesignId, string designSourceData_VariantName, string designSourceData_AssemblyRevisionId, string designSourceData_SourceRevisionId, System.Threading.CancellationToken cancellationToken);
    }
}
