using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// COM interface declared as IUnknown-based, so calls go through the vtable in declaration
    /// order. Reordering, inserting or removing members here shifts every slot after the change and
    /// breaks binary compatibility with the native implementation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("32700BA6-A06C-4F8D-AED0-79ECFE66C1CF")]
    public interface IPCB_MasterLayerStack : IPCB_LayerStackBase
    {
        #region Methods
        /// <summary>
        /// Returns the native object's address as a pointer-sized integer. It is only meaningful
        /// inside the host process and should not be stored past the lifetime of the object.
        /// </summary>
        nint I_ObjectAddress();

        string GetState_Name();

        void SetState_Name(string argName);

        /// <summary>
        /// The bool is marshalled as a single byte (I1) rather than the default four-byte Win32
        /// BOOL. This must match the native signature.
        /// </summary>
        void SetState_IsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Single-byte bool return. Dropping the MarshalAs would read four bytes and could misread
        /// the result.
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
        /// Creates a layer object for the given layer identifier. Insertion into the stack is a
        /// separate call (InsertOnTop, InsertOnBottom, InsertAbove or InsertBelow).
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject CreateLayer(Basic.TV7_Layer argLayer);

        /// <summary>
        /// Returns a single-byte bool telling whether the layer was removed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Takes a layer object, typically one from CreateLayer, and returns the layer object as
        /// placed in the stack.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertOnTop([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Same contract as InsertOnTop, but places the layer at the bottom of the stack.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertOnBottom([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// argRefLayer is the anchor layer and argLayer is the one being placed. Swapping the two
        /// arguments inserts the wrong layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertBelow([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Same argument order as InsertBelow: the reference layer comes first, then the layer to
        /// place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject InsertAbove([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argRefLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Deactivation applies only within the given substack. The layer stays in the master
        /// stack's layer list.
        /// </summary>
        void DisableLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argSubstack, [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayer);

        /// <summary>
        /// Counterpart of DisableLayer, scoped to the given substack.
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
        #endregion
    }
}
