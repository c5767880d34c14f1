/*
 * Decides, object by object, whether a schematic data object's unique ID must be replaced, using a
 * generator taken from the provider: sheets draw from the project-scope generator and all other
 * objects from the schematic-scope one. FixUniqueId hands off to RegenerateUniqueId, which asks
 * the generator for a verdict and a replacement ID, then writes the ID back through the virtual
 * overload. Derived classes built with the protected constructor supply a context for handle
 * lookup, and can override how IDs are written and how old-to-new mappings are recorded.
 */
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using NLog;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;

public class UniqueIdConsistencyStrategy
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    protected IUniqueIdGeneratorsProvider GeneratorsProvider { get; }
    /// <summary>
    /// Stays null when the public constructor is used, and is passed as it is to
    /// GetSchHandleForMapping.
    /// </summary>
    protected IFixUniqueIdsContext Context { get; }

    public UniqueIdConsistencyStrategy(IUniqueIdGeneratorsProvider generatorsProvider)
    {
        GeneratorsProvider = generatorsProvider;
    }

    protected UniqueIdConsistencyStrategy(IUniqueIdGeneratorsProvider generatorsProvider,
                                          IFixUniqueIdsContext context) : this(generatorsProvider)
    {
        Context = context;
    }

    public bool FixUniqueId(ISchDataObject dataObject)
    {
        return RegenerateUniqueId(dataObject);
    }

    /// <summary>
    /// Returns false only for parameters; every other object returns true whether or not its ID was
    /// changed.
    /// </summary>
    protected bool RegenerateUniqueId(ISchDataObject dataObject)
    {
        IUniqueIdGenerator gen = dataObject is ISchDataSheet
            ? GeneratorsProvider.ProjectScopeGenerator
            : GeneratorsProvider.SchematicScopeGenerator;

        string currentUniqueId = dataObject.GetUniqueId();

        /* Parameters with FullUniqueId are handled within their owners */
        if (dataObject is ISchDataParameter)
        {
            // Nonempty parameter IDs are registered with the generator as unmanaged IDs; the
            // length check keeps empty IDs away from AddUnmanagedUniqueId, which rejects them in
            // UniqueIdGenerator.
            if (currentUniqueId.Length != 0)
            {
                gen.AddUnmanagedUniqueId(currentUniqueId, dataObject);
            }

            return false;
        }

        string schHandle = UniqueIdGeneratorUtils.GetSchHandleForMapping(dataObject, Context);

        bool isRegenerationRequired =
            gen.IsRegenerationOfUniqueIdRequired(currentUniqueId, schHandle, dataObject, out string newUniqueId, out bool hasMappingDefined);

        if (isRegenerationRequired)
        {
            RegenerateUniqueId(dataObject, newUniqueId, gen);

            // A mapping is reported only when the generator bound the handle to the new ID and the
            // object had a previous ID to map from.
            if (hasMappingDefined && currentUniqueId.Length != 0)
            {
                AddMappingInfo(currentUniqueId, newUniqueId, dataObject.GetObjectID());
            }
        }

        return true;
    }

    /// <summary>
    /// Objects that don't implement IUniqueIdOwner keep their current ID, even though the generator
    /// has already claimed newUniqueId.
    /// </summary>
    protected virtual void RegenerateUniqueId(ISchDataObject dataObject, string newUniqueId,
                                              IUniqueIdGenerator generator)
    {
        if (dataObject is IUniqueIdOwner uoObject)
        {
            uoObject.UpdateUniqueId(newUniqueId);
        }
    }

    /// <summary>
    /// Does nothing here; an override receives the old and new ID of each re-identified object
    /// whose handle has a mapping.
    /// </summary>
    protected virtual void AddMappingInfo(string oldUniqueId, string newUniqueId, TObjectId objectType)
    {
    }
}
