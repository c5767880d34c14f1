/*
 * Holds one stack of a branch section: the layer stack it shows, the layers it joins at, its
 * description, material usage and source, and a bottom and a top intrusion length on each side
 * with a linked flag per side. Every setter goes through SetAndNotify, so listeners see each
 * change. Only Id is fixed; the owning section and all other values start at their defaults until
 * set.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// Observable stack of a branch section: the layer stack it shows and the layers by which it
/// connects to the section below (ParentLayerId there, LayerId here), with its intrusions.
/// </summary>
internal class BranchSectionStack : ObservableObject, IBranchSectionStack, IBranchSectionStackData
{
    /// <summary>
    /// Together with Id this forms BranchSectionStackId, so setting it changes the stack's lookup
    /// identity.
    /// </summary>
    private Guid branchSectionId;
    /// <summary>
    /// Nullable, like LayerId, so a stack may have either joining layer unset.
    /// </summary>
    private LayerId? parentLayerId;
    private LayerId? layerId;
    /// <summary>
    /// Nullable, so a stack may show no layer stack at all.
    /// </summary>
    private Guid? layerStackId;
    private string description;
    private MaterialUsage materialUsage;
    private SubStackSource source;
    /// <summary>
    /// The setters never tie top and bottom together when a side is linked. Each intrusion field
    /// changes only itself, so any linking has to be done by the callers.
    /// </summary>
    private bool isLeftIntrusionsLinked;
    /// <summary>
    /// Intrusion lengths are plain values, and Clone copies them as they are.
    /// </summary>
    private LengthValue intrusionLeftBottom;
    private LengthValue intrusionLeftTop;
    private bool isRightIntrusionsLinked;
    private LengthValue intrusionRightBottom;
    private LengthValue intrusionRightTop;

    public BranchSectionStack(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }
    /// <summary>
    /// Built anew on each read from the current Id and BranchSectionId, so it follows a change of
    /// section.
    /// </summary>
    public BranchSectionStackId BranchSectionStackId => new(Id, BranchSectionId);
    public Guid BranchSectionId { get => branchSectionId; set => SetAndNotify(ref branchSectionId, value); }
    public LayerId? ParentLayerId { get => parentLayerId; set => SetAndNotify(ref parentLayerId, value); }
    public LayerId? LayerId { get => layerId; set => SetAndNotify(ref layerId, value); }
    public Guid? LayerStackId { get => layerStackId; set => SetAndNotify(ref layerStackId, value); }
    public string Description { get => description; set => SetAndNotify(ref description, value); }
    public MaterialUsage MaterialUsage { get => materialUsage; set => SetAndNotify(ref materialUsage, value); }
    public SubStackSource Source { get => source; set => SetAndNotify(ref source, value); }
    public bool IsLeftIntrusionsLinked { get => isLeftIntrusionsLinked; set => SetAndNotify(ref isLeftIntrusionsLinked, value); }
    public LengthValue IntrusionLeftBottom { get => intrusionLeftBottom; set => SetAndNotify(ref intrusionLeftBottom, value); }
    public LengthValue IntrusionLeftTop { get => intrusionLeftTop; set => SetAndNotify(ref intrusionLeftTop, value); }
    public bool IsRightIntrusionsLinked { get => isRightIntrusionsLinked; set => SetAndNotify(ref isRightIntrusionsLinked, value); }
    public LengthValue IntrusionRightBottom { get => intrusionRightBottom; set => SetAndNotify(ref intrusionRightBottom, value); }
    public LengthValue IntrusionRightTop { get => intrusionRightTop; set => SetAndNotify(ref intrusionRightTop, value); }

    /// <summary>
    /// Copy with the same Id, made without change notifications.
    /// </summary>
    public BranchSectionStack Clone() => new(Id)
    {
        branchSectionId = branchSectionId,
        parentLayerId = parentLayerId,
        layerId = layerId,
        layerStackId = layerStackId,
        description = description,
        materialUsage = materialUsage,
        source = source,
        isLeftIntrusionsLinked = isLeftIntrusionsLinked,
        intrusionLeftBottom = intrusionLeftBottom,
        intrusionLeftTop = intrusionLeftTop,
        isRightIntrusionsLinked = isRightIntrusionsLinked,
        intrusionRightBottom = intrusionRightBottom,
        intrusionRightTop = intrusionRightTop,
    };
}
