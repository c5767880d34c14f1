/*
 * Carries one upload job: SelsaRix connection settings, identifiers for the request, the BOM
 * document and the project, the target storage kind, and the files to send.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SelsaRix.UploaderStorage;


namespace SelsaRix.UploaderWcfServiceLibrary
{
    [DataContract]
    public class UploadFilesRequest
    {
        /// <summary>
        /// This resolves to the data contract in this namespace, not to Db.UploadConfiguration,
        /// which is the type IStorageHelper.CreateStorage takes.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public UploadConfiguration configuration = null;

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string requestId = null;

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string bomDocumentId = null;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string bomDocumentType = null;

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string projectName = null;

        /// <summary>
        /// EmitDefaultValue is true, so the enum's default member is still written and this
        /// required field stays present.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public EStorageType storageType;
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public List<UploadFile> files = null;
    }
}
