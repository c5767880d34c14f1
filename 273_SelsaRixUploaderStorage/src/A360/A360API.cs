/*
 * Wraps the Autodesk data management REST endpoints used for uploading: listing hubs, projects and
 * folder contents, creating folders, reserving storage, uploading bytes and creating item
 * versions. Every call starts from InitRequest, which sets the JSON format and the Accept and
 * Authorization headers. All calls except UploadFile end in the ExecuteRequest override, which
 * reads the JSON:API envelope and returns only its data member. The create methods build an
 * A360ApiResponce envelope in memory, serialize it while dropping null properties, and post it as
 * a raw body. An upload runs in order: CreateFileStorage makes an objects resource in a folder,
 * UploadFile PUTs the bytes to the object named by that id, and CreateNewFileVersion or
 * UpdateFileVersion links the same id to a new or existing item.
 */
using Newtonsoft.Json;
using SelsaRix.InternalLogger;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SelsaRix.UploaderStorage.A360
{
    /// <summary>
    /// Autodesk Forge API SDK Wrapper:
    /// https://forge.autodesk.com/en/docs/data/v2/reference/http/
    /// </summary>
    class A360API : BaseAPI
    {
        #region Constants
        /// <summary>
        /// The relative endpoint paths below go to InitRequest. The base URL reaches the base class
        /// only through the constructor.
        /// </summary>
        private const string BASE_URL = @"https://developer.api.autodesk.com";
        private const string HUBS_ENDPOINT = @"/project/v1/hubs";
        /// <summary>
        /// Each method fills the placeholders in braces with StringBuilder.Replace as literal text,
        /// not as RestSharp URL segments. A null value removes the placeholder, so a null hubId
        /// gives /project/v1/hubs//projects.
        /// </summary>
        private const string PROJECTS_ENDPOINT = @"/project/v1/hubs/{hubId}/projects";
        private const string FOLDERS_ENDPOINT = @"/data/v1/projects/{projectId}/folders";
        private const string FOLDERS_CONTENT_ENDPOINT = @"/data/v1/projects/{projectId}/folders/{folderId}/contents";
        private const string STORAGE_ENDPOINT = @"/data/v1/projects/{projectId}/storage";
        private const string ITEMS_ENDPOINT = @"/data/v1/projects/{projectId}/items";
        private const string VERIONS_ENDPOINT = @"/data/v1/projects/{projectId}/versions";
        /// <summary>
        /// UploadFile fills this from the two parts its regex extracts from a storage id.
        /// </summary>
        private const string BUCKET_ENDPOINT = @"/oss/v2/buckets/{bucketKey}/objects/{objectName}";
        #endregion




        public A360API(string token) : base(BASE_URL, token)
        {
        }

        protected override RestRequest InitRequest(string url, Method method = Method.GET)
        {
            RestRequest request = new RestRequest(url, method);
            // This only sets the request format. The create methods serialize their JSON bodies
            // themselves with JsonConvert and attach them as raw body parameters.
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Accept", "application/json");
            // The header value is Token exactly as held, with no scheme prefix added here, so it
            // must already be a complete Authorization value.
            request.AddHeader("Authorization", Token);

            return request;
        }

        protected override T ExecuteRequest<T>(RestRequest request)
        {
            // Every typed response is read as the JSON:API envelope and only its data member is
            // returned. Links, included resources, meta and the errors list are dropped here, so
            // GetHubs, for example, gets only the List<A360Hub> in data.
            return base.ExecuteRequest<A360ApiResponce<T>>(request).Data;
        }

        /// <summary>
        /// Get Hubs
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/hubs-GET/
        /// </summary>
        public List<A360Hub> GetHubs(string extensionType = null)
        {
            RestRequest request = this.InitRequest(HUBS_ENDPOINT, Method.GET);

            // filter[extension.type]=hubs:autodesk.core:Hub
            // filter[extension.type]=hubs:autodesk.a360:PersonalHub
            if (extensionType != null)
            {
                // The filter is only added when a value is given, so a null extensionType sends no
                // filter at all. A360ExtensionType holds matching values.
                request.AddQueryParameter("filter[extension.type]", extensionType);
            }

            return this.ExecuteRequest<List<A360Hub>>(request);
        }


        /// <summary>
        /// Get projects
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/hubs-hub_id-projects-GET/
        /// </summary>
        public List<A360Project> GetProjects(string hubId, string projectName = null)
        {
            StringBuilder endpointBuilder = new StringBuilder(PROJECTS_ENDPOINT).Replace("{hubId}", hubId);
            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.GET);

            // filter[attributes.name]=aa
            if (projectName != null)
            {
                // The project name is matched by the server-side filter and is left out when null.
                request.AddQueryParameter("filter[attributes.name]", projectName);
            }

            return this.ExecuteRequest<List<A360Project>>(request);
        }


        /// <summary>
        /// Get contents of a folder
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/projects-project_id-folders-folder_id-contents-GET/
        /// </summary>
        public List<A360Item> GetContent(string projectId, string folderId, string extensionType = null, string name = null)
        {
            // Both ids are substituted verbatim, so a null folderId leaves an empty path segment,
            // as in /folders//contents.
            StringBuilder endpointBuilder = new StringBuilder(FOLDERS_CONTENT_ENDPOINT).Replace("{projectId}", projectId).Replace("{folderId}", folderId);
            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.GET);

            if (extensionType != null)
            {
                // The two filters are independent and can be sent together, for example a file
                // type and a display name to look for one file in the folder.
                request.AddQueryParameter("filter[extension.type]", extensionType);
            }

            // filter[attributes.displayName]=a360.obj
            if (name != null)
            {
                request.AddQueryParameter("filter[attributes.displayName]", name);
            }

            return this.ExecuteRequest<List<A360Item>>(request);
        }


        /// <summary>
        /// Create new Folder
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/projects-project_id-folders-POST/
        /// </summary>
        public A360Item CreateNewFolder(string projectId, string parentId, string name)
        {
            // A folder is created through the project's folders collection, and its parent is
            // given in the body, not in the path.
            StringBuilder endpointBuilder = new StringBuilder(FOLDERS_ENDPOINT).Replace("{projectId}", projectId);

            // Prepare data
            A360ApiResponce<A360Item> reqBody = new A360ApiResponce<A360Item>()
            {
                Jsonapi = new A360Jsonapi()
                {
                    Version = "1.0"
                },
                Data = new A360Item()
            };
            // Data is filled in place through this alias. Members left unset stay null, and the
            // serializer below omits them.
            A360Item data = reqBody.Data;
            data.Type = "folders";
            data.Attributes = new A360ItemAttributes()
            {
                Name = name
            };
            data.Attributes.Extension = new A360Extension()
            {
                Type = "folders:autodesk.core:Folder",
                Version = "1.0"
            };
            data.Relationships = new A360ItemRelationships();
            data.Relationships.Parent = new A360Relationship();
            // The new folder is placed under parentId through relationships.parent, which is a
            // reference of type folders.
            data.Relationships.Parent.Data = new A360RelationshipData()
            {
                Type = "folders",
                Id = parentId
            };

            // Prepare request body
            string jsonBody = JsonConvert.SerializeObject(reqBody, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.POST);
            // For a RequestBody parameter RestSharp uses the Name as the content type, so the JSON
            // goes out as application/vnd.api+json, not the application/json implied by
            // RequestFormat.
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody) { Type = ParameterType.RequestBody, Value = jsonBody, Name = "application/vnd.api+json" });

            return this.ExecuteRequest<A360Item>(request);
        }


        /// <summary>
        /// Create File Storage
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/projects-project_id-storage-POST/
        /// </summary>
        public A360Item CreateFileStorage(string projectId, string folderId, string fileName)
        {
            StringBuilder endpointBuilder = new StringBuilder(STORAGE_ENDPOINT).Replace("{projectId}", projectId);

            // Prepare data
            A360ApiResponce<A360Item> reqBody = new A360ApiResponce<A360Item>()
            {
                Jsonapi = new A360Jsonapi()
                {
                    Version = "1.0"
                },
                Data = new A360Item()
            };
            A360Item data = reqBody.Data;
            // An objects resource reserves storage. Unlike a folder, it links to its folder
            // through relationships.target and carries no extension.
            data.Type = "objects";
            data.Attributes = new A360ItemAttributes()
            {
                Name = fileName
            };
            data.Relationships = new A360ItemRelationships();
            data.Relationships.Target = new A360Relationship();
            data.Relationships.Target.Data = new A360RelationshipData()
            {
                Type = "folders",
                Id = folderId
            };

            // Prepare request body
            string jsonBody = JsonConvert.SerializeObject(reqBody, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.POST);
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody) { Type = ParameterType.RequestBody, Value = jsonBody, Name = "application/vnd.api+json" });

            // The returned objects resource has the same type that the version methods reference
            // through storageId.
            return this.ExecuteRequest<A360Item>(request);
        }


        /// <summary>
        /// Upload File
        /// https://forge.autodesk.com/en/docs/data/v2/developers_guide/uploading_data/#setting-up-the-storage-location
        /// </summary>
        public string UploadFile(string storageId, byte[] content)
        {
            // urn:adsk.objects:os.object:wip.dm.prod/477e9eb4-4ecd-47ad-89f3-14fa089adf60.ipt
            // :([\w.]*)\/([\w-.]*)$
            Regex regex = new Regex(@":([\w.]*)\/([\w-.]*)$", RegexOptions.IgnoreCase);
            // The id is split after its last colon and around the following slash. If the id ends
            // in ":my.bucket/part-1.ipt", group 1 is "my.bucket" and group 2 is "part-1.ipt".
            MatchCollection matches = regex.Matches(storageId);
            // An id whose tail has any other character, such as a space or a second slash in the
            // object name, does not match. It is logged and raised as APIException before any
            // request is sent.
            if (matches.Count == 0)
            {
                Log.Error("A360API.UploadFile() Incorrect strorageId:'{0}'", storageId);
                throw new APIException("Incorrect strorageId: '{0}'", storageId);
            }
            // Only the first match is read; because of the end anchor there can be at most one.
            // Either group may be empty: "urn::/x" gives an empty bucketKey and the path
            // /oss/v2/buckets//objects/x.
            string bucketKey = matches[0].Groups[1].Value;
            string objectName = matches[0].Groups[2].Value;

            StringBuilder endpointBuilder = new StringBuilder(BUCKET_ENDPOINT)
                .Replace("{bucketKey}", bucketKey)
                .Replace("{objectName}", objectName);

            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.PUT);
            // The bytes form the raw body, and as with the JSON bodies above, the parameter name
            // serves as the content type.
            request.AddParameter("application/octet-stream", content, ParameterType.RequestBody);

            // This calls the base class's non-generic ExecuteRequest, so the reply is not read as
            // a JSON:API envelope.
            return this.ExecuteRequest(request);
        }


        /// <summary>
        /// Create New File Version
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/projects-project_id-items-POST/
        /// </summary>
        public A360Item CreateNewFileVersion(string storageId, string projectId, string folderId, string fileName)
        {
            StringBuilder endpointBuilder = new StringBuilder(ITEMS_ENDPOINT).Replace("{projectId}", projectId);

            // Prepare data
            A360ApiResponce<A360Item> reqBody = new A360ApiResponce<A360Item>()
            {
                Jsonapi = new A360Jsonapi()
                {
                    Version = "1.0"
                },
                Data = new A360Item()
            };
            A360Item data = reqBody.Data;
            // This creates an items resource in folderId, whose first version is described in the
            // included section.
            data.Type = "items";
            data.Attributes = new A360ItemAttributes()
            {
                Name = fileName,
                DisplayName = fileName
            };
            data.Attributes.Extension = new A360Extension()
            {
                Type = "items:autodesk.core:File",
                Version = "1.0"
            };
            data.Relationships = new A360ItemRelationships();
            data.Relationships.Parent = new A360Relationship();
            data.Relationships.Parent.Data = new A360RelationshipData()
            {
                Type = "folders",
                Id = folderId
            };
            // The tip refers to the included version by the local id "1". This id and the one
            // given to the included entry below must stay equal for the two to be linked.
            data.Relationships.Tip = new A360Relationship();
            data.Relationships.Tip.Data = new A360RelationshipData()
            {
                Type = "versions",
                Id = "1"
            };
            // Included
            reqBody.Included = new List<A360Item>();
            // The included entry is the first version itself, and it carries the link to the
            // uploaded storage object.
            reqBody.Included.Add(new A360Item()
            {
                Type = "versions",
                Id = "1"
            });
            A360Item included = reqBody.Included[0];
            included.Attributes = new A360ItemAttributes()
            {
                Name = fileName
            };
            included.Attributes.Extension = new A360Extension()
            {
                Type = "versions:autodesk.core:File",
                Version = "1.0"
            };
            included.Relationships = new A360ItemRelationships();
            included.Relationships.Storage = new A360Relationship();
            // The version is pointed at the uploaded bytes through the storage id passed in, the
            // same id used with UploadFile.
            included.Relationships.Storage.Data = new A360RelationshipData()
            {
                Type = "objects",
                Id = storageId
            };

            // Prepare request body
            string jsonBody = JsonConvert.SerializeObject(reqBody, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.POST);
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody) { Type = ParameterType.RequestBody, Value = jsonBody, Name = "application/vnd.api+json" });

            return this.ExecuteRequest<A360Item>(request);
        }


        /// <summary>
        /// UpdateFile Version
        /// https://forge.autodesk.com/en/docs/data/v2/reference/http/projects-project_id-versions-POST/
        /// </summary>
        public A360Item UpdateFileVersion(string storageId, string projectId, string itemId, string fileName)
        {
            // This adds a version to an existing item instead of creating an item, so it takes the
            // item's id in place of a folder id.
            StringBuilder endpointBuilder = new StringBuilder(VERIONS_ENDPOINT).Replace("{projectId}", projectId);

            // Prepare data
            A360ApiResponce<A360Item> reqBody = new A360ApiResponce<A360Item>()
            {
                Jsonapi = new A360Jsonapi()
                {
                    Version = "1.0"
                },
                Data = new A360Item()
            };
            A360Item data = reqBody.Data;
            data.Type = "versions";
            data.Attributes = new A360ItemAttributes()
            {
                Name = fileName
            };
            data.Attributes.Extension = new A360Extension()
            {
                Type = "versions:autodesk.core:File",
                Version = "1.0"
            };
            data.Relationships = new A360ItemRelationships();
            // The version attaches to itemId through relationships.item, so no parent folder and
            // no included section are sent.
            data.Relationships.Item = new A360Relationship();
            data.Relationships.Item.Data = new A360RelationshipData()
            {
                Type = "items",
                Id = itemId
            };
            data.Relationships.Storage = new A360Relationship();
            data.Relationships.Storage.Data = new A360RelationshipData()
            {
                Type = "objects",
                Id = storageId
            };

            // Prepare request body
            string jsonBody = JsonConvert.SerializeObject(reqBody, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            RestRequest request = this.InitRequest(endpointBuilder.ToString(), Method.POST);
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody) { Type = ParameterType.RequestBody, Value = jsonBody, Name = "application/vnd.api+json" });

            // The new versions resource is returned from the envelope's data.
            return this.ExecuteRequest<A360Item>(request);
        }
    }
}
