/*
 * Serializes a harness definition together with its external source and three child lists:
 * component definitions, entry definitions and connection definitions between entries. FromObject
 * converts each child through its own data class; ToObject creates the definition with the stored
 * Id, fills its source, adds the children in that order and finally applies the base-class data.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.HarnessSource
{
  [LogicalItemTypeSerialization("HarnessDefinition")]
  internal class HarnessDefinitionData : BaseLogicalObjectData
  {
    #region Properties

    public ExternalDataSourceData Source { get; set; }

    public ComponentDefinitionData[] ComponentDefinitions { get; set; }

    public EntryDefinitionData[] EntryDefinitions { get; set; }

    public ConnectionEntriesConnectionDefinitionData[] ConnectionEntriesConnectionDefinitions { get; set; }

    #endregion Properties



    #region Conversion Methods

    internal static HarnessDefinitionData FromObject(HarnessDefinition obj)
    {
      HarnessDefinitionData data = new()
      {
        Source = ExternalDataSourceData.FromObject(obj.Source),
        ComponentDefinitions = obj.ComponentDefinitions.Select(ComponentDefinitionData.FromObject).ToArray(),
        EntryDefinitions = obj.EntryDefinitions.Select(EntryDefinitionData.FromObject).ToArray(),
        ConnectionEntriesConnectionDefinitions = obj.ConnectionEntriesConnectionDefinitions.Select(ConnectionEntriesConnectionDefinitionData.FromObject).ToArray(),
      };

      data.GetDataFromObject(obj);

      return data;
    }

    internal HarnessDefinition ToObject()
    {
      HarnessDefinition obj = new(Id);
      
      // A missing Source is replaced by an empty ExternalDataSourceData, which ??= also stores
      // back on this data object, so obj.Source is written on every call.
      ExternalDataSourceData sourceData = Source ??= new ExternalDataSourceData();
      sourceData.SetDataToObject(obj.Source);

      // A null array is skipped, leaving that child list of the new definition as constructed.
      if (ComponentDefinitions != null)
      {
        obj.AddRange(ComponentDefinitions.Select(definitionData => definitionData.ToObject()));
      }

      if (EntryDefinitions != null)
      {
        obj.AddRange(EntryDefinitions.Select(definitionData => definitionData.ToObject()));
      }

      if (ConnectionEntriesConnectionDefinitions != null)
      {
        obj.AddRange(ConnectionEntriesConnectionDefinitions.Select(definitionData => definitionData.ToObject()));
      }

      SetDataToObject(obj);

      return obj;
    }

    protected void GetDataFromObject(HarnessDefinition obj)
    {
      base.GetDataFromObject(obj);
    }

    protected void SetDataToObject(HarnessDefinition obj)
    {
      base.SetDataToObject(obj);
    }

    #endregion Conversion Methods
  }
}
