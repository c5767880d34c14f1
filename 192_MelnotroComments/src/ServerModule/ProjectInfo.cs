/*
 * Describes a project for the comment service. Three factories create reuse-block, offline and
 * managed PCB descriptors, each storing the given GUID as a strict entity id together with the
 * server GUID. Equality and hashing use only that GUID, so descriptors of different kinds that
 * share a GUID compare equal. The sharing and access flags can be changed after creation.
 */
using System;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;

namespace Melnotro.Comments.ServerModule;

public class ProjectInfo : IProjectInfo
{
    private ProjectInfo(string managedProjectGuid, string serverGuid)
    {
        // For reuse blocks the value passed here is the vault item GUID, so ManagedProjectGUID
        // then returns that item GUID.
        EntityId = StrictIDFactory.ToStrictID<EntityID>(managedProjectGuid);
        ServerGUID = serverGuid;
    }

    public static ProjectInfo ReuseBlock(string vaultItemGuid, string serverGuid)
    {
        return new ProjectInfo(vaultItemGuid, serverGuid) { IsReuseBlock = true };
    }

    public static ProjectInfo OfflineProject(string managedProjectGuid, string serverGuid, bool isFileless)
    {
        return new ProjectInfo(managedProjectGuid, serverGuid) { IsOffline = true, IsFileless = isFileless };
    }

    public static ProjectInfo PcbProject(string managedProjectGuid, string serverGuid, bool isSharedWithMe, bool isFileless)
    {
        return new ProjectInfo(managedProjectGuid, serverGuid) { IsFileless = isFileless, IsSharedWithMe = isSharedWithMe };
    }

    public EntityID EntityId { get; }

    public string ManagedProjectGUID => EntityId.Value;
    public string ServerGUID { get; }

    public bool IsSharedWithMe { get; private set; }
    public bool IsOffline { get; private set; }
    public bool IsFileless { get; private set; }
    public bool IsReuseBlock { get; private set; }
    /// <summary>
    /// Starts false and changes only through UpdateAccessGranted.
    /// </summary>
    public bool AccessGranted { get; private set; }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(obj, this))
        {
            return true;
        }

        if (obj is null || !GetType().Equals(obj.GetType()))
        {
            return false;
        }
        
        var other = (ProjectInfo)obj;

        // The other GUID must be defined, so two distinct descriptors with undefined GUIDs are
        // equal only when they are the same instance.
        return other.ManagedProjectGUID.Defined() && other.ManagedProjectGUID.SameText(ManagedProjectGUID);
    }

    public override int GetHashCode()
    {
        return CommonHelper.GetHashCode(ManagedProjectGUID);
    }

    public void UpdateIsSharedWithMe(bool isSharedWithMe)
    {
        IsSharedWithMe = isSharedWithMe;
    }

    public void UpdateAccessGranted(bool value)
    {
        AccessGranted = value;
    }
}
