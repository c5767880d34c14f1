/*
 * Exposes a native component object to managed code. Every property and method of this Group
 * subclass forwards to the Compobj_intf.ICompImplementation held in the inherited implementation
 * field. The public constructors first obtain that object through CreateImplementation and then
 * initialize it, either empty or from an IPCBDM_Primitive; CreateDefault builds a Comp that skips
 * both steps. Plain values pass through unchanged. Wrapper-typed arguments are unwrapped with
 * ?.Implementation, and native results are turned back into Text, Comp, Primitive, Axis and
 * similar classes by BaseWrapper.GetManagedWrapper. The nested _Axis interface gives indexed
 * access to axes through the Axis property.
 */
using Pcb.Datalib0Net.Interfaces;
using Pcb.Datalib0Net;

namespace Melnotro.Pcb.DataModel.Wrappers
{
  using xPCBTypes;

  /// <summary>
  /// Manages memory resources for interop with Microsoft COM object.
  /// </summary>
  public class Comp : Group, Comp._Axis
  {
    /// <summary>
    /// Construction. It creates the unmanaged object.
    /// </summary>
    public Comp() : base(false, false)
    {
      // The Implementation property only casts the inherited implementation field, and in this
      // class CreateImplementation is what assigns that field, so the creation call has to come
      // before anything touches Implementation.
      InvokeCreateImplementation();
      // The parameterless InitAfterCreation overload is used here, so the new native component is
      // set up without any source primitive; the aggregation constructor below differs only in
      // this call.
      Implementation.InitAfterCreation();
    }
    /// <summary>
    /// Construction.
    /// </summary>
    /// <param name="aDMPrimitive">Aggregation</param>
    public Comp(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
    {
      // Same creation step as the parameterless constructor; the native object exists before the
      // primitive is handed to it on the next line.
      InvokeCreateImplementation();
      // The IPCBDM_Primitive is passed as is to the native object; this constructor does not check
      // it for null, so a null argument reaches InitAfterCreation unchanged.
      Implementation.InitAfterCreation(aDMPrimitive);
    }
    /// <summary>
    /// Unlike the public constructors, this one neither creates nor initializes a native object,
    /// and the values of the two bool arguments are never read. Its distinct signature lets
    /// CreateDefault and derived classes get a Comp without the creation steps. Any member reached
    /// through Implementation then depends on the implementation field being set some other way.
    /// </summary>
    protected Comp(bool dummy1, bool dummy2) : base (false, false)
    {
    }

    /// <summary>
    /// Creates instance of managed wrapper with empty implementation. It is used for testing purposes.
    /// </summary>
    /// <returns></returns>
    internal static Comp CreateDefault()
    {
      // Goes through the protected constructor, so no native component is created or initialized
      // for the returned Comp; the false, false arguments have no effect because that constructor
      // ignores them.
      return new Comp(false, false);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Displacement"/>
    private D3DX9.TD3DXMatrix GetProperty_Displacement()
    {
      // The matrix comes straight from the implementation. This class defines no matching setter,
      // so Displacement is read-only from managed code.
      return Implementation.GetProperty_Displacement();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.JumperList"/>
    private Container GetProperty_JumperList()
    {
      // The native jumper list is converted to a Container by BaseWrapper.GetManagedWrapper.
      // Nothing is cached here, so each read of JumperList asks the implementation again.
      return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetProperty_JumperList());
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FPGADisplayMode"/>
    private RT_PCB.TFPGADisplayMode GetProperty_FPGADisplayMode()
    {
      // The enum value is passed through unchanged in both directions; this pair backs the
      // FPGADisplayMode shortcut property.
      return Implementation.GetProperty_FPGADisplayMode();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FPGADisplayMode"/>
    private void SetProperty_FPGADisplayMode(RT_PCB.TFPGADisplayMode aValue)
    {
      Implementation.SetProperty_FPGADisplayMode(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Flipped"/>
    private bool GetProperty_Flipped()
    {
      // Flipped, FlippedOnLayer and FlippingChanged are three separate native properties with
      // their own getters and setters. This class sets each one independently and does not keep
      // them in step. GetState_Flipped further down is yet another separate call.
      return Implementation.GetProperty_Flipped();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Flipped"/>
    private void SetProperty_Flipped(bool aValue)
    {
      // The bool goes to the implementation as given; any redraw or layer change that follows a
      // flip is not performed by this wrapper.
      Implementation.SetProperty_Flipped(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlippedOnLayer"/>
    private bool GetProperty_FlippedOnLayer()
    {
      return Implementation.GetProperty_FlippedOnLayer();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlippedOnLayer"/>
    private void SetProperty_FlippedOnLayer(bool aValue)
    {
      // Writes only FlippedOnLayer; Flipped and FlippingChanged are left to their own setters.
      Implementation.SetProperty_FlippedOnLayer(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlippingChanged"/>
    private bool GetProperty_FlippingChanged()
    {
      return Implementation.GetProperty_FlippingChanged();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlippingChanged"/>
    private void SetProperty_FlippingChanged(bool aValue)
    {
      // FlippingChanged can be written directly here, independent of any change made through
      // Flipped.
      Implementation.SetProperty_FlippingChanged(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.JumpersVisible"/>
    private bool GetProperty_JumpersVisible()
    {
      // JumpersVisible is a plain bool pass-through and has no effect on the jumper list built by
      // BuildJumperList in this wrapper.
      return Implementation.GetProperty_JumpersVisible();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.JumpersVisible"/>
    private void SetProperty_JumpersVisible(bool aValue)
    {
      Implementation.SetProperty_JumpersVisible(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.UpdateOnly"/>
    private bool GetProperty_UpdateOnly()
    {
      // Only a getter exists, so the UpdateOnly shortcut is read-only.
      // SetState_FromParameters_UpdateOnly is a separate method and does not go through this pair.
      return Implementation.GetProperty_UpdateOnly();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceDesignator"/>
    private string GetProperty_SourceDesignator()
    {
      // Each Source* string member (designator, hierarchical path, footprint and component
      // library, design item ID, description, library identifier, unique ID) is stored by the
      // implementation. The wrapper hands strings over, null included, with no checking, trimming
      // or case folding.
      return Implementation.GetProperty_SourceDesignator();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceDesignator"/>
    private void SetProperty_SourceDesignator(string aValue)
    {
      // The designator string is written without validation; an empty or duplicate designator is
      // whatever the implementation accepts.
      Implementation.SetProperty_SourceDesignator(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceHierarchicalPath"/>
    private string GetProperty_SourceHierarchicalPath()
    {
      return Implementation.GetProperty_SourceHierarchicalPath();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceHierarchicalPath"/>
    private void SetProperty_SourceHierarchicalPath(string aValue)
    {
      Implementation.SetProperty_SourceHierarchicalPath(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceFootprintLibrary"/>
    private string GetProperty_SourceFootprintLibrary()
    {
      // Library names are plain strings here; nothing in this class checks that the library
      // exists.
      return Implementation.GetProperty_SourceFootprintLibrary();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceFootprintLibrary"/>
    private void SetProperty_SourceFootprintLibrary(string aValue)
    {
      Implementation.SetProperty_SourceFootprintLibrary(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceComponentLibrary"/>
    private string GetProperty_SourceComponentLibrary()
    {
      return Implementation.GetProperty_SourceComponentLibrary();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceComponentLibrary"/>
    private void SetProperty_SourceComponentLibrary(string aValue)
    {
      Implementation.SetProperty_SourceComponentLibrary(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompDesignItemID"/>
    private string GetProperty_SourceCompDesignItemID()
    {
      return Implementation.GetProperty_SourceCompDesignItemID();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompDesignItemID"/>
    private void SetProperty_SourceCompDesignItemID(string aValue)
    {
      Implementation.SetProperty_SourceCompDesignItemID(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceDescription"/>
    private string GetProperty_SourceDescription()
    {
      return Implementation.GetProperty_SourceDescription();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceDescription"/>
    private void SetProperty_SourceDescription(string aValue)
    {
      Implementation.SetProperty_SourceDescription(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompLibIdentifierKind"/>
    private RT_Library.TLibIdentifierKind GetProperty_SourceCompLibIdentifierKind()
    {
      // The identifier kind is an RT_Library enum passed through unchanged. It sits beside
      // SourceCompLibraryIdentifier, but the two are set independently.
      return Implementation.GetProperty_SourceCompLibIdentifierKind();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompLibIdentifierKind"/>
    private void SetProperty_SourceCompLibIdentifierKind(RT_Library.TLibIdentifierKind aValue)
    {
      Implementation.SetProperty_SourceCompLibIdentifierKind(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompLibraryIdentifier"/>
    private string GetProperty_SourceCompLibraryIdentifier()
    {
      // Stored independently of SourceCompLibIdentifierKind; setting one does not touch the other
      // in this class.
      return Implementation.GetProperty_SourceCompLibraryIdentifier();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompLibraryIdentifier"/>
    private void SetProperty_SourceCompLibraryIdentifier(string aValue)
    {
      Implementation.SetProperty_SourceCompLibraryIdentifier(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintConfigurableParameters_Encoded"/>
    private string GetProperty_FootprintConfigurableParameters_Encoded()
    {
      // The encoded parameter string is passed through verbatim. No decoding or validation happens
      // in the wrapper, so its format is entirely the implementation's concern.
      return Implementation.GetProperty_FootprintConfigurableParameters_Encoded();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintConfigurableParameters_Encoded"/>
    private void SetProperty_FootprintConfigurableParameters_Encoded(string aValue)
    {
      Implementation.SetProperty_FootprintConfigurableParameters_Encoded(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintConfiguratorName"/>
    private string GetProperty_FootprintConfiguratorName()
    {
      // Configurator name and encoded parameters are separate properties; IsConfigurableFootprint
      // is a separate query and is not derived from these values here.
      return Implementation.GetProperty_FootprintConfiguratorName();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintConfiguratorName"/>
    private void SetProperty_FootprintConfiguratorName(string aValue)
    {
      Implementation.SetProperty_FootprintConfiguratorName(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintDescription"/>
    private string GetProperty_FootprintDescription()
    {
      return Implementation.GetProperty_FootprintDescription();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintDescription"/>
    private void SetProperty_FootprintDescription(string aValue)
    {
      Implementation.SetProperty_FootprintDescription(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.DefaultPCB3DModel"/>
    private string GetProperty_DefaultPCB3DModel()
    {
      // The default 3D model is exposed as a string and forwarded without interpretation.
      return Implementation.GetProperty_DefaultPCB3DModel();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.DefaultPCB3DModel"/>
    private void SetProperty_DefaultPCB3DModel(string aValue)
    {
      Implementation.SetProperty_DefaultPCB3DModel(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ChannelOffset"/>
    private int GetProperty_ChannelOffset()
    {
      // The int is forwarded with no range check, so negative or very large offsets reach the
      // implementation unchanged.
      return Implementation.GetProperty_ChannelOffset();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ChannelOffset"/>
    private void SetProperty_ChannelOffset(int aValue)
    {
      Implementation.SetProperty_ChannelOffset(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ComponentKind"/>
    private RT_Workspace.TComponentKind GetProperty_ComponentKind()
    {
      // ComponentKind is an RT_Workspace enum and is forwarded unchanged both ways.
      return Implementation.GetProperty_ComponentKind();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ComponentKind"/>
    private void SetProperty_ComponentKind(RT_Workspace.TComponentKind aValue)
    {
      Implementation.SetProperty_ComponentKind(aValue);
    }

    /// <summary>
    /// Name is a Text object rather than a string. The native text object is rewrapped with
    /// BaseWrapper.GetManagedWrapper&lt;Text&gt;, so callers work with the Text class, not with the
    /// native interface.
    /// </summary>
    private Text GetProperty_Name()
    {
      return BaseWrapper.GetManagedWrapper<Text>(Implementation.GetProperty_Name());
    }

    private void SetProperty_Name(Text aValue)
    {
      // aValue?.Implementation turns a null Text into a null native argument instead of throwing
      // here, so a null name is passed on as null.
      Implementation.SetProperty_Name(aValue?.Implementation);
    }

    private Text GetProperty_Comment()
    {
      // Same rewrapping as Name, with the comment's own native text object.
      return BaseWrapper.GetManagedWrapper<Text>(Implementation.GetProperty_Comment());
    }

    private void SetProperty_Comment(Text aValue)
    {
      // A null Text becomes a null native argument, exactly as for Name.
      Implementation.SetProperty_Comment(aValue?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NameOn"/>
    private bool GetProperty_NameOn()
    {
      // NameOn and CommentOn are bools kept apart from the Name and Comment Text objects; changing
      // the visibility flag does not replace the text objects in this wrapper.
      return Implementation.GetProperty_NameOn();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NameOn"/>
    private void SetProperty_NameOn(bool aValue)
    {
      Implementation.SetProperty_NameOn(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CommentOn"/>
    private bool GetProperty_CommentOn()
    {
      return Implementation.GetProperty_CommentOn();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CommentOn"/>
    private void SetProperty_CommentOn(bool aValue)
    {
      Implementation.SetProperty_CommentOn(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LockStrings"/>
    private bool GetProperty_LockStrings()
    {
      // LockStrings is forwarded as a plain bool, and the Name and Comment setters above do not
      // consult it.
      return Implementation.GetProperty_LockStrings();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LockStrings"/>
    private void SetProperty_LockStrings(bool aValue)
    {
      Implementation.SetProperty_LockStrings(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.EnablePinSwapping"/>
    private bool GetProperty_EnablePinSwapping()
    {
      // Pin swapping and part swapping are independent flags, each forwarded without interaction.
      return Implementation.GetProperty_EnablePinSwapping();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.EnablePinSwapping"/>
    private void SetProperty_EnablePinSwapping(bool aValue)
    {
      Implementation.SetProperty_EnablePinSwapping(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.EnablePartSwapping"/>
    private bool GetProperty_EnablePartSwapping()
    {
      return Implementation.GetProperty_EnablePartSwapping();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.EnablePartSwapping"/>
    private void SetProperty_EnablePartSwapping(bool aValue)
    {
      Implementation.SetProperty_EnablePartSwapping(aValue);
    }

    /// <summary>
    /// Smalls is typed as another Comp, so the native result is rewrapped with the same class that
    /// wraps this component.
    /// </summary>
    private Comp GetProperty_Smalls()
    {
      return BaseWrapper.GetManagedWrapper<Comp>(Implementation.GetProperty_Smalls());
    }

    private void SetProperty_Smalls(Comp aValue)
    {
      // Passing null clears the reference on the native side via ?.Implementation; otherwise the
      // other component's ICompImplementation is what gets stored, not the managed Comp.
      Implementation.SetProperty_Smalls(aValue?.Implementation);
    }

    private Comp GetProperty_DeCoupCap()
    {
      // Like Smalls, DeCoupCap refers to another component and is rewrapped as Comp.
      return BaseWrapper.GetManagedWrapper<Comp>(Implementation.GetProperty_DeCoupCap());
    }

    private void SetProperty_DeCoupCap(Comp aValue)
    {
      // A null argument is forwarded as null through ?.Implementation rather than rejected.
      Implementation.SetProperty_DeCoupCap(aValue?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GroupNum"/>
    private int GetProperty_GroupNum()
    {
      // GroupNum is an int forwarded without checks.
      return Implementation.GetProperty_GroupNum();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GroupNum"/>
    private void SetProperty_GroupNum(int aValue)
    {
      Implementation.SetProperty_GroupNum(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Count"/>
    private int GetProperty_Count()
    {
      // This Count is a native int property of the component and is unrelated to AxisCount, which
      // counts axes through a separate call.
      return Implementation.GetProperty_Count();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Count"/>
    private void SetProperty_Count(int aValue)
    {
      Implementation.SetProperty_Count(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Rotation"/>
    private double GetProperty_Rotation()
    {
      // Rotation is a double passed through unchanged; the wrapper does not wrap it into a range.
      // NormalizeRotation is the separate call for that.
      return Implementation.GetProperty_Rotation();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Rotation"/>
    private void SetProperty_Rotation(double aValue)
    {
      Implementation.SetProperty_Rotation(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_X1"/>
    private int GetProperty_MaxMin_X1()
    {
      // The four MaxMin coordinates and MaxMin_Rotation are separate properties. The wrapper does
      // not check X1 <= X2 or Y1 <= Y2, so setting X1 = 500 and X2 = 100 reaches the
      // implementation exactly as given.
      return Implementation.GetProperty_MaxMin_X1();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_X1"/>
    private void SetProperty_MaxMin_X1(int aValue)
    {
      Implementation.SetProperty_MaxMin_X1(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Y1"/>
    private int GetProperty_MaxMin_Y1()
    {
      return Implementation.GetProperty_MaxMin_Y1();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Y1"/>
    private void SetProperty_MaxMin_Y1(int aValue)
    {
      Implementation.SetProperty_MaxMin_Y1(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_X2"/>
    private int GetProperty_MaxMin_X2()
    {
      return Implementation.GetProperty_MaxMin_X2();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_X2"/>
    private void SetProperty_MaxMin_X2(int aValue)
    {
      Implementation.SetProperty_MaxMin_X2(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Y2"/>
    private int GetProperty_MaxMin_Y2()
    {
      return Implementation.GetProperty_MaxMin_Y2();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Y2"/>
    private void SetProperty_MaxMin_Y2(int aValue)
    {
      Implementation.SetProperty_MaxMin_Y2(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Rotation"/>
    private double GetProperty_MaxMin_Rotation()
    {
      // Separate from Rotation; writing one does not change the other in this class.
      return Implementation.GetProperty_MaxMin_Rotation();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Rotation"/>
    private void SetProperty_MaxMin_Rotation(double aValue)
    {
      Implementation.SetProperty_MaxMin_Rotation(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Height"/>
    private int GetProperty_Height()
    {
      // This Height property and the GetHeight method further down are two distinct calls into the
      // implementation.
      return Implementation.GetProperty_Height();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Height"/>
    private void SetProperty_Height(int aValue)
    {
      Implementation.SetProperty_Height(aValue);
    }

    private StringHashMap GetProperty_OwnerClasses()
    {
      // OwnerClasses is rewrapped as StringHashMap; the map itself is not copied by this method.
      return BaseWrapper.GetManagedWrapper<StringHashMap>(Implementation.GetProperty_OwnerClasses());
    }

    private void SetProperty_OwnerClasses(StringHashMap aValue)
    {
      // Null clears through ?.Implementation; otherwise the map's native object is handed over.
      Implementation.SetProperty_OwnerClasses(aValue?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.VaultGUID"/>
    private string GetProperty_VaultGUID()
    {
      // VaultGUID, ItemGUID and ItemRevisionGUID are plain strings. No GUID format is checked
      // here, and an empty string is forwarded like any other.
      return Implementation.GetProperty_VaultGUID();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.VaultGUID"/>
    private void SetProperty_VaultGUID(string aValue)
    {
      Implementation.SetProperty_VaultGUID(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ItemGUID"/>
    private string GetProperty_ItemGUID()
    {
      return Implementation.GetProperty_ItemGUID();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ItemGUID"/>
    private void SetProperty_ItemGUID(string aValue)
    {
      Implementation.SetProperty_ItemGUID(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ItemRevisionGUID"/>
    private string GetProperty_ItemRevisionGUID()
    {
      return Implementation.GetProperty_ItemRevisionGUID();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ItemRevisionGUID"/>
    private void SetProperty_ItemRevisionGUID(string aValue)
    {
      Implementation.SetProperty_ItemRevisionGUID(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CopiedFromLibrary"/>
    private bool GetProperty_CopiedFromLibrary()
    {
      // CopiedFromLibrary is forwarded as given; the load methods below do not set it from managed
      // code.
      return Implementation.GetProperty_CopiedFromLibrary();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CopiedFromLibrary"/>
    private void SetProperty_CopiedFromLibrary(bool aValue)
    {
      Implementation.SetProperty_CopiedFromLibrary(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.InPreferencesMode"/>
    private bool GetProperty_InPreferencesMode()
    {
      // InPreferencesMode is a plain bool pass-through.
      return Implementation.GetProperty_InPreferencesMode();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.InPreferencesMode"/>
    private void SetProperty_InPreferencesMode(bool aValue)
    {
      Implementation.SetProperty_InPreferencesMode(aValue);
    }
    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsFromVaultLibrary"/>
    private bool GetIsFromVaultLibrary()
    {
      // Its name lacks the Property_ prefix of its neighbours, but it forwards the same way and
      // backs the read-only IsFromVaultLibrary shortcut.
      return Implementation.GetIsFromVaultLibrary();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.RefPointSize"/>
    private int GetProperty_RefPointSize()
    {
      // Getter only; the RefPointSize shortcut is read-only.
      return Implementation.GetProperty_RefPointSize();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceUniqueId"/>
    private string GetProperty_SourceUniqueId()
    {
      // SourceUniqueId is another Source* string, exposed through the undocumented shortcut at the
      // end of the class.
      return Implementation.GetProperty_SourceUniqueId();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceUniqueId"/>
    private void SetProperty_SourceUniqueId(string aValue)
    {
      Implementation.SetProperty_SourceUniqueId(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Area"/>
    private double GetProperty_Area()
    {
      // Area, AreaDirect, AreaValid and AreaManualMode are four separate native properties. The
      // wrapper keeps no cached area, so any difference between setting Area and setting
      // AreaDirect comes from the implementation.
      return Implementation.GetProperty_Area();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Area"/>
    private void SetProperty_Area(double aValue)
    {
      Implementation.SetProperty_Area(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaManualMode"/>
    private void SetProperty_AreaManualMode(bool aValue)
    {
      // This setter is declared before its getter; declaration order has no effect in C#, and the
      // AreaManualMode property pairs them.
      Implementation.SetProperty_AreaManualMode(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsFitted"/>
    private bool GetProperty_IsFitted()
    {
      return Implementation.GetProperty_IsFitted();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsFitted"/>
    private void SetProperty_IsFitted(bool aValue)
    {
      Implementation.SetProperty_IsFitted(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PackageSpecificHash"/>
    private string GetState_PackageSpecificHash()
    {
      // PackageSpecificHash uses the GetState_ prefix and has no setter, so it can only be read.
      return Implementation.GetState_PackageSpecificHash();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaManualMode"/>
    private bool GetProperty_AreaManualMode()
    {
      return Implementation.GetProperty_AreaManualMode();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaValid"/>
    private bool GetProperty_AreaValid()
    {
      // AreaValid can be both read and written from managed code, separately from Area.
      return Implementation.GetProperty_AreaValid();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaValid"/>
    private void SetProperty_AreaValid(bool aValue)
    {
      Implementation.SetProperty_AreaValid(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaDirect"/>
    private double GetProperty_AreaDirect()
    {
      return Implementation.GetProperty_AreaDirect();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaDirect"/>
    private void SetProperty_AreaDirect(double aValue)
    {
      Implementation.SetProperty_AreaDirect(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordAvailable"/>
    private bool GetState_PolarCoordAvailable()
    {
      // PolarCoordAvailable and PolarGridName are read-only; angle, radius and rotation can be
      // written. The radius is an int while the two angles are doubles, and nothing here checks
      // that polar coordinates are available before writing them.
      return Implementation.GetState_PolarCoordAvailable();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordAngle"/>
    private double GetState_PolarCoordAngle()
    {
      return Implementation.GetState_PolarCoordAngle();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordAngle"/>
    private void SetState_PolarCoordAngle(double aValue)
    {
      // Angle is forwarded without normalization, so 370.0 reaches the implementation as 370.0.
      Implementation.SetState_PolarCoordAngle(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordRadius"/>
    private int GetState_PolarCoordRadius()
    {
      return Implementation.GetState_PolarCoordRadius();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordRadius"/>
    private void SetState_PolarCoordRadius(int aValue)
    {
      Implementation.SetState_PolarCoordRadius(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordRotation"/>
    private double GetState_PolarCoordRotation()
    {
      return Implementation.GetState_PolarCoordRotation();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordRotation"/>
    private void SetState_PolarCoordRotation(double aValue)
    {
      Implementation.SetState_PolarCoordRotation(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarGridName"/>
    private string GetState_PolarGridName()
    {
      return Implementation.GetState_PolarGridName();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LayersMap" />
    private RT_PCB.ILayersMap GetProperty_LayersMap()
    {
      // ILayersMap is an RT_PCB interface value and is passed through as is; unlike Text or Comp,
      // it is not converted by GetManagedWrapper.
      return Implementation.GetProperty_LayersMap();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LocalPadViaLibrary" />
    private nint GetProperty_LocalPadViaLibrary()
    {
      // The library is returned as a raw nint handle; no managed object is built from it here.
      return Implementation.GetProperty_LocalPadViaLibrary();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Pattern" />
    private string GetProperty_Pattern()
    {
      // Pattern is a plain string forwarded both ways.
      return Implementation.GetProperty_Pattern();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ShapeForSelectionValid" />
    private bool GetProperty_ShapeForSelectionValid()
    {
      // ShapeForSelectionValid is a bool flag with its own setter.
      // GetState_BoundingShapeForSelection does not read it in this class.
      return Implementation.GetProperty_ShapeForSelectionValid();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LayersMap" />
    private void SetProperty_LayersMap(RT_PCB.ILayersMap aValue)
    {
      Implementation.SetProperty_LayersMap(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Pattern" />
    private void SetProperty_Pattern(string aValue)
    {
      Implementation.SetProperty_Pattern(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ShapeForSelectionValid" />
    private void SetProperty_ShapeForSelectionValid(bool aValue)
    {
      Implementation.SetProperty_ShapeForSelectionValid(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CommentAutoPosition" />
    private RT_PCB.TTextAutoposition GetProperty_CommentAutoPosition()
    {
      // Name and comment auto positions share the TTextAutoposition enum but are stored
      // separately.
      return Implementation.GetProperty_CommentAutoPosition();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NameAutoPosition" />
    private RT_PCB.TTextAutoposition GetProperty_NameAutoPosition()
    {
      return Implementation.GetProperty_NameAutoPosition();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CommentAutoPosition" />
    private void SetProperty_CommentAutoPosition(RT_PCB.TTextAutoposition aValue)
    {
      Implementation.SetProperty_CommentAutoPosition(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NameAutoPosition" />
    private void SetProperty_NameAutoPosition(RT_PCB.TTextAutoposition aValue)
    {
      Implementation.SetProperty_NameAutoPosition(aValue);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CalculatedFields" />
    private xPCBTypes.TCalculatedComponentFields GetProperty_CalculatedFields()
    {
      // TCalculatedComponentFields from xPCBTypes is passed through unchanged in both directions.
      return Implementation.GetProperty_CalculatedFields();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CalculatedFields" />
    private void SetProperty_CalculatedFields(xPCBTypes.TCalculatedComponentFields aValue)
    {
      Implementation.SetProperty_CalculatedFields(aValue);
    }

    /// <summary>
    /// Create actual implementation object.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
      // IntPtr.Zero is the only argument given to the factory. The result goes into the inherited
      // implementation field, which is what the Implementation property later casts to
      // ICompImplementation.
      implementation = NativeImplementationFactory.Instance.CreateCompImplementation(System.IntPtr.Zero);
      // SetManagedWrapper runs before the object is returned, so the native side already refers to
      // this Comp when the constructors go on to call InitAfterCreation.
      implementation.SetManagedWrapper(this);
      // The same object is both stored in the field and returned, so the caller of
      // CreateImplementation and Implementation see one instance.
      return implementation;
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Location()" />
    public RT_PCB.TCoordPointWrapper Location()
    {
      // The location comes straight from the implementation as an RT_PCB coordinate wrapper.
      return Implementation.Location();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ResetSourceFields()" />
    public void ResetSourceFields()
    {
      // No managed state is cleared here; the whole reset is done by the implementation.
      Implementation.ResetSourceFields();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsConfigurableFootprint()" />
    public bool IsConfigurableFootprint()
    {
      // This result is queried anew on each call; it is not computed from
      // FootprintConfiguratorName or the encoded parameters in this class.
      return Implementation.IsConfigurableFootprint();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SetState_PlaceNameAutoposition(RT_PCB.TTextAutoposition)" />
    public bool SetState_PlaceNameAutoposition(RT_PCB.TTextAutoposition anAutoposition)
    {
      // The bool result from the implementation is returned unchanged; NameAutoPosition above is a
      // separate property setter for the same enum type.
      return Implementation.SetState_PlaceNameAutoposition(anAutoposition);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SetState_PlaceCommentAutoposition(RT_PCB.TTextAutoposition)" />
    public bool SetState_PlaceCommentAutoposition(RT_PCB.TTextAutoposition anAutoposition)
    {
      // Comment counterpart of SetState_PlaceNameAutoposition, with the result returned as is.
      return Implementation.SetState_PlaceCommentAutoposition(anAutoposition);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ReloadFromLibraryComponent()" />
    public void ReloadFromLibraryComponent()
    {
      // Forwards with no arguments; which library is used is decided by the implementation.
      Implementation.ReloadFromLibraryComponent();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AutoPosition_NameComment()" />
    public void AutoPosition_NameComment()
    {
      // Repositions both strings in one call, rather than through the separate auto position
      // properties.
      Implementation.AutoPosition_NameComment();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LoadCompFromLibrary(bool)"/>
    public bool LoadCompFromLibrary(bool useCache = false)
    {
      // useCache defaults to false, so LoadCompFromLibrary() with no argument loads without the
      // cache. The bool result is passed back unchanged.
      return Implementation.LoadCompFromLibrary(useCache);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LoadCompFromLibraryWithFileName(string)"/>
    public bool LoadCompFromLibraryWithFileName(string aLibrary)
    {
      // The library file name is forwarded as given; no path or existence check happens here.
      return Implementation.LoadCompFromLibraryWithFileName(aLibrary);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LoadFromLibrary(RT_ParameterList.IParameterList)"/>
    public bool LoadFromLibrary(RT_ParameterList.IParameterList aParameters)
    {
      // The parameter list is an RT_ParameterList interface handed over unchanged; a null list is
      // not caught here.
      return Implementation.LoadFromLibrary(aParameters);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Getstate_PadByName(string)"/>
    public Primitive Getstate_PadByName(string s)
    {
      // The pad name s is passed through without trimming or case folding, and the native
      // primitive is rewrapped as Primitive.
      return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.Getstate_PadByName(s));
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_NotUsedPadByName(string)"/>
    public Primitive GetState_NotUsedPadByName(string s)
    {
      // Same lookup shape as Getstate_PadByName but a different native call; the name is again
      // forwarded unchanged.
      return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetState_NotUsedPadByName(s));
    }


    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IteratePadsWithSameName(string,Datalib0_intf.IProcPrimitive)" />
    public void IteratePadsWithSameName(string aName, System.Action<Primitive> aProc)
    {
      // ProcPrimitiveWrapper.Create adapts the managed delegate into the native IProcPrimitive
      // shape before the call. As typed by System.Action<Primitive>, aProc receives Primitive
      // wrappers rather than native objects.
      Implementation.IteratePadsWithSameName(aName, ProcPrimitiveWrapper.Create(aProc));
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_BoundingRectangleNoNameComment(ref int,ref int,ref int,ref int)" />
    public void GetState_BoundingRectangleNoNameComment(ref int lowX, ref int lowY, ref int highX, ref int highY)
    {
      // The four ref arguments go straight to the implementation, so whatever it writes lands in
      // the caller's variables. Because they are ref rather than out, they must be assigned before
      // the call, for example all set to 0 beforehand.
      Implementation.GetState_BoundingRectangleNoNameComment(ref lowX, ref lowY, ref highX, ref highY);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_BoundingRectangleNoNameCommentForSignals(ref int,ref int,ref int,ref int)" />
    public void GetState_BoundingRectangleNoNameCommentForSignals(ref int lowX, ref int lowY, ref int highX, ref int highY)
    {
      // Same ref mechanics as GetState_BoundingRectangleNoNameComment, through a separate native
      // call for the signal variant.
      Implementation.GetState_BoundingRectangleNoNameCommentForSignals(ref lowX, ref lowY, ref highX, ref highY);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_BoundingShapeForSelection()"/>
    public PolygonalShape GetState_BoundingShapeForSelection()
    {
      // The native shape is rewrapped as PolygonalShape on every call; nothing is cached between
      // calls.
      return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetState_BoundingShapeForSelection());
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_BoundingShapeNoNameComment()"/>
    public PolygonalShape GetState_BoundingShapeNoNameComment()
    {
      // Same rewrapping as the selection shape, from a different native query.
      return BaseWrapper.GetManagedWrapper<PolygonalShape>(Implementation.GetState_BoundingShapeNoNameComment());
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix, object)" />
    public void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix mat, object aDxState)
    {
      // mat is an out parameter, so it is always assigned when the call returns normally. aDxState
      // is an untyped object passed through without inspection.
      Implementation.GetTransform_ComponentToWorld(out mat, aDxState);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetTransform_WorldDisplacement(out D3DX9.TD3DXMatrix, object)" />
    public void GetTransform_WorldDisplacement(out D3DX9.TD3DXMatrix mat, object aDxState)
    {
      // Same out and state mechanics as GetTransform_ComponentToWorld.
      Implementation.GetTransform_WorldDisplacement(out mat, aDxState);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetTopBottom(ILayerStack, out int, out int)" />
    public void GetTopBottom(LayerStack layerStack, out int minZ, out int maxZ)
    {
      // A null layerStack becomes a null ILayerStack through ?.Implementation. minZ and maxZ are
      // out, so the caller needs no starting values.
      Implementation.GetTopBottom(layerStack?.Implementation, out minZ, out maxZ);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetTopBottom(out int,out int)" />
    public void GetTopBottom(out int minZ, out int maxZ)
    {
      // Overload without a layer stack; it maps to a different native overload rather than passing
      // null.
      Implementation.GetTopBottom(out minZ, out maxZ);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MoveOriginToGrid(nint)" />
    public bool MoveOriginToGrid(nint report)
    {
      // report is a raw nint handed over unchanged, and the bool result is returned as is.
      return Implementation.MoveOriginToGrid(report);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AddJumper(IJumperConnection)" />
    public bool AddJumper(JumperConnection aJumper)
    {
      // A null jumper becomes a null native argument; the bool result from the implementation is
      // returned unchanged.
      return Implementation.AddJumper(aJumper?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ClearJumperList(nint)" />
    public void ClearJumperList(nint aNet)
    {
      // This takes a raw nint net, unlike BuildJumperList and SetJumperNet, which take a Group.
      Implementation.ClearJumperList(aNet);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AddAxis()" />
    public Axis AddAxis()
    {
      // The new native axis is rewrapped as Axis before being returned.
      return BaseWrapper.GetManagedWrapper<Axis>(Implementation.AddAxis());
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AxisCount()" />
    public int AxisCount()
    {
      // AxisCount and the Axis indexer both go to the implementation. This class does no bounds
      // checking on an index, so an out-of-range i is handled however the implementation handles
      // it.
      return Implementation.AxisCount();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ClearAxes()" />
    public void ClearAxes()
    {
      // Clears through the implementation; any Axis wrappers obtained earlier are not touched by
      // this class.
      Implementation.ClearAxes();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Axis(int)" />
    public Axis GetProperty_Axis(int i)
    {
      // Public in its own right and also the target of the explicit _Axis indexer, so comp.Axis[i]
      // and comp.GetProperty_Axis(i) make the same call.
      return BaseWrapper.GetManagedWrapper<Axis>(Implementation.GetProperty_Axis(i));
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.RemoveAxis(IAxis)" />
    public void RemoveAxis(Axis axis)
    {
      // A null axis is forwarded as null through ?.Implementation.
      Implementation.RemoveAxis(axis?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Displace(ref D3DX9.TD3DXMatrix)" />
    public void Displace(ref D3DX9.TD3DXMatrix displacement)
    {
      // displacement is passed by ref, so the implementation may write back into the caller's
      // matrix.
      Implementation.Displace(ref displacement);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ResetDisplacement()" />
    public void ResetDisplacement()
    {
      // No arguments; the Displacement getter reads the result afterwards.
      Implementation.ResetDisplacement();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetHeight()" />
    public int GetHeight()
    {
      // A separate native call from the Height property getter above.
      return Implementation.GetHeight();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SetLayer(RT_PCB.TV7_LayerWrapper, bool)" />
    public void SetLayer(RT_PCB.TV7_LayerWrapper aLayer, bool aFixLayer = true)
    {
      // aFixLayer defaults to true, so SetLayer(layer) behaves like SetLayer(layer, true).
      Implementation.SetLayer(aLayer, aFixLayer);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MoveToLayer(RT_PCB.TV7_LayerWrapper)" />
    public void MoveToLayer(RT_PCB.TV7_LayerWrapper aLayer)
    {
      // The layer is passed by value here; compare FixLayer, which takes it by ref.
      Implementation.MoveToLayer(aLayer);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FixLayer(ref RT_PCB.TV7_LayerWrapper)" />
    public void FixLayer(ref RT_PCB.TV7_LayerWrapper aLayer)
    {
      // aLayer is by ref, so the caller's layer variable may hold a different value after the
      // call.
      Implementation.FixLayer(ref aLayer);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_Flipped()" />
    public bool GetState_Flipped()
    {
      // Separate native query from the Flipped property getter; the two are not tied together in
      // this class.
      return Implementation.GetState_Flipped();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsEmbedded()" />
    public bool IsEmbedded()
    {
      return Implementation.IsEmbedded();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SaveModelToFile(string,bool)" />
    public bool SaveModelToFile(string fileName, bool saveAsPart)
    {
      // The file name and saveAsPart are forwarded unchanged, and the bool result is returned as
      // is.
      return Implementation.SaveModelToFile(fileName, saveAsPart);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SaveModelToOccDoc(object)" />
    public bool SaveModelToOccDoc(object occDoc)
    {
      // occDoc is an untyped object passed through without inspection.
      return Implementation.SaveModelToOccDoc(occDoc);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.BuildJumperList(IGroup)" />
    public void BuildJumperList(Group forNet = null)
    {
      // forNet defaults to null, and ?.Implementation turns that into a null IGroup for the
      // implementation.
      Implementation.BuildJumperList(forNet?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlipToLayer(RT_PCB.TV7_LayerWrapper)" />
    public void FlipToLayer(RT_PCB.TV7_LayerWrapper aLayer)
    {
      // The target layer is passed by value.
      Implementation.FlipToLayer(aLayer);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NormalizeRotation()" />
    public bool NormalizeRotation()
    {
      // The bool result comes straight from the implementation.
      return Implementation.NormalizeRotation();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsPackageEqual(IComp, RT_PCB.TPackageCompareOptionSet)" />
    public bool IsPackageEqual(Comp aComp, RT_PCB.TPackageCompareOptionSet aOptions)
    {
      // A null aComp is forwarded as null; the option set is passed through unchanged.
      return Implementation.IsPackageEqual(aComp?.Implementation, aOptions);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SetJumperNet(int,IGroup)" />
    public void SetJumperNet(int aJumperID, Group aNet)
    {
      // The jumper ID is not range checked here, and a null net is forwarded as null.
      Implementation.SetJumperNet(aJumperID, aNet?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ProcessPadViaTemplateFromLibrary()" />
    public void ProcessPadViaTemplateFromLibrary()
    {
      // No arguments; the whole step happens in the implementation.
      Implementation.ProcessPadViaTemplateFromLibrary();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SetComponentPositionFrom(IComp)" />
    public void SetComponentPositionFrom(Comp aSource)
    {
      // A null source is forwarded as null through ?.Implementation rather than rejected.
      Implementation.SetComponentPositionFrom(aSource?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SetState_FromParameters_UpdateOnly(RT_ParameterList.IParameterList)" />
    public bool SetState_FromParameters_UpdateOnly(RT_ParameterList.IParameterList aParameters)
    {
      // The parameter list goes through as is, and the bool result is returned unchanged.
      return Implementation.SetState_FromParameters_UpdateOnly(aParameters);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.RegisterCutoutAndCavity(IPrimitive, IPrimitive)" />
    public void RegisterCutoutAndCavity(Primitive aCutout, Primitive aCavity)
    {
      // The two primitives are unwrapped independently, so either may be null while the other is
      // not.
      Implementation.RegisterCutoutAndCavity(aCutout?.Implementation, aCavity?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetCutoutOrCavity(IPrimitive)" />
    public Primitive GetCutoutOrCavity(Primitive aPrimitive)
    {
      // The lookup primitive is unwrapped, and the native result is rewrapped as Primitive.
      return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetCutoutOrCavity(aPrimitive?.Implementation));
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.RemoveCutoutOrCavity(IPrimitive)" />
    public void RemoveCutoutOrCavity(Primitive aPrimitive)
    {
      // A null primitive is forwarded as null.
      Implementation.RemoveCutoutOrCavity(aPrimitive?.Implementation);
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GetState_ModelHash()" />
    public string GetState_ModelHash()
    {
      // The hash string is computed by the implementation; nothing is cached here.
      return Implementation.GetState_ModelHash();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ReferencePointOutsideArea()" />
    public bool ReferencePointOutsideArea()
    {
      // The bool result is returned unchanged.
      return Implementation.ReferencePointOutsideArea();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ShowLibraryInExplorer()" />
    public void ShowLibraryInExplorer()
    {
      // No arguments; the call is forwarded as is.
      Implementation.ShowLibraryInExplorer();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.HasNotActualChangesForProcessing()" />
    public bool HasNotActualChangesForProcessing()
    {
      // The bool result comes straight from the implementation.
      return Implementation.HasNotActualChangesForProcessing();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ValidateFittedState()" />
    public void ValidateFittedState()
    {
      // Nothing is returned; any change to IsFitted is made by the implementation.
      Implementation.ValidateFittedState();
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceDesignator" />
    public string SourceDesignator
    {
      // From here on, the public properties only call the private GetProperty_ and SetProperty_
      // pairs above, so each read or write is one call into the implementation with nothing stored
      // in the wrapper.
      get { return GetProperty_SourceDesignator(); }
      set { SetProperty_SourceDesignator(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceHierarchicalPath" />
    public string SourceHierarchicalPath
    {
      get { return GetProperty_SourceHierarchicalPath(); }
      set { SetProperty_SourceHierarchicalPath(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceFootprintLibrary" />
    public string SourceFootprintLibrary
    {
      get { return GetProperty_SourceFootprintLibrary(); }
      set { SetProperty_SourceFootprintLibrary(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceComponentLibrary" />
    public string SourceComponentLibrary
    {
      get { return GetProperty_SourceComponentLibrary(); }
      set { SetProperty_SourceComponentLibrary(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompDesignItemID" />
    public string SourceCompDesignItemID
    {
      get { return GetProperty_SourceCompDesignItemID(); }
      set { SetProperty_SourceCompDesignItemID(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceDescription" />
    public string SourceDescription
    {
      get { return GetProperty_SourceDescription(); }
      set { SetProperty_SourceDescription(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompLibIdentifierKind" />
    public RT_Library.TLibIdentifierKind SourceCompLibIdentifierKind
    {
      get { return GetProperty_SourceCompLibIdentifierKind(); }
      set { SetProperty_SourceCompLibIdentifierKind(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.SourceCompLibraryIdentifier" />
    public string SourceCompLibraryIdentifier
    {
      get { return GetProperty_SourceCompLibraryIdentifier(); }
      set { SetProperty_SourceCompLibraryIdentifier(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintConfigurableParameters_Encoded" />
    public string FootprintConfigurableParameters_Encoded
    {
      // Get and set both use the encoded string form, with no conversion in between.
      get { return GetProperty_FootprintConfigurableParameters_Encoded(); }
      set { SetProperty_FootprintConfigurableParameters_Encoded(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintConfiguratorName" />
    public string FootprintConfiguratorName
    {
      get { return GetProperty_FootprintConfiguratorName(); }
      set { SetProperty_FootprintConfiguratorName(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FootprintDescription" />
    public string FootprintDescription
    {
      get { return GetProperty_FootprintDescription(); }
      set { SetProperty_FootprintDescription(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.DefaultPCB3DModel" />
    public string DefaultPCB3DModel
    {
      get { return GetProperty_DefaultPCB3DModel(); }
      set { SetProperty_DefaultPCB3DModel(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ChannelOffset" />
    public int ChannelOffset
    {
      // An int with no range check on either side.
      get { return GetProperty_ChannelOffset(); }
      set { SetProperty_ChannelOffset(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ComponentKind" />
    public RT_Workspace.TComponentKind ComponentKind
    {
      get { return GetProperty_ComponentKind(); }
      set { SetProperty_ComponentKind(value); }
    }

    /// <summary>
    /// Text-typed property with no doc comment; it reads and writes through the Text rewrapping and
    /// null handling described at GetProperty_Name.
    /// </summary>
    public Text Name
    {
      get { return GetProperty_Name(); }
      set { SetProperty_Name(value); }
    }

     /// <summary>
     /// Text-typed like Name, using the same rewrapping and null forwarding.
     /// </summary>
     public Text Comment
    {
      get { return GetProperty_Comment(); }
      set { SetProperty_Comment(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NameOn" />
    public bool NameOn
    {
      get { return GetProperty_NameOn(); }
      set { SetProperty_NameOn(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CommentOn" />
    public bool CommentOn
    {
      get { return GetProperty_CommentOn(); }
      set { SetProperty_CommentOn(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LockStrings" />
    public bool LockStrings
    {
      get { return GetProperty_LockStrings(); }
      set { SetProperty_LockStrings(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.EnablePinSwapping" />
    public bool EnablePinSwapping
    {
      get { return GetProperty_EnablePinSwapping(); }
      set { SetProperty_EnablePinSwapping(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.EnablePartSwapping" />
    public bool EnablePartSwapping
    {
      get { return GetProperty_EnablePartSwapping(); }
      set { SetProperty_EnablePartSwapping(value); }
    }

    /// <summary>
    /// Holds another Comp; setting null clears it through the setter's ?.Implementation.
    /// </summary>
    public Comp Smalls
    {
      get { return GetProperty_Smalls(); }
      set { SetProperty_Smalls(value); }
    }

    /// <summary>
    /// Same Comp-typed pattern as Smalls.
    /// </summary>
    public Comp DeCoupCap
    {
      get { return GetProperty_DeCoupCap(); }
      set { SetProperty_DeCoupCap(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.GroupNum" />
    public int GroupNum
    {
      get { return GetProperty_GroupNum(); }
      set { SetProperty_GroupNum(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Count" />
    public int Count
    {
      // A native int, separate from AxisCount.
      get { return GetProperty_Count(); }
      set { SetProperty_Count(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Rotation" />
    public double Rotation
    {
      // Not normalized on set; call NormalizeRotation for that.
      get { return GetProperty_Rotation(); }
      set { SetProperty_Rotation(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_X1" />
    public int MaxMin_X1
    {
      // No ordering is enforced between X1 and X2 or between Y1 and Y2 on either side.
      get { return GetProperty_MaxMin_X1(); }
      set { SetProperty_MaxMin_X1(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Y1" />
    public int MaxMin_Y1
    {
      get { return GetProperty_MaxMin_Y1(); }
      set { SetProperty_MaxMin_Y1(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_X2" />
    public int MaxMin_X2
    {
      get { return GetProperty_MaxMin_X2(); }
      set { SetProperty_MaxMin_X2(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Y2" />
    public int MaxMin_Y2
    {
      get { return GetProperty_MaxMin_Y2(); }
      set { SetProperty_MaxMin_Y2(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.MaxMin_Rotation" />
    public double MaxMin_Rotation
    {
      get { return GetProperty_MaxMin_Rotation(); }
      set { SetProperty_MaxMin_Rotation(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Height" />
    public int Height
    {
      get { return GetProperty_Height(); }
      set { SetProperty_Height(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.OwnerClasses" />
    public StringHashMap OwnerClasses
    {
      // Get rewraps as StringHashMap; set forwards the map's native object, or null.
      get { return GetProperty_OwnerClasses(); }
      set { SetProperty_OwnerClasses(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.VaultGUID" />
    public string VaultGUID
    {
      get { return GetProperty_VaultGUID(); }
      set { SetProperty_VaultGUID(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ItemGUID" />
    public string ItemGUID
    {
      get { return GetProperty_ItemGUID(); }
      set { SetProperty_ItemGUID(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ItemRevisionGUID" />
    public string ItemRevisionGUID
    {
      get { return GetProperty_ItemRevisionGUID(); }
      set { SetProperty_ItemRevisionGUID(value); }
    }

   /// <inheritdoc cref="Compobj_intf.ICompImplementation.CopiedFromLibrary" />
    public bool CopiedFromLibrary
    {
      get { return GetProperty_CopiedFromLibrary(); }
      set { SetProperty_CopiedFromLibrary(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.InPreferencesMode" />
    public bool InPreferencesMode
    {
      get { return GetProperty_InPreferencesMode(); }
      set { SetProperty_InPreferencesMode(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.ShapeForSelectionValid" />
    public bool ShapeForSelectionValid
    {
      get { return GetProperty_ShapeForSelectionValid(); }
      set { SetProperty_ShapeForSelectionValid(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordAvailable" />
    public bool PolarCoordAvailable
    {
      // Read-only because only GetState_PolarCoordAvailable exists.
      get { return GetState_PolarCoordAvailable(); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordAngle" />
    public double PolarCoordAngle
    {
      get { return GetState_PolarCoordAngle(); }
      set { SetState_PolarCoordAngle(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordRadius" />
    public int PolarCoordRadius
    {
      get { return GetState_PolarCoordRadius(); }
      set { SetState_PolarCoordRadius(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarCoordRotation" />
    public double PolarCoordRotation
    {
      get { return GetState_PolarCoordRotation(); }
      set { SetState_PolarCoordRotation(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PolarGridName" />
    public string PolarGridName
    {
      // Read-only; no setter exists for the grid name.
      get { return GetState_PolarGridName(); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.IsFitted" />
    public bool IsFitted
    {
      get { return GetProperty_IsFitted(); }
      set { SetProperty_IsFitted(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.PackageSpecificHash" />
    public string PackageSpecificHash
    {
      // Read-only hash from the implementation.
      get { return GetState_PackageSpecificHash(); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LayersMap" />
    public RT_PCB.ILayersMap LayersMap
    {
      // The interface value is passed through unchanged both ways.
      get { return GetProperty_LayersMap(); }
      set { SetProperty_LayersMap(value); }
    }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CalculatedFields" />
    public xPCBTypes.TCalculatedComponentFields CalculatedFields
    {
      get { return GetProperty_CalculatedFields(); }
      set { SetProperty_CalculatedFields(value); }
    }
    #region Interface Comp._Axis

    /// <summary>
    /// Returns this instance viewed as _Axis rather than a new object, so comp.Axis[2] runs the
    /// explicit indexer below, which calls GetProperty_Axis(2).
    /// </summary>
    public Comp._Axis Axis { get { return this;  } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Axis(int)" />
    Axis Comp._Axis.this[int i] { get { return GetProperty_Axis(i); } }

    #endregion

    #region Shortcuts

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Displacement" />
    public D3DX9.TD3DXMatrix Displacement { get { return GetProperty_Displacement(); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.RefPointSize" />
    public int RefPointSize { get { return GetProperty_RefPointSize(); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.JumperList" />
    public Container JumperList { get { return GetProperty_JumperList(); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FPGADisplayMode" />
    public RT_PCB.TFPGADisplayMode FPGADisplayMode { get { return GetProperty_FPGADisplayMode(); } set { SetProperty_FPGADisplayMode(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Flipped" />
    public bool Flipped { get { return GetProperty_Flipped(); } set { SetProperty_Flipped(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlippedOnLayer" />
    public bool FlippedOnLayer { get { return GetProperty_FlippedOnLayer(); } set { SetProperty_FlippedOnLayer(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.FlippingChanged" />
    public bool FlippingChanged { get { return GetProperty_FlippingChanged(); } set { SetProperty_FlippingChanged(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.JumpersVisible" />
    public bool JumpersVisible { get { return GetProperty_JumpersVisible(); } set { SetProperty_JumpersVisible(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.UpdateOnly" />
    public bool UpdateOnly { get { return GetProperty_UpdateOnly(); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Area" />
    public double Area { get { return GetProperty_Area(); } set { SetProperty_Area(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaDirect" />
    public double AreaDirect { get { return GetProperty_AreaDirect(); } set { SetProperty_AreaDirect(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaValid" />
    public bool AreaValid { get { return GetProperty_AreaValid(); } set { SetProperty_AreaValid(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.AreaManualMode" />
    public bool AreaManualMode { get { return GetProperty_AreaManualMode(); } set { SetProperty_AreaManualMode(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.NameAutoPosition" />
    public RT_PCB.TTextAutoposition NameAutoPosition { get { return GetProperty_NameAutoPosition(); } set { SetProperty_NameAutoPosition(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.CommentAutoPosition" />
    public RT_PCB.TTextAutoposition CommentAutoPosition { get { return GetProperty_CommentAutoPosition(); } set { SetProperty_CommentAutoPosition(value); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.LocalPadViaLibrary" />
    public nint LocalPadViaLibrary { get { return GetProperty_LocalPadViaLibrary(); } }

    /// <inheritdoc cref="Compobj_intf.ICompImplementation.Pattern" />
    public string Pattern { get { return GetProperty_Pattern(); } set { SetProperty_Pattern(value); } }

    /// <inheritdoc cref="ICompImplementation.IsFromVaultLibrary"/>
    public bool IsFromVaultLibrary { get { return GetIsFromVaultLibrary(); } }

    /// <summary>
    /// Same string pass-through as the other Source* members, through the private pair for
    /// SourceUniqueId.
    /// </summary>
    public string SourceUniqueId { get { return GetProperty_SourceUniqueId(); } set { SetProperty_SourceUniqueId(value); } }

    #endregion

    /// <summary>
    /// Native implementation of the component.
    /// </summary>
    internal Compobj_intf.ICompImplementation Implementation
    {
      // This is a hard cast. If the inherited implementation field holds an object that does not
      // implement ICompImplementation, every member of this class throws InvalidCastException
      // here. A null field casts to null, and the member call that follows then throws
      // NullReferenceException.
      get { return (Compobj_intf.ICompImplementation)implementation; }
    }

    /// <summary>
    /// Indexed access to the component axes.
    /// </summary>
    public interface _Axis
    {
      /// <summary>
      /// Getter only. Comp implements this indexer explicitly, so it is reached through the Axis
      /// property, not directly on a Comp variable.
      /// </summary>
      Axis this[int i] { get; }
    }
  }
}
