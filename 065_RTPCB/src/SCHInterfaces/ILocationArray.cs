/*
 * Declares a COM interface over an ordered list of TLocation points. It offers a count, indexed
 * get, set, insert and remove, a bulk copy, forward and reversed comparison, and a MoveNext, Reset
 * and Current cursor on the object itself.
 */
using RT_SchDataModel;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ILocationArray (implemented by the schematic data model's LocationArray).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocationArray
    {
        int GetLocationCount();
        TLocation GetLocation(int index);
        void SetLocationCount(int value);
        void CopyTo(ILocationArray array);
        void ReverseLocationArrray();
        bool SameAs(ILocationArray p);
        bool ReverseSameAs(ILocationArray p);
        void SynchronizeLocationCountFromInner();
        void SynchronizeLocationCountToInner();
        void InsertLocation(int index, TLocation location);
        void SetLocation(int index, TLocation value);
        void AddLocation(TLocation location);
        void RemoveLocation(int index);
        /// <summary>
        /// isNewObject defaults to false for C# callers that omit it, and the slot still receives a
        /// value.
        /// </summary>
        void SetState_Default(bool isNewObject = false);
        void AddLocation(int x, int y);
        bool MoveNext();
        void Reset();
        object Current { get; }
        void AssignLocations(RT_SchDataModel.ISchDataVertices locations);
    }
}
