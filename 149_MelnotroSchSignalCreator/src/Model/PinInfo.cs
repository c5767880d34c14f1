using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Project;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// The PinInfo class contains all information about any <see cref="Pin"/> object that is visited by <see cref="ConnectivityCollector"/>.
/// <br/>Class also contains net list and actual <see cref="Pin"/> reference.
/// </summary>
public sealed class PinInfo : BaseObjectInfo, IEquatable<PinInfo> 
{
    /// <summary>
    /// Caches only the default "." form; other separators are built on every call.
    /// </summary>
    private string ? designatorInDefaultForm;

    /// <inheritdoc />
    public new Pin Value => (base.Value as Pin)!;

    public string PinName { get; }

    public string PartUniqueId { get; }

    public string ComponentDesignator { get; }

    public IPartInfo Part { get; set; }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="PinInfo"/> class.
    /// </summary>
    /// <param name="id">A unique identifier for this object.</param>
    /// <param name="pin">A vaiable that holds reference to a <see cref="Pin"/> object.</param>
    /// <param name="hierarchyPath">Reference to the sheet path of this pin instance.</param>
    /// <param name="pinName">The pin name.</param>
    /// <param name="partUniqueId">The unique id of the pin part.</param>
    /// <param name="componentDesignator">The pin component designator.</param>
    public PinInfo(Layer3Id id, Pin pin, HierarchyPath hierarchyPath, string pinName, string partUniqueId, string componentDesignator) 
        : base(id, TObjectId.ePin, pin, hierarchyPath) 
    {
        this.PinName = pinName;
        this.PartUniqueId = partUniqueId;
        this.ComponentDesignator = componentDesignator;
    }

    /// <summary>
    /// Method to get the designator of a pin info which is combined by the component designator
    /// and the pin name (e.g. "Cx.Px").
    /// </summary>
    /// <param name="separator">The designator separator</param>
    public string GetDesignator(string separator = ".") 
    {
        if (!separator.Equals(".")) 
        {
            return ComponentDesignator + separator + PinName;
        }

        // Because of the cache, ComponentDesignator and PinName must not change after the first
        // call.
        return designatorInDefaultForm ??= ComponentDesignator + "." + PinName;
    }

    /// <summary>
    /// Alternate-part pins carry "@" in the part unique id; the text after the first "@" is the
    /// project variant description.
    /// </summary>
    public bool DoesItComeFromAlternatePart()
    {
        return PartUniqueId.IndexOf('@') != -1;
    }

    public string GetProjectVariantDescription()
    {
        var atSignPos = PartUniqueId.IndexOf('@');
        if (atSignPos != -1)
        {
            return PartUniqueId.Substring(atSignPos + 1);
        }
        return string.Empty;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        return GetDesignator();
    }

    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is PinInfo other && Equals(other); 

    /// <inheritdoc />    
    public bool Equals(PinInfo? other) => 
        base.Equals(other) && other is not null &&
        PinName.Equals(other.PinName, StringComparison.OrdinalIgnoreCase) && 
        PartUniqueId.Equals(other.PartUniqueId, StringComparison.OrdinalIgnoreCase) &&
        ComponentDesignator.Equals(other.ComponentDesignator, StringComparison.OrdinalIgnoreCase);

    /// <inheritdoc />    
    public override int GetHashCode() => base.GetHashCode(); 

    /// <summary>
    /// A pin of a jumper component (the validation leaves jumpers out of its connection matrix).
    /// </summary>
    public bool IsJumperPin() => Value?.OwnerObject?.ComponentKind == RT_Workspace.TComponentKind.eComponentKind_Jumper;
}
