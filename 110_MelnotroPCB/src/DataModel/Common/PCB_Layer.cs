/*
 * Holds a thread-safe map from layers to flags and a fixed default layer value, which
 * TLayersMap.DefaultValue shares.
 */
using Datalib;
using System.Collections.Concurrent;
using Basic;

namespace Melnotro.Pcb.DataModel.Common
{
  public static class PCB_Layer
  {
    private static TV7_Layer defaultValue = new() { ID = 0xFFFFFFFF };

    public class TLayerToBoolean
    {
      private readonly ConcurrentDictionary<TV7_Layer, bool> _layerMap = new();

      public System.Collections.Generic.IReadOnlyDictionary<TV7_Layer, bool> AsReadOnlyDictionary()
      {
        // Returns the live map, not a copy, so values set later are visible to callers that hold
        // it.
        return _layerMap;
      }

      public bool this[TV7_Layer layer]
      {
        get
        {
          // A layer that was never set reads as false, and reading it adds no entry.
          if (_layerMap.TryGetValue(layer, out var result))
            return result;
          return false;
        }
        set
        {
          _ = _layerMap.AddOrUpdate(layer, value, (key, oldValue) => value);
        }
      }

      internal void Clear()
      {
        _layerMap.Clear();
      }
    }

    public static class TLayersMap
    {
      public static TV7_Layer DefaultValue => defaultValue;
    }
  }
}
