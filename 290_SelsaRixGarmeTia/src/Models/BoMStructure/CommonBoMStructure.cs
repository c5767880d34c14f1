/*
 * Nested classes describe an exported bill of materials as a list of documents, each with source
 * metadata, generation parameters and a tree of items. Each item holds its child items in items
 * and its name, value and type properties as strings. The thumbnail fields carry the
 * NonNullSerialized attribute from JSONSerializer. The constructor runs the virtual Init, which a
 * subclass can override to put in a richer GenerationParams, so generationParams is set on every
 * newly built document.
 */
using static SelsaRix.GarmeTia.JSONSerializer;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelsaRix.GarmeTia.Models.BoMStructure
{
    public class CommonBoMStructure
    {
        [StructLayout(LayoutKind.Sequential)]
        public class BoMDocument
        {
            [StructLayout(LayoutKind.Sequential)]
            public class GenerationParams
            {
                public string bomType;
            }

            [StructLayout(LayoutKind.Sequential)]
            public class Item
            {
                [StructLayout(LayoutKind.Sequential)]
                public class Property
                {
                    public string sourcePropertyId;
                    public string name;
                    public string value;
                    public string type;
                }

                public string sourceId;
                public string name;
                public string configurationName;
                /// <summary>
                /// NonNullSerialized comes from JSONSerializer, which is imported statically above,
                /// and the same attribute is on the document-level thumbnail.
                /// </summary>
                [NonNullSerialized]
                public string thumbnail;
                public int itemLevel;
                public string type;
                /// <summary>
                /// Stored as a float, so the quantity can be fractional.
                /// </summary>
                public float quantity;
                public List<Property> properties;
                public List<Item> items;
            }

            public string extractorVersion;
            public string sourceId;
            public string sourceProduct;
            public string sourceProductVersion;
            public string name;
            public string configurationName;
            [NonNullSerialized]
            public string thumbnail;
            public GenerationParams generationParams;
            public string created;
            public string createdBy;
            public List<Item> items;

            /// <summary>
            /// This calls a virtual method from the constructor, so an override runs before the
            /// derived constructor body and must not rely on any state that body sets up.
            /// </summary>
            public BoMDocument()
            {
                Init();
            }

            protected virtual void Init()
            {
                generationParams = new GenerationParams();
            }
        }

        public List<BoMDocument> bomdocument;
    }
}
