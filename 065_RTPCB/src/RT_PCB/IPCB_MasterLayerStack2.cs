using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
    /// <summary>
    /// Redeclares every member of IPCB_MasterLayerStack in the same order before adding its own.
    /// The vtable of this interface has to repeat the base slots exactly, so the redeclared block
    /// must stay identical and in step with the base interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("536F00B0-2BF6-4A88-B298-9C3BA4099CEE")]
    public interface IPCB_MasterLayerStack2 : IPCB_MasterLayerStack
    {
        #region Methods
        /// <summary>
        /// The members from here through SubstackCount mirror the base interface slot for slot. Any
        /// edit to the base declarations must be repeated here in the same position.
        /// </summary>
        nint I_ObjectAddress();

        string GetState_Name();

        void SetState_Name(string argName);

        /// <summary>
        /// Single-byte bool, matching the base declaration.
        /// </summary>
        void SetState_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Single-byte bool return, matching the base declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsFlex();

        // Returns the unique id of this master layer stack.
        string Id();

        // Returns state identifier of this master layer stack.
        // Each change of the master layerstack causes that its
        // state id is changed.
        int StateID();

        // Returns the number of all valid layers defined in layer stack.
        int Count();

        // Returns the number of all valid layers defined in layer stack of
        // the argument T class.
        int Count(TLayerClassID argT);

        // Counts layers between the (including) the specified
        // limiting layers.
        int Count(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStart, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStop);

        // Returns the iterator of master layer stack. The iterator will iterate over
        // all activated layers defined in the layer stack.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator Iterator();

        // Returns the iterator of master layer stack. The iterator will iterate over
        // all activated layers or layers from particular class defined in the layer stack.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator Iterator(TLayerClassID argT);

        // Returns the iterator of master layer stack. The iterator will iterate over
        // all activated layers or layers from particular class defined in the layer stack only
        // between the specified limiting layers.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator Iterator(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStart, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStop);

        // Gets first layer in master layer stack. Method returns null if no
        // valid layer can be found.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject First(TLayerClassID argT);

        // Gets last layer in master layer stack. Method returns null if no
        // valid layer can be found.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject Last(TLayerClassID argT);

        // Gets next layer in master layer stack. Method returns null if no valid
        // layer can be found.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject Next(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer);

        // Gets previous layer in master layer stack. Method returns null if no
        // valid layer can be found.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject Previous(TLayerClassID argT, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer);

        // Returns the Z-offset from the top of the board. To calculate the absolute depth
        // from the top of the board you have to sum it up with the Z-offset of the current
        // layer stack.
        int Get_ZTop([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        // Returns the Z-offset from the bottom of the board. To calculate the absolute depth
        // from the bottom of the board you have to sum it up with the Z-offset of the current
        // layer stack.
        int Get_ZBottom([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        // Returns a index of the layer in the list of all layers of the layer stack.
        int LayerNumberInStack([In] Basic.TV7_Layer argLayer);

        // Returns a index of the layer in the list of all layers of the layer stack.
        int LayerNumberInStack([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);

        // Returns the display name of the master layer stack. If the name is empty
        // then the name will be automatically
        // generated in accordance with the current equalize option.
        string GetDisplayName(TLayerNameDisplayMode argDisplayMode);

        // Returns substack according to the stack index.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetState_Substacks(int argIndex);

        // Returns layer stack style of this master layer stack.
        TLayerStackStyle GetState_LayerStackStyle();

        // Sets layer stack style of this master layer stack.
        void SetState_LayerStackStyle(TLayerStackStyle argStackStyle);

        // Returns the PCB board.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board Board();

        /// <summary>
        /// Must stay at the same relative slot as CreateLayer in the base interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject CreateLayer(Basic.TV7_Layer argLayer);

        /// <summary>
        /// Single-byte bool success flag, as in the base interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Mirrors the base InsertOnTop slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertOnTop([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Mirrors the base InsertOnBottom slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertOnBottom([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Reference layer first, then the layer to place, as in the base interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertBelow([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Reference layer first, then the layer to place, as in the base interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertAbove([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Substack-scoped deactivation, mirroring the base slot.
        /// </summary>
        void DisableLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Substack-scoped activation, mirroring the base slot.
        /// </summary>
        void EnableLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        // Create the substack on the master layer stack. The particular stack should
        // define the list of layers which will be treated as active from particular
        // electrical point of view.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack CreateSubstack();

        // Remove substack from master layer stack. The layers in the substack
        // will be removed from the list of all layers if it is not referred
        // by another substack to be in the active mode.
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveSubstack([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack);

        // Import master layer stack definition from parameter list.
        // The parameter list should be in the format name1=value1|name2=value2|...
        void Import_FromParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        // Export master layer stack definition to parameter list.
        // The parameter list is in the format name1=value1|name2=value2|...
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        // Returns particular substack according to the sbustack ID.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetSubstack(string argSubstackID);

        // Returns particular substack containing at least one layer from the
        // layerset.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetSubstack([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argSet, TLayerClassID argT);

        // Returns a number of substacks.
        int SubstackCount();

        // Export master layer stack definition to parameter list. Use this method to export
        // master layer stack parameters if you want to import them into
        // Manufacturing Layer Stack (e.g. with ImportMfgLayerStackData process).
        void Export_ToLayerStackManagerParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        // Import master layer stack definition from parameter list. Use this method to import
        // a Manufacturing Layer Stack definition (e.g. from ExportMfgLayerStackData process).
        void Import_FromLayerStackManagerParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        /// <summary>
        /// Takes two wide-character string buffers. The second parameter's name is kept as
        /// declared.
        /// </summary>
        void Merge_FromLayerStackManagerParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argctions);

        // Retrieve the number of impedance profiles.
        int GetImpedanceProfileCount();

        // Retrieve the impedance profile at the given index.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ImpedanceProfile GetImpedanceProfileByIndex(int argIndex);

        // Retrieve the impedance profile with the given id or null.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ImpedanceProfile GetImpedanceProfileById(string argId);

        // Create a new impedance profile and add it to the impedance profile collection.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ImpedanceProfile CreateImpedanceProfile();

        // Create a new impedance profile with an id and add it to the impedance profile collection.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ImpedanceProfile CreateImpedanceProfileWithId(string argId);

        // Remove a given impedance profile from the impedance profile collection.
        // Return true if argImpedanceProfile was successfully removed.
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveImpedanceProfile([MarshalAs(UnmanagedType.Interface)] IPCB_ImpedanceProfile argImpedanceProfile);

        /// <summary>
        /// Like CreateSubstack, but the caller supplies the substack id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack CreateSubstackWithId(string argId);

        /// <summary>
        /// Declared separately from ClearStackLayers. Their relative slot positions must be
        /// preserved.
        /// </summary>
        void ClearAllPhysicalLayers();

        /// <summary>
        /// Opaque string paired with SetState_CustomData.
        /// </summary>
        string GetState_CustomData();

        void SetState_CustomData(string argValue);

        /// <summary>
        /// Like CreateLayer, but the caller supplies the layer id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject CreateLayerWithId(Basic.TV7_Layer argLayer, [In] string argLayerID);

        /// <summary>
        /// Rename substack id
        /// </summary>
        void ChangeSubStackId([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack, string argNewID);

        /// <summary>
        /// Add a new mechanical layer
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MechanicalLayer AddMechanicalLayer();

        /// <summary>
        /// Retrieve a mechanical layer from its index in the mechanical layer family
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MechanicalLayer GetMechanicalLayer(int argIndexInMechanicalFamily);

        /// <summary>
        /// Retrieve layer assigned to the specified mechanical layer kind, or return null if there isn't one
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MechanicalLayer FindLayerByKind(TMechanicalLayerKind argLayerKind);

        /// <summary>
        /// Create a new mechanical layer definition operating in layer pair mode based on the layer kind pair
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateLayerPairByKind(TMechanicalLayerPairKind argKind);

        /// <summary>
        /// Compute the distance between two layers
        /// </summary>
        int MeasureLayerDistance([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argStartLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argEndLayer);

        /// <summary>
        /// Returns the mapping between mechanical layers and their kinds. It is paired with
        /// SetState_LayerKindMap.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();

        /// <summary>
        /// Replaces the mechanical layer kind mapping with the supplied object.
        /// </summary>
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        /// <summary>
        /// Change the kind attribute of a mechanical layer. If the layer is a top or bottom layer, change
        /// the entire layer pair
        /// </summary>
        void ChangeMechanicalLayerKind([In, MarshalAs(UnmanagedType.Interface)] IPCB_MechanicalLayer argLayerObject, TMechanicalLayerKind argLayerKind);

        /// <summary>
        /// Remove all virtual and physical layers of the stack
        /// </summary>
        void Clear();

        /// <summary>
        /// Remove all physical layers of the stack
        /// </summary>
        void ClearStackLayers();

        /// <summary>
        /// Remove all virtual layers of the stack
        /// </summary>
        void ClearSubstacks();

        ///<summary>
        /// Swaps the location of two substacks in a layer stack.
        /// </summary>
        /// <param name="argLayerStack1">Index of first layer stack.</param>
        /// <param name="argLayerStack2">Index of second layer stack.</param>
        void SwapSubstacks(int argLayerStack1, int argLayerStack2);

        /// <summary>
        /// The three roughness getters are paired with the setters below. Slot order matters, so
        /// getters and setters must not be regrouped.
        /// </summary>
        TRoughnessModelType GetState_RoughnessModelType();

        /// <summary>
        /// Surface roughness value as a double, paired with SetState_SurfaceRoughness.
        /// </summary>
        double GetState_SurfaceRoughness();

        /// <summary>
        /// Roughness factor as a double, paired with SetState_RoughnessFactor.
        /// </summary>
        double GetState_RoughnessFactor();

        /// <summary>
        /// Setter for the model type read by GetState_RoughnessModelType.
        /// </summary>
        void SetState_RoughnessModelType(TRoughnessModelType argRoughnessModelType);

        /// <summary>
        /// Setter for the value read by GetState_SurfaceRoughness.
        /// </summary>
        void SetState_SurfaceRoughness(double argSurfaceRoughness);

        /// <summary>
        /// Setter for the value read by GetState_RoughnessFactor.
        /// </summary>
        void SetState_RoughnessFactor(double argRoughnessFactor);

        /// <summary>
        /// Single-byte bool. The member name is kept exactly as declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SingleLayerPreffered();

        /// <summary>
        /// Single-byte bool argument.
        /// </summary>
        void SetState_SingleLayerPreffered([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Single-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMicroVias();

        /// <summary>
        /// Single-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPrintedElectronicLayers();

        /// <summary>
        /// Returns an iterator rather than a count or a list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator GetAllAvailableLayers();

        /// <summary>
        /// Has the same signature as CreateLayerWithId but occupies its own vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject CreateLayer_IPCB_MasterLayerStack2(Basic.TV7_Layer argLayer, [In] string argLayerID);

        /// <summary>
        /// Declared separately from RemoveLayer. Returns a single-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteLayer([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);
        #endregion
    }


}
