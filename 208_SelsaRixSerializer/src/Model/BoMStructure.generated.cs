/*
 * Models the JSON-serialized BOM: a BoMStructure holds up to three collections of BoMDocument, and
 * each document holds a tree of BoMDocumentItem nodes with their properties. The extension methods
 * walk that tree lazily: GetDocuments chains the three collections, GetSourceIds flattens every
 * document and item id, and IsEmpty asks whether any document has items. Null collections are left
 * out of the JSON, quantities go through QuantityConverter, and Clone gives shallow copies through
 * MemberwiseClone.
 */
namespace SelsaRix.Serializer.Model
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using System.Linq;


    public static class BoMStructureExtensions
    {

        /// <summary>
        /// Chains each document's ids in GetDocuments order; like the methods below it is lazy, so
        /// every enumeration walks the whole tree again.
        /// </summary>
        public static IEnumerable<string> GetSourceIds(this BoMStructure bomStructure)
        {
            foreach (var doc in bomStructure.GetDocuments())
                foreach (var sourceId in doc.GetSourceIds())
                    yield return sourceId;
        }

        public static IEnumerable<string> GetSourceIds(this BoMDocument bomDocument)
        {
            // The node's own id comes before its children, even when null, so ids come out
            // depth-first in pre-order: document D with items A (containing B) and C yields D, A,
            // B, C.
            yield return bomDocument.sourceId;
            if (bomDocument.items == null)

                yield break;
            foreach (var item in bomDocument.items)
                foreach (var sourceId in item.GetSourceIds())
                    yield return sourceId;
        }

        public static IEnumerable<string> GetSourceIds(this BoMDocumentItem bomItem)
        {
            yield return bomItem.sourceId;
            // A null items list marks a leaf; recursion goes as deep as the nesting, one nested
            // iterator per level.
            if (bomItem.items == null)
                yield break;
            foreach (var subItem in bomItem.items)
                foreach (var sourceId in subItem.GetSourceIds())
                    yield return sourceId;
        }

        public static IEnumerable<BoMDocument> GetDocuments(this BoMStructure bomStructure)
        {
            // Order is inventory, then bom, then custom object documents; a null collection is
            // skipped rather than enumerated.
            if (bomStructure.inventorydocument != null)
                foreach (var doc in bomStructure.inventorydocument)
                    yield return doc;
            if (bomStructure.bomdocument != null)
                foreach (var doc in bomStructure.bomdocument)
                    yield return doc;
            if (bomStructure.customobjectdocument != null)
                foreach (var doc in bomStructure.customobjectdocument)
                    yield return doc;
        }

        public static bool IsEmpty(this BoMStructure bomStructure)
        {
            // Stops at the first document with items; with no documents at all the structure
            // counts as empty.
            foreach (var doc in bomStructure.GetDocuments())
                if (doc.IsEmpty() == false)
                    return false;
            return true;
        }

        public static bool IsEmpty(this BoMDocument bomDocument)
        {
            // Only the first entry is checked: a null document, a null items list or an empty list
            // all give true.
            return bomDocument?.items?.FirstOrDefault() == null;
        }
    }

    public class BoMDocument : ICloneableBOMItem<BoMDocument>
    {
        public string extractorVersion;
        public string sourceId;
        public string sourceProduct;
        public string sourceProductVersion;
        public string name;
        public string configurationName;
        public string templateId;
        public string mergeDocumentId;
        public BoMDocumentGenerationParams generationParams;
        public string created;
        public string createdBy;
        public List<BoMDocumentItem> items;

        public BoMDocument()
        {
            this.Init();
        }

        /// <summary>
        /// Virtual and called from the constructor, so an override runs before a derived
        /// constructor's body; it is what makes generationParams non-null, which Clone relies on.
        /// </summary>
        protected virtual void Init()
        {
            this.generationParams = new BoMDocumentGenerationParams();

        }

        public BoMDocument Clone()
        {
            // The items list stays shared with the original; only generationParams gets its own
            // copy.
            BoMDocument clonned = (BoMDocument)MemberwiseClone();
            clonned.generationParams = generationParams.Clone();
            return clonned;
        }
    }



    public class BoMDocumentGenerationParams : ICloneableBOMItem<BoMDocumentGenerationParams>
    {
        public string bomType;

        public BoMDocumentGenerationParams Clone()
        {
            BoMDocumentGenerationParams clonned = (BoMDocumentGenerationParams)MemberwiseClone();
            return clonned;
        }
    }



    public class BoMDocumentItem : ICloneableBOMItem<BoMDocumentItem>
    {
        public string sourceId;
        public string name;
        public string configurationName;
        public string thumbnail;
        public int itemLevel;
        public string type;

        /// <summary>
        /// Whole numbers are written as integers, e.g. 2.0 as 2, others as floats.
        /// </summary>
        [JsonConverter(typeof(QuantityConverter))]
        public float quantity;

        public List<BoMDocumentItemProperty> properties;
        public List<BoMDocumentItem> items;

        public override string ToString()
        {
            return $"{this.name} : {this.sourceId}";
        }

        public BoMDocumentItem Clone()
        {
            // Shallow copy: the properties and items lists are shared with the original, so
            // changing the clone's children changes the original's too.
            BoMDocumentItem clonned = (BoMDocumentItem)MemberwiseClone();
            return clonned;
        }
    }



    public class BoMDocumentItemProperty
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string sourcePropertyId;
        public string name;
        public string value;
        public string type;

        public BoMDocumentItemProperty(string id, string name, string value, string type)
        {
            this.sourcePropertyId = id;
            this.name = name;
            this.value = value;
            this.type = type;
        }

        public override string ToString()
        {
            return name + " : " + value;
        }
    }



    public class BoMStructure
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<BoMDocument> bomdocument;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<BoMDocument> inventorydocument;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IEnumerable<BoMDocument> customobjectdocument;
    }



    internal interface ICloneableBOMItem<T>
    {
        T Clone();
    }
}
