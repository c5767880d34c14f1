/*
 * Read-only record of one where-used hit: its kind, a GUID and a description. ToString prints only
 * the kind and GUID, for example [Project:abc].
 */
namespace Melnotro.Sch.Core.Subcircuit
{
  public class WhereUsedItem
  {
    public WhereUsedItemType Type { get; }
    public string Guid  { get; }
    public string Description { get; }

    public WhereUsedItem(WhereUsedItemType type, string guid, string description)
    {
      Type = type;
      Guid = guid;
      Description = description;
    }
    public override string ToString()
    {
      return $"[{Type}:{Guid}]";
    }
  }
}
