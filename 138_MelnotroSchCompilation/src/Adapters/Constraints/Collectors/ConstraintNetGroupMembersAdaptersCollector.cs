/*
 * Wraps each net-group member in a ConstraintNetGroupMemberAdapter built from the member's packed
 * scope data plus the shared owner document adapter, editor and change callback. Output order
 * follows the input, and an empty input yields an empty list; ConstraintNetGroupAdaptersCollector
 * calls this once per net group.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintNetGroupMembersAdaptersCollector
{
    public static List<ConstraintNetGroupMemberAdapter> Collect(IEnumerable<IConstraintNetGroupMember> groupMembers, DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
    {
        var constraintNetGroupMemberAdapters = new List<ConstraintNetGroupMemberAdapter>();
        foreach (var groupMember in groupMembers)
        {
            var constraintNetGroupMemberAdapter = new ConstraintNetGroupMemberAdapter(
                groupMember.PackedScopeData, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
            constraintNetGroupMemberAdapters.Add(constraintNetGroupMemberAdapter);
        }
        return constraintNetGroupMemberAdapters;
    }
}
