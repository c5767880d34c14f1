/*
 * Forms the abstract base for every exported schematic object. It holds the export id, uniqueId,
 * bounding box, render order and identifier string, and each subclass supplies a fixed "type" tag.
 * Equality and hashing rest only on UniqueId, so two DTOs of the same runtime type with the same
 * UniqueId are treated as one object in sets and dictionaries, whatever their other fields hold.
 */
using System;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Utils;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public abstract class SchematicObject
    {
        [JsonProperty(PropertyName = "_id")]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty(PropertyName = "boundingBox")]
        public BoundingBox BoundingBox { get; set; }

        /// <summary>
        /// The property is abstract and has no setter, so every concrete subclass must return its
        /// own constant tag, which the serializer still writes out.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public abstract string Type { get; }

        [JsonProperty(PropertyName = "identifierString")]
        public string IdentifierString { get; set; }
        
        [JsonProperty(PropertyName = "renderOrder")]
        public int RenderOrder { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // A runtime type check comes first, so a Part and a Port that share a UniqueId stay
            // unequal. Only then does the comparison fall to UniqueId.
            return ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((SchematicObject)obj);
        }

        public override int GetHashCode()
        {
            // A null UniqueId hashes to 0, which matches Equals, where two null UniqueIds compare
            // equal through string.Equals.
            return UniqueId == null ? 0 : DXP.Utils.GetFxHashCode(UniqueId);
        }

        /// <summary>
        /// This compares with ordinal string equality. Callers must pass a non-null other, which
        /// the public Equals makes sure of.
        /// </summary>
        protected bool Equals(SchematicObject other)
        {
            return string.Equals(UniqueId, other.UniqueId);
        }
    }
}
