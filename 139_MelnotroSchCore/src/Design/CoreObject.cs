/*
 * Base for schematic core objects that records an owning object and finds its schematic by walking
 * up the owner chain. The schematic id, file path, name and display system are all read from the
 * schematic that walk finds. The public GetSchematic overloads instead resolve that id against a
 * project or collection supplied by the caller.
 */
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public abstract class CoreObject : IdentifiableObject, ICoreObject, ILayer2CoreObject
{
    public CoreObject OwnerObject { get; private set; }

    protected CoreObject(Layer2Id id)
        : base(id)
    {
    }

    protected CoreObject(CoreObject coreObject)
        : base(coreObject)
    {
    }

    public void SetOwner(CoreObject owner)
    {
        OwnerObject = owner;
    }

    public SchematicData GetSchematic(ProjectData projectOwner)
    {
        return projectOwner.Schematics.Get(GetSchematicId());
    }

    public SchematicData GetSchematic(ISchematicsCollection schematics)
    {
        return schematics.Get(GetSchematicId());
    }

    protected virtual SchematicData GetSchematic()
    {
        // Climbs owners until one is a SchematicData, and yields null when the chain ends without
        // one.
        return (OwnerObject as SchematicData) ?? OwnerObject?.GetSchematic();
    }

    public virtual Layer2Id GetSchematicId()
    {
        return GetSchematic().Id;
    }

    public virtual string GetSchematicFilePath()
    {
        return GetSchematic().GetFilePath();
    }

    public virtual string GetSchematicName()
    {
        return GetSchematic().GetName();
    }

    public virtual TUnitSystem GetSchematicDisplaySystem()
    {
        return GetSchematic().GetDisplaySystem();
    }

    public virtual bool IsPartOfReuseBlock()
    {
        // Unlike the other accessors, this one tolerates a missing schematic and reports false.
        return GetSchematic()?.IsReuseSheet ?? false;
    }
}
