/*
 * Provides the single process-wide factory that builds schematic objects. It builds them either
 * fresh from an object id through the static Defaults.CreateObject, or as copies of the global
 * prototype objects held by its Defaults instance. Copies are replicated from the prototype, and
 * their data object's unique id is reset. It also keeps a weak concurrent map from document id to
 * document. Saving, loading and creating the default prototypes are forwarded to Defaults.
 */
using Melnotro.Sch.DataModel.Defaults;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Base.Collections;
using Basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

public class ObjectsFactory : IObjectsFactory
{
    private readonly Defaults.Defaults defaults;
    /// <summary>
    /// Lookups go through GetSchDocumentBySchDocID, which returns null for an unknown id.
    /// </summary>
    public WeakConcurrentDictionary<int, ISch_Document> DocumentsMap { get; } = new();

    public static ObjectsFactory Instance { get; } = new();

    private ObjectsFactory()
    {
        defaults = new Defaults.Defaults();
    }

    public ISch_BasicContainer CreateObjectByDataObject(ISchDataObject dataObject, TUnitSystem unitSystem)
    {
        // The result is cast to SchBasicContainer. If it is some other container type, the method
        // returns null and no defaults are applied.
        var basicContainer = this.CreateObject(
                dataObject.GetObjectID(),
                dataObject) as SchBasicContainer;
        if (basicContainer != null)
        {
            basicContainer.SetState_Default(unitSystem, true, true);
        }

        return basicContainer;
    }

    private ISch_BasicContainer CreateObject(TObjectId objectId, ISchDataObject dataObject, TExtendedObjectId extendedObjectId = TExtendedObjectId.xNoObjectId)
    {
        var result = Defaults.Defaults.CreateObject(
            objectId,
            dataObject,
            extendedObjectId);

        if (result == null)
        {
            // A null from Defaults is turned into an exception naming both ids, so callers of
            // CreateObject never receive null.
            throw new Exception("Invalid ObjectId: " + objectId + " ExtendedObjectId: " + extendedObjectId);
        }

        return result;
    }

    public ISch_Document GetSchDocumentBySchDocID(int schDocID)
    {
        return DocumentsMap.TryGetValue(schDocID, out var doc) ? doc : null;
    }

    public ISch_BasicContainer GetGlobalObject(TObjectId objectId, TUnitSystem unitSystem, TExtendedObjectId extendedObjectId = TExtendedObjectId.xNoObjectId)
    {
        // Only objectId and unitSystem reach Defaults; extendedObjectId is not passed on.
        return defaults.GetGlobalObject(objectId, unitSystem);
    }

    public ISch_BasicContainer GetGlobalCopy(TObjectId objectId, TUnitSystem unitSystem, TExtendedObjectId extendedObjectId = TExtendedObjectId.xNoObjectId)
    {
        return GetGlobalCopyInternal(objectId, unitSystem, extendedObjectId) as ISch_BasicContainer;
    }

    public ISch_BasicContainer CreateObjectById(TObjectId objectId, TExtendedObjectId extendedObjectId = TExtendedObjectId.xNoObjectId)
    {
        return CreateObject(objectId, null, extendedObjectId);
    }

    public void SaveDefaultPrimitives(string fileName)
    {
        defaults.SaveDefaultPrimitives(fileName);
    }

    public void LoadDefaultPrimitives(string fileName)
    {
        defaults.LoadDefaultPrimitives(fileName);
    }

    public void CreateGlobalObjects()
    {
        defaults.CreateGlobalObjects();
    }

    public T GetGlobalCopy<T>(TObjectId objectId, TUnitSystem unitSystem) where T : IBasicContainer
    {
        return (T)GetGlobalCopyInternal(objectId, unitSystem);
    }

    private IBasicContainer GetGlobalCopyInternal(TObjectId objectId, TUnitSystem unitSystem, TExtendedObjectId extendedObjectId = TExtendedObjectId.xNoObjectId)
    {
        // Null when there is no prototype or it is not an IBasicContainer. The null-conditional
        // calls then skip replication and the id reset.
        var copy = (GetGlobalObject(objectId, unitSystem, extendedObjectId) as IBasicContainer)?.I_Replicate_ForgetOriginal();
        if ((copy as EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject() is DataModel.Interfaces.IUniqueIdOwner uniqueIdOwner)
        {
            uniqueIdOwner.ResetUniqueId();
        }
        return copy;
    }

    public ISch_BasicContainer CreateObjectByBinaryFileCode(int binaryFileCode)
    {
        var objectId = RtSchematicExt.GetObjectIdForBinCode(binaryFileCode);
        var unitSystem = Preferences.Preferences.Instance.Get_DefaultUnitSystem();
        var result = GetGlobalCopy(objectId, unitSystem);
        result?.FreeAllContainedObjects();
        // Every code except 1 gets SetState_Default with the preferred unit system, after the
        // contained objects are freed.
        if (binaryFileCode != 1 && result != null)
        {
            result.SetState_Default(unitSystem);
        }

        return result;
    }
}
