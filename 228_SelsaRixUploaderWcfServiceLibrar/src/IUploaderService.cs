/*
 * WCF service contract listing the operations clients can call on the uploader service.
 * UploadConfiguration and UploadFile are passed as parameters, so changes to those classes or to
 * these signatures change the contract that clients depend on.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SelsaRix.UploaderWcfServiceLibrary.Db;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    [ServiceContract()]
    public interface IUploaderService
    {
        [OperationContract()]
        void SendData(UploadConfiguration configuration, Dictionary<string, UploadFile[]> uploadFiles,
            Dictionary<string, List<string>> linkMapping);

        [OperationContract()]
        bool UploadFiles(UploadFilesRequest data);

        [OperationContract()]
        GetUploadsState GetUploads();

        [OperationContract()]
        void ClearUploadsData();

        [OperationContract]
        void SetActiveState(bool state);
    }
}
