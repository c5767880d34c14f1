/*
 * Converts a ComponentDefinition to and from a flat record of settable values, so it can be
 * written and read as a "ComponentDefinition" item. FromObject copies the shared base fields
 * through GetDataFromObject, then copies the ten type-specific values one by one. ToObject builds
 * a new ComponentDefinition with the stored Id and copies the same values in the other direction.
 * A field added to one direction must also be added to the other, or it is lost on a round trip.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.HarnessSource
{
    [LogicalItemTypeSerialization("ComponentDefinition")]
    class ComponentDefinitionData : BaseLogicalObjectData
    {
        public int EntryDefinitionId { get; set; }
        public Rt_SystemDesign.TerminationType TerminationType{ get; set; }
        public bool IsManaged { get; set; }
        public string? DesignItemId { get; set; }
        public string? SourceLibraryName { get; set; }
        public string? DatabaseTableName { get; set; }
        public string? VaultGUID { get; set; }
        public string? ItemGUID { get; set; }
        public string? Comment { get; set; }
        public string? MatchedHarnessId { get; set; }

        internal static ComponentDefinitionData FromObject(ComponentDefinition obj)
        {
            ComponentDefinitionData data = new ComponentDefinitionData();
            // The two protected helpers only forward to the base class, so every
            // component-specific field is copied here rather than in them.
            data.GetDataFromObject(obj);
            data.EntryDefinitionId = obj.EntryDefinitionId;
            data.TerminationType = obj.TerminationType;
            data.IsManaged = obj.IsManaged;
            data.DesignItemId = obj.DesignItemId;
            data.SourceLibraryName = obj.SourceLibraryName;
            data.DatabaseTableName = obj.DatabaseTableName;
            data.VaultGUID = obj.VaultGUID;
            data.ItemGUID = obj.ItemGUID;
            data.Comment = obj.Comment;
            data.MatchedHarnessId = obj.MatchedHarnessId; 
            return data;
        }

        internal ComponentDefinition ToObject()
        {
            // Passing the stored Id to the constructor keeps the object's identity the same across
            // save and load.
            var obj = new ComponentDefinition(Id);
            SetDataToObject(obj);
            obj.EntryDefinitionId = EntryDefinitionId;
            obj.TerminationType = TerminationType;
            obj.IsManaged = IsManaged;
            obj.DesignItemId = DesignItemId;
            obj.SourceLibraryName = SourceLibraryName;
            obj.DatabaseTableName = DatabaseTableName;
            obj.VaultGUID = VaultGUID;
            obj.ItemGUID = ItemGUID;
            obj.Comment = Comment;
            obj.MatchedHarnessId = MatchedHarnessId;
            return obj;
        }

        protected void GetDataFromObject(ComponentDefinition obj)
        {
            base.GetDataFromObject(obj);
        }

        protected void SetDataToObject(ComponentDefinition obj)
        {
            base.SetDataToObject(obj);
        }
    }
}
