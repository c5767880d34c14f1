/*
 * Gives managed code access to a reusable PCB block snippet by forwarding each call to an
 * implementation object made by NativeImplementationFactory. The public constructor creates that
 * implementation and then initialises it, while the protected two-flag constructor creates
 * nothing. Board, view-manager and other wrapper arguments are passed down as their Implementation
 * objects. Returned groups, components and containers are mapped back to wrappers with
 * GetManagedWrapper. Its operations cover loading from a file or a vault revision, relocating,
 * registering with and unregistering from a board, and reading nets, polygons, origin and
 * components.
 */
using System;
using RT_ParameterList;
using ReuseBlock_intf;
using PCBDataModel.Interfaces.Logging;
using PCBDataModel.Wrappers;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.AdvPlacer;
using PCBDataModel.Interfaces.ControlDocuments;
using PCBDataModel.Interfaces.Fill;
using PCBDataModel.Interfaces.MentorXpediTypes;
using PCBDataModel.Interfaces.Move;
using PCBDataModel.Interfaces.Pad;
using PCBDataModel.Interfaces.Parameter;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.Region;
using PCBDataModel.Interfaces.Report;
using PCBDataModel.Interfaces.SmartUnion;
using PCBDataModel.Interfaces.Text;
using PCBDataModel.Interfaces.ViaObject;

namespace Melnotro.Pcb.DataModel.Wrappers
{
public class ReuseBlockSnippet : BaseWrapper
{
    public ReuseBlockSnippet()
        : base(false, false)
    {
        // InvokeCreateImplementation must come first because InitAfterCreation is reached through
        // Implementation, which casts the stored implementation field.
        InvokeCreateImplementation();
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// The two flags are never read and base always gets false, false. No
    /// InvokeCreateImplementation call is made, so this constructor leaves the implementation
    /// uncreated.
    /// </summary>
    protected ReuseBlockSnippet(bool dummy1, bool dummy2)
        : base(false, false)
    {
    }

    /// <summary>
    /// Uses the protected constructor, so the returned wrapper has no implementation created by
    /// this class.
    /// </summary>
    internal static ReuseBlockSnippet CreateDefault()
    {
        return new ReuseBlockSnippet(false, false);
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // The factory gets IntPtr.Zero as its handle, and the result goes into the inherited field
        // that the Implementation property casts.
        implementation =
            NativeImplementationFactory.Instance.CreateReuseBlockSnippetImplementation(IntPtr.Zero);
        // Registers this wrapper with the new implementation before it is handed back.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

    public void Clear()
    {
        Implementation.Clear();
    }

    public Group CreateGroup(Primitive aBoard)
    {
        // A null aBoard becomes null through the ?. operator. The group implementation that comes
        // back is mapped to a Group wrapper.
        return GetManagedWrapper<Group>(Implementation.CreateGroup(aBoard?.Implementation));
    }

    public Comp FindComponentByOriginalID(string aOriginalID)
    {
        return GetManagedWrapper<Comp>(Implementation.FindComponentByOriginalID(aOriginalID));
    }

    public void GraphicallyInvalidatePrimitives(ViewManager aViewManager)
    {
        Implementation.GraphicallyInvalidatePrimitives(aViewManager?.Implementation);
    }

    public void LoadFromFile(string aFilename)
    {
        Implementation.LoadFromFile(aFilename);
    }

    public void LoadFromVault(string aVaultGUID, string aRevisionGUID)
    {
        Implementation.LoadFromVault(aVaultGUID, aRevisionGUID);
    }

    /// <summary>
    /// aNetsMap is a raw pointer handed down untouched; this method neither reads nor frees it.
    /// </summary>
    public void RegisterInBoard(Primitive aBoard, int aUnionID, IntPtr aNetsMap)
    {
        Implementation.RegisterInBoard(aBoard?.Implementation, aUnionID, aNetsMap);
    }

    public void Relocate(RT_PCB.TCoordPointWrapper aLocation, double aRotation, Primitive aBoard)
    {
        // Only the board is converted to its implementation; the location and the rotation in
        // degrees or radians are forwarded exactly as given.
        Implementation.Relocate(aLocation, aRotation, aBoard?.Implementation);
    }

    public void UnregisterFromBoard(Primitive aBoard, bool aIsInitial)
    {
        Implementation.UnregisterFromBoard(aBoard?.Implementation, aIsInitial);
    }

    public void UpdatePolygons(Primitive aBoard)
    {
        Implementation.UpdatePolygons(aBoard?.Implementation);
    }

    /// <summary>
    /// Each property calls into the implementation on every read, so nothing is cached in this
    /// wrapper.
    /// </summary>
    public string Filename => GetProperty_Filename();
    public bool HasComponents => GetProperty_HasComponents();
    public Container Nets => GetProperty_Nets();
    public RT_PCB.TCoordPointWrapper Origin => GetProperty_Origin();
    public Container Polygons => GetProperty_Polygons();
    /// <summary>
    /// Unlike Nets and Polygons, this is returned as a raw pointer rather than as a wrapper.
    /// </summary>
    public IntPtr ComponentsByOriginalId => GetProperty_ComponentsByOriginalId();
    /// <summary>
    /// Hides the base Implementation with a cast of the stored field to the snippet interface. The
    /// cast throws InvalidCastException if the field holds another implementation type.
    /// </summary>
    internal new IReuseBlockSnippetImplementation Implementation => (IReuseBlockSnippetImplementation)base.implementation;

    public string GetProperty_Filename()
    {
        return Implementation.GetProperty_Filename();
    }

    public bool GetProperty_HasComponents()
    {
        return Implementation.GetProperty_HasComponents();
    }

    public Container GetProperty_Nets()
    {
        return GetManagedWrapper<Container>(Implementation.GetProperty_Nets());
    }

    public RT_PCB.TCoordPointWrapper GetProperty_Origin()
    {
        return Implementation.GetProperty_Origin();
    }

    public Container GetProperty_Polygons()
    {
        return GetManagedWrapper<Container>(Implementation.GetProperty_Polygons());
    }

    public IntPtr GetProperty_ComponentsByOriginalId()
    {
        return Implementation.GetProperty_ComponentsByOriginalId();
    }
}
}
