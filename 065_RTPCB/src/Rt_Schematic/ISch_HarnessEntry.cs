using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// A harness entry object in a schematic design.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8D133860-FBDF-4FDD-9E69-6C22835AD513")]
public interface ISch_HarnessEntry : ISch_GraphicalObject, ISch_BasicContainer
{
    /// <summary>
    /// Sets the text label of the harness entry. This is the text displayed on the entry marker in the schematic
    /// document.
    /// </summary>
    /// <param name="argValue">The text to display on the harness entry marker.</param>
    void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the unique identification string for this harness entry object.
    /// </summary>
    /// <param name="argValue">The unique identification string.</param>
    void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Gets the integer object ID of the design entry object. This property is read-only.
    /// </summary>
    /// <returns>The integer-based object ID.</returns>
    TObjectId GetState_ObjectId();
    /// <summary>
    /// Gets the schematic basic container that owns this schematic entry object. If there is no owner, then this
    /// object returns Nothing. This property is read-only.
    /// </summary>
    /// <returns>The owning SchBasicContainer object, or Nothing</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_SchBasicContainer();
    /// <summary>
    /// Gets the owner schematic document that owns this schematic object. If there is no owner, then this object
    /// returns Nothing. This property is read-only.
    /// </summary>
    /// <returns>The owner SchDocument object, or Nothing</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Document GetState_OwnerSchDocument();
    /// <summary>
    /// This is the text displayed on the entry marker in the schematic document. This property is read-only.
    /// </summary>
    /// <returns>The text to display on the harness entry marker.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Text();
    /// <summary>
    /// A string that specifies the unique address of the design entry object in its host owner schematic document.
    /// This property is read-only.
    /// </summary>
    /// <returns>The unique address string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();
    /// <summary>
    /// Gets the unique identification string for this harness entry object. This property is read-only.
    /// </summary>
    /// <returns>The unique identification string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();
    /// <summary>
    /// Adds a schematic object to this container.
    /// </summary>
    /// <param name="argObject">The schematic object to be added to the container.</param>
    void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// Adds a schematic object to this collection and adds the object control in a way that does not overlap other
    /// controls.
    /// </summary>
    /// <param name="argObject">The schematic object to be added to the container.</param>
    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// Removes a schematic object from this container.
    /// </summary>
    /// <param name="argObject">The schematic object to be removed to the container.</param>
    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// Creates a schematic object iterator to scan the items in the container.
    /// </summary>
    /// <returns>The design item iterator</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();
    /// <summary>
    /// Destroys a schematic object iterator to clean up the resources associated with the iterator.
    /// </summary>
    /// <param name="argIterator">The schematic object iterator.</param>
    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
    /// <summary>
    /// Deletes all objects in the container.
    /// </summary>
    void DeleteAll();
    /// <summary>
    /// This procedure frees all currently resident objects in the memory. It is used to clean up memory structures
    /// for schematic shapes and clear the memory pool of any unused memory blocks.
    /// </summary>
    void FreeAllContainedObjects();
    /// <summary>
    /// Sets the state of this design entry to its default state, based on the current schematic preferences.
    /// </summary>
    /// <param name="argUnit">The unit system for the specified schematic document.</param>
    void SetState_Default(TUnitSystem argUnit);
    /// <summary>
    /// Imports parameters from the schematic design entry object.
    /// </summary>
    /// <returns>True if the import completes successfully; otherwise, false.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromUser();
    /// <summary>
    /// Initializes the contained parameter list before importing from the design entry object.
    /// </summary>
    void PreProcess_Import_FromUser();
    /// <summary>
    /// Post-processes the data after importing parameters from the design entry object.
    /// </summary>
    void PostProcess_Import_FromUser();
    /// <summary>
    /// Returns the identifier string of the harness entry object.
    /// </summary>
    /// <returns>The identifier string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_IdentifierString();
    /// <summary>
    /// Returns the description string that appears in the Properties panel for the harness entry object.
    /// </summary>
    /// <returns>The descriptive string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptionString();
    /// <summary>
    /// Makes an exact copy of this schematic design entry.
    /// </summary>
    /// <returns>The replicated design entry.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer Replicate();
    /// <summary>
    /// Copies all the properties of this schematic design entry object to the destination container.
    /// </summary>
    /// <param name="argContainer">The destination container.</param>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
    /// <summary>
    /// Exports the parameters of the harness entry object.
    /// </summary>
    /// <returns>The exported parameters.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameters();
    /// <summary>
    /// Gets the schematic parameter for this design entry object, referenced by name.
    /// </summary>
    /// <param name="argName">The name of the schematic parameter to retrieve.</param>
    /// <returns>The schematic parameter with the specified name.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    /// <summary>
    /// Gets the unique identification string for the top-level sheet symbol that owns the harness connector this
    /// harness entry is connected to, on the other side of hierarchy sub-sheet border. This property is read-only.
    /// </summary>
    /// <returns>The unique identification string for the top-level sheet symbol.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_WiringDiagramOriginUniqueId();
    /// <summary>
    /// The location of the schematic object.
    /// </summary>
    /// <returns>The location structure.</returns>
    rt_basic.TLocation GetState_Location();
    /// <summary>
    /// This returns the color of the object.
    /// </summary>
    /// <returns>The color of the object</returns>
    uint GetState_Color();
    /// <summary>
    /// This returns the area color of the object.
    /// </summary>
    /// <returns>The area color of the object</returns>
    uint GetState_AreaColor();
    /// <summary>
    /// Determines if this object is selected.
    /// </summary>
    /// <returns><see langword="true"/> if selection has been set, otherwise <see langword="false"/>.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Selection();
    /// <summary>
    /// Determines if this design entry can be drawn on a schematic document.
    /// </summary>
    /// <returns><see langword="true"/> if the object is enabled, otherwise <see langword="false"/>.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_EnableDraw();
    /// <summary>
    /// Determines if this design entry is disabled.
    /// </summary>
    /// <returns><see langword="true"/> if the object is disabled, otherwise <see langword="false"/>.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Disabled();
    /// <summary>
    /// Determines if this design entry is dimmed.
    /// </summary>
    /// <returns><see langword="true"/> if the object is dimmed, otherwise <see langword="false"/>.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Dimmed();
    /// <summary>
    /// Gets the owner part ID of the object.
    /// </summary>
    /// <returns>The owner part ID of the object.</returns>
    int GetState_OwnerPartId();
    /// <summary>
    /// Gets the owner part display mode of the object.
    /// </summary>
    /// <returns>The owner part display mode of the object.</returns>
    byte GetState_OwnerPartDisplayMode();
    /// <summary>
    /// Gets the live highlight value of the object.
    /// </summary>
    /// <returns>The live highlight value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LiveHighlightValue();
    /// <summary>
    /// Gets the error kind of the object from among the eNoError or a predefined error kind.
    /// </summary>
    /// <returns>The error type of the object</returns>
    RT_Workspace.TErrorKind GetState_ErrorKind();
    /// <summary>
    /// Gets the error color of the object.
    /// </summary>
    /// <returns>The error color of the object</returns>
    uint GetState_ErrorColor();
    /// <summary>
    /// Determines if an error has a string associated with it that should be displayed in the schematic document.
    /// </summary>
    /// <returns>True if the object has a string associated with it</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayError();
    /// <summary>
    /// Gets the error string of the object.
    /// </summary>
    /// <returns>The error string of the object</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ErrorString();
    /// <summary>
    /// Determines if this object is masked for compilation.
    /// </summary>
    /// <returns><see langword="true"/> if the object is masked for Compilation, otherwise <see langword="false"/>.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMasked();
    /// <summary>
    /// Determines if this object is graphically locked.
    /// </summary>
    /// <returns><see langword="true"/> if the object is locked, otherwise <see langword="false"/>.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_GraphicallyLocked();
    /// <summary>
    /// Sets the location of the schematic object.
    /// </summary>
    /// <param name="argLocation">The location structure.</param>
    void SetState_Location(rt_basic.TLocation argLocation);
    /// <summary>
    /// This sets the color of the object.
    /// </summary>
    /// <param name="argColor">The color of the object.</param>
    void SetState_Color(uint argColor);
    /// <summary>
    /// This sets the area color of the object.
    /// </summary>
    /// <param name="argColor">The area color of the object.</param>
    void SetState_AreaColor(uint argColor);
    /// <summary>
    /// Sets whether this object is selected, the setter paired with GetState_Selection. The flag
    /// crosses to the native side as a one-byte boolean (UnmanagedType.I1), matching the getter,
    /// while AddErrorString in this same interface passes its flag as a four-byte Win32 BOOL
    /// (UnmanagedType.Bool), so each method's marshaling has to be kept as declared rather than
    /// made uniform. Because the interface is IUnknown-based, its declaration order sets the vtable
    /// slot, so moving this method shifts the slots of every method below it.
    /// </summary>
    void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets whether or not this design entry can be drawn on a schematic document.
    /// </summary>
    /// <param name="argB"><see langword="true"/> if the object is enabled, otherwise <see langword="false"/>.</param>
    void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets whether or not this design entry is disabled.
    /// </summary>
    /// <param name="argB"><see langword="true"/> if the object is disabled, otherwise <see langword="false"/>.</param>
    void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets whether or not this design entry is dimmed.
    /// </summary>
    /// <param name="argB"><see langword="true"/> if the object is dimmed, otherwise <see langword="false"/>.</param>
    void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets the owner part ID of the object.
    /// </summary>
    /// <param name="argValue">The owner part ID of the object.</param>
    void SetState_OwnerPartId(int argValue);
    /// <summary>
    /// Sets the owner part display mode of the object.
    /// </summary>
    /// <param name="argValue">The owner part display mode of the object.</param>
    void SetState_OwnerPartDisplayMode(byte argValue);
    /// <summary>
    /// Sets the live highlight value of the object.
    /// </summary>
    /// <param name="argValue">The live highlight value.</param>
    void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sends the error kind from the schematic document to the Messages panel in the design environment.
    /// </summary>
    /// <param name="argValue">The error kind of the object from among the eNoError.</param>
    void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
    /// <summary>
    /// Sends the error color from the schematic document to the Messages panel in the design environment.
    /// </summary>
    /// <param name="argValue">The error color of the object.</param>
    void SetState_ErrorColor(uint argValue);
    /// <summary>
    /// Specifies if the error's string needs to be displayed in the document.
    /// </summary>
    /// <param name="argValue">True if the object has a string associated with it.</param>
    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Sends an error string from the schematic document to the Messages panel in the design environment.
    /// </summary>
    /// <param name="argValue">The error string of the object.</param>
    void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Determines whether or not this object is masked for compilation.
    /// </summary>
    /// <param name="argValue"><see langword="true"/> if the object is masked for compilation, otherwise <see langword="false"/>.</param>
    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Determines whether or not this object is graphically locked.
    /// </summary>
    /// <param name="argValue"><see langword="true"/> if the object is locked, otherwise <see langword="false"/>.</param>
    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// This procedure rotates a schematic object by 90 degrees, around a given point.
    /// </summary>
    /// <param name="argCenter">The center point of rotation using XY coords.</param>
    /// <param name="arg">The rotation to apply.</param>
    void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);
    /// <summary>
    /// This procedure moves a schematic object by some amount in the X and Y directions.
    /// </summary>
    /// <param name="argX">The change of X distance of this object.</param>
    /// <param name="argY">The change of Y distance of this object.</param>
    void MoveByXY(int argX, int argY);
    /// <summary>
    /// This procedure moves a schematic object to specified X and Y coordinates.
    /// </summary>
    /// <param name="argX">The X destination of this object.</param>
    /// <param name="argY">The Y destination of this object.</param>
    void MoveToXY(int argX, int argY);
    /// <summary>
    /// This method will mirror the object at specified X-Location.
    /// </summary>
    /// <param name="argxis">The x-location.</param>
    void Mirror(rt_basic.TLocation argxis);
    /// <summary>
    /// This sets the size of the object.
    /// </summary>
    void SetState_xSizeySize();
    /// <summary>
    /// This invalidates the region of the screen that an object is rendered in.
    /// </summary>
    void GraphicallyInvalidate();
    /// <summary>
    /// This gets the bounding coordinates around the schematic object.
    /// </summary>
    /// <returns>The bounding rectangle structure.</returns>
    Basic.TCoordRect BoundingRectangle();
    /// <summary>
    /// This gets the bounding coordinates around the schematic object.
    /// </summary>
    /// <returns>The bounding rectangle structure.</returns>
    Basic.TCoordRect BoundingRectangle_Full();
    /// <summary>
    /// This will add an error string that the Messages panel displays.
    /// </summary>
    /// <param name="argErrorString">A string that describes the error.</param>
    /// <param name="argtEnd">True if the string is added at the end of the list.</param>
    void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
    /// <summary>
    /// This resets the error fields of the object.
    /// </summary>
    void ResetErrorFields();
    /// <summary>
    /// Returns the hash of the design item.
    /// </summary>
    /// <returns>The hash string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();
    /// <summary>
    /// Sets the name of the harness entity.
    /// </summary>
    /// <param name="argValue">The name of the harness entity.</param>
    void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the side of the harness entity, either left or right.
    /// </summary>
    /// <param name="argValue">The side of the harness entity.</param>
    void SetState_Side(TLeftRightSide argValue);
    /// <summary>
    /// Sets the distance from top, in coordinate units.
    /// </summary>
    /// <param name="argValue">The distance from top, in coordinate units.</param>
    void SetState_DistanceFromTop(int argValue);
    /// <summary>
    /// Sets the text color.
    /// </summary>
    /// <param name="argValue">The color of the text.</param>
    void SetState_TextColor(uint argValue);
    /// <summary>
    /// Sets the string to be displayed as a name which overrides the actual name of this harness entry.
    /// </summary>
    /// <param name="argValue">The display string.</param>
    void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the interface type to which this harness entry can be connected.
    /// </summary>
    /// <param name="argValue">The harness type.</param>
    void SetState_HarnessType([MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the display style of the text of the harness entry.
    /// </summary>
    /// <param name="argValue">The new text style.</param>
    void SetState_TextStyle(TBusTextStyle argValue);
    /// <summary>
    /// Sets the font used to render the harness entry name.
    /// </summary>
    /// <param name="argValue">The font style ID of the harness entity name.</param>
    void SetState_TextFontID(int argValue);
    /// <summary>
    /// Gets the name of the harness entity.
    /// </summary>
    /// <returns>The name of the harness entity.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    /// <summary>
    /// Gets the side of the harness entity, either left or right.
    /// </summary>
    /// <returns>The TLeftRightSide.</returns>
    TLeftRightSide GetState_Side();
    /// <summary>
    /// Gets the distance from top, in coordinate units.
    /// </summary>
    /// <returns>The distance from top, in coordinate units.</returns>
    int GetState_DistanceFromTop();
    /// <summary>
    /// Gets the text color.
    /// </summary>
    /// <returns>The color of the text.</returns>
    uint GetState_TextColor();
    /// <summary>
    /// Gets the string to be displayed as a name which overrides the actual name of this harness entry.
    /// </summary>
    /// <returns>The display string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_OverrideDisplayString();
    /// <summary>
    /// Gets the interface type to which this harness entry can be connected.
    /// </summary>
    /// <returns>The harness type.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_HarnessType();
    /// <summary>
    /// Gets the display style of the text of the harness entry.
    /// </summary>
    /// <returns>The text style.</returns>
    TBusTextStyle GetState_TextStyle();
    /// <summary>
    /// Gets the font used to render the harness entry name.
    /// </summary>
    /// <returns>The font style ID of the harness entity name.</returns>
    int GetState_TextFontID();
    /// <summary>
    /// Gets the schematic object that owns this harness entry object, or Nothing if there is no owner.
    /// </summary>
    /// <returns>The schematic object that owns this object.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessConnector GetState_SchOwnerHarnessConnector();
    /// <summary>
    /// Returns True if the harness entry is vertically oriented; False if the harness entry is horizontal.
    /// </summary>
    /// <returns>True if vertical, false if horizontal.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsVertical();
}
