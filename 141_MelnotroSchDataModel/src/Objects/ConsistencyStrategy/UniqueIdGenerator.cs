/*
 * Keeps the pool of unique IDs in use and decides, per object, whether an ID can be kept, must
 * follow a stored handle-to-ID mapping, or must be replaced. IDs sit in separate sets: claimed
 * managed IDs, unmanaged IDs paired with their objects, and IDs of schematic and non-schematic
 * documents. A fresh ID is redrawn until none of the sets ContainsUniqueId checks holds it. The
 * mapping dictionary binds schematic handles to IDs so an object can get the same ID back, and a
 * sheet's mapping can follow a file rename. Most public members take syncObject.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Objects.ConsistencyStrategy;

public abstract class UniqueIdGenerator : IUniqueIdGenerator, IUniqueIdGeneratorsProvider
{
    /// <summary>
    /// An ID containing any of these characters is treated as incorrect and replaced.
    /// </summary>
    private static readonly List<char> UniqueIdInvalidChars = new List<char>()
    {
        '@'
    };

    /// <summary>
    /// Keys are schematic handles and values are the unique IDs bound to them; the dictionary
    /// passed to the constructor is kept by reference, not copied.
    /// </summary>
    private readonly Dictionary<string, string> uniqueIdsMappings;
    /// <summary>
    /// C# locks can be re-entered on the same thread, so an action passed to LockAndExecute can
    /// call the other locked members.
    /// </summary>
    private readonly object syncObject = new object();

    private readonly HashSet<string> usedUniqueIds = new HashSet<string>();
    /// <summary>
    /// One ID can be held by several objects, and each ID and object pair is stored once.
    /// </summary>
    private readonly MultiMapFast<string, ISchDataObject> usedUnmanagedUniqueIds = new MultiMapFast<string, ISchDataObject>();
    /// <summary>
    /// Only IsSchematicDocUniqueIdAlreadyUsed reads this set; ContainsUniqueId does not consult it.
    /// </summary>
    private readonly HashSet<string> usedSchematicDocsUniqueIds = new HashSet<string>();
    private readonly HashSet<string> usedNonSchematicDocsUniqueIds = new HashSet<string>();

    /// <summary>
    /// When false, every exclude call returns without removing anything; adding is unaffected.
    /// </summary>
    private volatile bool allowExcludingUniqueIds = true;

    public virtual bool IsTemporary => false;

    public string ProjectFilePath { get; set; } = string.Empty;

    protected UniqueIdGenerator() : this(new Dictionary<string, string>())
    {
    }

    protected UniqueIdGenerator(Dictionary<string, string> uniqueIdsMappings)
    {
        this.uniqueIdsMappings = uniqueIdsMappings;
    }

    /// <summary>
    /// Returns a fresh ID without adding it to the used set, so it does not count as used by later
    /// checks.
    /// </summary>
    public string GenerateUniqueId()
    {
        lock (syncObject)
        {
            return GenerateUniqueIdInternal();
        }
    }

    /// <summary>
    /// The returned ID is already in the used set, so ContainsUniqueId reports it from then on.
    /// </summary>
    public string GenerateAndAddUniqueId()
    {
        lock (syncObject)
        {
            return GenerateAndAddUniqueIdInternal();
        }
    }

    public void AddUnmanagedUniqueId(string uniqueId, ISchDataObject dataObject)
    {
        lock (syncObject)
        {
            AddUnmanagedUniqueIdInternal(uniqueId, dataObject);
        }
    }

    /// <summary>
    /// Replaces the whole set. An empty string in the input throws ArgumentException after the set
    /// was cleared, leaving only the IDs read before it.
    /// </summary>
    public void UpdateSchematicDocsUniqueIds(IEnumerable<string> uniqueIds)
    {
        lock (syncObject)
        {
            usedSchematicDocsUniqueIds.Clear();

            foreach (string uniqueId in uniqueIds)
            {
                AddSchematicDocUniqueId(uniqueId);
            }
        }
    }

    /// <summary>
    /// Same replace-all behavior as UpdateSchematicDocsUniqueIds, but these IDs do count as used in
    /// ContainsUniqueId.
    /// </summary>
    public void UpdateNonSchematicDocsUniqueIds(IEnumerable<string> uniqueIds)
    {
        lock (syncObject)
        {
            usedNonSchematicDocsUniqueIds.Clear();

            foreach (string uniqueId in uniqueIds)
            {
                AddNonSchematicDocUniqueId(uniqueId);
            }
        }
    }

    /// <summary>
    /// Checks whether the <paramref name="uniqueId "/>is already used or not by another object. If a mapping for the given <paramref name="schHandle"/> exists, it
    /// returns true.<para/>
    /// 
    /// <param name="dataObject"/> is used only to check whether it's a last object with the given schematic handle <para/>
    /// 
    /// <paramref name="hasMappingDefined"/> tells caller that uID mapping was or was not defined. This fact is needed to decide will <paramref name="uniqueId"/>
    /// mapping be used or not in the other places (ex. updating usages of the objects with this <paramref name="uniqueId"/>)
    /// </summary>
    public bool IsRegenerationOfUniqueIdRequired(string uniqueId,
                                                 string schHandle,
                                                 ISchDataObject dataObject,
                                                 out string newUniqueId,
                                                 out bool hasMappingDefined)
    {
        // The mapping check runs first; when it does not apply, the second check overwrites both
        // out values.
        if (IsRegenerationRequiredDueToExistingMapping(schHandle, dataObject, out newUniqueId, out hasMappingDefined))
        {
            return true;
        }

        return IsRegenerationRequiredDueToIncorrectnessOrDuplication(uniqueId, schHandle, dataObject, out newUniqueId, out hasMappingDefined);
    }

    /// <summary>
    /// Applies only to a nonempty handle that has a mapping and whose object is the only or last
    /// one with that handle. The mapped ID is claimed if free; if it is already used, a fresh ID is
    /// claimed and the mapping is repointed to it. Either way the caller gets true, even when the
    /// mapped ID equals the object's current one.
    /// </summary>
    private bool IsRegenerationRequiredDueToExistingMapping(string schHandle, ISchDataObject dataObject, out string newUniqueId, out bool hasMappingDefined)
    {
        // These defaults mean a false return leaves the out values empty and false.
        newUniqueId = string.Empty;
        hasMappingDefined = false;

        if (schHandle.Length != 0)
        {
            lock (syncObject)
            {
                // Checking whether mapping for the given schematic handle exists or not
                if (uniqueIdsMappings.TryGetValue(schHandle, out newUniqueId) &&
                    UniqueIdGeneratorUtils.IsOnlyOrLastObjectWithGivenSchHandle(this, schHandle, dataObject))
                {
                    if (ContainsUniqueId(newUniqueId))
                    {
                        newUniqueId = GenerateAndAddUniqueIdInternal();

                        uniqueIdsMappings[schHandle] = newUniqueId;
                    }
                    else
                    {
                        AddUniqueId(newUniqueId);
                    }

                    hasMappingDefined = true;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Keeps the current ID and claims it when it is nonempty, free of invalid characters and not
    /// yet used; otherwise a fresh ID is claimed. Example: the first object seen with ID A1 gets
    /// false and A1 is added; a second object with A1 then finds it used and gets true with a new
    /// ID.
    /// </summary>
    private bool IsRegenerationRequiredDueToIncorrectnessOrDuplication(string uniqueId,
                                                                       string schHandle,
                                                                       ISchDataObject dataObject,
                                                                       out string newUniqueId,
                                                                       out bool hasMappingDefined)
    {
        newUniqueId = string.Empty;
        hasMappingDefined = false;

        lock (syncObject)
        {
            if (!CheckUniqueIdCorrectness(uniqueId) || ContainsUniqueId(uniqueId))
            {
                newUniqueId = GenerateAndAddUniqueIdInternal();

                // The handle is bound to the new ID only for the only or last object with that
                // handle.
                if (schHandle.Length != 0 &&
                    UniqueIdGeneratorUtils.IsOnlyOrLastObjectWithGivenSchHandle(this, schHandle, dataObject))
                {
                    uniqueIdsMappings[schHandle] = newUniqueId;
                    hasMappingDefined = true;
                }

                return true;
            }

            // Claiming here is what makes the next object with the same ID count as a duplicate.
            AddUniqueId(uniqueId);
        }

        // No regeneration required so returning false
        return false;
    }

    /// <summary>
    /// Empty IDs fail, as do IDs with any character from UniqueIdInvalidChars; for example, ab@c
    /// fails.
    /// </summary>
    private bool CheckUniqueIdCorrectness(string uniqueId)
    {
        if (uniqueId.Length == 0)
        {
            return false;
        }

        foreach (char c in uniqueId)
        {
            if (UniqueIdInvalidChars.Contains(c))
            {
                return false;
            }
        }

        return true;
    }

    public bool IsSchematicDocUniqueIdAlreadyUsed(string uniqueId)
    {
        lock (syncObject)
        {
            return usedSchematicDocsUniqueIds.Contains(uniqueId);
        }
    }

    public void ExcludeUniqueIds(IEnumerable<string> uniqueIds)
    {
        lock (syncObject)
        {
            foreach (string uid in uniqueIds)
            {
                ExcludeUniqueIdInternal(uid);
            }
        }
    }

    public void ExcludeUniqueId(string uniqueId)
    {
        lock (syncObject)
        {
            ExcludeUniqueIdInternal(uniqueId);
        }
    }

    /// <summary>
    /// Each object's own current ID is used as the key.
    /// </summary>
    public void ExcludeUnmanagedUniqueIds(IEnumerable<ISchDataObject> dataObjects)
    {
        lock (syncObject)
        {
            foreach (ISchDataObject dataObject in dataObjects)
            {
                ExcludeUnmanagedUniqueIdInternal(dataObject.GetUniqueId(), dataObject);
            }
        }
    }

    public void ExcludeUnmanagedUniqueId(string uniqueId, ISchDataObject dataObject)
    {
        lock (syncObject)
        {
            ExcludeUnmanagedUniqueIdInternal(uniqueId, dataObject);
        }
    }

    /// <summary>
    /// Set without taking the lock; the flag is volatile so other threads see the change.
    /// </summary>
    public void EnableUniqueIdsExcluding()
    {
        allowExcludingUniqueIds = true;
    }

    public void DisableUniqueIdsExcluding()
    {
        allowExcludingUniqueIds = false;
    }

    public void ExcludeUniqueIdMapping(string schHandle)
    {
        uniqueIdsMappings.Remove(schHandle);
    }

    /// <summary>
    /// Overwrites any existing mapping for the handle.
    /// </summary>
    public void AddOrSetUniqueIdMapping(string schHandle, string uniqueIdMapping)
    {
        uniqueIdsMappings[schHandle] = uniqueIdMapping;
    }

    /*
     *  Searches for a schematic object mapping for the given uniqueIdMapping.
     *  If such schematic object mapping was found, the search result is written to the schHandle out variable and true is returned.
     *  Otherwise, returns false. 
     */
    public bool TryGetSchHandleByUniqueIdMapping(string uniqueIdMapping, out string schHandle)
    {
        lock (syncObject)
        {
            return TryGetSchHandleByUniqueIdMappingInternal(uniqueIdMapping, out schHandle);
        }
    }

    /*
     *  Updates sch handle of the sheet's unique id that corresponds to the given uniqueIdMapping.
     *  
     *  We need this to support renaming of sheet files.
     *  Transparent syncing of unique id mapping with the schematic handle enables smart 
     *  compilation in the case of renaming sheet file.
     */
    public void UpdateSchHandleOfSheetUniqueIdMappingIfExists(string uniqueIdMapping, string sheetOldFilePath, string sheetNewFilePath)
    {
        lock (syncObject)
        {
            // Acts only if some handle maps to this ID and that handle's document part equals the
            // old file name, without extension and upper-cased. Example: a handle for Power.sch is
            // re-encoded with POWER2 after a rename to Power2.sch, keeping the object ID part.
            if (TryGetSchHandleByUniqueIdMappingInternal(uniqueIdMapping, out string existingSchHandle) &&
               SchDataUtils.DecodeHandle(existingSchHandle, out var docIdHandle, out var objectId) &&
               docIdHandle.Equals(Base.Utils.PathHelper.GetFileNameWithoutExtension(sheetOldFilePath).ToUpperInvariant()))
            {
                uniqueIdsMappings.Remove(existingSchHandle);

                string newSchHandle = SchDataUtils.EncodeHandle(Base.Utils.PathHelper.GetFileNameWithoutExtension(sheetNewFilePath).ToUpperInvariant(), objectId);

                // If the new handle is already mapped, that mapping is kept and the old entry
                // stays removed.
                if (!uniqueIdsMappings.ContainsKey(newSchHandle))
                {
                    uniqueIdsMappings.Add(newSchHandle, uniqueIdMapping);
                }
            }
        }
    }

    /// <summary>
    /// A linear scan that returns the first handle whose value matches by ordinal string equality;
    /// a miss gives an empty handle.
    /// </summary>
    private bool TryGetSchHandleByUniqueIdMappingInternal(string uniqueIdMapping, out string schHandle)
    {
        foreach (var mapping in uniqueIdsMappings)
        {
            if (mapping.Value.Equals(uniqueIdMapping))
            {
                schHandle = mapping.Key;
                return true;
            }
        }

        schHandle = string.Empty;
        return false;
    }

    /// <summary>
    /// Runs the action under the generator's lock, so a sequence of calls is atomic with respect to
    /// the other locked members.
    /// </summary>
    public void LockAndExecute(Action action)
    {
        lock (syncObject)
        {
            action();
        }
    }

    /// <summary>
    /// A removed ID becomes free again and no longer counts as a duplicate.
    /// </summary>
    private void ExcludeUniqueIdInternal(string uniqueId)
    {
        if (allowExcludingUniqueIds)
        {
            usedUniqueIds.Remove(uniqueId);
        }
    }

    private void ExcludeUnmanagedUniqueIdInternal(string uniqueId, ISchDataObject dataObject)
    {
        if (allowExcludingUniqueIds)
        {
            usedUnmanagedUniqueIds.Remove(uniqueId, dataObject);
        }
    }

    /// <summary>
    /// Retries by recursion until SchDataUtils.GenerateNewUniqueId yields an ID that
    /// ContainsUniqueId reports as unused.
    /// </summary>
    private string GenerateUniqueIdInternal()
    {
        string generatedUniqueId = SchDataUtils.GenerateNewUniqueId();

        if (ContainsUniqueId(generatedUniqueId))
        {
            // The probability of this situation (generated uniqueId already contains in one of collections) is very low,
            // but a collision has been observed with tens of thousands of generated uniqueIds.
            return GenerateUniqueIdInternal();
        }

        return generatedUniqueId;
    }

    private string GenerateAndAddUniqueIdInternal()
    {
        string newUniqueId = GenerateUniqueIdInternal();

        AddUniqueId(newUniqueId);

        return newUniqueId;
    }

    /// <summary>
    /// This is the only place IDs enter usedUniqueIds, so the empty string never gets in; callers
    /// check correctness first.
    /// </summary>
    private void AddUniqueId(string uniqueId)
    {
        if (uniqueId.Length == 0)
        {
            throw new ArgumentException("It's impossible to add UniqueID with an empty value.");
        }

        usedUniqueIds.Add(uniqueId);
    }

    private void AddUnmanagedUniqueIdInternal(string uniqueId, ISchDataObject dataObject)
    {
        if (uniqueId.Length == 0)
        {
            throw new ArgumentException("It's impossible to add UniqueID with an empty value.");
        }

        if (!usedUnmanagedUniqueIds.ContainsValue(uniqueId, dataObject))
        {
            usedUnmanagedUniqueIds.Add(uniqueId, dataObject);
        }
    }

    private void AddSchematicDocUniqueId(string uniqueId)
    {
        if (uniqueId.Length == 0)
        {
            throw new ArgumentException("It's impossible to add UniqueID with an empty value.");
        }
        usedSchematicDocsUniqueIds.Add(uniqueId);
    }

    private void AddNonSchematicDocUniqueId(string uniqueId)
    {
        if (uniqueId.Length == 0)
        {
            throw new ArgumentException("It's impossible to add UniqueID with an empty value.");
        }
        usedNonSchematicDocsUniqueIds.Add(uniqueId);
    }

    /// <summary>
    /// An ID counts as used if it is claimed, held as unmanaged by any object, or belongs to a
    /// non-schematic document.
    /// </summary>
    private bool ContainsUniqueId(string uniqueId)
    {
        return usedUniqueIds.Contains(uniqueId) ||
               usedUnmanagedUniqueIds.Contains(uniqueId) ||
               usedNonSchematicDocsUniqueIds.Contains(uniqueId);
    }

    // IUniqueIdGeneratorsProvider implementation

    public IUniqueIdGenerator SchematicScopeGenerator => this;

    /// <summary>
    /// Both scopes return this same instance, so sheets and other objects draw from one ID pool.
    /// </summary>
    public IUniqueIdGenerator ProjectScopeGenerator => this;
}
