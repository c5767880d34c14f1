/*
 * Converts a CableConnection to and from its serialized V1 form. FromObject copies state out
 * through the compound-connection base, and ToObject builds a new CableConnection with the stored
 * Id and lets the base fill it, recording itself so that entry links can be wired once every entry
 * exists.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
  [LogicalItemTypeSerialization("CableConnection")]
  internal class CableConnectionData : CompoundConnectionData
  {
    #region Conversion Methods

    internal static CableConnectionData FromObject(CableConnection obj)
    {
      CableConnectionData data = new();

      data.GetDataFromObject(obj);

      return data;
    }

    internal override LogicalConnection ToObject(LogicalDocument document, Dictionary<int, ConnectionEntry> entries,
      Dictionary<CompoundConnection, CompoundConnectionData> connectionDatas)
    {
      // The rebuilt connection takes the Id stored in the data.
      CableConnection obj = new(Id);

      SetDataToObject(obj, document, entries, connectionDatas);

      return obj;
    }

    /// <summary>
    /// Overload for CableConnection that forwards to the CompoundConnection version, which copies
    /// the source, components, entries and their links.
    /// </summary>
    protected void GetDataFromObject(CableConnection obj)
    {
      base.GetDataFromObject(obj);
    }

    protected void SetDataToObject(CableConnection obj,
      LogicalDocument document, Dictionary<int, ConnectionEntry> entries,
      Dictionary<CompoundConnection, CompoundConnectionData> connectionDatas)
    {
      base.SetDataToObject(obj, document, entries, connectionDatas);
    }

    #endregion Conversion Methods
  }
}
