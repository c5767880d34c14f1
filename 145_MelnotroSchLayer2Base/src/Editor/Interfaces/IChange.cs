/*
 * Describes one recorded edit by id, with the original and new objects and flags for added,
 * updated or deleted.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Layer2Base.Editor.Interfaces;

public interface IChange
{
    Layer2Id Id { get; }
    ILayer2CoreObject? OrgObject { get; }
    ILayer2CoreObject? NewObject { get; }
    bool IsAdded { get; }
    bool IsUpdated { get; }
    bool IsDeleted { get; }
}
