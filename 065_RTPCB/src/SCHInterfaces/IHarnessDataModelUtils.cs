using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    //////////////////////////////////////////////////////////////////////////////////////////
    //
    // IHarnessDataModelUtils
    // This interface collects general utility functions which operate on Harness Data Model
    // Objects. They extend the functions which are already exposed by the interfaces to the
    // Harness Data Model objects.
    //
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ECF71B4C-7484-4FD1-9E36-81EE97C3C4D3")]
    public interface IHarnessDataModelUtils
    {
        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetBundleContent
        //
        //
        // argBundle: The Harness Bundle
        //
        // <returns> A Container listing sorted Harness Contents </returns>
        //
        [ return : MarshalAs(UnmanagedType.Interface)]
        IHarnessBundleContent GetBundleContent([In, MarshalAs(UnmanagedType.Interface)] ISchHarnessBundle argBundle);

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetCompoundWireFromPartialWire
        //
        // 
        // argWire: A Partial Harness Wire which is a Part of some Harness Structure
        //
        // <returns> The Harness Structure which contains the Partial Wire </returns>
        //
        [ return : MarshalAs(UnmanagedType.Interface)]
        IHarnessCompoundWire GetCompoundWireFromPartialWire([In, MarshalAs(UnmanagedType.Interface)] ISchHarnessWire argWire);

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetCompoundWireFromWireBreak
        //
        // 
        // argWireBreak: A Wire Break linking to Partial Wires
        //
        // <returns> The Harness Structure which contains the involved Partial Wires </returns>
        //
        [ return : MarshalAs(UnmanagedType.Interface)]
        IHarnessCompoundWire GetCompoundWireFromWireBreak([In, MarshalAs(UnmanagedType.Interface)] ISchHarnessWireBreak argWireBreak);
    };

    //////////////////////////////////////////////////////////////////////////////////////////
    //
    // IHarnessDocumentCommands
    //
    // This interface collects all commands which are offered for SCH Document toolbars an menus
    //
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EE9516B9-0797-4A99-B4C0-AF88CFC6CACA")]
    public interface IHarnessDocumentCommands
    {
        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // Schematic Specific Commands managed by this interface
        //
        // argParameters: Additional command details

        void PlaceIntegratedHarnessComponent([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);

        /// <summary>
        /// The interface is IUnknown-based, so callers bind to the vtable slot and not to the name.
        /// Declaration order is part of the binary contract: inserting, removing or reordering any
        /// member here shifts every later slot, so new members belong at the end.
        /// </summary>
        void PlaceHarnessWire([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This is the state query for PlaceHarnessWire. The three flags are marshalled as 4-byte
        /// Win32 BOOLs and passed by ref, so the implementation sets them in place. Caption and
        /// image are caller-owned LPWStr buffers, so anything written into them is limited by the
        /// StringBuilder capacity the caller supplies.
        /// </summary>
        void GetState_PlaceHarnessWire([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                       [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);
        /// <summary>
        /// This command takes the view to place into and a parameter buffer in the same shape as
        /// the other placement commands.
        /// </summary>
        void PlaceHarnessLayoutLabel([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for PlaceHarnessLayoutLabel and follows the same ref-flag and
        /// caller-buffer rules as the other GetState_ members.
        /// </summary>
        void GetState_PlaceHarnessLayoutLabel([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                              [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                              [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);
        /// <summary>
        /// This command places a layout connection point in the given document view.
        /// </summary>
        void PlaceHarnessLayoutConnectionPoint([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query for PlaceHarnessLayoutConnectionPoint uses the same enabled, checked
        /// and visible flags and the same caption and image buffers.
        /// </summary>
        void GetState_PlaceHarnessLayoutConnectionPoint([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                                        [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);
        /// <summary>
        /// This command places a harness bundle in the given view, with extra details passed in
        /// argParameters.
        /// </summary>
        void PlaceHarnessBundle([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for PlaceHarnessBundle. Each flag is a Bool-marshalled ref, so a
        /// value the implementation leaves unset keeps whatever the caller passed in.
        /// </summary>
        void GetState_PlaceHarnessBundle([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                         [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                         [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This command reads changes from a wiring diagram into the document shown by argView.
        /// </summary>
        void ImportChangesFromWiringDiagram([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for ImportChangesFromWiringDiagram and follows the same parameter
        /// layout as the other state queries.
        /// </summary>
        void GetState_ImportChangesFromWiringDiagram([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                                     [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                                     [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// The Command_ prefix does not change the binding, since only slot position matters to
        /// callers, and this member pairs with GetState_PlaceHarnessShield below.
        /// </summary>
        void Command_PlaceHarnessShield([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_PlaceHarnessShield. Caption and image are LPWStr
        /// StringBuilders, so they are copied back to the caller after the call.
        /// </summary>
        void GetState_PlaceHarnessShield([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                         [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                         [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This command places a harness twist in the given view.
        /// </summary>
        void Command_PlaceHarnessTwist([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_PlaceHarnessTwist and has the same flag and buffer
        /// layout as the others.
        /// </summary>
        void GetState_PlaceHarnessTwist([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                        [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This command places a harness no-connect marker in the given view.
        /// </summary>
        void Command_PlaceHarnessNoConnect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_PlaceHarnessNoConnect and follows the shared GetState_
        /// signature.
        /// </summary>
        void GetState_PlaceHarnessNoConnect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                            [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This command places a harness cable in the given view.
        /// </summary>
        void Command_PlaceHarnessCable([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_PlaceHarnessCable and follows the shared GetState_
        /// signature.
        /// </summary>
        void GetState_PlaceHarnessCable([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                        [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                        [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This command converts signals in the given view into harness wires. The name is kept
        /// exactly as it stands.
        /// </summary>
        void Command_ConvertSignals2Wires([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_ConvertSignals2Wires and follows the shared GetState_
        /// signature.
        /// </summary>
        void GetState_ConvertSignals2Wires([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                           [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                           [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This is the only placement member here that hands back the created object, as an
        /// IGraphicalObject, instead of returning void, and it has no GetState_ partner. Changing
        /// its return type changes the native signature that callers see through the vtable.
        /// </summary>
        [ return : MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject PlaceHarnessConnectivity([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);

        /// <summary>
        /// This command places a harness covering in the given view.
        /// </summary>
        void Command_PlaceHarnessCovering([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_PlaceHarnessCovering and follows the shared GetState_
        /// signature.
        /// </summary>
        void GetState_PlaceHarnessCovering([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                           [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                           [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);

        /// <summary>
        /// This command places a wire break, which links partial wires.
        /// IHarnessPartialWire.ComparePart states that only wires with equal part identifiers may
        /// be merged.
        /// </summary>
        void Command_PlaceHarnessWireBreak([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters);
        /// <summary>
        /// This state query is for Command_PlaceHarnessWireBreak. It is the last slot in the
        /// vtable, so new commands must be appended after it to keep existing slots stable.
        /// </summary>
        void GetState_PlaceHarnessWireBreak([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParameters,
                                            [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
                                            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argImage);
    };


    //////////////////////////////////////////////////////////////////////////////////////////
    //
    // IHarnessPartialWire
    //
    // This interface collects all functions which allow access to a Harness Partial Wire
    //
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B626E0A1-C0D9-4740-AB51-09308201C12A")]
    public interface IHarnessPartialWire
    {
        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetUniqueId
        // Get the Unique Identifier 
        //
        // <returns> The Identifier </returns>
        //
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueId();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetComment
        // Get the Comment
        //
        // <returns> The Comment </returns>
        //
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComment();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetPartId
        // get the Part Identifier of the connected Component Pin
        // This identifier describes the Part of the Multi-Part Component where the connected Pin is
        // part of. Multi-Part Components represent themselves as a concatenation of already 
        // existing Components in the Library. This Part Identifier is an index of this sequence
        //
        // <returns> The Part Identifier if the Wire is connected, an empty String otherwise.
        //           In embedded Layout development you should always pass the Wire through the
        //           'ComparePart' function to validate if it's connected at all.
        //
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPartId();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // Checks wether the Partial Wire is connected to any Component Pin
        //
        // <returns> True if the Wire is connected, false otherwise. </returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPartId();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // ComparePart
        // Compares the Part Identifiers of two connected Partial Wires.
        // Only Partial Wires with equal Part Identifier are allowed to be merged.
        //
        // argOther: The other wire which wants to participate in a Wire Break
        //
        // <returns> True if both Wires belong to the same Part, false otherwise. </returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ComparePart([In, MarshalAs(UnmanagedType.Interface)] IHarnessPartialWire argOther);

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetParameterCount
        // Gets the amount of Harness Parameters available in the Partial Wire
        //
        // <returns> The amount of Parameters </returns>
        int GetParameterCount();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetParameterName
        // Gets the Name of the Harness Parameter
        //
        // argIndex: The wanted Parameter index
        //
        // <returns> The Parameter name </returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName([In] int argIndex);

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetParameterValue
        // Gets the  Parameter Value
        //
        // argIndex: The wanted Parameter Index
        //
        // <returns> The Parameter Value </returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue([In] int argIndex);

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetPrimaryColor
        // Gets the Primary Text Color
        //
        // <returns> Encoded Primary Text Color </returns>
        uint GetPrimaryColor();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetSecondryColor
        // Gets the Secondry Text Color
        //
        // <returns> Encoded Secondry Text Color </returns>
        uint GetSecondryColor();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetTertiaryColor
        // Gets the Tertiary Text Color
        //
        // <returns> Encoded Tertiary Text Color </returns>
        uint GetTertiaryColor();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // GetBorderColor
        // Gets the Border Color
        //
        // <returns> Encoded Border Color </returns>
        uint GetBorderColor();
    };
}
