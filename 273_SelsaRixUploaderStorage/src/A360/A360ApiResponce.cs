using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SelsaRix.UploaderStorage.A360
{
    /// <summary>
    /// JSON API envelope, shared by request bodies built in A360API and by every response it reads.
    /// </summary>
    public class A360ApiResponce<T>
    {
        /// <summary>
        /// JSON API
        /// An object describing the server's implementation
        /// </summary>
        [JsonProperty(PropertyName = "jsonapi")]
        public A360Jsonapi Jsonapi { get; set; }


        /// <summary>
        /// A link object containing links related to the document as a whole
        /// </summary>
        [JsonProperty(PropertyName = "links")]
        public A360Links Links { get; set; }


        /// <summary>
        /// The API result
        /// A result item. Resource Objects can be nested within a data object using the following standard attributes:
        /// • id: (required) unique identifier
        /// • type: (required) a string identifying different resources. Type and ID with following criteria:
        ///     o The values of the type and id members must be strings.
        ///     o The type of a resource may be singular or plural, but must be consistent throughout an API.
        ///     o Type and ID combine to form an absolute URL to the resource.
        /// • attributes: (optional) a JSON object representing some of the resource’s data
        /// • links: (optional) a JSON object representing references to other resources
        /// • relationships: (optional) a JSON object describing relationships between the resource and other Resource Objects
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public T Data { get; set; }

        /// <summary>
        /// An array of resource objects that are related to the primary data and/or each other ("included resources")
        /// </summary>
        [JsonProperty(PropertyName = "included")]
        public List<A360Item> Included { get; set; }

        /// <summary>
        /// Non-standard metadata
        /// </summary>
        [JsonProperty(PropertyName = "meta")]
        public object Meta { get; set; }


        /// <summary>
        /// Errors
        /// </summary>
        [JsonProperty(PropertyName = "errors")]
        public List<A360Error> Errors { get; set; }

    }


    /// <summary>
    /// Attributes shared by hubs, projects and items; name is the resource name.
    /// </summary>
    public class A360Attributes
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "extension")]
        public A360Extension Extension { get; set; }
    }


    /// <summary>
    /// Type holds one of the A360ExtensionType strings and, together with Version, tells the
    /// service which schema applies.
    /// </summary>
    public class A360Extension
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "schema")]
        public A360Link Schema { get; set; }

        [JsonProperty(PropertyName = "data")]
        public object Data { get; set; }
    }

    /// <summary>
    /// Base of every resource: type plus id identify it, and both are always strings.
    /// </summary>
    public class A360Object
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "links")]
        public A360Links Links { get; set; }
    }


    /// <summary>
    /// One error entry of the envelope; status and code are kept as strings as received.
    /// </summary>
    public class A360Error
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "detail")]
        public string Detail { get; set; }
    }


    /// <summary>
    /// A folder, item, version or storage object, depending on Type.
    /// </summary>
    public class A360Item : A360Object
    {
        [JsonProperty(PropertyName = "attributes")]
        public A360ItemAttributes Attributes { get; set; }

        [JsonProperty(PropertyName = "relationships")]
        public A360ItemRelationships Relationships { get; set; }
    }

    public class A360ItemAttributes : A360Attributes
    {
        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so when the attribute is absent it keeps
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "createTime")]
        public DateTime CreateTime { get; set; }

        [JsonProperty(PropertyName = "createUserId")]
        public string CreateUserId { get; set; }

        [JsonProperty(PropertyName = "createUserName")]
        public string CreateUserName { get; set; }

        [JsonProperty(PropertyName = "lastModifiedTime")]
        public DateTime LastModifiedTime { get; set; }

        [JsonProperty(PropertyName = "lastModifiedUserId")]
        public string LastModifiedUserId { get; set; }

        [JsonProperty(PropertyName = "lastModifiedUserName")]
        public string LastModifiedUserName { get; set; }

        /// <summary>
        /// When the attribute is absent, this reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "versionNumber")]
        public long VersionNumber { get; set; }

        [JsonProperty(PropertyName = "mimeType")]
        public string MimeType { get; set; }

        [JsonProperty(PropertyName = "storageSize")]
        public long StorageSize { get; set; }

        [JsonProperty(PropertyName = "fileType")]
        public string FileType { get; set; }
    }


    /// <summary>
    /// A union of the relationships used by folders, items, versions and storage objects; only the
    /// ones that apply to a given type are set.
    /// </summary>
    public class A360ItemRelationships
    {
        [JsonProperty(PropertyName = "parent")]
        public A360Relationship Parent { get; set; }

        [JsonProperty(PropertyName = "target")]
        public A360Relationship Target { get; set; }


        [JsonProperty(PropertyName = "refs")]
        public A360Links Refs { get; set; }

        [JsonProperty(PropertyName = "links")]
        public A360Links Links { get; set; }


        [JsonProperty(PropertyName = "contents")]
        public A360Relationship Contents { get; set; }


        /// <summary>
        /// For items, the tip points to the current version.
        /// </summary>
        [JsonProperty(PropertyName = "tip")]
        public A360Relationship Tip { get; set; }

        [JsonProperty(PropertyName = "versions")]
        public A360Relationship Versions { get; set; }


        [JsonProperty(PropertyName = "storage")]
        public A360Relationship Storage { get; set; }

        [JsonProperty(PropertyName = "item")]
        public A360Relationship Item { get; set; }
    }


    /// <summary>
    /// Data identifies the related resource, while links give URLs to fetch it.
    /// </summary>
    public class A360Relationship
    {
        [JsonProperty(PropertyName = "data")]
        public A360RelationshipData Data { get; set; }

        [JsonProperty(PropertyName = "links")]
        public A360Links Links { get; set; }

        /// <summary>
        /// Meta is read with the links shape.
        /// </summary>
        [JsonProperty(PropertyName = "meta")]
        public A360Links Meta { get; set; }
    }


    /// <summary>
    /// A hub; its projects are reachable only through relationship links.
    /// </summary>
    public class A360Hub : A360Object
    {
        [JsonProperty(PropertyName = "attributes")]
        public A360Attributes Attributes { get; set; }


        [JsonProperty(PropertyName = "relationships")]
        public A360HubRelationships Relationships { get; set; }
    }

    public class A360Jsonapi
    {
        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }
    }


    public class A360Link
    {
        [JsonProperty(PropertyName = "href")]
        public string Href { get; set; }
    }

    public class A360Links
    {
        [JsonProperty(PropertyName = "self")]
        public A360Link Self { get; set; }

        [JsonProperty(PropertyName = "related")]
        public A360Link Related { get; set; }

        [JsonProperty(PropertyName = "link")]
        public A360Link Link { get; set; }
    }

    public class A360HubRelationships
    {
        [JsonProperty(PropertyName = "projects")]
        public A360Links Projects { get; set; }
    }


    public class A360Project : A360Object
    {
        [JsonProperty(PropertyName = "attributes")]
        public A360Attributes Attributes { get; set; }

        [JsonProperty(PropertyName = "relationships")]
        public A360ProjectRelationships Relationships { get; set; }
    }

    /// <summary>
    /// RootFolder supplies the folder id needed for the content and creation calls.
    /// </summary>
    public class A360ProjectRelationships
    {
        [JsonProperty(PropertyName = "hub")]
        public A360Relationship Hub { get; set; }

        [JsonProperty(PropertyName = "rootFolder")]
        public A360Relationship RootFolder { get; set; }

        [JsonProperty(PropertyName = "topFolders")]
        public A360Relationship TopFolders { get; set; }
    }


    /// <summary>
    /// A reference to another resource by type and id, without its attributes.
    /// </summary>
    public class A360RelationshipData
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }

}
