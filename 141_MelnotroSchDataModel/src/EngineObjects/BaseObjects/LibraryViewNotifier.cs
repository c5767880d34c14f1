/*
 * Adds library-editor notifications on top of ViewNotifier: component add, remove and rename,
 * removal of the current part or display mode, and zoom info. Each method wraps the same-named
 * call in a lambda and passes it to the inherited Notify. The provider delegate given to the
 * constructor goes straight to the base class.
 */
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

public class LibraryViewNotifier : ViewNotifier, ILibraryViewNotifier
{
    public LibraryViewNotifier(Func<IViewNotifier> provider) : base(provider)
    {
    }

    #region Interface ILibraryViewNotifer
    public void Notify_AddComponent(ISchComponent argSchComponent) =>
        Notify(n => n.Notify_AddComponent(argSchComponent));
    public void Notify_RemoveComponent(ISchComponent argSchComponent) =>
        Notify(n => n.Notify_RemoveComponent(argSchComponent));
    public void Notify_RemoveCurrentPart(ISchComponent argSchComponent) =>
        Notify(n => n.Notify_RemoveCurrentPart(argSchComponent));
    public void Notify_RemoveCurrentDisplayMode(ISchComponent argSchComponent) =>
        Notify(n => n.Notify_RemoveCurrentDisplayMode(argSchComponent));
    public void Notify_RenameComponent(string argOldLibReference, string argNewLibReference) =>
        Notify(n => n.Notify_RenameComponent(argOldLibReference, argNewLibReference));
    public void Notify_StoreZoomingInfo(TMyRect argZoomRect) => Notify(n => n.Notify_StoreZoomingInfo(argZoomRect));

    public void Notify_ClearZoomingInfo() => Notify(n => n.Notify_ClearZoomingInfo());

    public void Notify_ZoomComponent() => Notify(n => n.Notify_ZoomComponent());
    #endregion
}
