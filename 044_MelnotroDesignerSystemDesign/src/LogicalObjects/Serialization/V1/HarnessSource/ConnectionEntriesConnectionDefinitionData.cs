/*
 * Stores a definition of links between two entries as its order, the two entry ids and a list of
 * connection id pairs. The pairs are kept as two parallel string arrays, one of first items and
 * one of second items, and ToObject zips them back into a list of tuples before the base-class
 * data is applied.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.HarnessSource
{
  [LogicalItemTypeSerialization("ConnectionEntriesConnectionDefinition")]
  internal class ConnectionEntriesConnectionDefinitionData : BaseLogicalObjectData
  {
    #region Properties

    public int Order { get; set; }

    public int Entry1 { get; set; }

    public int Entry2 { get; set; }

    public string[] Connections1 { get; set; }

    public string[] Connections2 { get; set; }

    #endregion Properties



    #region Conversion Methods

    internal static ConnectionEntriesConnectionDefinitionData FromObject(ConnectionEntriesConnectionDefinition obj)
    {
      ConnectionEntriesConnectionDefinitionData data = new()
      {
        Order = obj.Order,
        Entry1 = obj.Entry1,
        Entry2 = obj.Entry2,
        Connections1 = obj.Connections.Select(c => c.Item1).ToArray(),
        Connections2 = obj.Connections.Select(c => c.Item2).ToArray(),
      };

      data.GetDataFromObject(obj);

      return data;
    }

    internal ConnectionEntriesConnectionDefinition ToObject()
    {
      ConnectionEntriesConnectionDefinition obj = new(Id)
      {
        Order = Order,
        Entry1 = Entry1,
        Entry2 = Entry2,
      };

      // Pairs are restored only when both arrays exist; otherwise Connections keeps whatever the
      // constructor gave it. Zip stops at the shorter array: Connections1 [a, b, c] with
      // Connections2 [x, y] yields (a, x) and (b, y).
      if (Connections1 != null && Connections2 != null)
      {
        var idPairs = new List<(string, string)>();
        foreach (var idPair in Connections1.Zip(Connections2))
        {
          idPairs.Add(idPair);
        }

        obj.Connections = idPairs;
      }

      SetDataToObject(obj);

      return obj;
    }

    protected void GetDataFromObject(ConnectionEntriesConnectionDefinition obj)
    {
      base.GetDataFromObject(obj);
    }

    protected void SetDataToObject(ConnectionEntriesConnectionDefinition obj)
    {
      base.SetDataToObject(obj);
    }

    #endregion Conversion Methods
  }
}
