using System;
using System.Runtime.CompilerServices;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Utils;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// The Part Full Designator class contains all information related to a components part full designator.
/// </summary>
public class PartFullDesignatorInfo : IEquivalence<PartFullDesignatorInfo>
{
    /// <summary>
    /// Appended to the designators to form the part designators; may be empty for single-part
    /// components.
    /// </summary>
    private readonly string slotId;
    private readonly string slotIdForDisplay; 

    /// <summary>
    /// Empty means no multi-channel naming: physical designators are then plain concatenations.
    /// </summary>
    private readonly string multiChannelNamePattern;

    private string? logicalDesignator;

    private string? physicalDesignator;

    /// <summary>
    /// Full logical designator of the component.
    /// </summary>
    public string ComponentLogicalDesignator { get; private set; }

    /// <summary>
    /// Full logical designator of the part.
    /// </summary>
    public string PartLogicalDesignator { get; private set; }

    /// <summary>
    /// Same as PartLogicalDesignator but built with the display form of the slot id, e.g. "U1" +
    /// "A" instead of "U1" + "1".
    /// </summary>
    public string PartLogicalDesignatorForDisplay { get; private set; }

    /// <summary>
    /// Full physical designator of the component.
    /// </summary>
    public string ComponentPhysicalDesignator { get; private set; }

    /// <summary>
    /// Full physical designator of the part.
    /// </summary>
    public string PartPhysicalDesignator { get; private set; }

    /// <summary>
    /// Display form of the part physical designator; gets the multi-channel pattern like the other
    /// physical values.
    /// </summary>
    public string PartPhysicalDesignatorForDisplay { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartFullDesignatorInfo"/> class.
    /// </summary>
    /// <param name="logicalDesignator">The logical designator of the component.</param>
    /// <param name="physicalDesignator">The physical designator of the component.</param>
    /// <param name="slotId">The slot id of the part.</param>
    /// <param name="slotIdForDisplay">The slot id of the part for displaying.</param>
    /// <param name="multiChannelNamePattern">The pattern name to be used for multi-channel component.</param>
    public PartFullDesignatorInfo(string logicalDesignator, string physicalDesignator, string slotId, string slotIdForDisplay, string multiChannelNamePattern = "")
    {
        this.logicalDesignator = logicalDesignator;
        this.physicalDesignator = physicalDesignator;
        this.slotId = slotId;
        this.slotIdForDisplay = slotIdForDisplay;
        this.multiChannelNamePattern = multiChannelNamePattern;

        // Both updates must run here so every designator property is set before the object is
        // used.
        UpdateLogicalDesignators();
        UpdatePhysicalDesignators();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartFullDesignatorInfo"/> class as a copy of the specified instance.
    /// </summary>
    /// <param name="partFullDesignatorInfo">The object to copy.</param>
    public PartFullDesignatorInfo(PartFullDesignatorInfo partFullDesignatorInfo) 
    {
        this.logicalDesignator = partFullDesignatorInfo.logicalDesignator;
        this.physicalDesignator = partFullDesignatorInfo.physicalDesignator;
        this.slotId = partFullDesignatorInfo.slotId;
        this.slotIdForDisplay = partFullDesignatorInfo.slotIdForDisplay;
        this.multiChannelNamePattern = partFullDesignatorInfo.multiChannelNamePattern;
        // Copies the derived values as they are instead of recomputing them, so a physical
        // designator set with ignoreMultiChannel stays as it was.
        this.ComponentLogicalDesignator = partFullDesignatorInfo.ComponentLogicalDesignator;
        this.PartLogicalDesignator = partFullDesignatorInfo.PartLogicalDesignator;
        this.PartLogicalDesignatorForDisplay = partFullDesignatorInfo.PartLogicalDesignatorForDisplay;
        this.ComponentPhysicalDesignator = partFullDesignatorInfo.ComponentPhysicalDesignator;
        this.PartPhysicalDesignator = partFullDesignatorInfo.PartPhysicalDesignator;
        this.PartPhysicalDesignatorForDisplay = partFullDesignatorInfo.PartPhysicalDesignatorForDisplay;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PartFullDesignatorInfo"/> class.
    /// </summary>
    /// <param name="partFullDesignatorInfo">The object to copy.</param>
    /// <param name="slotId">The slot id of the part.</param>
    /// <param name="slotIdForDisplay">The slot id for displaying of the part.</param>
    public PartFullDesignatorInfo(PartFullDesignatorInfo partFullDesignatorInfo, string slotId, string slotIdForDisplay) 
    {
        this.logicalDesignator = partFullDesignatorInfo.logicalDesignator;
        this.physicalDesignator = partFullDesignatorInfo.physicalDesignator;
        this.slotId = slotId;
        this.slotIdForDisplay = slotIdForDisplay;
        this.multiChannelNamePattern = partFullDesignatorInfo.multiChannelNamePattern;

        // Recomputed because the slot ids differ from the source object.
        UpdateLogicalDesignators();
        UpdatePhysicalDesignators();
    }

    /// <summary>
    /// Method to set the component logical designator.
    /// </summary>
    /// <param name="logicalDesignatorToUse">The new logical designator for the component.</param>
    public void SetLogicalDesignator(string logicalDesignatorToUse) 
    {
        logicalDesignator = logicalDesignatorToUse;

        UpdateLogicalDesignators();
    }

    /// <summary>
    /// Method to set the component physical designator.
    /// </summary>
    /// <param name="physicalDesignatorToUse">The new physical designator for the component.</param>
    /// <param name="ignoreMultiChannel">The method ignore multi channel .</param>
    public void SetPhysicalDesignator(string physicalDesignatorToUse, bool ignoreMultiChannel = false) 
    {
        physicalDesignator = physicalDesignatorToUse;    

        // With ignoreMultiChannel true the pattern is skipped for this update only; a later call
        // without it applies the pattern again.
        UpdatePhysicalDesignators(ignoreMultiChannel);
    }

    /// <summary>
    /// Method to update the logical designators information.
    /// </summary>
    private void UpdateLogicalDesignators() 
    {
        ComponentLogicalDesignator = logicalDesignator;
        PartLogicalDesignator = logicalDesignator + slotId;
        PartLogicalDesignatorForDisplay = logicalDesignator + slotIdForDisplay;
    }

    /// <summary>
    /// Method to update the physical designators information.
    /// </summary>
    /// <param name="ignoreMultiChannel">The method ignore multi channel .</param>
    private void UpdatePhysicalDesignators(bool ignoreMultiChannel = false) 
    {
        // An empty pattern and an explicit ignore give the same result: designator plus slot id,
        // e.g. "R5" + "B" = "R5B".
        if (ignoreMultiChannel || multiChannelNamePattern.Length == 0) 
        {
            ComponentPhysicalDesignator = physicalDesignator;
            PartPhysicalDesignator = physicalDesignator + slotId;
            PartPhysicalDesignatorForDisplay = physicalDesignator + slotIdForDisplay;
        }
        else 
        {
            ComponentPhysicalDesignator = GetMultiChannelName(physicalDesignator!);
            // The slot id length is passed so the prefix and index split ignores the appended slot
            // suffix, e.g. "U12A" with length 1 splits on "U12".
            PartPhysicalDesignator = GetMultiChannelName(physicalDesignator + slotId, slotId.Length);
            PartPhysicalDesignatorForDisplay = GetMultiChannelName(physicalDesignator + slotIdForDisplay, slotIdForDisplay.Length);
        }
    }

    private string GetMultiChannelName(string designator, int suffixLength = 0)
    {
        return GetMultiChannelName(designator, multiChannelNamePattern, suffixLength);
    }

    /// <summary>
    /// Returns the designator unchanged when the pattern is null or empty.
    /// </summary>
    public static string CreateComponentPhysicalDesignator(string physicalDesignator, string? multiChannelNamePattern = default)
    {
        if (string.IsNullOrEmpty(multiChannelNamePattern))
            return physicalDesignator;
        return GetMultiChannelName(physicalDesignator, multiChannelNamePattern, suffixLength: 0);
    }

    private static string GetMultiChannelName(string designator, string multiChannelNamePattern, int suffixLength = 0) 
    {
        var (prefix, index) = ConnectionUtils.GetDesignatorPrefixAndIndex(designator, suffixLength);
        // "$ComponentPrefix" and "$ComponentIndex" must be replaced before "$Component", since the
        // shorter token is their prefix and would otherwise consume them; e.g. pattern
        // "$ComponentPrefix_$ComponentIndex" with "R12" gives "R_12".
        return multiChannelNamePattern.Replace("$ComponentPrefix", prefix)
                                      .Replace("$ComponentIndex", index)
                                      .Replace("$Component", designator);
    }

    /// <summary>
    /// Compares only the derived designators, case-insensitively; the raw fields and the pattern
    /// are not compared.
    /// </summary>
    public bool IsEquivalentTo(PartFullDesignatorInfo? other)
    {
        return other != null 
            && string.Equals(ComponentLogicalDesignator, other.ComponentLogicalDesignator, StringComparison.OrdinalIgnoreCase)
            && string.Equals(PartLogicalDesignator, other.PartLogicalDesignator, StringComparison.OrdinalIgnoreCase)
            && string.Equals(PartLogicalDesignatorForDisplay, other.PartLogicalDesignatorForDisplay, StringComparison.OrdinalIgnoreCase)
            && string.Equals(ComponentPhysicalDesignator, other.ComponentPhysicalDesignator, StringComparison.OrdinalIgnoreCase)
            && string.Equals(PartPhysicalDesignator, other.PartPhysicalDesignator, StringComparison.OrdinalIgnoreCase)
            && string.Equals(PartPhysicalDesignatorForDisplay, other.PartPhysicalDesignatorForDisplay, StringComparison.OrdinalIgnoreCase);
    }
}
