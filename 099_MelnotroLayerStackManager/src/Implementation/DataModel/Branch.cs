using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

/// <summary>
/// Observable branch of a rigid-flex stackup: a chain of sections, each linked to the one below
/// by ParentSectionId. A child branch names its parent by ParentBranchId.
/// </summary>
internal class Branch : ObservableObject, IBranch, IBranchData
{
    private Guid? parentBranchId;
    private string name;
    private string description;

    public Branch(Guid id)
    {
        Id = id;
    }

    public Guid Id { get; }
    public Guid? ParentBranchId { get => parentBranchId; set => SetAndNotify(ref parentBranchId, value); }
    public string Name { get => name; set => SetAndNotify(ref name, value); }
    public string Description { get => description; set => SetAndNotify(ref description, value); }

    public ObservableHashedList<Guid, BranchSection> BranchSections { get; } = new(s => s.Id);

    IReadOnlyHashedList<Guid, IBranchSection> IBranch.BranchSections => BranchSections.AsGeneralizedReadOnlyHashedList<Guid, BranchSection, IBranchSection>();

    IReadOnlyHashedList<Guid, IBranchSectionData> IBranchData.BranchSections => BranchSections.AsGeneralizedReadOnlyHashedList<Guid, BranchSection, IBranchSectionData>();

    /// <summary>
    /// Deep copy with the same ids: sections and their stacks are cloned too.
    /// </summary>
    public Branch Clone()
    {
        var branch = new Branch(Id)
        {
            parentBranchId = parentBranchId,
            name = name,
            description = description,
        };
        foreach (var section in BranchSections)
            branch.BranchSections.Add(section.Clone());
        return branch;
    }
}
