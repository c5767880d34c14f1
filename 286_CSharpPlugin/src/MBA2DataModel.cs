/*
 * Implements the document-side data model handed to the native host through the IMBA_ interop
 * interfaces. MBA2DocumentDataModel holds the document settings, a mates collection, a document
 * tree and a dictionary of super assemblies keyed by data-model unique ID, and offers lookups over
 * that dictionary. Parameters, ECO properties, component PCB parameters and footprints are value
 * holders whose supported getters return what their constructor or setters stored. The interface
 * members they do not support throw NotSupportedException. MBA2ArrayList exposes any sequence,
 * such as the live dictionary values, through a count-and-index interface, and the MarshalAs
 * attributes fix how strings, bools and interfaces cross the boundary.
 */
namespace CSharpPlugin;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CSharpPlugin.Parts.Matings;
using CSharpPlugin.PCBLoad;
using F3Dutils;
using RT_MBA.DataModel;
using RT_MBA.Types;
using RT_Workspace;


/// <summary>
/// Holds per-document settings. The version may be null, and both methods below treat a null
/// version as absent rather than failing.
/// </summary>
public class DocumentSettings
{
    public TMBAMeasurementSystem MeasurementSystem { get; set; }
    public DocumentVersion DocumentVersion { get; set; }

    //This function will create a new version and pass over data from an existing version the best it can.
    public void NormalizeVersion()
    {
        // A missing version is created first so Normalize always has an instance to work on; an
        // existing version is normalized in place.
        if (DocumentVersion == null)
            DocumentVersion = new DocumentVersion();

        DocumentVersion.Normalize();
    }

    /// <summary>
    /// Reports NotPresent for a null version without calling into it; otherwise the version object
    /// decides the quality.
    /// </summary>
    public DocumentVersion.Quality CheckVersion()
    {
        if (DocumentVersion == null)
            return DocumentVersion.Quality.NotPresent;

        return DocumentVersion.CheckVersion();
    }
}

/// <summary>
/// Name/value pair that cannot change: both strings are captured from the primary-constructor
/// arguments and never reassigned.
/// </summary>
public class MBAParameter(string paramName, string paramValue) : IMBA_Parameter
{
    private readonly string name = paramName;
    private readonly string value = paramValue;

    /// <summary>
    /// The string is returned to the caller as a BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetName()
    {
        return name;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetValue()
    {
        return value;
    }
}

/// <summary>
/// The interface methods are implemented explicitly, so they are reachable only through
/// IMBA_ParameterList; C# code uses the List members directly.
/// </summary>
public class MBAParameterList : List<MBAParameter>, IMBA_ParameterList
{
    int IMBA_ParameterList.GetCount()
    {
        return Count;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_Parameter IMBA_ParameterList.GetByIndex(int argIndex)
    {
        // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list
        // indexer.
        return this[argIndex];
    }
}

/// <summary>
/// Base for the data-model classes. Until a subclass overrides them, the document is null and the
/// kind is the enum's default value, and the parameter list stays null until it is assigned.
/// </summary>
public class MBACoreObjectDataModel : IMBA_CoreObjectDataModel
{
    public MBAParameterList ParameterList { get; set; }

    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual IMBA_DocumentDataModel GetDocument()
    {
        return null;
    }

    public virtual TMBAObjectKind GetObjectKind()
    {
        return default;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual IMBA_ParameterList GetParameters()
    {
        // Returns the stored list object itself, or null if ParameterList was never set.
        return ParameterList;
    }
}

public class MBA2DocumentDataModel : MBACoreObjectDataModel, IMBA_DocumentDataModel
{
    /// <summary>
    /// Super assemblies keyed by data-model unique ID. Keys are unique, and
    /// GetRelatedSuperAssemblies also matches compound keys of the form base+suffix.
    /// </summary>
    Dictionary<string, IMBA_PartDataModel> superAsses = [];
    MatesCollection mates = new();
    /// <summary>
    /// The tree starts as a single root node, and SetTree replaces it wholesale.
    /// </summary>
    DocumentTreeNode tree = new("Root", "Root", "Root", "Root");
    DocumentSettings settings = new();

    public DocumentSettings GetDocumentSettings()
    {
        return settings;
    }

    /// <summary>
    /// Replaces the settings reference. Passing null makes GetMeasurementSystem and
    /// SetMeasurementSystem throw NullReferenceException.
    /// </summary>
    public void SetDocumentSettings(DocumentSettings newSettings)
    {
        settings = newSettings;
    }

    /// <summary>
    /// Interop callers get the tree as the interface type through this explicit implementation;
    /// both GetTree methods return the same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_TreeNode IMBA_DocumentDataModel.GetTree()
    {
        return tree;
    }

    public DocumentTreeNode GetTree()
    {
        return tree;
    }

    public void SetTree(DocumentTreeNode newTree)
    {
        tree = newTree;
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the ID is already registered, so an assembly must
    /// be removed before it is added again under the same ID.
    /// </summary>
    public void AddSuperAssembly(string dataModelUniqueId, IMBA_PartDataModel superAss)
    {
        superAsses.Add(dataModelUniqueId, superAss);
    }

    /// <summary>
    /// Removing an ID that is not present does nothing.
    /// </summary>
    public void RemoveSuperAssembly(string dataModelUniqueId)
    {
        superAsses.Remove(dataModelUniqueId);
    }

    /// <summary>
    /// The wrapper holds the live Values collection, not a copy, so it reflects later additions and
    /// removals. Changing the dictionary while the wrapper is being enumerated throws
    /// InvalidOperationException.
    /// </summary>
    public IMBA_ArrayList GetSuperAssemblies()
    {
        return new MBA2ArrayList(superAsses.Values);
    }

    public void FullResetVisibility()
    {
        // Every stored value must be a PartDesignData: the as cast yields null for any other type,
        // and the call then throws NullReferenceException.
        foreach (IMBA_PartDataModel value in superAsses.Values)
        {
            PartDesignData thePart = value as PartDesignData;
            thePart.FullResetVisibility();
        }
    }

    /// <summary>
    /// Reverse lookup by reference identity that scans all entries and returns null when the object
    /// is not stored. If one object were stored under two IDs, dictionary enumeration order would
    /// decide which key comes back.
    /// </summary>
    public string GetSuperAssemblyDataModelUniqueID(IMBA_PartDataModel partData)
    {
        foreach (KeyValuePair<string, IMBA_PartDataModel> pair in superAsses)
        {
            if (pair.Value == partData)
                return pair.Key;
        }
        return null;
    }

    /// <summary>
    /// Returns a snapshot copy, so callers may change the dictionary while iterating the result.
    /// </summary>
    public List<IMBA_PartDataModel> GetSuperAssembliesList()
    {
        return superAsses.Values.ToList();
    }

    public IMBA_PartDataModel GetSuperAssembly(string dataModelUniqueId)
    {
        // Throws KeyNotFoundException for an unknown ID; use TryGetSuperAssembly when absence is
        // expected.
        return superAsses[dataModelUniqueId];
    }

    public bool TryGetSuperAssembly(string dataModelUniqueId, out IMBA_PartDataModel partDataModel)
    {
        return superAsses.TryGetValue(dataModelUniqueId, out partDataModel);
    }

    /// <summary>
    /// Collects the entry whose key equals the ID plus every entry whose key starts with that ID
    /// followed by '+'. For ID "A", the keys "A", "A+1" and "A+1+2" match because
    /// Split('+').First() yields "A", while "AB" does not. An ID that itself contains '+' matches
    /// only its exact key.
    /// </summary>
    public List<IMBA_PartDataModel> GetRelatedSuperAssemblies(string dataModelUniqueId)
    {
        List<IMBA_PartDataModel> results = [];
        foreach (KeyValuePair<string, IMBA_PartDataModel> kvp in superAsses)
        {
            string key = kvp.Key;
            IMBA_PartDataModel value = kvp.Value;
            if (key == dataModelUniqueId || key.Split('+').First() == dataModelUniqueId)
            {
                results.Add(value);
            }
        }
        return results;
    }

    /// <summary>
    /// Overload keyed by the integer internal UID. It scans all values linearly, skips entries that
    /// are not PartDesignData, and returns the first match or null if there is none.
    /// </summary>
    public PartDesignData GetSuperAssembly(int internalUID)
    {
        foreach (IMBA_PartDataModel item in superAsses.Values)
        {
            PartDesignData part = item as PartDesignData;

            if (part == null)
            {
                continue;
            }

            if (part.InternalUID == internalUID)
            {
                return part;
            }
        }
        return null;
    }

    public MatesCollection GetMates()
    {
        return mates;
    }

    public List<IMBA_PartDataModel> GetSelectedParts()
    {
        List<IMBA_PartDataModel> res = [];
        foreach (IMBA_PartDataModel partModel in GetSuperAssembliesList())
        {
            // Unlike GetSuperAssembly(int), this has no null check, so any value that is not a
            // PartDesignData throws NullReferenceException.
            if ((partModel as PartDesignData).IsSelected)
            {
                res.Add(partModel);
            }
        }

        return res;
    }

    public override TMBAObjectKind GetObjectKind()
    {
        return TMBAObjectKind.okDocument;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public override IMBA_DocumentDataModel GetDocument()
    {
        return this;
    }

    public TMBAMeasurementSystem GetMeasurementSystem()
    {
        return settings.MeasurementSystem;
    }

    /// <summary>
    /// Writes through to the current settings object, so anyone holding that DocumentSettings sees
    /// the new value.
    /// </summary>
    public void SetMeasurementSystem([In] TMBAMeasurementSystem argMeasurementSystem)
    {
        settings.MeasurementSystem = argMeasurementSystem;
    }
}

/// <summary>
/// Plain property bag: each getter returns what the matching setter or property last stored, which
/// is null by default.
/// </summary>
public class MBA2ECOProperties : IMBA_ECOProperties
{
    public string Designator { get; set; }
    public string SourceUniqueID { get; set; }
    public string UniqueID { get; set; }

    public string GetDesignator()
    {
        return Designator;
    }

    public string GetSourceUniqueID()
    {
        return SourceUniqueID;
    }

    public string GetUniqueID()
    {
        return UniqueID;
    }

    public void SetDesignator(string argValue)
    {
        Designator = argValue;
    }

    public void SetSourceUniqueID(string argValue)
    {
        SourceUniqueID = argValue;
    }

    public void SetUniqueID(string argValue)
    {
        UniqueID = argValue;
    }
}

/// <summary>
/// Adapts any sequence to the count-and-index interface without copying it, and re-enumerates the
/// sequence on every call.
/// </summary>
public class MBA2ArrayList(IEnumerable<IMBA_CoreObjectDataModel> items) : IMBA_ArrayList
{
    public IEnumerable<IMBA_CoreObjectDataModel> Items { get; } = items;

    public int GetCount()
    {
        return Items.Count();
    }

    public IMBA_CoreObjectDataModel GetItems(int argIndex)
    {
        // Each call builds a new array from the sequence, so reading all n items by index costs
        // O(n²). An index outside 0 to count - 1 throws IndexOutOfRangeException.
        return Items.ToArray()[argIndex];
    }

    public IMBA_Iterator GetIterator()
    {
        // Iteration is not supported; callers must use GetCount and GetItems.
        throw new System.NotSupportedException();
    }
}

/// <summary>
/// Stores the component's PCB parameters in private fields set through the interface. Unset strings
/// read back as null and unset numbers as 0. The top-orientation getter and setter are not
/// supported and throw.
/// </summary>
public class MBA2ComponentPCBParamsDataModel : IMBA_ComponentPCBParamsDataModel
{
    private string componentID;
    private string designator;
    private TVecI2 location;
    private double rotation;
    private string logicalDesignator;
    private string schematicId;
    private string hierarchicalPath;
    private string comment;
    private int layerID;
    private string description;
    private string libraryName;
    private string libraryItemID;
    private string vaultGUID;
    private string itemGUID;
    private string itemRevisionGUID;
    private TComponentKind kind;
    private string pcbHandle;
    private int internalUID;

    public string GetComment()
    {
        return comment;
    }

    public string GetComponentID()
    {
        return componentID;
    }

    public string GetDescription()
    {
        return description;
    }

    public string GetDesignator()
    {
        return designator;
    }

    public bool GetIsTopOriented()
    {
        throw new System.NotSupportedException();
    }

    public string GetLibraryName()
    {
        return libraryName;
    }

    public string GetLibraryItemID()
    {
        return libraryItemID;
    }

    public string GetItemGUID()
    {
        return itemGUID;
    }

    public string GetItemRevisionGUID()
    {
        return itemRevisionGUID;
    }

    public TComponentKind GetKind()
    {
        return kind;
    }

    public int GetLayerID()
    {
        return layerID;
    }

    public TVecI2 GetLocation()
    {
        return location;
    }

    public double GetRotation()
    {
        return rotation;
    }

    public string GetSchematicID()
    {
        return schematicId;
    }

    public string GetVaultGUID()
    {
        return vaultGUID;
    }

    public void SetComment(string argValue)
    {
        comment = argValue;
    }

    public void SetComponentID(string argValue)
    {
        componentID = argValue;
    }

    public void SetDescription(string argValue)
    {
        description = argValue;
    }

    public void SetDesignator(string argValue)
    {
        designator = argValue;
    }

    public void SetIsTopOriented(bool argValue)
    {
        throw new System.NotSupportedException();
    }

    public void SetLibraryName(string argValue)
    {
        libraryName = argValue;
    }

    public void SetLibraryItemID(string argValue)
    {
        libraryItemID = argValue;
    }

    public void SetItemGUID(string argValue)
    {
        itemGUID = argValue;
    }

    public void SetItemRevisionGUID(string argValue)
    {
        itemRevisionGUID = argValue;
    }

    public void SetKind(TComponentKind argKind)
    {
        kind = argKind;
    }

    public void SetLayerID(int argValue)
    {
        layerID = argValue;
    }

    public void SetLocation(TVecI2 argValue)
    {
        location = argValue;
    }

    public void SetRotation(double argValue)
    {
        rotation = argValue;
    }

    public void SetSchematicID(string argValue)
    {
        schematicId = argValue;
    }

    public void SetVaultGUID(string argValue)
    {
        vaultGUID = argValue;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetLogicalDesignator()
    {
        return logicalDesignator;
    }
    public void SetLogicalDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        logicalDesignator = argValue;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetPCBHandle()
    {
        return pcbHandle;
    }
    public void SetPCBHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        pcbHandle = argValue;
    }

    public string GetHierarchicalPath()
    {
        return hierarchicalPath;
    }
    public void SetHierarchicalPath([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        hierarchicalPath = argValue;
    }

    public int GetInternalUID()
    {
        return internalUID;
    }
    public void SetInternalUID(int argValue)
    {
        internalUID = argValue;
    }
}

/// <summary>
/// Stores only the name, library name, description and the three GUID strings. Every other member
/// declared here, including body, child, pin, transform, pivot, color, visibility and parent
/// access, throws NotSupportedException. GetDocument returns null from the base class.
/// </summary>
public class MBA2FootprintDataModel : MBACoreObjectDataModel, IMBA_FootprintDataModel
{
    private string libraryName;
    private string name;
    private string vaultGUID;
    private string itemGUID;
    private string itemRevisionGUID;
    private string description;

    public int AddBody([In, MarshalAs(UnmanagedType.Interface)] IMBA_Body3DDataModel argBody)
    {
        throw new System.NotSupportedException();
    }

    public int AddChild([In, MarshalAs(UnmanagedType.Interface)] IMBA_SceneObjectDataModel argChild)
    {
        throw new System.NotSupportedException();
    }

    public int AddPin([In, MarshalAs(UnmanagedType.Interface)] IMBA_PinDataModel argPin)
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_PartItemDataModel AsPartItemDataModel()
    {
        throw new System.NotSupportedException();
    }

    public TMat4 GetAbsTransform()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_Body3DDataModel GetBody(int argIndex)
    {
        throw new System.NotSupportedException();
    }

    public int GetBodyCount()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_SceneObjectDataModel GetChild(int argIndex)
    {
        throw new System.NotSupportedException();
    }

    public int GetChildCount()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_SceneObjectIterator GetCollection([In, MarshalAs(UnmanagedType.Interface)] IMBA_SceneObjectFilter argFilter)
    {
        throw new System.NotSupportedException();
    }

    public TVec4 GetColorMult()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetVaultGUID()
    {
        return vaultGUID;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetItemGUID()
    {
        return itemGUID;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetItemRevisionGUID()
    {
        return itemRevisionGUID;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetDescription()
    {
        return description;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetLibraryName()
    {
        return libraryName;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_SceneObjectDataModel GetParent()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IMBA_PinDataModel GetPin(int argIndex)
    {
        throw new System.NotSupportedException();
    }

    public int GetPinCount()
    {
        throw new System.NotSupportedException();
    }

    public TVec3 GetPivotPoint()
    {
        throw new System.NotSupportedException();
    }

    public TMat4 GetTransform()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetVisible()
    {
        throw new System.NotSupportedException();
    }

    public int IndexOf([In, MarshalAs(UnmanagedType.Interface)] IMBA_SceneObjectDataModel argChild)
    {
        throw new System.NotSupportedException();
    }

    public void SetColorMult(TVec4 argValue)
    {
        throw new System.NotSupportedException();
    }

    public void SetVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        vaultGUID = argValue;
    }

    public void SetItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        itemGUID = argValue;
    }

    public void SetItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        itemRevisionGUID = argValue;
    }

    public void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        description = argValue;
    }

    public void SetLibraryName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        libraryName = argValue;
    }

    public void SetParent([In, MarshalAs(UnmanagedType.Interface)] IMBA_SceneObjectDataModel argValue)
    {
        throw new System.NotSupportedException();
    }

    public void SetPivotPoint(TVec3 argValue)
    {
        throw new System.NotSupportedException();
    }

    public void SetTransform(TMat4 argValue)
    {
        throw new System.NotSupportedException();
    }

    public void SetVisible([In, MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetName()
    {
        return name;
    }

    public void SetName([In, MarshalAs(UnmanagedType.BStr)] string argName)
    {
        name = argName;
    }
    
    /// <summary>
    /// Overrides the base default so callers can identify the object as a footprint.
    /// </summary>
    public override TMBAObjectKind GetObjectKind()
    {
        return TMBAObjectKind.okFootprint;
    }
}
