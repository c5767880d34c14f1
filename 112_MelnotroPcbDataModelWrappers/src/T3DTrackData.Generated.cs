/*
 * Maintains a path of points inside a native track implementation, with calls to add, insert,
 * replace, delete, read and clear points and to handle a state identifier. Each call forwards
 * directly, so index checking and any change tracking happen in the implementation. The state ID
 * is reached through Path_StateID, Path_BumpStateID and the PathStateID property, which use
 * separate implementation calls.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class T3DTrackData : T3DData
    {
        /// <summary>
        /// Chains to T3DData's protected constructor, so only the track implementation is created;
        /// a null owner is passed as null.
        /// </summary>
        public T3DTrackData(BaseWrapper aOwner)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation((aOwner == null) ? null : (aOwner.Implementation));
        }

        public T3DTrackData()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        protected T3DTrackData(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static T3DTrackData CreateDefault()
        {
            return new T3DTrackData(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.Create3DTrackDataImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        /// <summary>
        /// Nothing in this class bumps the state ID or sends Path_ChangedNotify when points change.
        /// Callers that edit the path must make those calls separately if they need them.
        /// </summary>
        public void Path_BumpStateID()
        {
            this.Implementation.Path_BumpStateID();
        }

        public void Path_AddPoint(RT_PCB.TCoordPointWrapper aPt)
        {
            this.Implementation.Path_AddPoint(aPt);
        }

        public void Path_ChangedNotify()
        {
            this.Implementation.Path_ChangedNotify();
        }

        public void Path_Clear()
        {
            this.Implementation.Path_Clear();
        }

        public void Path_DeleteLast()
        {
            this.Implementation.Path_DeleteLast();
        }

        /// <summary>
        /// The index passes through unchecked. Path_InsertPoint, Path_SetPoint and Path_GetPoint
        /// likewise leave range handling to the implementation.
        /// </summary>
        public void Path_DeletePoint(int aIdx)
        {
            this.Implementation.Path_DeletePoint(aIdx);
        }

        public RT_PCB.TCoordPointWrapper Path_First()
        {
            return this.Implementation.Path_First();
        }

        public RT_PCB.TCoordPointWrapper Path_GetPoint(int aIdx)
        {
            return this.Implementation.Path_GetPoint(aIdx);
        }

        public void Path_InsertPoint(int aIdx, RT_PCB.TCoordPointWrapper aPt)
        {
            this.Implementation.Path_InsertPoint(aIdx, aPt);
        }

        public RT_PCB.TCoordPointWrapper Path_Last()
        {
            return this.Implementation.Path_Last();
        }

        public int Path_PointsCount()
        {
            return this.Implementation.Path_PointsCount();
        }

        public void Path_SetPoint(int aIdx, RT_PCB.TCoordPointWrapper aPt)
        {
            this.Implementation.Path_SetPoint(aIdx, aPt);
        }

        /// <summary>
        /// Path_StateID and GetProperty_PathStateID are distinct implementation calls, and nothing
        /// here relates the values they return.
        /// </summary>
        public int Path_StateID()
        {
            return this.Implementation.Path_StateID();
        }

        public int GetProperty_PathStateID()
        {
            return this.Implementation.GetProperty_PathStateID();
        }

        public void SetProperty_PathStateID(int value)
        {
            this.Implementation.SetProperty_PathStateID(value);
        }

        public int PathStateID
        {
            get
            {
                return this.GetProperty_PathStateID();
            }
            set
            {
                this.SetProperty_PathStateID(value);
            }
        }

        internal AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation Implementation
        {
            get
            {
                return (AdditionalPrimitive3DInformation_intf.I3DTrackDataImplementation)this.implementation;
            }
        }
    }
}
