using System.Linq;
using Boardobj_intf;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Abstract wrapper for a library helper board. Every public constructor chains to base(false,
    /// false) so the base class does not create its own implementation; this class then creates the
    /// one it needs.
    /// </summary>
    public abstract class PCBLibraryHelperBoard : Board
    {
		/// <summary>
        /// <para>This constructor automatically creates a wrapped IPCBLibraryHelperBoardImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the IPCBLibraryHelperBoardImplementation.InitAfterCreation_IBoardImplementation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public PCBLibraryHelperBoard(PCBInterfaces.IPCBDocumentInterface aServerWindow, bool forceSTree = false, bool aIsLibrary = false) : base(false, false)
        {
            // The native implementation must exist before any Init call, because Implementation
            // only casts the field that InvokeCreateImplementation fills.
            InvokeCreateImplementation();
			// This runs after construction so that virtual overrides are in effect. forceSTree and
			// aIsLibrary are passed through unchanged.
			Implementation.InitAfterCreation_IBoardImplementation(aServerWindow, forceSTree, aIsLibrary);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped IPCBLibraryHelperBoardImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the IPCBLibraryHelperBoardImplementation.InitAfterCreation3DRouted method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public PCBLibraryHelperBoard(PCBInterfaces.IPCBDocumentInterface aServerWindow, int dummy) : base(false, false)
        {
            // dummy only selects this overload and its 3D-routed init path. The value is passed on
            // as it is.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation3DRouted(aServerWindow, dummy);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped IPCBLibraryHelperBoardImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the IPCBLibraryHelperBoardImplementation.InitAfterCreation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public PCBLibraryHelperBoard() : base(false, false)
        {
            // Creation must come before InitAfterCreation, or Implementation would cast an unset
            // field.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped IPCBLibraryHelperBoardImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the IPCBLibraryHelperBoardImplementation.InitAfterCreation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public PCBLibraryHelperBoard(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            // The implementation is created empty first and then initialised from the given
            // data-model primitive.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}
		
		/// <summary>Protected constructor to call from wrapper's constructor. Variable dummy... are only there to create unique constructor if compiler tries to create one automatically.</summary>
		protected PCBLibraryHelperBoard(bool dummy1, bool dummy2) : base(false, false)
        {
		}
		
		/// <summary>
		/// This hides the base property with a narrower interface type. The cast throws if
		/// base.implementation holds an object that does not implement this interface. It returns
		/// null while no implementation has been created.
		/// </summary>
		internal new IPCBLibraryHelperBoardImplementation Implementation
		{
			get
			{				
				// cast base class' attribute to current interface
				return (IPCBLibraryHelperBoardImplementation)base.implementation;
			}
		}
	}
	
}
