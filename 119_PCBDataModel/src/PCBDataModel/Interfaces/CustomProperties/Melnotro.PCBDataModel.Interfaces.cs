#pragma warning disable CS1591
namespace PCBDataModel.Interfaces.CustomProperties
{
    /// <summary>
    /// The Guid is this interface's COM identity, and QueryInterface matches on it, so changing it,
    /// or reusing it for a different member list, breaks native code built against the old one.
    /// InterfaceIsIUnknown means calls go only through the vtable, with no IDispatch, so late-bound
    /// callers cannot invoke these methods by name.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("1A9DF66B-339F-4687-B5F1-79D9B1491179")]
    public interface IPCBDM_CustomPropertyList
    {
        /// <summary>
        /// The eight SetValue overloads, and the GetValue and GetAndRemoveValue overloads below,
        /// are separate vtable slots in the order written; overload resolution exists only on the
        /// managed side, so inserting, removing or reordering any of them shifts every later slot.
        /// Without PreserveSig, each method natively returns an HRESULT, any managed return value
        /// becomes a trailing out-retval parameter, and a failing HRESULT surfaces as an exception.
        /// </summary>
        int SetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// int and double are blittable and go by value unchanged, so here a native implementer
        /// sees a BSTR pointer followed by a 32-bit integer.
        /// </summary>
        int SetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, int argValue);

        int SetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, double argValue);

        /// <summary>
        /// MarshalAs I1 sends the bool as one byte, zero for false and nonzero for true; the
        /// default would be a four-byte Win32 BOOL, and a native side expecting one width would
        /// misread the other.
        /// </summary>
        int SetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The index-keyed setters take a plain 32-bit int first, where the name-keyed ones pass a
        /// BSTR pointer, and return nothing natively beyond the HRESULT.
        /// </summary>
        void SetValue(int argIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        void SetValue(int argIndex, int argValue);

        void SetValue(int argIndex, double argValue);

        void SetValue(int argIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Each GetValue returns a one-byte flag and writes the value through an out parameter. For
        /// the out string, the callee allocates the BSTR, and the marshaler converts it to a
        /// managed string and then frees it, so the native side hands over ownership.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argValue);

        /// <summary>
        /// An out int or out double is blittable, so the callee writes straight into the caller's
        /// variable through a pointer; the returned flag is a separate value from that write.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, out int argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, out double argValue);

        /// <summary>
        /// The out bool also carries I1, so the callee writes exactly one byte; a four-byte BOOL on
        /// the native side would write past it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argValue);

        /// <summary>
        /// The index-keyed getters repeat the string, int, double, bool order of the name-keyed
        /// ones and occupy the four slots right after them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue(int argIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue(int argIndex, out int argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue(int argIndex, out double argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetValue(int argIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argValue);

        /// <summary>
        /// GetAndRemoveValue exists only in name-keyed form: four overloads in the same type order,
        /// sitting between the index-keyed GetValue slots and Remove.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetAndRemoveValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetAndRemoveValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, out int argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetAndRemoveValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, out double argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetAndRemoveValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argValue);

        /// <summary>
        /// Remove and ClearAll hand back no value; a failure on the native side can reach a managed
        /// caller only as a failing HRESULT, which the runtime raises as an exception.
        /// </summary>
        void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);

        void ClearAll();

        /// <summary>
        /// Clone returns this same interface type as a COM interface pointer, which managed code
        /// receives wrapped for use; a null pointer from the native side arrives as null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.CustomProperties.IPCBDM_CustomPropertyList Clone();

        /// <summary>
        /// GetCount and GetItem give positional access. GetItem returns IPCBDM_CustomProperty, the
        /// base of IPCBDM_CustomPropertyString, so a caller that needs the typed accessors must
        /// cast, which is a QueryInterface for the derived Guid.
        /// </summary>
        int GetCount();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.CustomProperties.IPCBDM_CustomProperty GetItem(int argIndex);
    }
    /// <summary>
    /// COM interop builds this interface's native slots only from the members written inside its
    /// braces, after the three IUnknown slots. Anything inherited from IPCBDM_CustomProperty is
    /// reached through that interface's own pointer, not through these slots.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("0D4A2AF3-C4D4-496A-850D-03B95688BF5E")]
    public interface IPCBDM_CustomPropertyString : PCBDataModel.Interfaces.CustomProperties.IPCBDM_CustomProperty
    {
        /// <summary>
        /// The getters and setters come one per type; any conversion between a stored value and a
        /// requested type is decided by the implementation, and nothing declared here makes a
        /// getter match the stored type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetAsString();

        int GetAsInteger();

        double GetAsDouble();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetAsBoolean();

        void SetAsString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        void SetAsInteger(int argValue);

        void SetAsDouble(double argValue);

        void SetAsBoolean([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();

        /// <summary>
        /// GetValueType returns the byte-backed TCustomPropertyValueType, so the answer crosses as
        /// a single byte from 0 to 4. The GetValue and SetValue that follow carry only a BSTR.
        /// </summary>
        PCBDataModel.Interfaces.CustomProperties.TCustomPropertyValueType GetValueType();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetValue();

        void SetValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    }
    /// <summary>
    /// Backed by byte, the members take the implicit values 0 to 4 in written order: UnknownType 0,
    /// StringType 1, IntegerType 2, DoubleType 3, BooleanType 4. Inserting a member in the middle
    /// renumbers every later one as the native side sees it.
    /// </summary>
    public enum TCustomPropertyValueType : byte
    {
        UnknownType,
        StringType,
        IntegerType,
        DoubleType,
        BooleanType
    }
    /// <summary>
    /// First and Last bracket the enum's range, UnknownType (0) to BooleanType (4). A member added
    /// after BooleanType must also become Last, or code stepping from First to Last stops one
    /// short.
    /// </summary>
    public static class TCustomPropertyValueTypeConsts
    {
        public const TCustomPropertyValueType First = TCustomPropertyValueType.UnknownType;
        public const TCustomPropertyValueType Last = TCustomPropertyValueType.BooleanType;
    }
}
namespace PCBDataModel.Interfaces.DataModel
{
    /// <summary>
    /// This Guid identifies the data model interface on its own, apart from IPCBDM_Object, and the
    /// two are separate QueryInterface requests.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("16E4B658-6D77-44EC-B80A-676C5ACBEB7F")]
    public interface IPCBDM_DataModel : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
        /// <summary>
        /// UID is declared again because interop lays out only the members written in this
        /// interface. Repeating it first puts it in the slot right after IUnknown, where
        /// IPCBDM_Object also places it. The nint is pointer-sized: 32 bits in a 32-bit process and
        /// 64 in a 64-bit one.
        /// </summary>
        nint UID();

        /// <summary>
        /// The GetProperty_ getters return COM interface pointers of the layer, board-region and
        /// outline types named in their signatures; a null pointer from the native side arrives as
        /// null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerPairList GetProperty_LayerPairs();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_MechanicalLayerPairs GetProperty_MechanicalPairs();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_MasterLayerStack GetProperty_MasterLayerStack();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack GetProperty_LayerStack();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.BoardRegionsManager.IPCBDM_BoardRegionsManager GetProperty_BoardRegionsManager();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.BoardOutline.IPCBDM_BoardOutline GetProperty_BoardOutline();

        /// <summary>
        /// The outline goes in as an [In] interface pointer, so the call cannot replace the
        /// caller's reference.
        /// </summary>
        void SetProperty_BoardOutline([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.BoardOutline.IPCBDM_BoardOutline argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsFullyLoaded();

        void SetProperty_IsFullyLoaded([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_LeftToRightSortedTrackEnds();

        void SetProperty_LeftToRightSortedTrackEnds([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The origin coordinates, like the X and Y arguments of the point queries further down,
        /// are plain 32-bit ints passed by value, with no unit or range stated here.
        /// </summary>
        int GetProperty_OriginX();

        void SetProperty_OriginX(int argValue);

        int GetProperty_OriginY();

        void SetProperty_OriginY(int argValue);

        /// <summary>
        /// Each Register and Cancel call takes the primitive as an [In] interface pointer. The flat
        /// form also takes a Basic.TV7_Layer, and the spatial form a layer and a Basic.TCoordRect,
        /// both by value, so those must be known when registering.
        /// </summary>
        void RegisterWithPrimaryWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim);

        void CancelPrimaryWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim);

        void ClearFlatWarehouse();

        void RegisterWithFlatWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim, [System.Runtime.InteropServices.In] Basic.TV7_Layer argLayer);

        void CancelFlatWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim);

        void RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim, [System.Runtime.InteropServices.In] Basic.TV7_Layer argLayer, [System.Runtime.InteropServices.In] Basic.TCoordRect argBoundingRectangle);

        void CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim);

        /// <summary>
        /// CancelWarehouseRegistration takes only the primitive, with no layer or rectangle, unlike
        /// the flat and spatial cancels above it.
        /// </summary>
        void CancelWarehouseRegistration([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim);

        /// <summary>
        /// The Reposition calls receive only the new layer, plus the new bounding rectangle for the
        /// spatial one, by value; no old position is passed, so the primitive argument alone
        /// identifies what moves.
        /// </summary>
        void RepositionPrimitiveInSpatialTree([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim, [System.Runtime.InteropServices.In] Basic.TV7_Layer argNewLayer, [System.Runtime.InteropServices.In] Basic.TCoordRect argNewBoundingRectangle);

        void RepositionPrimitiveInFlatDataStructure([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrim, [System.Runtime.InteropServices.In] Basic.TV7_Layer argNewLayer);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitivesExist([System.Runtime.InteropServices.In] RT_PCB.TObjectId argObjectId);

        /// <summary>
        /// Names go in as [In] BSTRs, and the class lookup adds a RT_PCB.TClassMemberKind by value.
        /// Each lookup returns a COM interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetClassByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argClassName, [System.Runtime.InteropServices.In] RT_PCB.TClassMemberKind argKind);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetNetByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argNetName);

        int MemoryUsed();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Iterators.IPCBDM_FlatIterator CreateFlatIterator();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Iterators.IPCBDM_SpatialIterator CreateSpatialIterator();

        /// <summary>
        /// These two convert in opposite directions between Basic.TV7_Layer and a plain int, and no
        /// range for the int is declared.
        /// </summary>
        int GetPcbLayer_EnsureMapped([System.Runtime.InteropServices.In] Basic.TV7_Layer argLayer);

        Basic.TV7_Layer GetDmLayerByPcbLayer(int argPcbLayer);

        /// <summary>
        /// argPrimitives is a pointer-sized value paired with argSize, and the marshaler neither
        /// copies nor pins whatever it refers to, so that memory must stay valid and unmoved for
        /// the whole call. argRuleSet is ref with [In], so it is passed by address but marshaled
        /// inward only. argViolationReport is typed object yet sent as an interface pointer, and
        /// argDMViolations returns as an out interface pointer alongside the int result.
        /// </summary>
        int FindViolations([System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argRuleSet, nint argPrimitives, int argSize, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argViolationReport, PCBDataModel.Interfaces.DataModel.TDRCOptions argDRCOptions, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argDMViolations);

        /// <summary>
        /// The point queries take the point as two ints, and the WithLayer forms add a layer by
        /// value. Each returns an interface pointer, and the marshaler maps a null pointer to null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive BoardRegionAtPoint(int argX, int argY);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive BoardRegionAtPointWithLayer(int argX, int argY, Basic.TV7_Layer argLayer);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack LayerStackAtPoint(int argX, int argY);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack LayerStackAtPointWithLayer(int argX, int argY, Basic.TV7_Layer argLayer);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack LayerStackAtPointWithLayerOrNil(int argX, int argY, Basic.TV7_Layer argLayer);

        void UpdateDataAfterLayersChanged();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RigidFlex20Enabled();

        void SetState_RigidFlex20Enabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// These two take the same pointer-and-count pair as FindViolations. Nothing in the
        /// declarations links them, so any required pairing or order is set by the implementation.
        /// </summary>
        void PrepareForMultithreadedBatchDRC(nint argPrimitives, int argSize);

        void FinalizeMultithreadedBatchDRC(nint argPrimitives, int argSize);

        /// <summary>
        /// ReportDRCMetrics passes a 64-bit id and two enum values by value; TDRCMode crosses as a
        /// single byte.
        /// </summary>
        void ReportDRCMetrics(long argnalytics_Session_Id, PCBDataModel.Interfaces.DataModel.TDRCMode argDRCMode, RT_AnalyticsMonitorInterface.TReportType argReportType);

        void FinalizeDRCProfiling();

        void UpdatePatterns();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsBoard3DRouted();

        void SetProperty_IsBoard3DRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// DoDispose is an ordinary interface method, not IDisposable, so a using statement does
        /// not call it, and releasing the managed wrapper's COM reference does not call it either.
        /// </summary>
        void DoDispose();
    }
    /// <summary>
    /// Backed by byte, the modes take eBatchDRC 0, eOnlineDRC 1 and eRealTimeDRC 2 in written
    /// order. TDRCModeConsts brackets that range, so a mode added after eRealTimeDRC must also
    /// become Last.
    /// </summary>
    public enum TDRCMode : byte
    {
        eBatchDRC,
        eOnlineDRC,
        eRealTimeDRC
    }
    public static class TDRCModeConsts
    {
        public const TDRCMode First = TDRCMode.eBatchDRC;
        public const TDRCMode Last = TDRCMode.eRealTimeDRC;
    }
}
namespace PCBDataModel.Interfaces.DoubleLinkedItem
{
    /// <summary>
    /// Every link is read and written through its own getter and setter, all typed as this same
    /// interface, so any implementing object can be linked. Passing null to a setter sends a null
    /// interface pointer. No single method updates both sides of a link, so linking two items means
    /// separate SetVNext and SetVPrev calls on each.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("C06A47C1-245C-4453-8191-00E5E145CB05")]
    public interface IPCBDM_DoubleLinkedItem
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.DoubleLinkedItem.IPCBDM_DoubleLinkedItem GetVNext();

        void SetVNext([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.DoubleLinkedItem.IPCBDM_DoubleLinkedItem argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.DoubleLinkedItem.IPCBDM_DoubleLinkedItem GetVPrev();

        void SetVPrev([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.DoubleLinkedItem.IPCBDM_DoubleLinkedItem argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.DoubleLinkedItem.IPCBDM_DoubleLinkedItem GetVTail();

        void SetVTail([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.DoubleLinkedItem.IPCBDM_DoubleLinkedItem argValue);
    }
}
namespace PCBDataModel.Interfaces.EmbeddedBoard
{
    /// <summary>
    /// IPCBDM_EmbeddedBoard and IPCBDM_Fill declare the same first 26 members in the same order:
    /// five int or double get/set pairs, then sixteen GetFill getters. They have different Guids,
    /// though, so the matching layouts do not make them one COM interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("B81FE4A5-49EA-4D88-9BAC-2BDCC07FDEEC")]
    public interface IPCBDM_EmbeddedBoard : PCBDataModel.Interfaces.RectangularPrimitive.IPCBDM_RectangularPrimitive
    {
        int GetProperty_X1();

        void SetProperty_X1([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_Y1();

        void SetProperty_Y1([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_X2();

        void SetProperty_X2([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_Y2();

        void SetProperty_Y2([System.Runtime.InteropServices.In] int argValue);

        double GetProperty_Rotation();

        void SetProperty_Rotation([System.Runtime.InteropServices.In] double argValue);

        /// <summary>
        /// Each of the sixteen GetFill getters takes one int, argExpandBy, and returns one int; how
        /// the expansion changes the result is left to the implementation.
        /// </summary>
        int GetFillBLX(int argExpandBy);

        int GetFillBLY(int argExpandBy);

        int GetFillTLX(int argExpandBy);

        int GetFillTLY(int argExpandBy);

        int GetFillTRX(int argExpandBy);

        int GetFillTRY(int argExpandBy);

        int GetFillBRX(int argExpandBy);

        int GetFillBRY(int argExpandBy);

        int GetFillBMX(int argExpandBy);

        int GetFillBMY(int argExpandBy);

        int GetFillRMX(int argExpandBy);

        int GetFillRMY(int argExpandBy);

        int GetFillTMX(int argExpandBy);

        int GetFillTMY(int argExpandBy);

        int GetFillLMX(int argExpandBy);

        int GetFillLMY(int argExpandBy);

        /// <summary>
        /// Here X and Y come after the sixteen GetFill slots, so they sit at different slot
        /// positions than in IPCBDM_GeometricPrimitive, where they follow UID directly.
        /// </summary>
        int GetProperty_X();

        void SetProperty_X(int argValue);

        int GetProperty_Y();

        void SetProperty_Y(int argValue);
    }
}
namespace PCBDataModel.Interfaces.Fill
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("8A6F44C4-40B6-487B-8785-054ABB819373")]
    public interface IPCBDM_Fill : PCBDataModel.Interfaces.RectangularPrimitive.IPCBDM_RectangularPrimitive
    {
        int GetProperty_X1();

        void SetProperty_X1([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_Y1();

        void SetProperty_Y1([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_X2();

        void SetProperty_X2([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_Y2();

        void SetProperty_Y2([System.Runtime.InteropServices.In] int argValue);

        double GetProperty_Rotation();

        void SetProperty_Rotation([System.Runtime.InteropServices.In] double argValue);

        int GetFillBLX(int argExpandBy);

        int GetFillBLY(int argExpandBy);

        int GetFillTLX(int argExpandBy);

        int GetFillTLY(int argExpandBy);

        int GetFillTRX(int argExpandBy);

        int GetFillTRY(int argExpandBy);

        int GetFillBRX(int argExpandBy);

        int GetFillBRY(int argExpandBy);

        int GetFillBMX(int argExpandBy);

        int GetFillBMY(int argExpandBy);

        int GetFillRMX(int argExpandBy);

        int GetFillRMY(int argExpandBy);

        int GetFillTMX(int argExpandBy);

        int GetFillTMY(int argExpandBy);

        int GetFillLMX(int argExpandBy);

        int GetFillLMY(int argExpandBy);

        /// <summary>
        /// UseSelectionExpansion is the only member Fill adds after the shared block, and it
        /// crosses as one byte in both the getter and the setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_UseSelectionExpansion();

        void SetProperty_UseSelectionExpansion([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    }
}
namespace PCBDataModel.Interfaces.GenericObject
{
    /// <summary>
    /// IPCBDM_Object declares UID alone, returning a pointer-sized nint, so a native implementation
    /// must return a value as wide as a pointer in that process.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("7A61CAB2-59A0-4678-8535-7C05A117CF97")]
    public interface IPCBDM_Object
    {
        nint UID();
    }
}
namespace PCBDataModel.Interfaces.GeometricPrimitive
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("777F1302-B3FE-4208-BFCB-FF5A5864499D")]
    public interface IPCBDM_GeometricPrimitive : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
        /// <summary>
        /// UID is repeated for the same reason as on the data model interface: only members written
        /// here get slots, and this keeps UID in the first slot after IUnknown.
        /// </summary>
        nint UID();

        int GetProperty_X();

        void SetProperty_X(int argValue);

        int GetProperty_Y();

        void SetProperty_Y(int argValue);

        /// <summary>
        /// SetState_XSizeYSize takes no arguments and returns a one-byte flag; despite the Set
        /// prefix, nothing is passed in.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// SetProperty_PasteMaskExpansionMode has no getter in this interface; the mode goes in by
        /// value as RT_PCB.TMaskExpansionMode.
        /// </summary>
        void SetProperty_PasteMaskExpansionMode([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PasteMaskEnabled();

        void SetProperty_PasteMaskEnabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PasteMaskManualEnabled();

        void SetProperty_PasteMaskManualEnabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PasteMaskUsePercent();

        void SetProperty_PasteMaskUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The percent values are doubles passed by value, while the UsePercent accessors beside
        /// them are one-byte bools. Nothing declared here ties a percent to its flag, so each is
        /// read and written separately.
        /// </summary>
        double GetProperty_PasteMaskPercent();

        void SetProperty_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PasteMaskManualUsePercent();

        void SetProperty_PasteMaskManualUsePercent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        double GetProperty_PasteMaskManualPercent();

        void SetProperty_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);
    }
}
namespace PCBDataModel.Interfaces.Group
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("C005EDCE-5243-4DFA-9271-C62758A1F81F")]
    public interface IPCBDM_Group : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
        /// <summary>
        /// UID is declared again here so it takes the first slot after IUnknown, matching
        /// IPCBDM_Object.
        /// </summary>
        nint UID();

        /// <summary>
        /// The container comes back as a COM interface pointer, and a null pointer arrives as null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer GetProperty_Container();

        /// <summary>
        /// x, y, lx, ly, hx and hy are six separate int get/set pairs with [In] setters. Nothing in
        /// the interface keeps them consistent with one another; that is up to the implementation.
        /// </summary>
        int GetProperty_x();

        void SetProperty_x([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_y();

        void SetProperty_y([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_lx();

        void SetProperty_lx([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_ly();

        void SetProperty_ly([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_hx();

        void SetProperty_hx([System.Runtime.InteropServices.In] int argValue);

        int GetProperty_hy();

        void SetProperty_hy([System.Runtime.InteropServices.In] int argValue);

        /// <summary>
        /// FastSetState_XSizeYSize, like SetState_XSizeYSize on IPCBDM_GeometricPrimitive, takes no
        /// argument and returns a one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
    }
}
namespace PCBDataModel.Interfaces.Iterators
{
    /// <summary>
    /// The filter methods and Reset hand back nothing, while First and Next each return a
    /// RT_PCB.IPCB_ClientDataHandler interface pointer, which arrives as null when the native side
    /// returns a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("A0072AB5-D7D2-4DA9-9A5C-A46BDF42E417")]
    public interface IPCBDM_AbstractIterator
    {
        void FilterLayers([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);

        /// <summary>
        /// FilterObject takes RT_PCB.TObjectSet by value with [In], whereas FilterLayers takes its
        /// layer set as an interface pointer.
        /// </summary>
        void FilterObject([System.Runtime.InteropServices.In] RT_PCB.TObjectSet argPrimitiveIdSet);

        void FilterAllLayers();

        void FilterAll();

        void Reset();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_ClientDataHandler First();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_ClientDataHandler Next();

        /// <summary>
        /// AssignTo accepts any IPCBDM_AbstractIterator implementation as an [In] interface
        /// pointer; what is copied between iterators is decided by the implementation.
        /// </summary>
        void AssignTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Iterators.IPCBDM_AbstractIterator argIterator);
    }
}
#pragma warning restore CS1591
