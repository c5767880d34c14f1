/*
 * Applies imported values to one LayerData and skips any property id found in a caller-supplied
 * ignore set. A HasChanged flag turns true once a write actually alters the layer and then stays
 * true. Callers can read the flag and reset it between imports.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Dimensional;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Module.PcbIntegration.Utils;

namespace Melnotro.LayerStackManager.Module.PcbIntegration;

internal class PcbStackupImporterLayerPropertyEditor
{
    private readonly LayerData layerData;
    /// <summary>
    /// The set is the caller's own object, so ids the caller adds to it later also take effect
    /// here.
    /// </summary>
    private HashSet<string> ignoredProperties;

    public PcbStackupImporterLayerPropertyEditor(LayerData layerData, HashSet<string> ignoredProperties)
    {
        this.layerData = layerData;
        this.ignoredProperties = ignoredProperties;
    }

    public bool HasChanged { get; set; }

    public void SetLayerProperty<T>(string propertyId, T value)
        where T : IComparable
    {
        if (ignoredProperties.Contains(propertyId))
            return;

        // The |= keeps the flag set. Storing 2.0 over 1.5 turns it true, and a later write of an
        // equal value leaves it true.
        HasChanged |= !IsPropertySameValue(propertyId, value);
        // The value is stored even when it is equal, so the new object replaces the old one.
        layerData.Properties[propertyId] = value;
    }

    public void SetLayerName(string name)
    {
        if (!ignoredProperties.Contains("Name") && layerData.Name != name)
        {
            layerData.Name = name;
            HasChanged = true;
        }
    }
    
    /// <summary>
    /// The flag is marked as changed only when the new value differs from the stored one.
    /// </summary>
    public void SetLayerHasPrimitives(bool hasPrimitives)
    {
        if (!ignoredProperties.Contains("Name") && layerData.HasPrimitives != hasPrimitives)
        {
            layerData.HasPrimitives = hasPrimitives;
            HasChanged = true;
        }
    }

    /// <summary>
    /// Returns false when the key is absent or value is null; otherwise it compares with T's
    /// CompareTo, which receives the stored object. For built-in types such as double, a stored
    /// value of another boxed type makes CompareTo throw ArgumentException.
    /// </summary>
    public bool IsPropertySameValue<T>(string propertyId, T value)
        where T : IComparable
    {
        object sameValue = null;
        if (!layerData.Properties.ContainsKey(propertyId))
            return false;

        sameValue = layerData.Properties[propertyId];
        if (value == null)
            return false;

        return value.CompareTo(sameValue) == 0;
    }
}
