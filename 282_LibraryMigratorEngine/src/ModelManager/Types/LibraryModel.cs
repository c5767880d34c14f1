/*
 * Describes one symbol, footprint or simulation model that is to be migrated. It records the
 * libraries the model came from, its server identifiers and the flags that decide whether it is
 * released. PrioritySourceLibrary picks the library whose entity-type settings control FolderPath.
 * Description can hide the stored text for multiply relinked symbols whose replaced equivalents
 * disagree, unless a description was set explicitly. IsMustBeReleased is derived from a stored
 * flag together with IsSkipped and IsRequired, so those flags jointly decide the outcome.
 * SourceLibraryList and EqualModelList are created once in the constructor and changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;

namespace LibraryMigrator.Engine.ModelManager.Types;

#region Using Directives
#endregion

#region Types
public class LibraryModel
{
    #region Private Type Declarations
    /// <summary>
    /// Every occurrence of this text is stripped from Name in the constructor.
    /// </summary>
    private const string UrlEncodeDelimiter = "%";
    #endregion

    #region Private fields

    private bool isMustBeReleased;
    private string description;
    /// <summary>
    /// Becomes true once Description is assigned a value that differs from the stored one. No shown
    /// code resets it.
    /// </summary>
    private bool isCustomDescription;

    #endregion

    #region Properties

    public List<Library> SourceLibraryList { get; }
    public bool HasConfiguredPinMapping { get; set; }
    public List<ModelImplementation> ImplementationList { get; set; }
    public string Designator { get; set; }

    public ModelType Type { get; }

    public string Name { get; set; }

    public string OriginalName { get; }

    public string Comment { get; }

    public string Description
    {
        get
        {
            // The stored description is hidden only for a symbol that is multiply relinked, has no
            // explicitly set description, and has at least one replaced equal model whose original
            // description differs by Utils.IsSameText.
            if (Type == ModelType.Symbol && IsMultipleRelinked && !isCustomDescription &&
                IsDifferentDescriptionWithReplacedOriginalModels())
            {
                return string.Empty;
            }

            return description;
        }
        set
        {
            // The comparison is against the stored field, not the getter's result. Assigning the
            // value already stored leaves isCustomDescription unchanged, even while the getter is
            // returning an empty string.
            if (!string.Equals(description, value))
            {
                isCustomDescription = true;
            }

            description = value;
        }
    }

    public string OriginalDescription { get; }


    public string ItemHrid { get; set; }
    public string RevisionGuid { get; set; }
    public string FolderGuid { get; set; }

    public virtual string FolderPath
    {
        get
        {
            // If there is no priority library, the null-conditional chain stops before
            // GetModelEntityType is called, so its exception for an unknown type can only occur
            // when a priority library exists.
            var folderSettings = PrioritySourceLibrary?.Settings.GetEntityTypeSetting(GetModelEntityType());
            // Empty when there is no priority library, no matching entity setting or no folder
            // value.
            return folderSettings?.FolderPath.Value ?? string.Empty;
        }
    }

    public string Hash { get; set; }

    public string ServerHash
    {
        get
        {
            // For symbols the hash is computed from EntityData as an ISch_Component and is empty
            // if EntityData is not one. For other types the stored Hash is used, and null becomes
            // empty.
            return (Type == ModelType.Symbol) ? (EntityData as Rt_Schematic.ISch_Component)?.GetFullHash(true, true) ?? string.Empty : Hash ?? string.Empty;
        }
    }

    public object EntityData { get; }
    public LifeCycleDefinition LifeCycleDefinition { get; set; }
    public RevisionNamingScheme RevisionNamingScheme { get; set; }
    public bool IsReleased { get; set; }
    public bool IsRequired { get; set; }
    public bool IsReplaced { get; set; }
    public bool IsMultipleRelinked { get; set; }

    public bool IsSkipped { get; set; }

    public bool IsMustBeReleased
    {
        get
        {
            // Setting this to true reads back true only while the model is required and not
            // skipped. For example, a stored true with IsRequired false reads false.
            return this.isMustBeReleased && !this.IsSkipped && this.IsRequired;
        }

        set
        {
            this.isMustBeReleased = value;
        }
    }

    public Library PrioritySourceLibrary
    {
        get
        {
            // Keeps the last eligible library that is not of model kind, used when no eligible
            // model-kind library is found.
            Library sublibrary = null;
            foreach (Library library in SourceLibraryList)
            {
                // A library is eligible only if it is neither skipped nor split and includes this
                // model's type.
                if (!library.Settings.IsSkipped && !library.Settings.IsSplitted && library.ModelIncluded(Type))
                {
                    if (library.Kind == TLibraryKind.eModel)
                    {
                        // The first eligible model-kind library wins at once, even if eligible
                        // sub-libraries came earlier. For [sub A, sub B, model C] the result is C.
                        // For [sub A, sub B] it is B, and with no eligible library it is null.
                        return library;
                    }

                    sublibrary = library;
                }
            }

            return sublibrary;
        }
    }

    public bool IsMigrated { get; set; }

    public HashSet<LibraryModel> EqualModelList
    {
        get;
    }

    #endregion Properties

    #region Constructors

    public LibraryModel(ModelType type, string name, string comment, string description, string hash, object entityData)
    {
        Type = type;
        // A null name would throw here, because Replace is called on it. Only Name is cleaned, so
        // "R%10" becomes "R10" while OriginalName keeps "R%10".
        Name = ReplaceUnacceptableSymbols(name);
        OriginalName = name;
        Comment = comment;
        // The field is assigned directly, because going through the Description setter would mark
        // the initial text as a custom description.
        this.description = description;
        OriginalDescription = description;
        Hash = hash;
        EntityData = entityData;

        IsReleased = false;
        IsRequired = false;
        IsReplaced = false;
        IsSkipped = false;
        IsMultipleRelinked = false;
        // This goes through the property setter, which writes only the backing flag.
        IsMustBeReleased = false;

        SourceLibraryList = new();
        ImplementationList = new();

        EqualModelList = new HashSet<LibraryModel>();
        this.isCustomDescription = false;
    }

    #endregion Constructors

    #region Public methods
    /// <summary>
    /// Null and libraries already in the list are ignored, so each library appears at most once, in
    /// the order it was added.
    /// </summary>
    public void AddSourceLibrary(Library library)
    {
        if ((library != null) && !SourceLibraryList.Contains(library))
        {
            SourceLibraryList.Add(library);
        }
    }

    /// <summary>
    /// Removing a null or absent library does nothing. Removing the last one clears IsRequired,
    /// which in turn makes IsMustBeReleased read false.
    /// </summary>
    public void RemoveSourceLibrary(Library library)
    {
        if (library != null && SourceLibraryList.Contains(library))
        {
            SourceLibraryList.Remove(library);
            if (SourceLibraryList.Count == 0)
            {
                IsRequired = false;
            }
        }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Maps the model type to the entity type used to look up library settings, and throws for any
    /// other ModelType value.
    /// </summary>
    private EntityType GetModelEntityType()
    {
        switch (Type)
        {
            case ModelType.Symbol:
                return EntityType.etSymbol;
            case ModelType.Footprint:
                return EntityType.etFootprint;
            case ModelType.Simulation:
                return EntityType.etSimulation;
            default:
                throw new Exception("Undefined ModelType");
        }
    }

    private bool IsDifferentNameWithReplacedOriginalModels()
    {
        return EqualModelList.Any(i => i.IsReplaced && !Utils.IsSameText(i.OriginalName, OriginalName));
    }

    /// <summary>
    /// True if any replaced model in EqualModelList has an original description that differs from
    /// this model's, as judged by Utils.IsSameText.
    /// </summary>
    private bool IsDifferentDescriptionWithReplacedOriginalModels()
    {
        return EqualModelList.Any(i => i.IsReplaced && !Utils.IsSameText(i.OriginalDescription, OriginalDescription));
    }

    private string ReplaceUnacceptableSymbols(string value)
    {
        return value.Replace(LibraryModel.UrlEncodeDelimiter, string.Empty);
    }
    #endregion
    #endregion Types
}
