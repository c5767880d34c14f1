/*
 * Holds one component's footprint cell names and its pin items, grouped by name in sorted key
 * order. GetGroup returns a group's list, adding an empty list on first use so callers can append
 * to it directly.
 */
using System.Collections.Generic;
using MGLibMapping;

namespace MGLibMapping
{
  class SymbolData
  {
    internal class Item
    {
      public string FootprintPinName { get; set; }
      public string SymbolPinName { get; set; }
      public string Inc { get; set; }
      public string Gate { get; set; }
      public string BusPin { get; set; }
      public string SymbolName { get; set; }
      public int OrgIdx { get; set; }
    }

    public List<Item> GetGroup(string name)
    {
      if (!Items.TryGetValue(name, out var list))
      {
        Items.Add(name, list = new List<Item>());
      }
      return list;
    }

    public string ComponentNumber { get; set; }
    public string ComponentName { get; set; }
    public string FootprintTopCell { get; set; }
    public string FootprintBottomCell { get; set; }
    /// <summary>
    /// There is no initializer, so the list is null until it is assigned.
    /// </summary>
    public List<string> FootprintAltList { get; set; }
    public SortedDictionary<string, List<Item>> Items { get; } = new SortedDictionary<string, List<Item>>();
  }
}
