using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// This interface provides access to the harness layout connection point, which is a generic graphical
/// point to which harness bundles can be connected in the harness layout sheet.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F46043AC-41F9-404B-A785-8A5CD7B9920D")]
public interface ISch_HarnessLayoutConnectionPoint : ISch_Label, ISch_GraphicalObject, ISch_BasicContainer
{
    /// <summary>
    /// Sets the state of property Text.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the state of property UniqueId.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Gets the state of property ObjectId.
    /// </summary>
    /// <returns>The TObjectId.</returns>
    TObjectId GetState_ObjectId();
    /// <summary>
    /// Gets the state of property SchBasicContainer.
    /// </summary>
    /// <returns>The ISch_BasicContainer.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer GetState_SchBasicContainer();
    /// <summary>
    /// Gets the state of property OwnerSchDocument.
    /// </summary>
    /// <returns>The ISch_Document.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Document GetState_OwnerSchDocument();
    /// <summary>
    /// Gets the state of property Text.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Text();
    /// <summary>
    /// Gets the state of property Handle.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();
    /// <summary>
    /// Gets the state of property UniqueId.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();
    /// <summary>
    /// Adds a schematic object to this container.
    /// </summary>
    /// <param name="argObject">The ISch_BasicContainer.</param>
    void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// Adds a schematic object to this collection, and moves the object so it doesn't overlap.
    /// </summary>
    /// <param name="argObject">The ISch_BasicContainer.</param>
    void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// Removes a schematic object from this container.
    /// </summary>
    /// <param name="argObject">The ISch_BasicContainer.</param>
    void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
    /// <summary>
    /// Creates a schematic object iterator to scan the items in the container.
    /// </summary>
    /// <returns>The ISch_Iterator.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Iterator SchIterator_Create();
    /// <summary>
    /// Destroys a schematic object iterator to clean up the resources associated with the iterator.
    /// </summary>
    /// <param name="argIterator">The ISch_Iterator.</param>
    void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
    /// <summary>
    /// Deletes all objects in the container.
    /// </summary>
    void DeleteAll();
    /// <summary>
    /// This procedure frees all currently resident objects in the memory. It is used to clean up memory structures for schematic shapes and clear the memory pool of any unused memory blocks.
    /// </summary>
    void FreeAllContainedObjects();
    /// <summary>
    /// Sets the state of this object to its default state, according to the current schematic preferences.
    /// </summary>
    /// <param name="argUnit">The TUnitSystem.</param>
    void SetState_Default(TUnitSystem argUnit);
    /// <summary>
    /// Imports parameters from the schematic object.
    /// </summary>
    /// <returns>true if this operation succeeded; otherwise false.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromUser();
    /// <summary>
    /// Initializes contained parameter list before importing.
    /// </summary>
    void PreProcess_Import_FromUser();
    /// <summary>
    /// Post-processes data after importing parameters from the schematic object.
    /// </summary>
    void PostProcess_Import_FromUser();
    /// <summary>
    /// Gets the state of property IdentifierString.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_IdentifierString();
    /// <summary>
    /// Gets the state of property DescriptionString.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptionString();
    /// <summary>
    /// Makes an exact copy of this schematic object.
    /// </summary>
    /// <returns>The ISch_BasicContainer.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_BasicContainer Replicate();
    /// <summary>
    /// Copies all the properties of this schematic object to the destination container.
    /// </summary>
    /// <param name="argContainer">The ISch_BasicContainer.</param>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
    /// <summary>
    /// Gets the parameter list used by the schematic object.
    /// </summary>
    /// <returns>The parameter list.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameters();
    /// <summary>
    /// Gets the state of property SchParameterByName.
    /// </summary>
    /// <param name="argName">The value to get.</param>
    /// <returns>The ISch_Parameter.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    /// <summary>
    /// Gets the state of property WiringDiagramOriginUniqueId.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_WiringDiagramOriginUniqueId();
    /// <summary>
    /// Gets the state of property Location.
    /// </summary>
    /// <returns>The TLocation.</returns>
    rt_basic.TLocation GetState_Location();
    /// <summary>
    /// Gets the state of property Color.
    /// </summary>
    /// <returns>The value.</returns>
    uint GetState_Color();
    /// <summary>
    /// Gets the state of property AreaColor.
    /// </summary>
    /// <returns>The value.</returns>
    uint GetState_AreaColor();
    /// <summary>
    /// Gets the state of property Selection.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Selection();
    /// <summary>
    /// Gets the state of property EnableDraw.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_EnableDraw();
    /// <summary>
    /// Gets the state of property Disabled.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Disabled();
    /// <summary>
    /// Gets the state of property Dimmed.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Dimmed();
    /// <summary>
    /// Gets the state of property OwnerPartId.
    /// </summary>
    /// <returns>The value.</returns>
    int GetState_OwnerPartId();
    /// <summary>
    /// Gets the state of property OwnerPartDisplayMode.
    /// </summary>
    /// <returns>The value.</returns>
    byte GetState_OwnerPartDisplayMode();
    /// <summary>
    /// Gets the state of property LiveHighlightValue.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LiveHighlightValue();
    /// <summary>
    /// Gets the state of property ErrorKind.
    /// </summary>
    /// <returns>The TErrorKind.</returns>
    RT_Workspace.TErrorKind GetState_ErrorKind();
    /// <summary>
    /// Gets the state of property ErrorColor.
    /// </summary>
    /// <returns>The value.</returns>
    uint GetState_ErrorColor();
    /// <summary>
    /// Gets the state of property DisplayError.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayError();
    /// <summary>
    /// Gets the state of property ErrorString.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ErrorString();
    /// <summary>
    /// Gets the state of property CompilationMasked.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMasked();
    /// <summary>
    /// Gets the state of property GraphicallyLocked.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_GraphicallyLocked();
    /// <summary>
    /// Sets the state of property Location.
    /// </summary>
    /// <param name="argLocation">The value to set.</param>
    void SetState_Location(rt_basic.TLocation argLocation);
    /// <summary>
    /// Sets the state of property Color.
    /// </summary>
    /// <param name="argColor">The value to set.</param>
    void SetState_Color(uint argColor);
    /// <summary>
    /// Sets the state of property AreaColor.
    /// </summary>
    /// <param name="argColor">The value to set.</param>
    void SetState_AreaColor(uint argColor);
    /// <summary>
    /// Sets the state of property Selection.
    /// </summary>
    /// <param name="argB">The boolean value.</param>
    void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets the state of property EnableDraw.
    /// </summary>
    /// <param name="argB">The boolean value.</param>
    void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets the state of property Disabled.
    /// </summary>
    /// <param name="argB">The boolean value.</param>
    void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets the state of property Dimmed.
    /// </summary>
    /// <param name="argB">The boolean value.</param>
    void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Sets the state of property OwnerPartId.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_OwnerPartId(int argValue);
    /// <summary>
    /// Sets the state of property OwnerPartDisplayMode.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_OwnerPartDisplayMode(byte argValue);
    /// <summary>
    /// Sets the state of property LiveHighlightValue.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the state of property ErrorKind.
    /// </summary>
    /// <param name="argValue">The TErrorKind.</param>
    void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
    /// <summary>
    /// Sets the state of property ErrorColor.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_ErrorColor(uint argValue);
    /// <summary>
    /// Sets the state of property DisplayError.
    /// </summary>
    /// <param name="argValue">The boolean value.</param>
    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Sets the state of property ErrorString.
    /// </summary>
    /// <param name="argValue">The value to set.</param>
    void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Sets the state of property CompilationMasked.
    /// </summary>
    /// <param name="argValue">The boolean value.</param>
    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Sets the state of property GraphicallyLocked.
    /// </summary>
    /// <param name="argValue">The boolean value.</param>
    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// This procedure rotates a schematic object by 90 degrees, around a given point.
    /// </summary>
    /// <param name="argCenter">The TLocation.</param>
    /// <param name="arg">The rotation to apply.</param>
    void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);
    /// <summary>
    /// This procedure moves a schematic object by some amount in the X and Y directions.
    /// </summary>
    /// <param name="argX">The value to move by.</param>
    /// <param name="argY">The value to move by.</param>
    void MoveByXY(int argX, int argY);
    /// <summary>
    /// This procedure moves a schematic object to specified X and Y coordinates.
    /// </summary>
    /// <param name="argX">The value to move to.</param>
    /// <param name="argY">The value to move to.</param>
    void MoveToXY(int argX, int argY);
    /// <summary>
    /// This method will mirror the object at specified X-Location.
    /// </summary>
    /// <param name="argxis">The TLocation.</param>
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
    /// Gets the bounding rectangle of the object, excluding text boundaries.
    /// </summary>
    /// <returns>The TCoordRect.</returns>
    Basic.TCoordRect BoundingRectangle();
    /// <summary>
    /// Gets the bounding rectangle of the object, including text boundaries.
    /// </summary>
    /// <returns>The TCoordRect.</returns>
    Basic.TCoordRect BoundingRectangle_Full();
    /// <summary>
    /// This will add an error string that the messages panel displays.
    /// </summary>
    /// <param name="argErrorString">The string.</param>
    /// <param name="argtEnd">The boolean value.</param>
    void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] string argErrorString, [MarshalAs(UnmanagedType.Bool)] bool argtEnd);
    /// <summary>
    /// This resets the error fields of the object.
    /// </summary>
    void ResetErrorFields();
    /// <summary>
    /// Returns the hash of the design item.
    /// </summary>
    /// <returns>The string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHash();
    /// <summary>
    /// Sets the font used to draw the markup.
    /// </summary>
    /// <param name="argFontId">The value to set.</param>
    void SetState_FontId(int argFontId);
    /// <summary>
    /// Sets the rotation type by 90 degrees as defined by the eRotate0, eRotate90, or eRotate180 enumeration.
    /// </summary>
    /// <param name="argRotation">The TRotationBy90.</param>
    void SetState_Orientation(TRotationBy90 argRotation);
    /// <summary>
    /// Sets the justification of the markup.
    /// </summary>
    /// <param name="argValue">The TTextJustification.</param>
    void SetState_Justification(TTextJustification argValue);
    /// <summary>
    /// Sets a string property that overrides the actual string of the markup.
    /// </summary>
    /// <param name="argS">The string value to override with.</param>
    void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr)] string argS);
    /// <summary>
    /// Sets the value to determine if a string is mirrored or not.
    /// </summary>
    /// <param name="argValue">The boolean value.</param>
    void SetState_IsMirrored([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Gets the font used to draw the markup.
    /// </summary>
    /// <returns>The font used to draw the markup.</returns>
    int GetState_FontId();
    /// <summary>
    /// Gets the rotation type by 90 degrees as defined by the eRotate0, eRotate90, or eRotate180 enumeration.
    /// </summary>
    /// <returns>The rotation type by 90 degrees as defined by the eRotate0, eRotate90, or eRotate180 enumeration.</returns>
    TRotationBy90 GetState_Orientation();
    /// <summary>
    /// Gets the justification of the markup.
    /// </summary>
    /// <returns>The justification of the markup.</returns>
    TTextJustification GetState_Justification();
    /// <summary>
    /// Return the actual display string for this object whether its Text property is a normal string or a formula.
    /// </summary>
    /// <returns>The actual display string for this object whether its Text property is a normal string or a formula.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DisplayString();
    /// <summary>
    /// A string that defines the calculation of FormulaString.
    /// </summary>
    /// <returns>The calculation of FormulaString.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Formula();
    /// <summary>
    /// A string that is returned when the formula is evaluated. This property is read-only.
    /// </summary>
    /// <returns>The string that is returned when the formula is evaluated.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CalculatedValueString();
    /// <summary>
    /// Returns the simple calculated string of the formula. This property is read-only.
    /// </summary>
    /// <returns>A simple calculated string.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SimpleCalculatedString();
    /// <summary>
    /// Gets a string property that overrides the actual string of the markup.
    /// </summary>
    /// <returns>The string used to override.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_OverrideDisplayString();
    /// <summary>
    /// Determines if a string is mirrored or not.
    /// </summary>
    /// <returns>The boolean value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsMirrored();
    /// <summary>
    /// Sets the style of the connection point as defined in the THarnessLayoutConnectionPointStyle enumeration.
    /// </summary>
    /// <param name="argStyle">The THarnessLayoutConnectionPointStyle.</param>
    void SetState_Style(THarnessLayoutConnectionPointStyle argStyle);
    /// <summary>
    /// Returns the style of the connection point as defined in the THarnessLayoutConnectionPointStyle enumeration.
    /// </summary>
    /// <returns>The THarnessLayoutConnectionPointStyle.</returns>
    THarnessLayoutConnectionPointStyle GetState_Style();
    /// <summary>
    /// Returns the unique identifier of the harness object which is connected at the specified Index. This property is read-only.
    /// </summary>
    /// <param name="argIndex">The index.</param>
    /// <returns>The unique identifier.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedBundleUniqueId(int argIndex);
    /// <summary>
    /// Returns the total number of unique identifiers connected to the connection point. This property is read-only.
    /// </summary>
    /// <returns>The connected bundle unique count.</returns>
    int GetState_ConnectedBundlesUniqueIdsCount();
    /// <summary>
    /// Returns True if this connection point has bundle connections. This property is read-only.
    /// </summary>
    /// <returns>True if any bundles are connected.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyBundle();
    /// <summary>
    /// Returns the harness bundle object that is connected at the specified Index. This property is read-only.
    /// </summary>
    /// <param name="argIndex">The index.</param>
    /// <returns>The harness bundle connection to harness bundle at index.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessBundle GetState_ConnectedSchBundle(int argIndex);
    /// <summary>
    /// Gets the count of number of bundles connected to harness layout connection point.
    /// </summary>
    /// <returns>The count of number of bundles connected to harness layout connection point.</returns>
    int GetState_ConnectedBundlesCount();
    /// <summary>
    /// Returns the number of connectors of the connection point.
    /// </summary>
    /// <returns>The connector count.</returns>
    int GetState_ConnectorsCount();
    /// <summary>
    /// Returns the harness layout connection point connector at index.
    /// </summary>
    /// <param name="argIndex">The index.</param>
    /// <returns>The connector at index.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessLayoutConnectionPointConnector GetState_Connector(int argIndex);
    /// <summary>
    /// Adds a connector to the list of connectors. Returns a reference to the new connector.
    /// </summary>
    /// <param name="argConnectorUniqueId">The value to set.</param>
    /// <returns>The new connector.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessLayoutConnectionPointConnector AddConnector([In, MarshalAs(UnmanagedType.BStr)] string argConnectorUniqueId);
    /// <summary>
    /// Removes a connector with the specified unique identifier.
    /// </summary>
    /// <param name="argConnectorUniqueId">The value to remove.</param>
    void RemoveConnector([In, MarshalAs(UnmanagedType.BStr)] string argConnectorUniqueId);
    /// <summary>
    /// Sets if the name of the connection point is shown in the schematic.
    /// </summary>
    /// <param name="argValue">The boolean value.</param>
    void SetState_ShowName([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Determines if the name of the connection point is shown in the schematic.
    /// </summary>
    /// <returns>The value.</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowName();
    /// <summary>
    /// Sets the border color of the connection point.
    /// </summary>
    /// <param name="argColor">The value to set.</param>
    void SetState_BorderColor(uint argColor);
    /// <summary>
    /// Returns the border color of the connection point.
    /// </summary>
    /// <returns>The border color.</returns>
    uint GetState_BorderColor();
}
