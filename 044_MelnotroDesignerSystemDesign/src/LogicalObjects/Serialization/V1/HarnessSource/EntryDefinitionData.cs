/*
 * Copies an entry definition's order, termination and entry types, designator, display designator
 * and matched harness id into a serialized V1 record and back. Both directions set these six
 * values first and then hand the object to the base class for its shared data, so FromObject and
 * ToObject stay symmetric.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.HarnessSource
{
  [LogicalItemTypeSerialization("EntryDefinition")]
  internal class EntryDefinitionData : BaseLogicalObjectData
  {
    #region Properties

    public int Order { get; set; }

    public TerminationType TerminationType { get; set; }

    public EntryType EntryType { get; set; }

    public string Designator { get; set; }

    public string DisplayDesignator { get; set; }

    public string MatchedHarnessId { get; set; }

    #endregion Properties



    #region Conversion Methods

    internal static EntryDefinitionData FromObject(EntryDefinition obj)
    {
      EntryDefinitionData data = new()
      {
        Order               = obj.Order,
        TerminationType     = obj.TerminationType,
        EntryType           = obj.EntryType,
        Designator          = obj.Designator,
        DisplayDesignator   = obj.DisplayDesignator,
        MatchedHarnessId    = obj.MatchedHarnessId,
      }; 
      
      data.GetDataFromObject(obj);

      return data;
    }

    internal EntryDefinition ToObject()
    {
      // The definition is created with the Id stored in the data, and the remaining values are
      // assigned one to one; null strings are passed through as they are.
      EntryDefinition obj = new(Id)
      {
        Order               = Order,
        TerminationType     = TerminationType,
        EntryType           = EntryType,
        Designator          = Designator,
        DisplayDesignator   = DisplayDesignator,
        MatchedHarnessId    = MatchedHarnessId,
      };

      SetDataToObject(obj);

      return obj;
    }

    /// <summary>
    /// Only forwards to the base overload; the six values are copied in the FromObject initializer
    /// instead.
    /// </summary>
    protected void GetDataFromObject(EntryDefinition obj)
    {
      base.GetDataFromObject(obj);
    }

    protected void SetDataToObject(EntryDefinition obj)
    {
      base.SetDataToObject(obj);
    }

    #endregion Conversion Methods
  }
}
