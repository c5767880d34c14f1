/*
 * Maps string names to ObjectClassBase wrappers held by a native hash implementation. Values
 * travel as implementations: Add and the Data setter give the native side the object's
 * Implementation, and the Data getter turns the returned implementation back into a wrapper with
 * GetManagedWrapper. Access by name is available only through Data, since the class declares no
 * public indexer of its own. Lookups, removal, counting and enumeration forward directly to the
 * implementation.
 */
using System;
using System.Collections.Generic;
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

    public class StringHashMap : global::Melnotro.Pcb.DataModel.Wrappers.BaseWrapper,
        StringHashMap._Data
    {
        /// <summary>
        /// Creates the implementation but never calls InitAfterCreation; only the capacity
        /// constructor does.
        /// </summary>
        public StringHashMap(
            ) : base(false, false)
        {
            InvokeCreateImplementation();
        }

        /// <summary>
        /// aCapacity reaches the native side through InitAfterCreation unchanged; no range check
        /// happens here.
        /// </summary>
        public StringHashMap(
            Int32 aCapacity) : base(false, false)
        {
            InvokeCreateImplementation();

            Implementation.InitAfterCreation(
                aCapacity);
        }

        protected StringHashMap(
            bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static new StringHashMap CreateDefault()
        {
            return new StringHashMap(false, false);
        }

        /// <summary>
        /// Private, reached only through the Data indexer getter.
        /// </summary>
        private ObjectClassBase GetState_Data(string aNameID)
        {
            return BaseWrapper.GetManagedWrapper<ObjectClassBase>(
                Implementation.GetState_Data(
                    aNameID));
        }

        /// <summary>
        /// A null aValue sends a null implementation rather than throwing.
        /// </summary>
        private void SetState_Data(string aNameID, ObjectClassBase aValue)
        {
            Implementation.SetState_Data(
                aNameID, aValue?.Implementation);
        }

        protected override BaseImplementation_intf.IBaseImplementation
            CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance
                .CreateStringHashMapImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public  void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>
        /// A method rather than a property: each call asks the native side again, and nothing is
        /// cached.
        /// </summary>
        public Int32 Count()
        {
            return Implementation.Count(
                );
        }

        public void Add(String aName, ObjectClassBase aObject)
        {
            Implementation.Add(
                aName, aObject?.Implementation);
        }

        public void Remove(String aName)
        {
            Implementation.Remove(
                aName);
        }

        /// <summary>
        /// Three overloads test by name, by name plus member kind, or by class object. A null class
        /// object passes a null implementation.
        /// </summary>
        public bool Has(String aName)
        {
            return Implementation.Has(
                aName);
        }

        public Boolean Has(String aName, RT_PCB.TClassMemberKind aClassType)
        {
            return Implementation.Has(
                aName, aClassType);
        }

        public Boolean Has(ObjectClassBase aClass)
        {
            return Implementation.Has(
                aClass?.Implementation);
        }

        /// <summary>
        /// aProc is typed Object and forwarded untouched; the managed side neither checks it nor
        /// adapts it into a callback wrapper.
        /// </summary>
        public void EnumerateClasses(Object aProc)
        {
            Implementation.EnumerateClasses(
                aProc);
        }

        public Boolean EnumerateClassesWithBreak(Object aFunc)
        {
            return Implementation.EnumerateClassesWithBreak(
                aFunc);
        }

        public void EnumerateClassNames(Object aProc)
        {
            Implementation.EnumerateClassNames(
                aProc);
        }

        /// <summary>
        /// Returns this typed as _Data, so Data[aNameID] goes through the explicit indexer to
        /// GetState_Data and SetState_Data.
        /// </summary>
        public new StringHashMap._Data Data
        {
            get { return this; }
        }

        ObjectClassBase StringHashMap._Data.this[String aNameID]
        {
            get { return GetState_Data(aNameID); }
            set { SetState_Data(aNameID, value); }
        }

        internal new ObjectClassHash_intf.IStringHashMapImplementation Implementation
        {
            get { return (ObjectClassHash_intf.IStringHashMapImplementation)implementation; }
        }

        public interface _Data
        {
            ObjectClassBase this[String aNameID] { get; set; }
        }
    }
}
