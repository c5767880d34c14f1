/*
 * JSON data classes for test runs. A test set lists products, datasets and tests; a test request
 * names an assembly and a product together with the datasets to run; a result records where a test
 * ran, with its errors and changes. Because member serialization is opt-in, only the properties
 * marked JsonProperty are read or written.
 */
using Newtonsoft.Json;
using System;

using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [JsonObject(MemberSerialization.OptIn)]
    public class AT_Product
    {
        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string EXE { get; set; }

        [JsonProperty]
        public string ASM { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class AT_Dataset
    {
        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string WS { get; set; }

        [JsonProperty]
        public string[] Projects { get; set; }

        /// <summary>
        /// Copies the Projects array, so editing the copy's array leaves the original intact.
        /// Projects must be non-null, or Clone throws.
        /// </summary>
        public AT_Dataset Copy()
        {
            return new AT_Dataset { Name = Name, WS = WS, Projects = (string[])Projects.Clone() };
        }
    }

    /// <summary>
    /// Datasets and Products are strings here, not AT_Dataset or AT_Product objects.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class AT_Test
    {
        /// <summary>
        /// Stored as an integer rather than a bool; its values are not interpreted in this code.
        /// </summary>
        [JsonProperty]
        public Int32 Enabled { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        [JsonProperty]
        public string[] Datasets { get; set; }

        [JsonProperty]
        public string[] Products { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class AT_TestRequest
    {
        [JsonProperty]
        public string Assembly { get; set; }

        [JsonProperty]
        public string Product { get; set; }

        [JsonProperty]
        public AT_Dataset[] Datasets { get; set; }

        [JsonProperty]
        public bool QuitOnComplete { get; set; }
    }



    [JsonObject(MemberSerialization.OptIn)]
    public class AT_Testset
    {
        [JsonProperty]
        public AT_Product[] Products { get; set; }

        [JsonProperty]
        public AT_Dataset[] Datasets { get; set; }

        [JsonProperty]
        public AT_Test[] Tests { get; set; }

    }

    /// <summary>
    /// Carries a subset of the DesignChangeItem properties under the same names. It has no board
    /// objects, subtypes, warnings or old and new values.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class AT_ChangeItem
    {
        [JsonProperty]
        public string ComponentId { set; get; }

        [JsonProperty]
        public string ObjectDesignator { get; set; }

        [JsonProperty]
        public string VariantName { get; set; }

        [JsonProperty]
        public string AssociatedComponentDesignator { get; set; }

        [JsonProperty]
        public string ComponentTypeId { get; set; }

        [JsonProperty]
        public string BoardOutlineChangeDetails { get; set; }

        [JsonProperty]
        public string HRID { get; set; }



        /// <summary>
        /// Without a converter, Newtonsoft.Json writes enum values as numbers.
        /// </summary>
        [JsonProperty]
        public BoardComponentType BoardComponentType { get; set; }

        [JsonProperty]
        public DataChangeType ChangeType { get; set; }

        [JsonProperty]
        public string ObjectTypeString { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class AT_Result
    {
        [JsonProperty]
        public string AutoUUID { get; set; }

        [JsonProperty]
        public string TestID { get; set; }

        [JsonProperty]
        public string Product { get; set; }

        [JsonProperty]
        public string Dataset { get; set; }

        [JsonProperty]
        public string Workspace { get; set; }

        [JsonProperty]
        public string Project { get; set; }

        [JsonProperty]
        public string[] Errors { get; set; }

        /// <summary>
        /// The changes recorded for this run, each following the AT_ChangeItem layout.
        /// </summary>
        [JsonProperty]

        public AT_ChangeItem[] Changes { get; set; }

    }
}
