/*
 * Declares operations on group scopes and their tie to clearance constraints. A caller can look up
 * a group by name; add, update or remove one in a document; and read the clearance data behind a
 * group or the parent constraint of a scope.
 */
using System;
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;
// ReSharper disable UnusedMemberInSuper.Global

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IGroupsRepository
{
    [IgnoreTrackModification] IScopeData GetGroupScope(string groupName);
    /// <summary>
    /// Adding takes the clearance repository, while UpdateGroupScope takes the full IRepository.
    /// </summary>
    IScopeData AddGroupScope(IConstraintDocument document, string identity, 
        string name, IScopeData[] newGroupScopes, IClearanceDomainRepository clearanceDomainRepository);
    void UpdateGroupScope(IConstraintDocument document, IGroupScopeData scope, string name,
        IScopeData[] newGroupScopes, IRepository constraintManagerRepository);
    void RemoveGroupScope(IConstraintDocument document, IGroupScopeData scope);
    /// <summary>
    /// Returns a mutable Dictionary keyed by scope; deepCopy stays false unless the caller passes
    /// true.
    /// </summary>
    [IgnoreTrackModification] Dictionary<IScopeData, IClearanceConstraintData> UnpackGroups(
        IConstraintDocument document, bool deepCopy = false);
    /// <summary>
    /// The IDisposable result can be scoped with a using statement, so Dispose runs when the block
    /// exits.
    /// </summary>
    [IgnoreTrackModification]
    IDisposable WithPersistency();

    [IgnoreTrackModification] IClearanceConstraintData FindParentConstraint(IConstraintDocument document,
        IScopeData scope);
    [IgnoreTrackModification] IClearanceConstraintData GetGroupData(IConstraintDocument document, 
        IGroupScopeData groupScope);
}
