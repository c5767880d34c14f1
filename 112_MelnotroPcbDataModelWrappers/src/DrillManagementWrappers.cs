using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using StdTypesArray_intf;
using BaseImplementation_intf;
using RT_PCB;
using DrillManagerDefs;
using DrillManager_intf;
using RT_ParameterList;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    // .NET interfaces

    /// <summary>
    /// Represents the HoleSizeClassifier object that contains a list of holes
    /// taken from one or more primitives, grouped by hole size (hole diameter). Each
    /// unique size has a collection data associated with it: symbol, size (diameter),
    /// the layer pair index it starts and stops at, and plated, to uniquely match
    /// related primitives.
    /// 
    /// There are one of these per layer-pair combo.
    /// 
    /// Note: all of the proprties must be specified by calling classifier.FUseFields before
    /// classifying. After classifying, you can retrived the results by using the Classify method
    /// to locate holes and obtain information about holesizes for the container.
    /// </summary>
    public class HoleSizeClassifier : BaseWrapper, HoleSizeClassifier._HoleSizeInfo
    {
        /// <summary>
        /// Constructor, specifying HoleSizeClassifier is linked to a board.
        /// </summary>
        public HoleSizeClassifier(Primitive aBoard)
            : base(/*dummy*/ false, false)
        {
            // The constructor creates the native implementation first, because InitAfterCreation
            // is called through Implementation, which casts the field that CreateImplementation
            // fills in.
            InvokeCreateImplementation();
            // A null board is passed on as null instead of throwing here. What the native side
            // does with a null board is left to it.
            Implementation.InitAfterCreation(aBoard?.Implementation);
        }

        /// <summary>
        /// Default HoleSizeClassifier constructor.
        /// </summary>
        public HoleSizeClassifier()
            : base(/*dummy*/ false, false)
        {
            // This overload creates the implementation but does not call InitAfterCreation, so the
            // instance is not linked to any board.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// The two flags are ignored. This constructor creates no native implementation, so
        /// Implementation stays unset until one is attached.
        /// </summary>
        protected HoleSizeClassifier(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This gives an empty shell without a native object. Any call through Implementation
        /// before one is attached fails on the cast or on null.
        /// </summary>
        internal static HoleSizeClassifier CreateDefault()
        {
            return new HoleSizeClassifier(/*dummy*/ false, false);
        }

        /// <summary>
        /// The factory receives IntPtr.Zero, so it makes a new native object instead of wrapping an
        /// existing one.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            // The field is assigned before SetManagedWrapper so that the native side and
            // Implementation both point at the same object.
            implementation = NativeImplementationFactory.Instance.CreateHoleSizeClassifierImplementation(IntPtr.Zero);
            // This back-link lets native code return this same wrapper, which is how
            // GetManagedWrapper calls elsewhere map native objects back to managed ones.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Sets which fields (properties) of the specified primitive will be used when
        /// classifying. You can combine multiple fields by using the or operator (|). This list
        /// specifies which fields will be used when determining if two primitives in a single set
        /// are equal.
        /// 
        /// Note: unlike drill pairs and pad master sets, hole sizes are MATCHED if anything specified here is the same. The only
        /// exception applies when FSTDifferentBetweenCounterSinkAndDrill is specified in the Field Mask set.
        /// </summary>
        public void SetUseFields(TClassificationFieldSet value)
        {
            Implementation.SetUseFields(value);
        }

        /// <summary>
        /// Returns the count of the number of unique holes with different properties than the
        /// specified FUseFields, from the HoleInfo list
        /// </summary>
        public int GetHoleSizeInfoCount()
        {
            return Implementation.GetHoleSizeInfoCount();
        }

        /// <summary>
        /// Returns a unique hole with different properties than the specified FUseFields, from
        /// the HoleSize List (return string - holesize). Use with HoleSizeInfoCount to iterate all unique
        /// hole sizes.
        /// 
        /// IMPORTANT: The PCBInterfaces.HoleInfo interface is a Net class. You cannot cast this (as you would when
        /// using DelphiScript or VBScript) to a RecordAsVariantHolder class for early binding as HoleInfo is not
        /// a .NET compatible class. You must use late binding code to access it, or the HoleInfoWrapper class, which
        /// is a .NET compatible wrapping class.
        /// </summary>
        public PCBInterfaces.IHoleSizeInfo GetHoleSizeInfo(int index)
        {
            // The index is passed through unchecked. Valid values are 0 to GetHoleSizeInfoCount()
            // - 1, and that count can change after Classify or Clear.
            return Implementation.GetHoleSizeInfo(index);
        }

        /// <summary>
        /// Returns a HoleInfo structure (PCBInterfaces.IHoleInfo) based on the specified symbol. Symbols
        /// and their associated size are defined in the hole chart in CAM and the PCB. This is
        /// the Pcb.HoleSymbol property.
        /// 
        /// IMPORTANT: The PCBInterfaces.HoleInfo interface is a Net class. You cannot cast this (as you would when
        /// using DelphiScript or VBScript) to a RecordAsVariantHolder class for early binding as HoleInfo is not
        /// a .NET compatible class. You must use late binding code to access it, or the HoleInfoWrapper class, which
        /// is a .NET compatible wrapping class.
        /// </summary>
        public PCBInterfaces.IHoleSizeInfo GetHoleSizeInfoBySymbol(int symbol)
        {
            return Implementation.GetHoleSizeInfoBySymbol(symbol);
        }

        /// <summary>
        /// Adds the Primitive's hole property information (ID, symbol, size, layerpairid,
        /// plated, others) to the hole list as a HoleInfo object, if the primitive has a HoleType that is
        /// included and if the ownership type of the parent container of the primitive is OK,
        /// Owned, or NotDetermined. Use FInclude fields and the Set_Filters method to control
        /// which items will be classified. Note that if the ownership type is Referenced the
        /// hole will not be added.
        /// </summary>
        public int AddPrimitiveWithHole(Primitive p)
        {
            // With a null primitive, the native call receives null rather than an
            // ArgumentNullException being thrown here.
            return Implementation.AddPrimitiveWithHole(p?.Implementation);
        }

        /// <summary>
        /// Adds the IPCB_Primitive's hole property information (ID, symbol, size, layerpairid,
        /// plated, others) to the hole list as a HoleInfo object, if the primitive has a HoleType that is
        /// included and if the ownership type of the parent container of the primitive is OK,
        /// Owned, or NotDetermined. Use FInclude fields and the Set_Filters method to control
        /// which items will be classified. Note that if the ownership type is Referenced the
        /// hole will not be added.
        /// </summary>
        /// <remarks>This is the IPCB_Primitive-parameter wrapper version of the wrapper method <c>AddPrimitiveWithHole</c></remarks>
        public int AddPrimitiveWithHole(IPCB_Primitive p)
        {
            return Implementation.AddPrimitiveWithHole(p);
        }

        /// <summary>
        /// Removes previously classified primitives from the hole size lists. Note that need
        /// to call RemovedHoleAndUpdate for display/zone refresh purposes.
        /// </summary>
        public void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>
        /// Returns the drill symbol associated (if any) with the specified primitive. Returns -1
        /// if no matching entry is found.
        /// </summary>
        public int GetDrillSymbolIndexForPrimitive(Primitive primitive)
        {
            // The result is -1 when no entry matches, so check for it before using the value as a
            // symbol index.
            return Implementation.GetDrillSymbolIndexForPrimitive(primitive?.Implementation);
        }

        /// <summary>
        /// Returns the HoleInfo structure (PCBInterfaces.HoleInfo) associated (if any) with the specified primitive. Returns nil
        /// if no matching entry is found.
        /// 
        /// IMPORTANT: The PCBInterfaces.HoleInfo interface is a Net class. You cannot cast this (as you would when
        /// using DelphiScript or VBScript) to a RecordAsVariantHolder class for early binding as HoleInfo is not
        /// a .NET compatible class. You must use late binding code to access it, or the HoleInfoWrapper class, which
        /// is a .NET compatible wrapping class.
        /// </summary>
        public PCBInterfaces.IHoleSizeInfo GetHoleSizeInfoForPrimitive(Primitive primitive, bool inDrawLegend = false)
        {
            // inDrawLegend defaults to false and is forwarded as given.
            return Implementation.GetHoleSizeInfoForPrimitive(primitive?.Implementation, inDrawLegend);
        }

        /// <summary>
        /// Saves the current Classifier's settings.
        /// </summary>
        public void SaveState()
        {
            // SaveState and RestoreState work as a pair. Call RestoreState only after a matching
            // SaveState.
            Implementation.SaveState();
        }

        /// <summary>
        /// Restores the Classifier's previously saved settings.
        /// </summary>
        public void RestoreState()
        {
            Implementation.RestoreState();
        }

        /// <summary>
        /// Enumerates the use fields through the given procedure.
        /// </summary>
        public void EnumUseFields(object enumUseFieldProc)
        {
            Implementation.EnumUseFields(enumUseFieldProc);
        }

        /// <summary>
        /// Returns the count of the number of Use Fields.
        /// </summary>
        public int UseFieldsCount()
        {
            return Implementation.UseFieldsCount();
        }

        /// <summary>
        /// Performs a classification based on the currently active fields in UseFields on
        /// the items in aContainer. Use the GetHoleSizeInfoCount and GetHoleInfoInfo methods
        /// to retrieve the data from the Classifier After calling this method. When using
        /// a TClassificationFieldSet filter to exclude fields when classifying, be aware that
        /// the HoleSize field does not follow the normal filter rules with regards to hole size
        /// fields. Because of how HoleSize infos are committed, when filtering with a TClassificationFieldSet
        /// that has a smaller number of HoleSizeFields then the current UseFields state, you may also need
        /// to call Classify again without those HoleSize filters to make sure that the HoleSize states do not
        /// contain any unknown values that were not provided in the previous Classify call with the new filters.
        /// This is needed because when HoleSizeFields are updated they are only combined with states provided in
        /// the Classify Filters property when classifying dynamically. They are not dynamically removed from
        /// UseFields if you are filtering TClassificationFieldSet so you may need to call clasify with a
        /// full set of HoleSize TClassificationFields to get the chart to update as you expect if you are
        /// using the TClassificationField filters to filter out HoleSizeFields.
        /// </summary>
        public void Classify(Container aContainer)
        {
            // Classify uses the UseFields that are current when it is called. Set UseFields first,
            // because changing them later needs another Classify.
            Implementation.Classify(aContainer?.Implementation);
        }

        /// <summary>
        /// Performs a classification based on the currently active fields in UseFields on
        /// the items in aContainer. Use the GetHoleSizeInfoCount and GetHoleInfoInfo methods
        /// to retrieve the data from the Classifier After calling this method. When using
        /// a TClassificationFieldSet filter to exclude fields when classifying, be aware that
        /// the HoleSize field does not follow the normal filter rules with regards to hole size
        /// fields. Because of how HoleSize infos are committed, when filtering with a TClassificationFieldSet
        /// that has a smaller number of HoleSizeFields then the current UseFields state, you may also need
        /// to call Classify again without those HoleSize filters to make sure that the HoleSize states do not
        /// contain any unknown values that were not provided in the previous Classify call with the new filters.
        /// This is needed because when HoleSizeFields are updated they are only combined with states provided in
        /// the Classify Filters property when classifying dynamically. They are not dynamically removed from
        /// UseFields if you are filtering TClassificationFieldSet so you may need to call clasify with a
        /// full set of HoleSize TClassificationFields to get the chart to update as you expect if you are
        /// using the TClassificationField filters to filter out HoleSizeFields.
        /// </summary>
        /// <remarks>This is the IPCB_PrimitiveList-parameter wrapper version of the wrapper method <c>Classify</c></remarks>
        public void Classify(IPCB_PrimitiveList aContainer)
        {
            Implementation.Classify(aContainer);
        }

        /// <summary>
        /// Creates a new hole size info based on current UseFields state and returns the
        /// PCBInterfaces.IHoleSizeInfo interface or nil if can't create.
        /// </summary>
        public PCBInterfaces.IHoleSizeInfo CreateHoleSizeInfo()
        {
            return Implementation.CreateHoleSizeInfo();
        }

        /// <summary>
        /// Updates the display based on the layerPairIndex parameter.  If the layerPair is
        /// -1, the index of the displayed layer "set" on the board is used e.g. Top Layer
        /// or Bottom Layer or Multilayer.
        /// 
        /// Currently the updates shown on the board are for information only, since none of
        /// the PCB clients honor the settings. This method should be called after updating
        /// any other settings. ShowCounterHoles indicates whether sinking depth differences
        /// will be shown in the display.
        /// 
        /// Note: if you have changed the UseFields to provided fields that are different than the ones the
        /// Classifier instance was classified with, you need to re-calssify the classifier to get the charts to update
        /// correctly. See Classify(...) for more details.
        /// </summary>
        public void Update(int[] layerPairIndices, bool showCounterHoles = true)
        {
            // The managed array is wrapped for the native call. For example, {0, 2} updates layer
            // pairs 0 and 2 only.
            Implementation.Update(new DynIntegerArrayWrapper(layerPairIndices), showCounterHoles);
        }

        /// <summary>
        /// Direct Property Accessor Function for FUseFields
        /// </summary>
        public TClassificationFieldSet GetProperty_FUseFieldsDirect()
        {
            return Implementation.GetProperty_FUseFieldsDirect();
        }

        /// <summary>
        /// Direct Property Accessor Function for FPairIndex
        /// </summary>
        public int GetProperty_FPairIndexDirect()
        {
            return Implementation.GetProperty_FPairIndexDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for FPairIndex
        /// </summary>
        public void SetProperty_FPairIndexDirect(int value)
        {
            Implementation.SetProperty_FPairIndexDirect(value);
        }

        /// <summary>
        /// Adds a removed primitive to the classifier.
        /// </summary>
        public void AddRemovedPrimitive(Primitive aPrimitive)
        {
            // A null primitive is passed on as null.
            Implementation.AddRemovedPrimitive(aPrimitive?.Implementation);
        }



        // .NET delay-loaded sub-interface accessors

        /// <summary>
        /// Returns tne <see cref="HoleSizeClassifier._HoleSizeInfo"/> .NET nested interface that defines the indexer to select a hole chart.
        /// </summary>
        public _HoleSizeInfo HoleSizeInfo => this;

        /// <summary>
        /// Returns tne <see cref="HoleSizeClassifier._HoleSizeInfo"/> .NET nested interface that defines the indexer to select a hole chart.
        /// </summary>
        PCBInterfaces.IHoleSizeInfo _HoleSizeInfo.this[int index] => GetHoleSizeInfo(index);


        // .NET specific indexed properties.

        /// <summary>
        /// The count of the number of unique holes with different properties than the specified UseFields.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of the wrapper method <c>GetHoleSizeInfoCount</c></remarks>
        public int HoleSizeInfoCount { get { return GetHoleSizeInfoCount(); } }


        // .NET indexed properties.

        /// <summary>
        /// Sets which fields (properties) related "record" of the primitive will be used when
        /// classifying. You can combine multiple fields by using the or operator (|, ex: classifier.UseFields :=
        /// Classifier.FUFLibRef | Classifier.FUFSize, which is roughly equivalent to classifier.SetUseFields(TClassificationFieldSet.FUFLibRef, TClassificationFieldSet.FUFSize);).
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>GetProperty_FUseFieldsDirect</c> and <c>SetUseFields</c></remarks>
        public TClassificationFieldSet UseFields
        {
            // The getter and setter are backed by separate native calls,
            // GetProperty_FUseFieldsDirect and SetUseFields.
            get
            {
                return GetProperty_FUseFieldsDirect();
            }
            set
            {
                SetUseFields(value);
            }
        }

        /// <summary>
        /// This wraps the direct FPairIndex accessors with no range check on the managed side.
        /// </summary>
        public int PairIndex
        {
            get
            {
                return GetProperty_FPairIndexDirect();
            }
            set
            {
                SetProperty_FPairIndexDirect(value);
            }
        }



        // SWIG internal
        internal IHoleSizeClassifierImplementation Implementation
        {
            // The cast fails if implementation was not created by CreateImplementation, for
            // example on an instance from CreateDefault.
            get { return (IHoleSizeClassifierImplementation)implementation; }
        }


        // .NET indexer interfaces

        /// <summary>
        /// .NET nested interface that defines the indexer to select a hole info record.
        /// </summary>
        public interface _HoleSizeInfo
        {
            /// <summary>
            /// The unique hole with different properties than the specified UseFields, from
            /// the HoleSize List. Use with Count to iterate all unique
            /// hole sizes.
            /// </summary>
            PCBInterfaces.IHoleSizeInfo this[int index] { get; }
        }
    }


    /// <summary>
    /// This interface is a helper object that manages a TStringHash (a.k.a a StringToStringDictionary) to
    /// lookup a hole string (see HoleSizeClassifier interface) and returns the other string (a.k.a 'value').
    /// The 'value' represents the hole primitive that matches the primitive's hole properties.
    /// 
    /// The algorithm to create each string is based on UseFields property in the HoleSizeClassifier interface.
    /// 
    /// This hash is used to match the hole info from the HoleSizeClassifier to a a set of primitives in
    /// the PCB design. It is used by the a 'Selector Manager' or a 'Highlighting Manager', which are outside the scope
    /// of this class.
    /// </summary>
    public class HoleHash : BaseWrapper, HoleHash._Value, HoleHash._HashValue
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HoleHash()
            : base(/*dummy*/ false, false)
        {
            // The implementation must exist before InitAfterCreation, because Implementation casts
            // the field that CreateImplementation sets.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// The flags are ignored and no native object is created here.
        /// </summary>
        protected HoleHash(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This returns a wrapper without a native implementation.
        /// </summary>
        internal static HoleHash CreateDefault()
        {
            return new HoleHash(/*dummy*/ false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory for a new native hash rather than wrapping an existing
            // one.
            implementation = NativeImplementationFactory.Instance.CreateHoleHashImplementation(IntPtr.Zero);
            // This registers the wrapper so that native lookups resolve back to this instance.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Removes all stored keys and values in the StringHash. Note that a key is the
        /// string 'value' version of the 'holeinfo' that represents one of group of primitives. A similar string
        /// is built from the HoleInfo structure when receiving a Drill Pair or Mech Pair "Properties" dialog event message.
        /// </summary>
        public void Clear()
        {
            Implementation.Clear();
        }

        /// <summary>
        /// This method copies the current StringToStringDictionary into an empty ACopy
        /// and then sorts the string in ACopy if FIndexedDictionaryProc method has been
        /// registered with the dictionary.
        /// </summary>
        public void CopyTo(HoleHash newHash)
        {
            // A null target is passed on as null.
            Implementation.CopyTo(newHash?.Implementation);
        }

        /// <summary>
        /// This calculates the string 'value' that represents a HoleInfo structure.
        /// </summary>
        public string GenerateKey(PCBInterfaces.IHoleSizeInfo holeSizeInfo)
        {
            // The key comes from the native side. Keys made under different UseFields settings
            // should not be mixed in one hash.
            return Implementation.GenerateKey(holeSizeInfo);
        }

        /// <summary>
        /// This returns a string list with the KEYS (aka, not VALUES) in order.
        /// </summary>
        public IPCB_WideStrings GetKeyList()
        {
            return Implementation.GetKeyList();
        }

        /// <summary>
        /// Sets the 'key' and 'value' where 'key' is the algorithm string1 of the Primitives UseFields state, and the 'value'
        /// is a string in Delphi EDK hexadecimal Ansi format. See IPCB_WideString of Pcb.DataModel.
        /// </summary>
        public void SetHashValue(string aKey, string aValue)
        {
            // Use SetHashValue with a key string you already have, and SetValue when the key must
            // be generated from a hole size info.
            Implementation.SetHashValue(aKey, aValue);
        }

        /// <summary>
        /// Returns the 'value' (which is a primitive id) based on the string representation of the UseFields state.
        /// </summary>
        public string GetHashValue(string aKey)
        {
            return Implementation.GetHashValue(aKey);
        }

        /// <summary>
        /// Sets the 'key' and 'value' where 'key' is the holesizeinfo and the 'value'
        /// is a string in Delphi EDK hexadecimal Ansi format. See IPCB_WideString of Dm.Pcb.DataModel.
        /// </summary>
        public void SetValue(PCBInterfaces.IHoleSizeInfo aKey, string aValue)
        {
            Implementation.SetValue(aKey, aValue);
        }

        /// <summary>
        /// Returns the 'value' (which is a primitive id) based on the provided holesizeinfo.
        /// </summary>
        public string GetValue(PCBInterfaces.IHoleSizeInfo aKey)
        {
            return Implementation.GetValue(aKey);
        }

        /// <summary>
        /// Validates the hash by comparing this hash with the HoleSizeClassifier, it then removes any keys that are
        /// not found in the classifier.
        /// </summary>
        public void ValidateHoleHash(HoleSizeClassifier aClassifier)
        {
            // This drops entries whose keys are not found in the classifier, so run Classify
            // before validating. Otherwise valid entries may be removed.
            Implementation.ValidateHoleHash(aClassifier?.Implementation);
        }

        /// <summary>
        /// Returns true if the index is found.
        /// </summary>
        public bool IndexExists(int aIndex)
        {
            return Implementation.IndexExists(aIndex);
        }

        /// <summary>
        /// Returns the number of entries within the hash.
        /// </summary>
        public int Count()
        {
            // This is a method, not a property, so it is called as Count().
            return Implementation.Count();
        }



        // .NET delay-loaded sub-interface accessors

        /// <summary>
        /// Returns tne <see cref="HoleHash._Value"/> .NET nested interface that defines the indexer to retrieve/set a hole string.
        /// </summary>
        public _Value Value => this;

        /// <summary>
        /// This is an explicit interface indexer with the same behavior as the public indexer
        /// below.
        /// </summary>
        string HoleHash._Value.this[PCBInterfaces.IHoleSizeInfo aIndex] { set => SetValue(aIndex, value); get => GetValue(aIndex); }


        /// <summary>
        /// Gets/Sets the 'value' (which is a primitive id) for the provided holesizeinfo.
        /// </summary>
        public string this[PCBInterfaces.IHoleSizeInfo aIndex] { set => SetValue(aIndex, value); get => GetValue(aIndex); }

        /// <summary>
        /// Returns tne <see cref="HoleHash._HashValue"/> .NET nested interface that defines the indexer to retrieve/set a hole string.
        /// </summary>
        public _HashValue HashValue => this;

        /// <summary>
        /// This indexer forwards to SetHashValue and GetHashValue, with the string key passed
        /// unchanged.
        /// </summary>
        string HoleHash._HashValue.this[string aIndex] { set => SetHashValue(aIndex, value); get => GetHashValue(aIndex); }


        // SWIG internal
        internal IHoleHashImplementation Implementation
        {
            // The cast fails when there is no native implementation.
            get { return (IHoleHashImplementation)implementation; }
        }


        // .NET indexer interfaces

        /// <summary>
        /// .NET nested interface that defines the indexer to retrieve/set a hole string.
        /// </summary>
        public interface _HashValue
        {
            /// <summary>
            /// Returns the 'value' (which is a primitive id) based on the string representation of the UseFields state.
            /// </summary>
            string this[string aIndex] { set; get; }
        }


        /// <summary>
        /// .NET nested interface that defines the indexer to retrieve/set a hole string.
        /// </summary>
        public interface _Value
        {
            /// <summary>
            /// Returns the 'value' (which is a primitive id) based on the provided holesizeinfo.
            /// </summary>
            string this[PCBInterfaces.IHoleSizeInfo aIndex] { set; get; }
        }
    }

    /// <summary>
    /// This interface HoleSizeFilter filters the hole from the InputClassifier to the OutputClassifier. The input
    /// and output Classifiers can be set by calling FilerOutputClassifier and FilterInputClassifier.
    /// 
    /// NOTE: You should always set one of these and call UpdateInputClassifier before calling Filter.
    /// This will load up the Filters with the current list.
    /// 
    /// To separate out the groups of primitives, i.e. Through Hole, Blind Buried, you can call SetPrimitiveOwnershipFilter and other Filters(i,j) -
    /// of ThoseKind.
    /// 
    /// To classify only the selected items, set the SelectFilter in the HoleSizeClassifier which is
    /// then used when an InputClassifier is set using FilterInputClassifier.
    /// 
    /// The InputClassifier only has the items in the classifier which will be moved to the OutputClassifier.
    /// 
    /// This filter would be usefull for retrieving the classifier's list within a report and including information about the primitives contained within
    /// the hole such as Drill Pair / Layer Pair (if there are multiple and they have different net assignments) and other information about sinking and tolerances.
    /// </summary>
    public class HoleSizeFilter : BaseWrapper, HoleSizeFilter._Filters
    {
        /// <summary>
        /// Constructs a new Board-based HoleSizeFilter object.
        /// </summary>
        public HoleSizeFilter(Primitive aBoard)
            : base(/*dummy*/ false, false)
        {
            // The implementation must exist before InitAfterCreation, which is reached through
            // Implementation.
            InvokeCreateImplementation();
            // A null board is passed on as null.
            Implementation.InitAfterCreation(aBoard?.Implementation);
        }

        /// <summary>
        /// Constructs a default HoleSizeFilter object.
        /// </summary>
        public HoleSizeFilter()
            : base(/*dummy*/ false, false)
        {
            // This overload skips InitAfterCreation, so the filter is not linked to a board.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// The flags are ignored, and this constructor leaves the wrapper without a native object.
        /// </summary>
        protected HoleSizeFilter(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This returns an empty wrapper without a native implementation.
        /// </summary>
        internal static HoleSizeFilter CreateDefault()
        {
            return new HoleSizeFilter(/*dummy*/ false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory to create a new native filter.
            implementation = NativeImplementationFactory.Instance.CreateHoleSizeFilterImplementation(IntPtr.Zero);
            // This back-link lets GetManagedWrapper return this instance.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Returns which hole type are to be filtered - the
        /// hole type is a checkbox list option on the 'Drill Pairs Editor2' (See 'Select by hole type' section).
        /// In code, this filter cannot include any values not applicable to AddPrimitiveWithHole method.
        /// </summary>
        public string Get_HoleTypeFilter()
        {
            return Implementation.Get_HoleTypeFilter();
        }

        /// <summary>
        /// Returns which primitive's HType are to be filtered, based on the specified
        /// HType and 'Select within parent' also select the 'Span from layer' (will automatically
        /// become selected.. in code they are mutually exclusive - in the UI they are not mutually exclusive)
        /// in The 'Drill Pairs' dialog. In code, this filter cannot include any values not applicable to
        /// support other filtering methods, like SetSelectFilter (see HoleSizeClassifier interface
        /// which has a Filter property that handles selected objects).
        /// </summary>
        public string Get_OwnershipFilter()
        {
            return Implementation.Get_OwnershipFilter();
        }

        /// <summary>
        /// Returns platedFilter; all primitives or only plated/unplated
        /// primitives. Only primitives that are in the InputClassifier collection are filtered.
        /// </summary>
        public string Get_PlatedFilter()
        {
            return Implementation.Get_PlatedFilter();
        }

        /// <summary>
        /// Returns the hole primitive type filter for only specified hole types
        /// to be filtered. Only primitives that are in the InputClassifier's collection are filtered.
        /// </summary>
        public string Get_PrimitiveKindFilter()
        {
            return Implementation.Get_PrimitiveKindFilter();
        }

        /// <summary>
        /// Returns the select filter; all, selected, non selected. Only
        /// primitives that are in the InputClassifier collection are filtered.
        /// </summary>
        public string Get_SelectionFilter()
        {
            return Implementation.Get_SelectionFilter();
        }

        /// <summary>
        /// Returns the indexed ThoseKind HType filter (hex string) in DelphiScript (hexadecimal Ansi format); in C/C++ it returns a
        /// wide-pointer to a character buffer containing a string in Hexadecimal format.
        /// NOTE: THIS If the ThoseKind is matched, then this ThoseKind will match hole primitives. Not to be
        /// confused with ThoseMustMatch, which must be combined and match another Those property.
        /// </summary>
        public string Get_Filters(THoleSizeMainFilterKind kind)
        {
            return Implementation.Get_Filters(kind);
        }

        /// <summary>
        /// This property contains a string that represents only hole types
        /// to be filtered.
        /// In code, this filter cannot include any values not applicable to AddPrimitiveWithHole
        /// and does not apply to multiple hole inserts but does to an individual insert for plated and ownership filtering.
        /// </summary>
        public void Set_HoleTypeFilter(string value)
        {
            Implementation.Set_HoleTypeFilter(value);
        }

        /// <summary>
        /// This property contains a string that represents only the specified primitives
        /// to be filtered, based on the specified HType.
        /// In code, this filter cannot include any values not applicable to support other
        /// 'HoleSizeInfo' related filtering methods, like SetSelectFilter (see HoleSizeClassifier
        /// interface which has a Filter property that handles selected objects) and FilterByLayerPair.
        /// Do not use OwnershipTable, this is considered for future use and has been deprecated
        /// for this class. A side effect will be an integer range check error.
        /// </summary>
        public void Set_OwnershipFilter(string value)
        {
            Implementation.Set_OwnershipFilter(value);
        }

        /// <summary>
        /// This property contains a string that represents only
        /// the specified plating types to be filtered.
        /// </summary>
        public void Set_PlatedFilter(string value)
        {
            Implementation.Set_PlatedFilter(value);
        }

        /// <summary>
        /// This property contains a string that represents only
        /// the specified hole primitive types to be filtered.
        /// In code, this filter cannot include any values not applicable to AddPrimitiveWithHole.
        /// </summary>
        public void Set_PrimitiveKindFilter(string value)
        {
            Implementation.Set_PrimitiveKindFilter(value);
        }

        /// <summary>
        /// A procedural interface that should be called after setting all 'post-filtering' options,
        /// but before calling 'Filter'.
        /// This property contains a string value that represents either,
        /// all, selected, non selected primitives to be filtered.
        /// </summary>
        public void Set_SelectionFilter(string value)
        {
            Implementation.Set_SelectionFilter(value);
        }

        /// <summary>
        /// This property contains a string that represents only hole types
        /// to be filtered as specified by the indexed ThoseKind.
        /// Sets the indexed ThoseKind HType filter in Delphi EDK hexadecimal Ansi format; in C/C++ it returns a
        /// wide-pointer to a character buffer containing a string in Hexadecimal format.
        /// </summary>
        public void Set_Filters(THoleSizeMainFilterKind kind, string value)
        {
            Implementation.Set_Filters(kind, value);
        }

        /// <summary>
        /// Returns 'true' if the filter has the prim-kind-filter set to only include hole rectangular (non square)
        /// holes, 'false' otherwise. This is used, for example, in the drill manager which needs to remove all square holes
        /// in a classifier for rectangular holes.
        /// </summary>
        public bool IsFilterOnlyRectangureHole()
        {
            return Implementation.IsFilterOnlyRectangureHole();
        }

        /// <summary>
        /// Returns 'true' if the filter has the prim-kind-filter set to only include square holes, 'false' otherwise.
        /// This is used, for example, in the drill manager which needs to remove all rectangular holes in a
        /// classifier for square holes.
        /// </summary>
        public bool IsFilterOnlySquareHole()
        {
            return Implementation.IsFilterOnlySquareHole();
        }

        /// <summary>
        /// Returns true if the aInputContainer has permission to filter this Filter set (HoleSizeFilter and Hole/Board Ownership), named File-> Preferences-> PCB Editor-> Browse-> Primitive Types-> Locked) and then returns a
        /// collection of unique hole info items in the container based on the FilterInputClassifier. In the UI
        /// version of this same option, the 'Locked' primitives can be selected, it just depends if the user has this preference set.
        /// NOTE: the outputContainer is not currently supported, pass in a 0. You MUST call either FilterFromClassifierToClassifier
        /// or this function before obtaining the final filtered result.
        /// </summary>
        public void FilterContainer(Container aInputContainer, Container aOutputContainer=null)
        {
            // aOutputContainer defaults to null, and a null value is passed to the native side as
            // it is.
            Implementation.FilterContainer(aInputContainer?.Implementation, aOutputContainer?.Implementation);
        }

        /// <summary>
        /// Filters all of the layer-pairs from the input classifier to the output classifier and then applies
        /// all of the filters. This method is needed, for example, by a DRC to remove all of the primitives from the
        /// Classifier that do not pass the filter, because all of the primitives are used, not just the current set
        /// selected on the DRC violations dialog.
        /// </summary>
        public void FilterFromClassifierToClassifier(HoleSizeClassifier aInputClassifier, HoleSizeClassifier aOutputClassifier)
        {
            // Both classifiers are passed on unchecked, and either one may be null.
            Implementation.FilterFromClassifierToClassifier(aInputClassifier?.Implementation, aOutputClassifier?.Implementation);
        }

        /// <summary>
        /// Adds the specified layer pair to the list of hole primitives that may be classified and
        /// then again filtered later. The layer pair, e.g. Top layer to Bottom layer, etc. is used to filter items in the classifier.
        /// </summary>
        public void IncludeLayerPairFilter(DrillLayerPair aLayerPair)
        {
            // A null layer pair is passed on as null.
            Implementation.IncludeLayerPairFilter(aLayerPair?.Implementation);
        }

        /// <summary>
        /// Adds the specified layer pair to the list of hole primitives that will be filtered
        /// out.
        /// </summary>
        public void ExcludeLayerPairFilter(DrillLayerPair aLayerPair)
        {
            Implementation.ExcludeLayerPairFilter(aLayerPair?.Implementation);
        }

        /// <summary>
        /// Clears all of the layer pairs from the filter. This is useful - for example during finalization of a design with
        /// multiple physical primitives - to unify the primitives in a design for the purpose of outputting production
        /// test data such as IPC356 or IPC-D-50 before CAM work.
        /// </summary>
        public void ClearAllLayerPairFilters()
        {
            Implementation.ClearAllLayerPairFilters();
        }

        /// <summary>
        /// Returns true if the specified aLayerPair is included in the FilterInputClassifier.
        /// </summary>
        public bool IsLayerPairFilter(DrillLayerPair aLayerPair)
        {
            return Implementation.IsLayerPairFilter(aLayerPair?.Implementation);
        }

        /// <summary>
        /// Returns true if this filter is the default 'everything' filter.
        /// </summary>
        public bool IsDefaultFilter()
        {
            return Implementation.IsDefaultFilter();
        }

        /// <summary>
        /// Applies the filter and any image removal changes and then filters
        /// (see FilterInputClassifier). The Primitive Collection's
        /// 'Select within...' and/or hole type method 'SelectWithinKind' (see HoleSizeFilter interface
        /// 'Get/Set_KindFilter' method) must set.
        /// </summary>
        public void FilterAndCleanup(HoleSizeClassifier aHoleSizeClassifier)
        {
            Implementation.FilterAndCleanup(aHoleSizeClassifier?.Implementation);
        }

        /// <summary>
        /// Creates a new container based on a LayerPairIndex.
        /// </summary>
        public Container CollectByLayerPair(DrillLayerPair aLayerPair, HoleSizeClassifier aClassifier)
        {
            // The native container is mapped back through GetManagedWrapper, which depends on the
            // back-link set in CreateImplementation.
            return GetManagedWrapper<Container>(Implementation.CollectByLayerPair(aLayerPair?.Implementation, aClassifier?.Implementation));
        }



        // .NET delay-loaded sub-interface accessors

        /// <summary>
        /// Returns tne <see cref="HoleSizeFilter._Filters"/> .NET nested interface that defines the indexer to retrieve/set a filter set.
        /// </summary>
        public _Filters Filters => this;

        /// <summary>
        /// This is an explicit indexer, reachable only through the _Filters view.
        /// </summary>
        string HoleSizeFilter._Filters.this[THoleSizeMainFilterKind kind] { set => Set_Filters(kind, value); get => Get_Filters(kind); }


        // .NET specific indexed properties.

        /// <summary>
        /// Get/Set the hole primitive type filter for only specified hole types
        /// to be filtered. Only primitives that are in the InputClassifier's collection are filtered.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of both of the wrapper methods <c>Set_PrimitiveKindFilter</c> and <c>Get_PrimitiveKindFilter</c></remarks>
        public string PrimitiveKindFilter { set => Set_PrimitiveKindFilter(value); get => Get_PrimitiveKindFilter(); }

        /// <summary>
        /// Gets/Sets the plating filter; all primitives or only plated/unplated primitives.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of both of the wrapper methods <c>Set_PlatedFilter</c> and <c>Get_PlatedFilter</c></remarks>
        public string PlatedFilter { set => Set_PlatedFilter(value); get => Get_PlatedFilter(); }

        /// <summary>
        /// Gets/Sets which primitives are to be filtered, based on their ownership.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of both of the wrapper methods <c>Set_OwnershipFilter</c> and <c>Get_OwnershipFilter</c></remarks>
        public string OwnershipFilter { set => Set_OwnershipFilter(value); get => Get_OwnershipFilter(); }

        /// <summary>
        /// Gets/Sets which hole type are to be filtered - the
        /// hole type is a checkbox list option on the 'Drill Pairs Editor2' (See 'Select by hole type' section).
        /// In code, this filter cannot include any values not applicable to AddPrimitiveWithHole method.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of both of the wrapper methods <c>Set_HoleTypeFilter</c> and <c>Get_HoleTypeFilter</c></remarks>
        public string HoleTypeFilter { set => Set_HoleTypeFilter(value); get => Get_HoleTypeFilter(); }


        // .NET indexed properties.

        /// <summary>
        /// This property contains a string value that represents either,
        /// all, selected, non selected primitives to be filtered.
        /// A procedural interface that should be called after setting all 'post-filtering' options,
        /// but before calling 'Filter'.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>Set_SelectionFilter</c> and <c>Get_SelectionFilter</c></remarks>
        public string SelectionFilter
        {
            get
            {
                return Get_SelectionFilter();
            }
            set
            {
                Set_SelectionFilter(value);
            }
        }


        // SWIG internal
        internal IHoleSizeFilterImplementation Implementation
        {
            // The cast fails when no implementation has been created.
            get { return (IHoleSizeFilterImplementation)implementation; }
        }


        // .NET indexer interfaces

        /// <summary>
        /// .NET nested interface that defines the indexer to retrieve/set a filter set.
        /// </summary>
        public interface _Filters
        {
            /// <summary>
            /// Gets/ Set the indexed ThoseKind HType filter (hex string) in DelphiScript (Delphi EDK hexadecimal Ansi format); in C/C++ it returns a
            /// wide-pointer to a character buffer containing a string in Hexadecimal format.
            /// NOTE: THIS If the ThoseKind is matched, then this ThoseKind will match hole primitives. Not to be
            /// confused with ThoseMustMatch, which must be combined and match another Those property.
            /// </summary>
            string this[THoleSizeMainFilterKind kind] { set; get; }
        }
    }

    /// <summary>
    /// This interface is the LayerPair hole management system. It controls the 
    /// filtering, visualization (Drill Pairs & Mech Pairs), managing storage, and dynamic updates to the 
    /// add / remove of physical PCB primitives. This interface manages the the instantiation of physical copies
    /// of this interface via a BOARD object and the management of the ChartItems List via MechPairs and
    /// drill pairs. Much communication is done with the other aforementioned interfaces. The 'modification
    /// cache' is also managed via TDrillManager via a routine that is called by a BOARD COMPONENT object.
    /// 
    /// NOTE: Only the ChartItems list (access/updating) is controlled via this interface, however physical primitive
    /// information is also used (MechLayer, Hole, Pad, Via) within the classifier.
    /// 
    /// NOTE: You must call UpdateClassifier once to prepare the state of a Classifier instance managed by
    /// a DrillManager instance.
    /// </summary>
    public class DrillManager : BaseWrapper
    {
        /// <summary>
        /// Constructs a new Board-based DrillManager object.
        /// </summary>
        public DrillManager(Primitive aBoard)
            : base(/*dummy*/ false, false)
        {
            // The implementation is created before InitAfterCreation, which goes through
            // Implementation.
            InvokeCreateImplementation();
            // A null board is forwarded as null.
            Implementation.InitAfterCreation(aBoard?.Implementation);
        }

        /// <summary>
        /// Constructs a default DrillManager object.
        /// </summary>
        public DrillManager()
            : base(/*dummy*/ false, false)
        {
            // This overload leaves the manager without a board.
            InvokeCreateImplementation();
        }

        /// <summary>
        /// The flags are ignored, and no native object is created here.
        /// </summary>
        protected DrillManager(bool dummy1, bool dummy2)
            : base(/*dummy*/ false, false)
        {
        }

        /// <summary>
        /// This returns a wrapper without a native implementation.
        /// </summary>
        internal static DrillManager CreateDefault()
        {
            return new DrillManager(/*dummy*/ false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero asks the factory to create a new native manager.
            implementation = NativeImplementationFactory.Instance.CreateDrillManagerImplementation(IntPtr.Zero);
            // This back-link lets GetManagedWrapper return this instance.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Updates the classifiers and the chart in ChartItems based on the layerPairIndices
        /// parameter. Call this method to specify which drill pairs to perform updates
        /// to after modifying the visual properties or FilterstateAtFirstClassify of the
        /// classifier.
        /// </summary>
        public void UpdateClassifier(int[] layerPairIndices, bool showCounterHoles = true)
        {
            // The array is wrapped for the native side. Only the listed layer pairs are updated.
            Implementation.UpdateClassifier(new DynIntegerArrayWrapper(layerPairIndices), showCounterHoles);
        }

        /// <summary>
        /// Updates the classifiers and the chart in ChartItems based the layerPairIndex.  If the
        /// layerPair is -1, the index of the displayed layer "set" on the board is used
        /// e.g. Top Layer or Bottom Layer or Multilayer.
        /// </summary>
        public void UpdateClassifier(int layerPairIndex=-1)
        {
            // The default of -1 is passed through as is.
            Implementation.UpdateClassifier(layerPairIndex);
        }

        /// <summary>
        /// Returns true if classifiers need to be updated after changing FilterStateAtFirstClassify
        /// </summary>
        public bool NeedsToUpdateClassifier()
        {
            return Implementation.NeedsToUpdateClassifier();
        }

        /// <summary>
        /// Toggles the accompanying symbol calls. This method has no effect. The symbols
        /// are currently always visible.
        /// </summary>
        public void SetState_IsHoleSymbolsVisible(bool visible)
        {
            Implementation.SetState_IsHoleSymbolsVisible(visible);
        }

        /// <summary>
        /// The hole symbols are always shown, regardless of hole size. There is no way to
        /// turn them off (no Toggle function). If you call this directly or indirectly
        /// (with the AlwaysShowDrillSymbols property or whatever) it will reset all the
        /// hole back to their default display types (overriding any transform (zoom) you
        /// may have done). If passed SymbolSize of zero or less, it uses the preference
        /// setting.
        /// </summary>
        public void ShowHoleSizeSymbols(int aSymbolSize=0)
        {
            // The default of 0 is forwarded unchanged.
            Implementation.ShowHoleSizeSymbols(aSymbolSize);
        }

        /// <summary>
        /// Hides hole symbols, making them be displayed as circles instead.
        /// </summary>
        public void HideHoleSizeSymbols()
        {
            Implementation.HideHoleSizeSymbols();
        }

        /// <summary>
        /// Returns true if the specified LayerPair is in the
        /// LayerPairIndices array.
        /// </summary>
        public bool LayerPairIndexInArray(int layerPairIndex, int[] layerPairIndices)
        {
            // The caller's array is wrapped, and only membership is tested, so the array is read
            // but not changed.
            return Implementation.LayerPairIndexInArray(layerPairIndex, new DynIntegerArrayWrapper(layerPairIndices));
        }

        /// <summary>
        /// Returns true if the specified LayerPair is in the LayerPairIndices array.
        /// </summary>
        public bool LayerPairIndexInArray(int layerPairIndex)
        {
            return Implementation.LayerPairIndexInArray(layerPairIndex);
        }

        /// <summary>
        /// Returns the layerPairIndices array if the specified LayerPair is not already in the LayerPairIndices array
        /// </summary>
        public void AddLayerPairIndex(int layerPairIndex, ref int[] layerPairIndices)
        {
            // The array is wrapped so the native call can replace it through ref.
            IDynIntegerArray arr = new DynIntegerArrayWrapper(layerPairIndices);
            // The native side may reallocate arr, which is why it is passed by ref and read back
            // afterward.
            Implementation.AddLayerPairIndex(layerPairIndex, ref arr);
            // The result is converted back from arr after the call, so the caller sees the array
            // the native side produced. For example, adding 3 to {1} gives {1, 3} if 3 was not
            // already present.
            layerPairIndices = IDynamicArrayConvertor.ToDynamicArray<int>(arr);
        }

        /// <summary>
        /// Adds the specified LayerPair to layerPairIndices array.
        /// </summary>
        public void AddLayerPairIndex(int layerPairIndex)
        {
            Implementation.AddLayerPairIndex(layerPairIndex);
        }

        /// <summary>
        /// Removes the specified LayerPair from LayerPairIndices array.
        /// </summary>
        public void RemoveLayerPairIndex(int layerPairIndex, ref int[] layerPairIndices)
        {
            // The array is wrapped so the native call can shrink it through ref.
            IDynIntegerArray arr = new DynIntegerArrayWrapper(layerPairIndices);
            // The native side may replace arr, so the updated array is read back afterward.
            Implementation.RemoveLayerPairIndex(layerPairIndex, ref arr);
            // The result is converted back from arr after the call. For example, removing 2 from
            // {1, 2, 3} gives {1, 3}.
            layerPairIndices = IDynamicArrayConvertor.ToDynamicArray<int>(arr);
        }

        /// <summary>
        /// Removes the specified LayerPair from layerPairIndices array.
        /// </summary>
        public void RemoveLayerPairIndex(int layerPairIndex)
        {
            Implementation.RemoveLayerPairIndex(layerPairIndex);
        }

        /// <summary>
        /// Returns the chart item (if any) associated with the specified primitive. Returns
        /// nil if no match found. If inDrawLegend is true, will search the drawLegend-related
        /// chart items (i.e. not the list displayed on the board).
        /// </summary>
        public int GetDrillSymbolIndex(Primitive primitive, bool inDrawLegend=false)
        {
            // inDrawLegend chooses which chart-item list is searched, and it defaults to false.
            return Implementation.GetDrillSymbolIndex(primitive?.Implementation, inDrawLegend);
        }

        /// <summary>
        /// Returns the chart item (if any) associated with the specified primitive. Returns
        /// nil if no match found. If inDrawLegend is true, will search the drawLegend-related
        /// chart items (i.e. not the list displayed on the board).
        /// </summary>
        public int GetDrillSymbolIndex(PCBInterfaces.IHoleSizeInfo holeSizeInfo)
        {
            return Implementation.GetDrillSymbolIndex(holeSizeInfo);
        }

        /// <summary>
        /// Updates the drill manager's settings based on those in the provided parameter list.
        /// </summary>
        public void Import_FromParameters(IParameterList parameters)
        {
            Implementation.Import_FromParameters(parameters);
        }

        /// <summary>
        /// Puts the drill manager's settings into the provided parameter list.
        /// </summary>
        public void Export_ToParameters(IParameterList parameters)
        {
            Implementation.Export_ToParameters(parameters);
        }

        /// <summary>
        /// Validates the hole hash.
        /// </summary>
        public void ValidateHoleHash()
        {
            Implementation.ValidateHoleHash();
        }

        /// <summary>
        /// Saves the Classifier's settings.
        /// </summary>
        public void SaveState()
        {
            Implementation.SaveState();
        }

        /// <summary>
        /// Restores the Classifier's settings if possible, otherwise asserts.
        /// </summary>
        public void RestoreState()
        {
            // Pair this with a prior SaveState.
            Implementation.RestoreState();
        }

        /// <summary>
        /// Returns the hole Classifier associated with the Zone.LayerPairIndex. If none
        /// found, returns nil.
        /// </summary>
        public HoleSizeClassifier GetOrCreateClassifier(int aPairIndex)
        {
            // The native classifier for aPairIndex is mapped back through GetManagedWrapper.
            return GetManagedWrapper<HoleSizeClassifier>(Implementation.GetOrCreateClassifier(aPairIndex));
        }

        /// <summary>
        /// If not already existing, adds the specified classifier to the cache of classifiers
        /// for this board. For use in the save/load process so that the Classifiers can
        /// be preserved between saves and loads.
        /// </summary>
        public void AddCachedClassifier(HoleSizeClassifier aClassifier)
        {
            Implementation.AddCachedClassifier(aClassifier?.Implementation);
        }

        /// <summary>
        /// If not already existing, gets the LayerPairIndex of this board's classifier.
        /// For use in the save/load process so that the Classifiers can be preserved
        /// between saves and loads.
        /// </summary>
        public int GetLayerPairIndex()
        {
            return Implementation.GetLayerPairIndex();
        }

        /// <summary>
        /// If not already existing, Sets the LayerPairIndex of this board's classifier.
        /// For use in the save/load process so that the Classifiers can be preserved
        /// between saves and loads.
        /// </summary>
        public void SetLayerPairIndex(int value)
        {
            Implementation.SetLayerPairIndex(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for Classifier
        /// </summary>
        public HoleSizeClassifier GetProperty_FClassifierDirect()
        {
            // The native classifier is mapped back to its registered managed wrapper.
            return GetManagedWrapper<HoleSizeClassifier>(Implementation.GetProperty_FClassifierDirect());
        }

        /// <summary>
        /// Direct Property Accessor Function for IsHoleSymbolsVisible
        /// </summary>
        public bool GetProperty_FIsHoleSymbolsVisibleDirect()
        {
            return Implementation.GetProperty_FIsHoleSymbolsVisibleDirect();
        }

        /// <summary>
        /// Direct Property Accessor Function for HoleSizeInsteadOfSymbol
        /// </summary>
        public bool GetProperty_FHoleSizeInsteadOfSymbolDirect()
        {
            return Implementation.GetProperty_FHoleSizeInsteadOfSymbolDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for HoleSizeInsteadOfSymbol
        /// </summary>
        public void SetProperty_FHoleSizeInsteadOfSymbolDirect(bool value)
        {
            Implementation.SetProperty_FHoleSizeInsteadOfSymbolDirect(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for SymbolSize
        /// </summary>
        public int GetProperty_FSymbolSizeDirect()
        {
            return Implementation.GetProperty_FSymbolSizeDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for SymbolSize
        /// </summary>
        public void SetProperty_FSymbolSizeDirect(int value)
        {
            Implementation.SetProperty_FSymbolSizeDirect(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for SymbolLineWidth
        /// </summary>
        public int GetProperty_FSymbolLineWidthDirect()
        {
            return Implementation.GetProperty_FSymbolLineWidthDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for SymbolLineWidth
        /// </summary>
        public void SetProperty_FSymbolLineWidthDirect(int value)
        {
            Implementation.SetProperty_FSymbolLineWidthDirect(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for AlwaysShowDrillSymbols
        /// </summary>
        public bool GetProperty_FAlwaysShowDrillSymbolsDirect()
        {
            return Implementation.GetProperty_FAlwaysShowDrillSymbolsDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for AlwaysShowDrillSymbols
        /// </summary>
        public void SetProperty_FAlwaysShowDrillSymbolsDirect(bool value)
        {
            Implementation.SetProperty_FAlwaysShowDrillSymbolsDirect(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for HideAllDrillSymbols
        /// </summary>
        public bool GetProperty_FHideAllDrillSymbolsDirect()
        {
            return Implementation.GetProperty_FHideAllDrillSymbolsDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for HideAllDrillSymbols
        /// </summary>
        public void SetProperty_FHideAllDrillSymbolsDirect(bool value)
        {
            Implementation.SetProperty_FHideAllDrillSymbolsDirect(value);
        }

        /// <summary>
        /// Direct Property Setter Function for LayerPairIndices
        /// </summary>
        public void SetProperty_FLayerPairIndicesDirect(int[] value)
        {
            // The array is wrapped for the native setter. This property has no getter on the
            // managed side.
            Implementation.SetProperty_FLayerPairIndicesDirect(new DynIntegerArrayWrapper(value));
        }

        /// <summary>
        /// Direct Property Accessor Function for HoleHash
        /// </summary>
        public HoleHash GetProperty_FHoleHashDirect()
        {
            // The native hash is mapped back through its registered managed wrapper.
            return GetManagedWrapper<HoleHash>(Implementation.GetProperty_FHoleHashDirect());
        }

        /// <summary>
        /// Direct Property Accessor Function for ViaStructureType
        /// </summary>
        public TViaStructureType GetProperty_FViaStructureTypeDirect()
        {
            return Implementation.GetProperty_FViaStructureTypeDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for ViaStructureType
        /// </summary>
        public void SetProperty_FViaStructureTypeDirect(TViaStructureType value)
        {
            Implementation.SetProperty_FViaStructureTypeDirect(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for FeatureSide
        /// </summary>
        public TViaStructureFeatureSide GetProperty_FFeatureSideDirect()
        {
            return Implementation.GetProperty_FFeatureSideDirect();
        }

        /// <summary>
        /// Direct Property Setter Function for FeatureSide
        /// </summary>
        public void SetProperty_FFeatureSideDirect(TViaStructureFeatureSide value)
        {
            Implementation.SetProperty_FFeatureSideDirect(value);
        }

        /// <summary>
        /// Direct Property Accessor Function for Board
        /// </summary>
        public Primitive GetProperty_FBoardDirect()
        {
            // The native board is mapped back through its registered managed wrapper.
            return GetManagedWrapper<Primitive>(Implementation.GetProperty_FBoardDirect());
        }

        /// <summary>
        /// Direct Property Accessor Function for ClassifierCasche
        /// </summary>
        public object GetProperty_FClassifierCascheDirect()
        {
            // The cache is returned as a plain object, with no typing on the managed side.
            return Implementation.GetProperty_FClassifierCascheDirect();
        }



        // .NET specific indexed properties.

        /// <summary>
        /// Returns the default classifier assigned to the board, or null if there isn't one.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of the wrapper method <c>GetProperty_FClassifierDirect</c></remarks>
        public HoleSizeClassifier Classifier => GetProperty_FClassifierDirect();

        /// <summary>
        /// A .NET emulation of static field. An enumerator that indicates whether the symbols are visible.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetState_IsHoleSymbolsVisible</c> and <c>GetProperty_FIsHoleSymbolsVisibleDirect</c></remarks>
        public bool IsHoleSymbolsVisible
        {
            // The getter and setter use different native calls: the direct field read and
            // SetState_IsHoleSymbolsVisible.
            get
            {
                return GetProperty_FIsHoleSymbolsVisibleDirect();
            }
            set
            {
                SetState_IsHoleSymbolsVisible(value);
            }
        }

        /// <summary>
        /// When drawing, determines whether the symbols are displayed or the hole size.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FHoleSizeInsteadOfSymbolDirect</c> and <c>GetProperty_FHoleSizeInsteadOfSymbolDirect</c></remarks>
        public bool HoleSizeInsteadOfSymbol
        {
            get
            {
                return GetProperty_FHoleSizeInsteadOfSymbolDirect();
            }
            set
            {
                SetProperty_FHoleSizeInsteadOfSymbolDirect(value);
            }
        }

        /// <summary>
        /// The default size of hole symbols, taken from preferences.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FSymbolSizeDirect</c> and <c>GetProperty_FSymbolSizeDirect</c></remarks>
        public int SymbolSize
        {
            get
            {
                return GetProperty_FSymbolSizeDirect();
            }
            set
            {
                SetProperty_FSymbolSizeDirect(value);
            }
        }

        /// <summary>
        /// The default line thickness of symbol markers, taken from preferences.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FSymbolLineWidthDirect</c> and <c>GetProperty_FSymbolLineWidthDirect</c></remarks>
        public int SymbolLineWidth
        {
            get
            {
                return GetProperty_FSymbolLineWidthDirect();
            }
            set
            {
                SetProperty_FSymbolLineWidthDirect(value);
            }
        }

        /// <summary>
        /// A .NET emulation of static field. When this flag is set, symbols are always used for drill symbol or holesize display, even if the size is not over the preference threshold.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FAlwaysShowDrillSymbolsDirect</c> and <c>GetProperty_FAlwaysShowDrillSymbolsDirect</c></remarks>
        public bool AlwaysShowDrillSymbols
        {
            get
            {
                return GetProperty_FAlwaysShowDrillSymbolsDirect();
            }
            set
            {
                SetProperty_FAlwaysShowDrillSymbolsDirect(value);
            }
        }

        /// <summary>
        /// When this flag is set, all hole markers are displayed as filled-in circles regardless of size (the circle diameter can be the preferences hole size or the actual hole size).
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FHideAllDrillSymbolsDirect</c> and <c>GetProperty_FHideAllDrillSymbolsDirect</c></remarks>
        public bool HideAllDrillSymbols
        {
            get
            {
                return GetProperty_FHideAllDrillSymbolsDirect();
            }
            set
            {
                SetProperty_FHideAllDrillSymbolsDirect(value);
            }
        }

        /// <summary>
        /// The default LayerPairIndex of the DrillManager.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetLayerPairIndex</c> and <c>GetLayerPairIndex</c></remarks>
        public int LayerPairIndex
        {
            get
            {
                return GetLayerPairIndex();
            }
            set
            {
                SetLayerPairIndex(value);
            }
        }

        /// <summary>
        /// This property is write-only. The values are set through the direct setter, and no getter
        /// is provided.
        /// </summary>
        public int[] LayerPairIndices
        {
            set
            {
                SetProperty_FLayerPairIndicesDirect(value);
            }
        }

        /// <summary>
        /// Returns the hole hash that manages the list of holes.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of the wrapper method <c>GetProperty_FHoleHashDirect</c></remarks>
        public HoleHash HoleHash => GetProperty_FHoleHashDirect();

        /// <summary>
        /// Typically as wizard CAM plugin's interface to this property would set it viaObj instead of the tBlind/buried setting.
        /// This tells the board how to filter physical primitives.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FViaStructureTypeDirect</c> and <c>GetProperty_FViaStructureTypeDirect</c></remarks>
        public TViaStructureType ViaStructureType
        {
            get
            {
                return GetProperty_FViaStructureTypeDirect();
            }
            set
            {
                SetProperty_FViaStructureTypeDirect(value);
            }
        }

        /// <summary>
        /// Typically as wizard CAM plugin's interface to this property would set it tvsfsSecondSide instead of the tvsfsFirstSide setting.
        /// This tells the board how to filter physical primitives.
        /// </summary>
        /// <remarks>This is the .NET indexed property getter/setter version of both of the wrapper methods <c>SetProperty_FFeatureSideDirect</c> and <c>GetProperty_FFeatureSideDirect</c></remarks>
        public TViaStructureFeatureSide FeatureSide
        {
            get
            {
                return GetProperty_FFeatureSideDirect();
            }
            set
            {
                SetProperty_FFeatureSideDirect(value);
            }
        }

        /// <summary>
        /// Holds the reference of the board used by the DrillManager.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of the wrapper method <c>GetProperty_FBoardDirect</c></remarks>
        public Primitive Board => GetProperty_FBoardDirect();

        /// <summary>
        /// Returns the classifier cache.
        /// </summary>
        /// <remarks>This is the .NET indexed property wrapper version of the wrapper method <c>GetProperty_FClassifierCascheDirect</c></remarks>
        public object Classifiers => GetProperty_FClassifierCascheDirect();


        // SWIG internal
        internal IDrillManagerImplementation Implementation
        {
            // The cast fails when no implementation has been created.
            get { return (IDrillManagerImplementation)implementation; }
        }
    }
}
