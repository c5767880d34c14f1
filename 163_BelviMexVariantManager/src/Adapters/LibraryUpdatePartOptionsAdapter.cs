/*
 * Holds the settings of a library part update as plain fields behind ILibraryUpdatePartOptions
 * setters and getters, with no validation and no link between fields. A new instance starts with
 * every flag false and every string and reference null. SetState_Default switches it to a full
 * update, after which callers can change single settings with the setters.
 */
using RT_Workspace;

namespace BelviMex.VariantManager.Adapters;

public sealed class LibraryUpdatePartOptionsAdapter : ILibraryUpdatePartOptions
{
    /// <summary>
    /// Until SetState_Default or a setter runs, these fields keep C# defaults: false for flags,
    /// null for strings and references.
    /// </summary>
    private bool createdModelChanges;
    private bool updatePartIdLock;
    private bool createdParamChanges;
    private ISheetSymbol deviceSheet;
    /// <summary>
    /// The flags graphics, models and parameters back the SetDo/GetDo Graphics, Models and
    /// Parameters pairs; parameters here is a flag, not a list.
    /// </summary>
    private bool graphics;
    private bool models;
    private bool parameters;
    private string newFootprint;
    private IPart libraryPart;
    private string newDesignItemId;
    private bool update;
    private bool fullReplace;
    private string newLibFullIdentifier;
    private string newLifeCycleState;
    private string newSymbolLibraryPath;
    private string newSymbolReference;
    private bool preserveParameterLocations;
    private bool preserveParameterVisibility;
    private bool updateDesignatorLock;

    /// <summary>
    /// Each setter just overwrites its field, so the last call wins and the matching getter returns
    /// exactly that value.
    /// </summary>
    public void SetCreatedModelChanges(bool value)
    {
        createdModelChanges = value;
    }

    public void SetCreatedParamChanges(bool value)
    {
        createdParamChanges = value;
    }

    public void SetDeviceSheet(ISheetSymbol value)
    {
        deviceSheet = value;
    }

    public void SetDoGraphics(bool value)
    {
        graphics = value;
    }

    public void SetDoModels(bool value)
    {
        models = value;
    }

    public void SetDoParameters(bool value)
    {
        parameters = value;
    }

    public void SetDoUpdate(bool value)
    {
        update = value;
    }

    public void SetFullReplace(bool value)
    {
        fullReplace = value;
    }

    /// <summary>
    /// The library part and device sheet are stored as given; passing null clears them, as
    /// SetState_Default does.
    /// </summary>
    public void SetLibraryPart(IPart value)
    {
        libraryPart = value;
    }

    public void SetNewDesignItemID(string value)
    {
        newDesignItemId = value;
    }

    public void SetNewFootprint(string value)
    {
        newFootprint = value;
    }

    public void SetNewLibFullIdentifier(string value)
    {
        newLibFullIdentifier = value;
    }

    public void SetNewLifeCycleState(string value)
    {
        newLifeCycleState = value;
    }

    public void SetNewSymbolLibraryPath(string value)
    {
        newSymbolLibraryPath = value;
    }

    public void SetNewSymbolReference(string value)
    {
        newSymbolReference = value;
    }

    public void SetPreserveParameterLocations(bool value)
    {
        preserveParameterLocations = value;
    }

    public void SetPreserveParameterVisibility(bool value)
    {
        preserveParameterVisibility = value;
    }

    public void SetUpdateDesignatorLock(bool value)
    {
        updateDesignatorLock = value;
    }

    public void SetUpdatePartIDLock(bool value)
    {
        updatePartIdLock = value;
    }

    /// <summary>
    /// Getters return the stored field without any defaulting; before any setter or
    /// SetState_Default runs they return false or null.
    /// </summary>
    public bool GetCreatedModelChanges()
    {
        return createdModelChanges;
    }

    public bool GetCreatedParamChanges()
    {
        return createdParamChanges;
    }

    public ISheetSymbol GetDeviceSheet()
    {
        return deviceSheet;
    }

    public bool GetDoGraphics()
    {
        return graphics;
    }

    public bool GetDoModels()
    {
        return models;
    }

    public bool GetDoParameters()
    {
        return parameters;
    }

    public bool GetDoUpdate()
    {
        return update;
    }

    public bool GetFullReplace()
    {
        return fullReplace;
    }

    public IPart GetLibraryPart()
    {
        return libraryPart;
    }

    public string GetNewDesignItemID()
    {
        return newDesignItemId;
    }

    public string GetNewFootprint()
    {
        return newFootprint;
    }

    public string GetNewLibFullIdentifier()
    {
        return newLibFullIdentifier;
    }

    public string GetNewLifeCycleState()
    {
        return newLifeCycleState;
    }

    public string GetNewSymbolLibraryPath()
    {
        return newSymbolLibraryPath;
    }

    public string GetNewSymbolReference()
    {
        return newSymbolReference;
    }

    public bool GetPreserveParameterLocations()
    {
        return preserveParameterLocations;
    }

    public bool GetPreserveParameterVisibility()
    {
        return preserveParameterVisibility;
    }

    public bool GetUpdateDesignatorLock()
    {
        return updateDesignatorLock;
    }

    public bool GetUpdatePartIDLock()
    {
        return updatePartIdLock;
    }

    /// <summary>
    /// Resets every field, so any value set earlier is lost; calling it after the setters undoes
    /// them.
    /// </summary>
    public void SetState_Default()
    {
        update = true;
        newLibFullIdentifier = null;
        newDesignItemId = null;
        newSymbolLibraryPath = null;
        newSymbolReference = null;
        newLifeCycleState = null;
        newFootprint = null;
        libraryPart = null;
        deviceSheet = null;
        // The two created-changes flags are the only flags the default state leaves false.
        createdParamChanges = false;
        createdModelChanges = false;
        // Full replace, both locks, both preserve options and the three Do flags become true, like
        // DoUpdate above.
        fullReplace = true;
        updateDesignatorLock = true;
        updatePartIdLock = true;
        preserveParameterLocations = true;
        preserveParameterVisibility = true;
        graphics = true;
        parameters = true;
        models = true;
    }
}
