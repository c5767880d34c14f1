/*
 * Creates and caches one wrapper per host object, so repeated lookups of the same object return
 * the same wrapper and any state stored on it, such as used flags, persists between calls.
 * Projects and documents have their own maps; all other objects live in a table of dictionaries
 * indexed by object kind, each dictionary created on first use. CreateWrapper picks the wrapper
 * class from the object kind. A string pool hands out small integer ids for strings, and Clear
 * empties every cache and restarts the ids. Instance is a settable global that wrappers use to
 * reach the factory.
 */
using System.Collections.Generic;
using Comparators.Interfaces;
using RT_SystemDesign.ECO;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Comparators;

internal class WrapperFactory
{
    /// <summary>
    /// Size of the per-kind table indexed by the integer value of DM_ObjectKind: one slot for every
    /// kind up to the last.
    /// </summary>
    private const int WrapperKindCount = (int)TWorkspaceObjectIdConsts.Last + 1;

    private Dictionary<IProject, Project> projectWrappers;
    private Dictionary<IDocument, Document> documentWrappers;
    /// <summary>
    /// One dictionary per object kind, left null until an object of that kind is first wrapped.
    /// </summary>
    private Dictionary<IDMObject, DMObject>[] wrappers;
    private int stringIdGen;
    /// <summary>
    /// Maps each non-empty string to its id; stringIdGen holds the last id given out.
    /// </summary>
    private Dictionary<string, int> stringIds;

    public static WrapperFactory Instance { get; set; }

    public IUsedFlagManager UsedFlagManager { get; private set; }

    public WrapperFactory()
    {
        projectWrappers = new Dictionary<IProject, Project>();
        documentWrappers = new Dictionary<IDocument, Document>();
        wrappers = new Dictionary<IDMObject, DMObject>[WrapperKindCount];
        stringIds = new Dictionary<string, int>();
        UsedFlagManager = new UsedFlagManager(this);
    }

    /// <summary>
    /// Per-kind dictionaries are emptied but kept, so later lookups reuse them. After this call,
    /// new wrappers are created for every object and string ids start again from 1.
    /// </summary>
    public void Clear()
    {
        for (int id = 0; id < WrapperKindCount; id++)
        {
            wrappers[id]?.Clear();
        }
        
        projectWrappers.Clear();
        documentWrappers.Clear();
        stringIds.Clear();
        stringIdGen = 0;
    }

    /// <summary>
    /// Returns null for anything that is not a project; otherwise the cached project wrapper,
    /// created on first request.
    /// </summary>
    public Project ConnectiveToProject(IDMObject aConnective)
    {
        if (aConnective is IProject project)
        {
            if (!projectWrappers.TryGetValue(project, out var result))
            {
                result = new Project(project);
                projectWrappers[project] = result;
            }
            return result;
        }
        return null;
    }

    public Document ConnectiveToDocument(IDMObject aConnective)
    {
        if (aConnective is IDocument doc)
        {
            if (!documentWrappers.TryGetValue(doc, out var result))
            {
                result = new Document(doc);
                documentWrappers[doc] = result;
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// Each case casts the object to the interface matching its kind, so the object must implement
    /// that interface.
    /// </summary>
    private static DMObject CreateWrapper(IDMObject dmObject)
    {
        switch (dmObject.DM_ObjectKind())
        {
            case TWorkspaceObjectId.eIdNet:
                return new Net((INet)dmObject);
            case TWorkspaceObjectId.eIdPart:
                // The host's components are parts too (eIdPart, as 164 and 168 read them).
                return dmObject is IComponent component ? new Component(component) : new Part((IPart)dmObject);
            case TWorkspaceObjectId.eComponentObject:
                return new Component((IComponent)dmObject);
            case TWorkspaceObjectId.eIdParameter:
                return new Parameter((IParameter)dmObject);
            case TWorkspaceObjectId.eClassObject:
            // All these class kinds share the ObjectClass wrapper.
            case TWorkspaceObjectId.eIdNetClass:
            case TWorkspaceObjectId.eIdDifferentialPair:
            case TWorkspaceObjectId.eIdComponentClass:
            case TWorkspaceObjectId.eClassObjectSignalIntegrityClass:
            case TWorkspaceObjectId.eIdChannelClass:
            case TWorkspaceObjectId.eClassObjectFromToClass:
                return new ObjectClass((IObjectClass)dmObject);
            case TWorkspaceObjectId.eIdRule:
                return new Rule((IRule)dmObject);
            case TWorkspaceObjectId.eIdRoom:
                return new Room((IRoom)dmObject);
            case TWorkspaceObjectId.eIdPin:
                return new Pin((INetItem)dmObject);
            case TWorkspaceObjectId.eIdSheetSymbol:
            // Sheet symbols and view configurations are both wrapped as external objects through
            // IWrapper.
            case TWorkspaceObjectId.eViewConfiguration:
                return new ExternalObject((IWrapper)dmObject);
            case TWorkspaceObjectId.eGenericObject:
                return new HashedObject((IHashedObject)dmObject);
            case TWorkspaceObjectId.eGenericPCBObject:
                return new HashedPCBObject((IHashedPCBObject)dmObject);
            case TWorkspaceObjectId.eIdClassCluster:
                return new ObjectClassCluster((IObjectClassCluster)dmObject);
            case TWorkspaceObjectId.eIdSLDiagramModule:
                return new SystemDesignModule((IDM_SystemDesignModule)dmObject);

            case TWorkspaceObjectId.eIdClearancesMatrix:
                return new ClearancesMatrix((IClearancesMatrix)dmObject);

            case TWorkspaceObjectId.eIdClearancesMatrixRule:
                return new ClearancesMatrixRule((IClearancesMatrixRule)dmObject);

            case TWorkspaceObjectId.eIdPinPair:
                return new PinPair((IPinPair)dmObject);
            case TWorkspaceObjectId.eFromTo:
                return new xNet((IxNet)dmObject);
            case TWorkspaceObjectId.eIdReuseComponent:
                return new ReuseComponent((IReuseComponent)dmObject);
            case TWorkspaceObjectId.eIdReuseNet:
                return new ReuseNet((IReuseNet)dmObject);
            case TWorkspaceObjectId.eIdReuseBlock:
                return new ReuseBlock((IReuseBlock)dmObject);
            case TWorkspaceObjectId.eIdConstraintManagerData:
                return new ConstraintManagerData((IConstraintManagerData)dmObject);
            case TWorkspaceObjectId.eIdSDHarnessDefinition:
                return new SystemDesignHarnessDefinition((IDM_SystemDesignHarnessDefinition)dmObject);
            case TWorkspaceObjectId.eIdSDEntryDefinition:
                return new SystemDesignEntryDefinition((IDM_SystemDesignEntryDefinition)dmObject);
            case TWorkspaceObjectId.eIdSDComponentDefinition:
                return new SystemDesignComponentDefinition((IDM_SystemDesignComponentDefinition)dmObject);
            case TWorkspaceObjectId.eIdSDConnectionDefinition:
                return new SystemDesignConnectionDefinition((IDM_SystemDesignConnectionDefinition)dmObject);
        }

        //Object-specific wrapper type is not implemented so return base DMObject wrapper
        return new DMObject(dmObject);
    }

    /// <summary>
    /// A null object gives a null wrapper instead of an entry in the cache.
    /// </summary>
    public DMObject GetOrCreateWrapper(IDMObject dmObject)
    {
        if (dmObject == null)
        {
            return null;
        }

        // The kind value is used directly as the table index, within the range covered by
        // WrapperKindCount.
        int objKindIndex = (int)dmObject.DM_ObjectKind();
        if (wrappers[objKindIndex] == null) 
        {
            wrappers[objKindIndex] = new Dictionary<IDMObject, DMObject>();
        }

        //wrapper must be alive while required
        if (!wrappers[objKindIndex].TryGetValue(dmObject, out var result))
        {
            result = CreateWrapper(dmObject);
            wrappers[objKindIndex][dmObject] = result;
        }
        return result;
    }

    /// <summary>
    /// Projects and documents are checked first and served from their own maps; everything else
    /// goes through the per-kind cache.
    /// </summary>
    public DMObject SmartGetOrCreateWrapper(IDMObject dmObject)
    {
        if (dmObject is IProject)
        {
            return ConnectiveToProject(dmObject);
        }
        else
        {
            if (dmObject is IDocument)
            {
                return ConnectiveToDocument(dmObject);
            }
            else
            {
                return GetOrCreateWrapper(dmObject);
            }
        }        
    }

    /// <summary>
    /// Null and empty strings always give 0, and real ids start at 1, so 0 never names a stored
    /// string.
    /// </summary>
    public int GetStringId(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return 0;
        }

        // The lookup, increment and insert happen under one lock, so two concurrent callers cannot
        // get different ids for the same string.
        lock (stringIds)
        {
            if (!stringIds.TryGetValue(value, out var id))
            {
                // For example, "A" then "B" then "A" give 1, 2 and 1.
                id = ++stringIdGen;
                stringIds.Add(value, id);
            }
            return id;
        }
    }
}
