/*
 * Gives UDM adapters one contract for reading a harness component's identity, data object,
 * placement, library, database and vault references, part numbering, parameters and
 * implementations.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;

public interface IHarnessComponentBridge
{
    Layer2Id Id { get; }

    ISchDataObject DataObject { get; }

    bool IsGenericComponent { get; }

    /// <summary>
    /// Both collectors take the adapter that will own the results and return read-only lists.
    /// </summary>
    IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject);
    IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters(PartAdapterBase ownerPartAdapter);

    THarnessObjectType DM_ObjectType();

    /// <summary>
    /// Coordinates are integers, and the designator's position is reported separately from the
    /// component's own position.
    /// </summary>
    int GetLocationX();

    int GetLocationY();

    int GetDesignatorLocationX();

    int GetDesignatorLocationY();

    string GetFootprint();

    string GetDesignator();

    string GetUniqueIdName();

    string GetSourceLibraryName();

    string GetComponentDescription();

    TComponentKind GetComponentKind();

    int GetAllPinCount();

    string GetDesignItemId();

    string GetVaultGUID();

    string GetItemGUID();

    string GetRevisionGUID();

    string GetComment();

    bool GetUseLibraryName();

    bool GetUseDBTableName();

    string GetDatabaseTableName();

    string GetLibReference();

    int GetPartId();

    bool GetPartIdLocked();

    int GetPartsCount();

    string GetDocumentName();
}
