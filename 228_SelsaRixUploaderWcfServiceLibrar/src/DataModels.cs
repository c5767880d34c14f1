/*
 * Declares the data contracts that the uploader service reads and writes. Request shapes cover a
 * single file to upload, the SelsaRix connection and view settings, a backup list of files and a
 * map of links. Result shapes report uploaded data items, the storage status of each file and the
 * overall service state. GetUploadsState combines both result lists with version, counter and
 * connection fields into one reply.
 */
using System;
using SelsaRix.InternalLogger;
using SelsaRix.UploaderStorage;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Serialization;
using SelsaRix.UploaderWcfServiceLibrary.Db;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    #region REST requests
    /// <summary>
    /// One file entry in a request. sourceId and filePath are required, and EmitDefaultValue is
    /// false on them, so serializing an entry with either left null throws instead of writing an
    /// incomplete record.
    /// </summary>
    [DataContract]
    public class UploadFile
    {	
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string sourceId = null;
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string nameId = null;
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string parentId = null;
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string filePath = null;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string fileType = null;

        /// <summary>
        /// EmitDefaultValue is true so that delete is written even when it is false. If a required
        /// member with the value false were omitted, the required check would fail when the data is
        /// read back.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool delete = false;
    }

    /// <summary>
    /// URL, login and password are required members; the other settings may be absent from the
    /// payload.
    /// </summary>
    [DataContract]
    public class UploadConfiguration
    {
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string selsaRixUrl;

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string selsaRixLogin;

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string selsaRixPassword;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string folderPath;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string storageSettings;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string bomType;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string cloudType;

        /// <summary>
        /// Because EmitDefaultValue is false, a false viewsGeneration is left out of the output and
        /// reads back as false when it is absent.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool viewsGeneration;

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string viewColumnFilter;
    }

    [DataContract]
    public class UploaderBackup
    {
        [DataMember]
        public List<UploadFile> files;
    }

    [DataContract]
    public class UploaderLink
    {
        [DataMember]
        public Dictionary<string,List<string>> linkPairs;
    }

    #endregion

    #region WCF results
    public class UploadDataStatus
    {
        [DataMember]
        public string selsaRixUrl;

        [DataMember]
        public string bomType;

        [DataMember]
        public List<UploadDataInfo> data;
    }

    [DataContract]
    public class UploadDataInfo
    {
        [DataMember]
        public string name;
        
        [DataMember]
        public DataType type;
        
        [DataMember]
        public DataStatus state;
        
        [DataMember]
        public string toolTip;

        /// <summary>
        /// dateAdded is a long here, while UploadFileInfo.dateAdded is a DateTime, so values cannot
        /// be copied between the two types as they are.
        /// </summary>
        [DataMember]
        public long dateAdded;

        [DataMember]
        public string id;
    }

    [DataContract]
    public class UploadFileInfo
    {
        [DataMember]
        public EStorageType storage;
        
        [DataMember]
        public string name;
        
        [DataMember]
        public EUploadStatus status;
        
        [DataMember]
        public string comment;
        
        [DataMember]
        public DateTime dateAdded;
    }

    [DataContract]
    public class GetUploadsState
    {
        [DataMember]
        public bool activeStatus;

        [DataMember]
        public string serviceVersion;

        /// <summary>
        /// Both lists start empty rather than null, so a state with no uploads still serializes
        /// empty collections.
        /// </summary>
        [DataMember]
        public List<UploadDataInfo> data = new List<UploadDataInfo>();

        [DataMember]
        public List<UploadFileInfo> files = new List<UploadFileInfo>();

        [DataMember]
        public string selsaRixUrl;

        [DataMember]
        public string bomType;

        /// <summary>
        /// Warnings, errors and fatal messages are counted separately.
        /// </summary>
        [DataMember]
        public int warnMessageCount;

        [DataMember]
        public int errorMessageCount;

        [DataMember]
        public int fatalMessageCount;
    }
    #endregion
}
