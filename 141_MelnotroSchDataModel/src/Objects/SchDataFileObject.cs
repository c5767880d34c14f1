/*
 * Extends the embedded object with a content hash and treats the inherited name as a GUID string.
 * The hash is serialized after the base fields under FileHash.
 */
using System;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
  public class SchDataFileObject : SchDataEmbeddedObject
  {
    private string hash;

    public Guid GetGuid()
    {
      // Guid.Parse throws a FormatException when the stored name is not GUID text.
      return Guid.Parse(this.GetName());
    }

    public void SetGuid(Guid guid)
    {
      this.SetName(guid.ToString());
    }

    public string GetHash()
    {
      return this.hash;
    }

    public string SetHash(string value)
    {
      // Returns the value it has just stored.
      return this.hash = value;
    }

    public override void ExportToFile(ISchDataSerializer serializer)
    {
      base.ExportToFile(serializer);
      serializer.Export_DynamicString(this.hash, "FileHash");
    }

    public override void ImportFromFile(ISchDataSerializer serializer)
    {
      base.ImportFromFile(serializer);
      serializer.Import_DynamicString(ref this.hash, "FileHash");
    }
  }
}
