using System;
using System.Runtime.CompilerServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using NativeImplementationFactory_intf;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// A managed wrapper for IPCB_ContainedObject_Instance.
    /// </summary>
    public class ContainedObject: BaseWrapper
    {
        #region Constructors and destructors

        /// <summary>
        /// Constructor: Creates the underlying implementation instance.
        /// </summary>
        public ContainedObject():
            base(false, false)
        {
            InvokeCreateImplementation();
        }

        /// <summary>
        /// This constructor never creates the underlying implementation instance.
        /// The expectation is that the underlying implementation instance will be
        /// assigned after construction time. This constructor is currently made
        /// protected just to keep it inaccessible from outside the class hierarchy.
        /// It used serve as the minimal construction requirement for classes that
        /// provide a custom creation method by hiding the parameter-less base class
        /// constructor.
        /// </summary>
        /// <param name="dummy1">unused</param>
        /// <param name="dummy2">unused</param>
        protected ContainedObject(bool dummy1, bool dummy2):
            base(false, false)
        {
        }
        #endregion

        #region Optional implementation language specific support method

        /// <summary>
        /// This method may be safely ignored for all managed languages. Its purpose is to create
        /// a default wrapper using default implementation.
        /// It is not meant to be used directly and is relied upon by the compatibility library.
        /// Every native derived class must also provide a similar construction function.
        /// The proper casting of the implementation instance must be performed to ensure
        /// proper construction.
        /// </summary>
        internal static ContainedObject CreateDefault()
        {
            return new ContainedObject(false, false);
        }
        #endregion

        #region Abstract method implementation: IBaseWrapperHelper

        /// <inheritdoc/>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateContainedObjectImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        #region Property accessors

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual ContainedObject GetProperty_LastState()
        {
            return GetManagedWrapper<ContainedObject>(Implementation.GetProperty_LastState());
        }

        /// <summary>
        /// Non-overridable, default else available only in derived class
        /// </summary>
        public IntPtr GetProperty_vQuadTreeNode()
        {
            return Implementation.GetProperty_vQuadTreeNode();
        }

        /// <summary>
        /// Non-overridable, default else available only in derived class
        /// </summary>
        public void SetProperty_vQuadTreeNode(IntPtr aValue)
        {
            Implementation.SetProperty_vQuadTreeNode(aValue);
        }
        #endregion

        #region Method wrappers

        /// <summary>
        /// Non-overridable, default else available only in derived class
        /// </summary>
        public ContainedObject Replicate(TCopyMode copyMode = default)
        {
            return GetManagedWrapper<ContainedObject>(Implementation.Replicate(copyMode));
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual void CopyTo(ContainedObject p, TCopyMode copyMode = default)
        {
            Implementation.CopyTo(p?.Implementation, copyMode);
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual void PushSelfOnly()
        {
            Implementation.PushSelfOnly();
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual void PushState(TCopyMode copyMode = TCopyMode.eSelfOnly)
        {
            Implementation.PushState(copyMode);
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual void PopState()
        {
            Implementation.PopState();
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual void ClearLastState()
        {
            Implementation.ClearLastState();
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            Implementation.GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        /// <summary>
        /// Overridable, default else available only in derived class
        /// </summary>
        public virtual TCoordRectWrapper Get_BoundingRectangle()
        {
            return Implementation.Get_BoundingRectangle();
        }

        #endregion

        #region Property wrappers

        /// <summary>
        /// <para>Property wrapper for IPCB_ContainedObject_Instance property vQuadTreeNode (managed to native calls).</para>
        /// </summary>
        ///
        /// <remarks>This property is read/write.</remarks>
        ///
        /// <value>Gets or sets an <see cref="IntPtr"/> value.</value>
        public IntPtr vQuadTreeNode
        {
            get { return GetProperty_vQuadTreeNode(); }
            set { SetProperty_vQuadTreeNode(value); }
        }

        /// <summary>
        /// Property wrapper for IPCB_ContainedObject_Instance property 'LastState' (managed to native calls).
        /// </summary>
        ///
        /// <remarks>This property is read-only.</remarks>
        ///
        /// <value>Gets the <see cref="ContainedObject"/> value associated with this instance.</value>
        public ContainedObject LastState
        {
            get { return GetProperty_LastState(); }
        }
        #endregion

        #region Native implementation instance accessors

        internal new IContainedObjectImplementation Implementation => (IContainedObjectImplementation)implementation;
        #endregion
    }
}
