using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using SelsaRix.Serializer.Model;

namespace SelsaRix.Importer.UploaderServiceReference
{
    /// <summary>
    /// Read only. SelsaRix Uploader Web Service API reference
    /// </summary>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "UploaderServiceReference.IUploaderService")]
    public interface IUploaderService
    {

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/SendData", ReplyAction = "http://tempuri.org/IUploaderService/SendDataResponse")]
        void SendData(UploadConfiguration configuration, Dictionary<string, UploadFile[]> uploadFiles, Dictionary<string, List<string>> linkMapping);

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/SendData", ReplyAction = "http://tempuri.org/IUploaderService/SendDataResponse")]
        Task SendDataAsync(UploadConfiguration configuration, Dictionary<string, UploadFile[]> uploadFiles, Dictionary<string, List<string>> linkMapping);

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/UploadFiles", ReplyAction = "http://tempuri.org/IUploaderService/UploadFilesResponse")]
        bool UploadFiles(UploadFilesRequest data);

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/UploadFiles", ReplyAction = "http://tempuri.org/IUploaderService/UploadFilesResponse")]
        Task<bool> UploadFilesAsync(UploadFilesRequest data);

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/GetUploads", ReplyAction = "http://tempuri.org/IUploaderService/GetUploadsResponse")]
        GetUploadsState GetUploads();

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/GetUploads", ReplyAction = "http://tempuri.org/IUploaderService/GetUploadsResponse")]
        Task<GetUploadsState> GetUploadsAsync();

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/ClearUploadsData", ReplyAction = "http://tempuri.org/IUploaderService/ClearUploadsDataResponse")]
        void ClearUploadsData();

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/SetActiveState", ReplyAction = "http://tempuri.org/IUploaderService/SetActiveStateResponse")]
        void SetActiveState(bool state);

        [OperationContractAttribute(Action = "http://tempuri.org/IUploaderService/SetActiveState", ReplyAction = "http://tempuri.org/IUploaderService/SetActiveStateResponse")]
        Task SetActiveStateAsync(bool state);
    }

    /// <summary>
    /// Allowed Upload status list
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "EUploadStatus", Namespace = "http://schemas.datacontract.org/2004/07/SelsaRix.UploaderWcfServiceLibrary")]
    public enum EUploadStatus
    {
        [EnumMember()]
        New = 0,

        [EnumMember()]
        InProgress = 1,

        [EnumMember()]
        Uploaded = 2,

        [EnumMember()]
        Shared = 3,

        [EnumMember()]
        RefUpdated = 4,

        [EnumMember()]
        RefError = 5,

        [EnumMember()]
        UploadError = 6,

        [EnumMember()]
        FileError = 7,

        [EnumMember()]
        AuthorizationError = 8,
    }

    /// <summary>
    /// Cloud storage provider defines
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "EStorageType", Namespace = "http://schemas.datacontract.org/2004/07/SelsaRix.UploaderStorage")]
    public enum EStorageType
    {
        [EnumMember()]
        Undefined = 0,

        [EnumMember()]
        Dropbox = 1,

        [EnumMember()]
        GoogleDrive = 2,
        
        [EnumMember()]
        Onshape = 5,
        
        [EnumMember()]
        OnshapeDemoC = 6,

        [EnumMember()]
        A360 = 10,

        [EnumMember()]
        OneDrive = 15,

        [EnumMember()]
        BoxCom = 20,

        [EnumMember()]
        SelsaRix = 30,

        [EnumMember()]
        ForgeSelsaRix = 40,

        [EnumMember()]
        SelsaRixStorage = 45,
    }
}
