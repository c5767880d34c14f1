/*
 * Holds one BOM property's id, name, value and type; ToString formats it as Name[Id,Type]=Value.
 */
namespace SelsaRix.Updater
{
  public class BOMProperty
  {
    public string Id { get; set; }

    public string Name { get; set; }

    public string Value { get; set; }

    public EBOMPropertyType Type { get; set; }

    public override string ToString()
    {
      return $"{Name}[{Id},{Type}]={Value}";
    }
  }
}
