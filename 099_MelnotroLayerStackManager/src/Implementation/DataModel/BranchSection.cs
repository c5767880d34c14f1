/*
 * Holds one branch section's name, owning branch and parent section, and raises a change
 * notification on each set. Its stacks sit in an observable list keyed by stack id. That list is
 * handed out read-only through both interfaces under their own element types. Clone gives an
 * independent copy that is built without notifications.
 */
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// Observable section of a branch; its identity for lookups is the pair of Id and BranchId.
/// </summary>
internal class BranchSection : ObservableObject, IBranchSection, IBranchSectionData
{
    private Guid branchId;
    private string name;
    private Guid? parentSectionId;

    public BranchSection(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }
    public BranchSectionId BranchSectionId => new(Id, BranchId);
    public Guid BranchId { get => branchId; set => SetAndNotify(ref branchId, value); }
    public string Name { get => name; set => SetAndNotify(ref name, value); }
    public Guid? ParentSectionId { get => parentSectionId; set => SetAndNotify(ref parentSectionId, value); }

    /// <summary>
    /// Keyed by each stack's Id, so lookups by stack id are direct.
    /// </summary>
    public ObservableHashedList<Guid, BranchSectionStack> Stacks { get; } = new(s => s.Id);

    IReadOnlyHashedList<Guid, IBranchSectionStack> IBranchSection.Stacks => Stacks.AsGeneralizedReadOnlyHashedList<Guid, BranchSectionStack, IBranchSectionStack>();

    IReadOnlyHashedList<Guid, IBranchSectionStackData> IBranchSectionData.Stacks => Stacks.AsGeneralizedReadOnlyHashedList<Guid, BranchSectionStack, IBranchSectionStackData>();

    /// <summary>
    /// Copy with the same ids; its stacks are cloned too.
    /// </summary>
    public BranchSection Clone()
    {
        // Fields are set directly, so the new section raises no notifications while it is built.
        var section = new BranchSection(Id)
        {
            branchId = branchId,
            name = name,
            parentSectionId = parentSectionId,
        };
        // Each stack is cloned rather than shared, so edits to the copy's stacks leave this
        // section's stacks untouched.
        foreach (var stack in Stacks)
            section.Stacks.Add(stack.Clone());
        return section;
    }
}
