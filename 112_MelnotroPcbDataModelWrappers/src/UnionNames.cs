using System;
using System.Linq;
using RT_Route = PCBDataModel.Interfaces;
using PCBTypes = PCBDataModel.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Melnotro.Pcb.DataModel.Wrappers.UnionNames
    /// Store all names of unions in a board. [C# Wrapper for C++ class UnionNames]
    /// </summary>
    public   class UnionNames : BaseWrapper
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public UnionNames()
            : base(false, false)
        {
            // Has no board argument; the union list starts empty.
            InvokeCreateImplementation();
        }
        /// <summary>
        /// Dummy protected constructor.
        /// </summary>
        protected UnionNames(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// CreateDefault method.
        /// </summary>
        internal  static UnionNames CreateDefault()
        {
            // Produces a wrapper with no native object, as in the other CreateDefault methods.
            return new UnionNames(false, false);
        }

        /// <summary>
        /// Backs the AsArray property with the native array view of the unions.
        /// </summary>
        private DynUnionRecArray_intf.IDynUnionRecArray GetAsArray() { return Implementation.GetAsArray(); }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A fresh native name store, registered with this wrapper on the next line.
            implementation = NativeImplementationFactory.Instance.CreateUnionNamesImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// Adds or update union name by ID.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aName">Union custom name if not empty.</param>
        /// <param name="aUnionType">Union type.</param>
        /// <param name="aAllowNameDuplicates">Allow name duplicates flag. If false, used name will be changed to default automatically.</param>
        public  void AddOrSetUnion(int aID, string aName, RT_PCB.TUnionTypeID aUnionType = RT_PCB.TUnionTypeID.UnionType_PCB, bool aAllowNameDuplicates = false)
        {
            // An existing ID is updated, not duplicated; when duplicates are disallowed a clashing
            // name is replaced by a default one.
            Implementation.AddOrSetUnion(aID, aName, aUnionType, aAllowNameDuplicates);
        }

        /// <summary>
        /// Removes union name by ID.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        public  void RemoveUnionByID(int aID)
        {
            // Removal can be undone by RestoreIfWasRemoved for the same ID.
            Implementation.RemoveUnionByID(aID);
        }

        /// <summary>
        /// Gets ID of union.
        /// </summary>
        /// <param name="aName">Union name.</param>
        /// <param name="aID">ID of union.</param>
        public  bool FindUnionIDByName(string aName, out int aID   )
        {
            // Returns false when no union has the name; aID is then not a valid ID.
            return Implementation.FindUnionIDByName(aName, out aID);
        }

        /// <summary>
        /// Gets name of union by ID.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aName">Union name.</param>
        public  bool FindUnionNameByID(int aID, out string aName)
        {
            // Returns false when the ID is unknown; use GetOrGenerateName to always get a name.
            return Implementation.FindUnionNameByID(aID, out aName);
        }

        /// <summary>
        /// Gets union name by ID. If name doesn’t exists function will create new name using union and board information.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aUnionTypeID">Union type.</param>
        public  string GetOrGenerateName(int aID, RT_PCB.TUnionTypeID aUnionTypeID)
        {
            // Never returns a missing name; an unknown ID gets a generated default built from the
            // union and board.
            return Implementation.GetOrGenerateName(aID, aUnionTypeID);
        }

        /// <summary>
        /// Gets custom union name by ID. If name doesn’t exists function will create new name using union and board information.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aUnionTypeID">Union type.</param>
        /// <param name="aName">Custom union name (optional).</param>
        public  string GetOrGenerateCustomName(int aID, RT_PCB.TUnionTypeID aUnionTypeID, string aName)
        {
            // A custom name, if given, is used; otherwise a default is generated as in
            // GetOrGenerateName.
            return Implementation.GetOrGenerateCustomName(aID, aUnionTypeID, aName);
        }

        /// <summary>
        /// Is name exists in the management data.
        /// </summary>
        /// <param name="aName">Union name.</param>
        public  bool IsNameExists(string aName)
        {
            return Implementation.IsNameExists(aName);
        }

        /// <summary>
        /// Number of unions.
        /// </summary>
        public  int Count()
        {
            return Implementation.Count();
        }

        /// <summary>
        /// Undelete union if it was removed.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        public  bool RestoreIfWasRemoved(int aID        )
        {
            // Returns false if the ID was never removed or cannot be restored.
            return Implementation.RestoreIfWasRemoved(aID);
        }

        /// <summary>
        /// Update union type by ID.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="unionTypeId">New union type.</param>
        /// <param name="aRecreateName">Automatically recreate union name if it wasn’t set by user.</param>
        public  void UpdateUnionType(int aID, RT_PCB.TUnionTypeID unionTypeId, bool aRecreateName)
        {
            // With aRecreateName true, only names not set by the user are regenerated.
            Implementation.UpdateUnionType(aID, unionTypeId, aRecreateName);
        }

        /// <summary>
        /// Gets union name by ID.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <returns>Union name.</returns>
        public  string GetUnionName(int aID)
        {
            return Implementation.GetUnionName(aID);
        }

        /// <summary>
        /// Returns enumerator.
        /// </summary>
        /// <returns>Union IDs enumerator.</returns>
        public  StdTypesEnumerator_intf.IWideStringEnumerator GetEnumerator() 
        { 
            // Despite the name, the elements are wide strings, not a generic IEnumerator.
            return Implementation.GetEnumerator(); 
        }

        /// <summary>
        /// Parses given name according to automatically generation rule.
        /// </summary>
        /// <param name="aUnionTypeID">Union type</param>
        /// <param name="aName">Checking name.</param>
        /// <param name="aIndex">Union index</param>
        /// <returns>Boolean value (true is default name).</returns>
        public  bool ParseName(RT_PCB.TUnionTypeID aUnionTypeID, string aName, out int aIndex)
        {
            // True when the name follows the default naming rule, with aIndex set to its index.
            return Implementation.ParseName(aUnionTypeID, aName, out aIndex);
        }

        /// <summary>
        /// Get default name by index.
        /// </summary>
        /// <param name="aUnionType">Union type</param>
        /// <param name="aIndex">Union ID.</param>
        /// <returns>Name by type and index.</returns>
        public  string GenerateNameByIndex(RT_PCB.TUnionTypeID aUnionType, int aIndex)
        {
            // Inverse of ParseName: a type and index give the default name.
            return Implementation.GenerateNameByIndex(aUnionType, aIndex);
        }

        /// <summary>
        /// Get boolean property value.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aFeature">Union feature.</param>
        /// <param name="aValue">Feature value.</param>
        public  bool GetFeatureBooleanValue(int aID, RT_PCB.TUnionFeatures aFeature, out bool aValue)
        {
            // Returns false when the ID or feature has no value; aValue is then not meaningful.
            return Implementation.GetFeatureBooleanValue(aID, aFeature, out aValue);
        }

        /// <summary>
        /// Set boolean property value.
        /// </summary>
        /// <param name="aID">Union ID</param>
        /// <param name="aFeature">Union feature.</param>
        /// <param name="aValue">Feature value.</param>
        public  void SetFeatureBooleanValue(int aID, RT_PCB.TUnionFeatures aFeature, bool aValue)
        {
            Implementation.SetFeatureBooleanValue(aID, aFeature, aValue);
        }

        /// <summary>
        /// Get string property value.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aFeature">Union feature.</param>
        /// <param name="aValue">Feature value.</param>
        public  bool GetFeatureStringValue(int aID, RT_PCB.TUnionFeatures aFeature, out string aValue)
        {
            // Returns false when the feature value is missing; aValue is then not meaningful.
            return Implementation.GetFeatureStringValue(aID, aFeature, out aValue);
        }

        /// <summary>
        /// Set string property value.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aFeature">Union feature.</param>
        /// <param name="aValue">Feature value.</param>
        public  void SetFeatureStringValue(int aID, RT_PCB.TUnionFeatures aFeature, string aValue)
        {
            Implementation.SetFeatureStringValue(aID, aFeature, aValue);
        }

        /// <summary>
        /// Get integer property value.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aFeature">Union feature.</param>
        /// <param name="aValue">Feature value.</param>
        public  bool GetFeatureIntegerValue(int aID, RT_PCB.TUnionFeatures aFeature, out int aValue)
        {
            // Returns false when the feature value is missing; aValue is then not meaningful.
            return Implementation.GetFeatureIntegerValue(aID, aFeature, out aValue);
        }

        /// <summary>
        /// Set integer property value.
        /// </summary>
        /// <param name="aID">Union ID.</param>
        /// <param name="aFeature">Union feature.</param>
        /// <param name="aValue">Feature value.</param>
        public  void SetFeatureIntegerValue(int aID, RT_PCB.TUnionFeatures aFeature, int aValue)
        {
            Implementation.SetFeatureIntegerValue(aID, aFeature, aValue);
        }

        public  DynUnionRecArray_intf.IDynUnionRecArray AsArray
        {
            // Read-only native array view; no copy is made in this wrapper.
            get { return GetAsArray(); }
        }

        /// <summary>
        /// Internal access to the implementation object.
        /// </summary>
        internal  new global::PCB.UnionManager_intf.IUnionNamesImplementation Implementation
        {
            get
            {
                // Casts to the union names interface; throws if the implementation is of another
                // type.
                return (global::PCB.UnionManager_intf.IUnionNamesImplementation)implementation;
            }
        }
    };
}
