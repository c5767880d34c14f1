/*
 * Holds a named block of binary data that starts with an empty name and an empty array. A
 * serializer writes and reads it as a Name string followed by Data bytes.
 */
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
  public class SchDataEmbeddedObject
  {
    private byte[] data;
    private string name;

    public SchDataEmbeddedObject()
    {
      this.data = new byte[0];
      this.name = string.Empty;
    }

    public byte[] GetData()
    {
      return this.data;
    }

    public string GetName()
    {
      return this.name;
    }

    public void SetData(byte[] value)
    {
      this.data = value;
    }

    public void SetName(string value)
    {
      this.name = value;
    }

    public virtual void ExportToFile(ISchDataSerializer serializer)
    {
      serializer.Export_DynamicString(this.name, "Name");
      serializer.Export_Binary(this.data, "Data");
    }

    public virtual void ImportFromFile(ISchDataSerializer serializer)
    {
      // Reads the same keys ExportToFile writes. The data array is replaced by whatever array the
      // serializer supplies.
      serializer.Import_DynamicString(ref this.name, "Name");
      serializer.Import_Binary(out this.data, "Data");
    }
  }
}
