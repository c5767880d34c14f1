using System;
using System.Linq;




namespace Melnotro.Pcb.DataModel.Wrappers
{
    /*
     * To add new wrapper follow these steps:
     * - Indicate that class is dummy, excluded from generating implementation
     * - Wrap all callbacks:
     *  - start in constructor
     *  - convert constructor params
     *  - init implementation id or obtaining implementation pointer
     *  - init managed wrapper in previously created instance
     * - Create callbacks
     * - Create properties
     *  - wrap private property accessors first
     *  - expose default accessors if needed
     * - Create default accessors if specified (e.g. for indexer)
     */

    public class StringListContainer : 
        global::Melnotro.Pcb.DataModel.Wrappers.BaseWrapper,
        StringListContainer._Items
    {
        /// <summary>
        /// Native list of strings. It derives directly from BaseWrapper, not ContainerBase, so it
        /// has its own Count and indexer.
        /// </summary>
        public StringListContainer(
            ) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                );
        }

        protected StringListContainer(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new StringListContainer CreateDefault()
        {
            return new StringListContainer(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateStringListContainerImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public  void Clear()
        {
            Implementation.Clear();
        }

        public void Add(String aValue)
        {
            Implementation.Add(
                aValue);
        }

        public String At(Int32 index)
        {
            return Implementation.At(
                index);
        }

        public void AtPut(Int32 index, String aValue)
        {
            Implementation.AtPut(
                index, aValue);
        }

        public void Delete(Int32 index)
        {
            Implementation.Delete(
                index);
        }

        /// <summary>
        /// Public, unlike the private property accessors in the other wrappers. Count is built on
        /// it.
        /// </summary>
        public Int32 GetProperty_Count()
        {
            return Implementation.GetProperty_Count(
                );
        }

        /// <summary>
        /// Whether the match is exact or ignores case is decided by native code.
        /// </summary>
        public Boolean Exists(String aValue)
        {
            return Implementation.Exists(
                aValue);
        }

        /// <summary>
        /// Every read makes a native call; callers that loop should keep the value.
        /// </summary>
        public new Int32 Count
        {
            get { return GetProperty_Count(); }
        }

        public new StringListContainer._Items Items
        {
            get { return this; }
        }

        String StringListContainer._Items.this[Int32 index]
        {
            get { return At(index); }
            set { AtPut(index, value); }
        }

        /// <summary>
        /// An index is passed to native code unchecked; bounds are enforced, if at all, on the
        /// native side.
        /// </summary>
        public new String this[Int32 index]
        {
            get { return At(index); }
            set { AtPut(index, value); }
        }

        internal new StringListContainer_intf.IStringListContainerImplementation Implementation
        {
            get { return (StringListContainer_intf.IStringListContainerImplementation)implementation; }
        }

        public interface _Items
        {
            String this[Int32 index] { get; set; }
        }
    }
}
