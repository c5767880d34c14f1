using System;
using System.Collections.Generic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Interfaces;

/// <summary>
/// Provides methods for generating unique identifiers for Sch data objects.
/// </summary>
public interface IUniqueIdGenerator : IUniqueIdGeneratorsProvider
{
    /// <summary>
    /// Settable, so the project file that this generator belongs to can change during its lifetime.
    /// </summary>
    public string ProjectFilePath { get; set; }

    /// <summary>
    /// Only readable here; the implementation decides whether a generator is temporary, not the
    /// caller.
    /// </summary>
    public bool IsTemporary { get; }
    
    /// <summary>
    /// Generates a new unique identifier for the associated document or project.
    /// </summary>
    /// <returns>An assignable unique identifier.</returns>
    string GenerateUniqueId();

    /// <summary>
    /// Generates a new unique identifier for the associated document or project and adds it to the owners.
    /// </summary>
    /// <returns>An assignable unique identifier.</returns>
    string GenerateAndAddUniqueId();

    /// <summary>
    /// Adds an external uniqueId by force - though only if the uniqueId itself is OK to apply to the target owners.
    /// The method does not invoke a validity check on the input, that has to be done per-invocation.
    /// </summary>
    void AddUnmanagedUniqueId(string uniqueId, ISchDataObject dataObject);

    /// <summary>
    /// Updates caches of managed generators with the given list of uniqueIds.
    /// This name might be misleading because it updates caches of schematic document unique id generators as well as project unique id generators.
    /// You can hear misleading term of "caches" in methods in this class, it means that a given list of unique ids is, for a moment, transformed
    /// into a data structure in order to cache it and this data structure is not same type of data structure with which is generator working later
    /// on. The reason we cache certain data is performance of operations with unique ids.
    /// </summary>
    /// <param name="uniqueIds">List of unique ids to cache</param>
    void UpdateSchematicDocsUniqueIds(IEnumerable<string> uniqueIds);

    /// <summary>
    /// Updates caches of only project unique id generator.
    /// </summary>
    /// <param name="uniqueIds">List of unique ids to cache</param>
    void UpdateNonSchematicDocsUniqueIds(IEnumerable<string> uniqueIds);

    /// <summary>
    /// Determines if regeneration of a unique id is needed.
    /// </summary>
    /// <param name="uniqueId">A unique id which is tested for a collision</param>
    /// <param name="schHandle">Sch handle of the object tested (for files this is currently only used temporaryaly - this info is future of unique id mapping for whole doc)</param>
    /// <param name="dataObject">Data object which the unique id is assigned to</param>
    /// <param name="newUniqueId">A newly generated unique id</param>
    /// <returns>true if a regeneration is needed, false otherwise.</returns>
    bool IsRegenerationOfUniqueIdRequired(
        string uniqueId,
        string schHandle,
        ISchDataObject dataObject,
        out string newUniqueId,
        out bool hasMappingDefined);

    /// <summary>
    /// Looks only at the schematic-document scope and ignores handles and mappings. A true result
    /// means uniqueId collides with an id that is already in use.
    /// </summary>
    bool IsSchematicDocUniqueIdAlreadyUsed(string uniqueId);

    /// <summary>
    /// Exclude given unique ids from the scope of the generated unique ids
    /// </summary>
    /// <param name="uniqueIds">Unique ids to exclude</param>
    void ExcludeUniqueIds(IEnumerable<string> uniqueIds);

    /// <summary>
    /// Exclude given unique id from the scope of the generated unique ids
    /// </summary>
    /// <param name="uniqueId">Unique id to exclude</param>
    void ExcludeUniqueId(string uniqueId);

    /// <summary>
    /// Exclude unique ids of given objects from the scope of the generated unique ids
    /// </summary>
    /// <param name="dataObjects">Data objects which unique id should be part of the exclude scope</param>
    void ExcludeUnmanagedUniqueIds(IEnumerable<ISchDataObject> dataObjects);

    /// <summary>
    /// Exclude unique id from the given data object from the scope of the generated unique ids
    /// </summary>
    /// <param name="uniqueId">Unique id to exclude</param>
    /// <param name="dataObject">Data object which unique id should be part of the exclude scope</param>
    void ExcludeUnmanagedUniqueId(string uniqueId, ISchDataObject dataObject);

    /// <summary>
    /// Turns on managing of uniqueIds excluded at the moment.
    /// </summary>
    void EnableUniqueIdsExcluding();

    /// <summary>
    /// Turns off managing of uniqueIds excluded at the moment.
    /// </summary>
    void DisableUniqueIdsExcluding();

    /// <summary>
    /// Removes the unique id mapping with a given schHandle.
    /// </summary>
    /// <param name="schHandle">sch handle of the data object</param>
    void ExcludeUniqueIdMapping(string schHandle);

    /// <summary>
    /// Adds or sets unique id mapping entry.
    /// </summary>
    /// <param name="schHandle">sch handle of the data object</param>
    /// <param name="uniqueIdMapping">unique id mapping</param>
    void AddOrSetUniqueIdMapping(string schHandle, string uniqueIdMapping);

    /// <summary>
    /// Reverse lookup of AddOrSetUniqueIdMapping: finds the sch handle stored for a mapping value.
    /// Returns false when no entry holds that mapping; ignore schHandle in that case.
    /// </summary>
    bool TryGetSchHandleByUniqueIdMapping(string uniqueIdMapping, out string schHandle);
    /// <summary>
    /// For a sheet that was moved or renamed on disk: if an entry with this mapping exists, its
    /// handle is switched from the old sheet path to the new one. Otherwise nothing changes.
    /// </summary>
    void UpdateSchHandleOfSheetUniqueIdMappingIfExists(string uniqueIdMapping, string sheetOldFilePath, string sheetNewFilePath);
    /// <summary>
    /// Runs the whole action under the generator's lock, so a sequence of generate, add and exclude
    /// calls is not interleaved with calls from elsewhere.
    /// </summary>
    void LockAndExecute(Action action);
}
