using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{	  
	#region MinWidthStubViolation_Base 

	/// <summary>
	/// Abstract base for the stub-width violations. It holds the shared drawing and text
	/// properties, and every read or write goes straight to the native implementation, so nothing
	/// is cached on the managed side. Subclasses must override CreateImplementation, because the
	/// cast in Implementation needs an IMinWidthStubViolation_BaseImplementation.
	/// </summary>
	public abstract class MinWidthStubViolation_Base : CenteredCustomDrawnViolation
	{
        /// <summary>
        /// Name  : MinWidthStubViolation_BaseCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MinWidthStubViolation_Base( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            // The implementation must exist before the init call below, because Implementation
            // only casts the field that CreateImplementation fills. Null primitives are passed
            // through as null by the ?. operator, not rejected here.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MinWidthStubViolation_BaseCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinWidthStubViolation_Base( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            // Same order as above: create, then initialise. This overload sets only the rule and
            // the two primitives, leaving layer, helper and LSID to the implementation's defaults.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinWidthStubViolation_BaseCreateDefault
        /// Param : 
        /// </summary>
        public MinWidthStubViolation_Base():
            this(false, false)
        {
            // Creates the implementation, then runs its parameterless initialisation.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Wraps the given data-model primitive by creating an implementation and then initialising
        /// it from aDMPrimitive.
        /// </summary>
        public MinWidthStubViolation_Base(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// All public constructors chain here, and this constructor does no work of its own. That
		/// keeps the implementation from being created by a base constructor as well as by the
		/// calling constructor, so each object gets it exactly once.
		/// </summary>
		protected MinWidthStubViolation_Base(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_1StArrowLine
		/// Param : 
		/// </summary>
		private RT_PCB.TCoordLine GetProperty_1StArrowLine()
		{
			// Calls the implementation on every read, so the value reflects the current native
			// state.
			return this.Implementation.GetProperty_1StArrowLine();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_1StVLine
		/// Param : 
		/// </summary>
		private PointArray_intf.IPointArray GetProperty_1StVLine()
		{
			return this.Implementation.GetProperty_1StVLine();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_2NdArrowLine
		/// Param : 
		/// </summary>
		private RT_PCB.TCoordLine GetProperty_2NdArrowLine()
		{
			return this.Implementation.GetProperty_2NdArrowLine();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_2NdVLine
		/// Param : 
		/// </summary>
		private PointArray_intf.IPointArray GetProperty_2NdVLine()
		{
			return this.Implementation.GetProperty_2NdVLine();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_HelperPrim
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Primitive GetProperty_HelperPrim()
		{
			// Maps the native helper primitive back to the managed wrapper registered for it
			// through SetManagedWrapper.
			return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.GetProperty_HelperPrim());
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_HelperPrim
		/// Param : Primitive aValue
		/// </summary>
		private void SetProperty_HelperPrim(Primitive aValue)
		{
			// A null value is passed on as null, which hands the implementation a null helper.
			Implementation.SetProperty_HelperPrim(aValue?.Implementation);
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_LSID
		/// Param : 
		/// </summary>
		private System.String GetProperty_LSID()
		{
			return this.Implementation.GetProperty_LSID();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_MidPoint
		/// Param : 
		/// </summary>
		private RT_PCB.TCoordPointWrapper GetProperty_MidPoint()
		{
			return this.Implementation.GetProperty_MidPoint();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_MidPoint
		/// Param : Melnotro.Pcb.DataModel.Wrappers.RT_PCB.TCoordPointWrapper aValue
		/// </summary>
		private void SetProperty_MidPoint(RT_PCB.TCoordPointWrapper aValue)
		{
			// The value is handed to the implementation as it is, with no checks.
			Implementation.SetProperty_MidPoint(aValue);
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_TextAngle
		/// Param : 
		/// </summary>
		private double GetProperty_TextAngle()
		{
			return this.Implementation.GetProperty_TextAngle();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_TextHeight
		/// Param : 
		/// </summary>
		private System.Int32 GetProperty_TextHeight()
		{
			return this.Implementation.GetProperty_TextHeight();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_TextLocation
		/// Param : 
		/// </summary>
		private RT_PCB.TCoordPointWrapper GetProperty_TextLocation()
		{
			return this.Implementation.GetProperty_TextLocation();
		}

		/// <summary>
		/// Name  : MinWidthStubViolation_Base_ViolationText
		/// Param : 
		/// </summary>
		private System.String GetProperty_ViolationText()
		{
			return this.Implementation.GetProperty_ViolationText();
		}
        /// <summary>
        /// Name : MinWidthStubViolation_Base_HelperPrim
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Primitive HelperPrim
        {
			// Each get goes back to the implementation, so two reads can return different wrapper
			// references only if GetManagedWrapper does.
			get { return GetProperty_HelperPrim();}
        	set { SetProperty_HelperPrim(value);}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_TextAngle
        /// Param : 
        /// </summary>
        public double TextAngle
        {
			get { return GetProperty_TextAngle();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_1StArrowLine
        /// Param : 
        /// </summary>
        public RT_PCB.TCoordLine V1StArrowLine
        {
			get { return GetProperty_1StArrowLine();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_2NdArrowLine
        /// Param : 
        /// </summary>
        public RT_PCB.TCoordLine V2NdArrowLine
        {
			get { return GetProperty_2NdArrowLine();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_1StVLine
        /// Param : 
        /// </summary>
        public PointArray_intf.IPointArray V1StVLine
        {
			get { return GetProperty_1StVLine();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_2NdVLine
        /// Param : 
        /// </summary>
        public PointArray_intf.IPointArray V2NdVLine
        {
			get { return GetProperty_2NdVLine();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_TextLocation
        /// Param : 
        /// </summary>
        public RT_PCB.TCoordPointWrapper TextLocation
        {
			get { return GetProperty_TextLocation();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_ViolationText
        /// Param : 
        /// </summary>
        public string ViolationText
        {
			get { return GetProperty_ViolationText();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_TextHeight
        /// Param : 
        /// </summary>
        public int TextHeight
        {
			get { return GetProperty_TextHeight();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_LSID
        /// Param : 
        /// </summary>
        public System.String LSID
        {
			get { return GetProperty_LSID();}
        }

        /// <summary>
        /// Name : MinWidthStubViolation_Base_MidPoint
        /// Param : 
        /// </summary>
        public RT_PCB.TCoordPointWrapper MidPoint
        {
			get { return GetProperty_MidPoint();}
			// The setter passes the point straight to the implementation and stores nothing
			// locally.
			set { SetProperty_MidPoint(value);}
        }
	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        /// <summary>
        /// The 'new' keyword hides the base accessor with a narrower type. The cast throws
        /// InvalidCastException if the field holds an implementation of another type, and gives
        /// null if no implementation has been created yet.
        /// </summary>
        internal new MinimumWidthViolation_intf.IMinWidthStubViolation_BaseImplementation Implementation
        {
            // Reads the shared 'implementation' field that CreateImplementation assigns.
            get { return (MinimumWidthViolation_intf.IMinWidthStubViolation_BaseImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinWidthStubViolation_Base 

	#region MinWidthStubTrackViolation 

	/// <summary>
	/// Track variant of the stub-width violation. It adds no members; it differs from its siblings
	/// only in which native implementation the factory creates.
	/// </summary>
	public class MinWidthStubTrackViolation : MinWidthStubViolation_Base
	{
        /// <summary>
        /// Name  : MinWidthStubTrackViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MinWidthStubTrackViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            // This runs the most-derived CreateImplementation override, so a subclass such as
            // MaxWidthTrackViolation gets its own implementation type, not this one.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MinWidthStubTrackViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinWidthStubTrackViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinWidthStubTrackViolationCreateDefault
        /// Param : 
        /// </summary>
        public MinWidthStubTrackViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MinWidthStubTrackViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains to the base no-op constructor, so creation happens once and only in the public
		/// constructor that was called.
		/// </summary>
		protected MinWidthStubTrackViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		/// <summary>
		/// Returns a wrapper with no implementation and no initialisation; callers must attach an
		/// implementation before using any property.
		/// </summary>
		internal static MinWidthStubTrackViolation CreateDefault()
		{
			return new MinWidthStubTrackViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMinWidthStubTrackViolationImplementation(IntPtr.Zero);
			// Registers this wrapper on the implementation so GetManagedWrapper can map the native
			// object back to it. If this line is removed, those lookups cannot find this wrapper.
			implementation.SetManagedWrapper(this);

			// The value is returned as well as stored in the field, so the caller and the
			// Implementation accessor see the same object.
			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation Implementation
        {
            // The cast fails if the field holds an implementation of a different type, for example
            // one from a base class factory call.
            get { return (MinimumWidthViolation_intf.IMinWidthStubTrackViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinWidthStubTrackViolation 

	#region MinWidthStubArcViolation 

	/// <summary>
	/// Arc variant of the stub-width violation. Only the factory method called in
	/// CreateImplementation distinguishes it.
	/// </summary>
	public class MinWidthStubArcViolation : MinWidthStubViolation_Base
	{
        /// <summary>
        /// Name  : MinWidthStubArcViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MinWidthStubArcViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MinWidthStubArcViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinWidthStubArcViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinWidthStubArcViolationCreateDefault
        /// Param : 
        /// </summary>
        public MinWidthStubArcViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MinWidthStubArcViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		protected MinWidthStubArcViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		/// <summary>
		/// Leaves the implementation unset, the same as the other CreateDefault methods.
		/// </summary>
		internal static MinWidthStubArcViolation CreateDefault()
		{
			return new MinWidthStubArcViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMinWidthStubArcViolationImplementation(IntPtr.Zero);
			// Must follow the assignment, so the wrapper is registered on the object that was
			// actually stored.
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMinWidthStubArcViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinWidthStubArcViolation 

	#region MinWidthStubFillViolation 

	/// <summary>
	/// Fill variant of the stub-width violation. Only its native implementation type differs.
	/// </summary>
	public class MinWidthStubFillViolation : MinWidthStubViolation_Base
	{
        /// <summary>
        /// Name  : MinWidthStubFillViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MinWidthStubFillViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MinWidthStubFillViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinWidthStubFillViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinWidthStubFillViolationCreateDefault
        /// Param : 
        /// </summary>
        public MinWidthStubFillViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MinWidthStubFillViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		protected MinWidthStubFillViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static MinWidthStubFillViolation CreateDefault()
		{
			return new MinWidthStubFillViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// IntPtr.Zero is passed, the same as in every other factory call here.
			implementation = NativeImplementationFactory.Instance.CreateMinWidthStubFillViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics


		#region Internal Accessors

        internal new MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMinWidthStubFillViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinWidthStubFillViolation 

	#region MinWidthStubViaViolation 

	/// <summary>
	/// Via variant of the stub-width violation. Only its native implementation type differs.
	/// </summary>
	public class MinWidthStubViaViolation : MinWidthStubViolation_Base
	{
        /// <summary>
        /// Name  : MinWidthStubViaViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MinWidthStubViaViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MinWidthStubViaViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinWidthStubViaViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinWidthStubViaViolationCreateDefault
        /// Param : 
        /// </summary>
        public MinWidthStubViaViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MinWidthStubViaViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		protected MinWidthStubViaViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static MinWidthStubViaViolation CreateDefault()
		{
			return new MinWidthStubViaViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMinWidthStubViaViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMinWidthStubViaViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinWidthStubViaViolation 

	#region MinWidthStubPadViolation 

	/// <summary>
	/// Pad variant of the stub-width violation. Only its native implementation type differs.
	/// </summary>
	public class MinWidthStubPadViolation : MinWidthStubViolation_Base
	{
        /// <summary>
        /// Name  : MinWidthStubPadViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MinWidthStubPadViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MinWidthStubPadViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinWidthStubPadViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinWidthStubPadViolationCreateDefault
        /// Param : 
        /// </summary>
        public MinWidthStubPadViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MinWidthStubPadViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		protected MinWidthStubPadViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static MinWidthStubPadViolation CreateDefault()
		{
			return new MinWidthStubPadViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMinWidthStubPadViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMinWidthStubPadViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinWidthStubPadViolation 

	#region MaxWidthTrackViolation 

	/// <summary>
	/// Derives from the track stub wrapper, so it inherits all the base drawing properties, but it
	/// creates its own max-width native implementation.
	/// </summary>
	public class MaxWidthTrackViolation : MinWidthStubTrackViolation
	{
        /// <summary>
        /// Name  : MaxWidthTrackViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MaxWidthTrackViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            // Even though this constructor calls the stub-base init method, the object it runs on
            // comes from CreateMaxWidthTrackViolationImplementation in the override below.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MaxWidthTrackViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MaxWidthTrackViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MaxWidthTrackViolationCreateDefault
        /// Param : 
        /// </summary>
        public MaxWidthTrackViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MaxWidthTrackViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains through MinWidthStubTrackViolation's no-op constructor, so neither base class
		/// creates an implementation.
		/// </summary>
		protected MaxWidthTrackViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static MaxWidthTrackViolation CreateDefault()
		{
			return new MaxWidthTrackViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMaxWidthTrackViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        /// <summary>
        /// Hides the track accessor with the max-width interface, so the stored implementation must
        /// be of that type.
        /// </summary>
        internal new MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMaxWidthTrackViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MaxWidthTrackViolation 

	#region MaxWidthArcViolation 

	/// <summary>
	/// Max-width arc wrapper. It inherits from the arc stub wrapper but creates its own native
	/// implementation.
	/// </summary>
	public class MaxWidthArcViolation : MinWidthStubArcViolation
	{
        /// <summary>
        /// Name  : MaxWidthArcViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : Primitive aHelperPrim = null 
        /// Param : string aLSID = ""
        /// </summary>  
        public MaxWidthArcViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TV7_LayerWrapper aViolLayer, Primitive aHelperPrim = null, String aLSID = ""):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IMinWidthStubViolation_BaseImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolLayer, aHelperPrim?.Implementation, aLSID);        }

        /// <summary>
        /// Name  : MaxWidthArcViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MaxWidthArcViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MaxWidthArcViolationCreateDefault
        /// Param : 
        /// </summary>
        public MaxWidthArcViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MaxWidthArcViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains through MinWidthStubArcViolation's no-op constructor.
		/// </summary>
		protected MaxWidthArcViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static MaxWidthArcViolation CreateDefault()
		{
			return new MaxWidthArcViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMaxWidthArcViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        /// <summary>
        /// Requires the stored implementation to be an IMaxWidthArcViolationImplementation.
        /// </summary>
        internal new MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation Implementation
        {
            get { return (MinimumWidthViolation_intf.IMaxWidthArcViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MaxWidthArcViolation 


	#region MinSolderMaskSliverViolation 

	/// <summary>
	/// Managed wrapper corresponding to the MinSolderMaskSliverViolation implementation.
    /// </summary>	
	public class MinSolderMaskSliverViolation : ClearanceViolation
	{
        /// <summary>
        /// Name  : MinSolderMaskSliverViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TCoordPointWrapper aViolPt1 
        /// Param : RT_PCB.TCoordPointWrapper aViolPt2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : bool aIsHoleClearanceViolation = false
        /// </summary>  
        public MinSolderMaskSliverViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, System.Boolean aIsHoleClearanceViolation = false):
            this(false, false)
        {
            // The clearance init takes two violation points and a layer. aIsHoleClearanceViolation
            // defaults to false.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);        }

        /// <summary>
        /// Name  : MinSolderMaskSliverViolationCreateEx2
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : int aGap 
        /// Param : RT_PCB.TCoordPointWrapper aViolPt1 
        /// Param : RT_PCB.TCoordPointWrapper aViolPt2 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer 
        /// Param : bool aIsHoleClearanceViolation = false
        /// </summary>  
        public MinSolderMaskSliverViolation( Primitive aRule, Primitive prim1, Primitive prim2, System.Int32 aGap, RT_PCB.TCoordPointWrapper aViolPt1, RT_PCB.TCoordPointWrapper aViolPt2, RT_PCB.TV7_LayerWrapper aViolLayer, System.Boolean aIsHoleClearanceViolation = false):
            this(false, false)
        {
            // Same as the overload above, but it also passes an explicit gap value through
            // unchanged.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IClearanceViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aGap, aViolPt1, aViolPt2, aViolLayer, aIsHoleClearanceViolation);        }

        /// <summary>
        /// Name  : MinSolderMaskSliverViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public MinSolderMaskSliverViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : MinSolderMaskSliverViolationCreateDefault
        /// Param : 
        /// </summary>
        public MinSolderMaskSliverViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public MinSolderMaskSliverViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains to ClearanceViolation's two-bool constructor, so only this class creates the
		/// implementation.
		/// </summary>
		protected MinSolderMaskSliverViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static MinSolderMaskSliverViolation CreateDefault()
		{
			return new MinSolderMaskSliverViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateMinSolderMaskSliverViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        /// <summary>
        /// The interface type comes from MinSolderMaskSliverViolation_intf, not from the clearance
        /// interface namespace.
        /// </summary>
        internal new MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation Implementation
        {
            get { return (MinSolderMaskSliverViolation_intf.IMinSolderMaskSliverViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // MinSolderMaskSliverViolation 

	#region NetAntennaeViolation 

	/// <summary>
	/// Net antenna violation. Its display shapes are native objects that are mapped back to managed
	/// Arc and Track wrappers on each read.
	/// </summary>
	public class NetAntennaeViolation : CenteredCustomDrawnViolation
	{
        /// <summary>
        /// Name  : NetAntennaeViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : RT_PCB.TCoordPointWrapper aCentre 
        /// Param : int aRadius 
        /// Param : RT_PCB.TV7_LayerWrapper aViolLayer
        /// </summary>  
        public NetAntennaeViolation( Primitive aRule, Primitive prim1, Primitive prim2, RT_PCB.TCoordPointWrapper aCentre, System.Int32 aRadius, RT_PCB.TV7_LayerWrapper aViolLayer):
            this(false, false)
        {
            // The centre, radius and layer are passed unchanged to the antenna-specific init
            // method.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_INetAntennaeViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aCentre, aRadius, aViolLayer);        }

        /// <summary>
        /// Name  : NetAntennaeViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public NetAntennaeViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : NetAntennaeViolationCreateDefault
        /// Param : 
        /// </summary>
        public NetAntennaeViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public NetAntennaeViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		protected NetAntennaeViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static NetAntennaeViolation CreateDefault()
		{
			return new NetAntennaeViolation(false, false);
		}
		#endregion // Factory Code

		/// <summary>
		/// Name  : NetAntennaeViolation_DisplayArc1
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Arc GetProperty_DisplayArc1()
		{
			// GetManagedWrapper returns the wrapper registered for the native arc, so this
			// property depends on that arc having one.
			return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.GetProperty_DisplayArc1());
		}

		/// <summary>
		/// Name  : NetAntennaeViolation_DisplayArc2
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Arc GetProperty_DisplayArc2()
		{
			return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.GetProperty_DisplayArc2());
		}

		/// <summary>
		/// Name  : NetAntennaeViolation_DisplayArc3
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Arc GetProperty_DisplayArc3()
		{
			return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.GetProperty_DisplayArc3());
		}

		/// <summary>
		/// Name  : NetAntennaeViolation_DisplayArc4
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Arc GetProperty_DisplayArc4()
		{
			return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.GetProperty_DisplayArc4());
		}

		/// <summary>
		/// Name  : NetAntennaeViolation_DisplayCircle
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Arc GetProperty_DisplayCircle()
		{
			return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.GetProperty_DisplayCircle());
		}

		/// <summary>
		/// Name  : NetAntennaeViolation_DisplayTrack
		/// Param : 
		/// </summary>
		private Melnotro.Pcb.DataModel.Wrappers.Track GetProperty_DisplayTrack()
		{
			// Same lookup as the arcs above, but typed as Track.
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.GetProperty_DisplayTrack());
		}
       /// <summary>
        /// Name : NetAntennaeViolation_DisplayTrack
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Track DisplayTrack
        {
			get { return GetProperty_DisplayTrack();}
        }

        /// <summary>
        /// Name : NetAntennaeViolation_DisplayCircle
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Arc DisplayCircle
        {
			get { return GetProperty_DisplayCircle();}
        }

        /// <summary>
        /// Name : NetAntennaeViolation_DisplayArc1
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Arc DisplayArc1
        {
			get { return GetProperty_DisplayArc1();}
        }

        /// <summary>
        /// Name : NetAntennaeViolation_DisplayArc2
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Arc DisplayArc2
        {
			get { return GetProperty_DisplayArc2();}
        }

        /// <summary>
        /// Name : NetAntennaeViolation_DisplayArc3
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Arc DisplayArc3
        {
			get { return GetProperty_DisplayArc3();}
        }

        /// <summary>
        /// Name : NetAntennaeViolation_DisplayArc4
        /// Param : 
        /// </summary>
        public Melnotro.Pcb.DataModel.Wrappers.Arc DisplayArc4
        {
			get { return GetProperty_DisplayArc4();}
        }
	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        /// <summary>
        /// Note that the interface namespace is spelled NetAntennaViolation_intf, while the class
        /// is named NetAntennaeViolation.
        /// </summary>
        internal new NetAntennaViolation_intf.INetAntennaeViolationImplementation Implementation
        {
            get { return (NetAntennaViolation_intf.INetAntennaeViolationImplementation) implementation; }
        }

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateNetAntennaeViolationImplementation(IntPtr.Zero);
			// Registers this wrapper for reverse lookup before the implementation is returned.
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

        #endregion // Internal Accessors

    }

	#endregion // NetAntennaeViolation 

	#region ParallelSegmentViolation 

	/// <summary>
	/// Parallel-segment violation, built on the diff-pairs violation.
	/// </summary>
	public class ParallelSegmentViolation : DiffPairsViolation
	{
        /// <summary>
        /// Name  : ParallelSegmentViolationCreateEx
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : LayerToGPCPolygonWrapper aUncoupledPolys 
        /// Param : int aParallelSpan
        /// </summary>  
        public ParallelSegmentViolation( Primitive aRule, Primitive prim1, Primitive prim2, LayerToGPCPolygonWrapper aUncoupledPolys, System.Int32 aParallelSpan):
            this(false, false)
        {
            // A null aUncoupledPolys is passed as null through ?. The parallel span is passed
            // unchanged.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IParallelSegmentViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aUncoupledPolys?.Implementation, aParallelSpan);        }

        /// <summary>
        /// Name  : ParallelSegmentViolationCreateEx2
        /// Param : Primitive aRule 
        /// Param : Primitive prim1 
        /// Param : Primitive prim2 
        /// Param : LayerToGPCPolygonWrapper aUncoupledPolys
        /// </summary>  
        public ParallelSegmentViolation( Primitive aRule, Primitive prim1, Primitive prim2, LayerToGPCPolygonWrapper aUncoupledPolys):
            this(false, false)
        {
            // This overload omits the span, so it calls the diff-pairs init method instead of the
            // parallel-segment one.
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IDiffPairsViolationImplementation(aRule?.Implementation, prim1?.Implementation, prim2?.Implementation, aUncoupledPolys?.Implementation);        }

        /// <summary>
        /// Name  : ParallelSegmentViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public ParallelSegmentViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : ParallelSegmentViolationCreateDefault
        /// Param : 
        /// </summary>
        public ParallelSegmentViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public ParallelSegmentViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains to DiffPairsViolation's two-bool constructor.
		/// </summary>
		protected ParallelSegmentViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static ParallelSegmentViolation CreateDefault()
		{
			return new ParallelSegmentViolation(false, false);
		}
		#endregion // Factory Code

		/// <summary>
		/// Name  : ParallelSegmentViolation_ParallelSpan
		/// Param : 
		/// </summary>
		private System.Int32 GetProperty_ParallelSpan()
		{
			return this.Implementation.GetProperty_ParallelSpan();
		}

		/// <summary>
		/// Name  : ParallelSegmentViolation_ParallelSpan
		/// Param : int aValue
		/// </summary>
		private void SetProperty_ParallelSpan(System.Int32 aValue)
		{
			// The value goes straight to the implementation, with no range check here.
			Implementation.SetProperty_ParallelSpan(aValue);
		}
        /// <summary>
        /// Name : ParallelSegmentViolation_ParallelSpan
        /// Param : 
        /// </summary>
        public int ParallelSpan
        {
			get { return GetProperty_ParallelSpan();}
        	// Reads and writes both go through the implementation, so the setter has no local
        	// state to keep in sync.
        	set { SetProperty_ParallelSpan(value);}
        }


    
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation Implementation
        {
            // Requires the stored implementation to be an IParallelSegmentViolationImplementation.
            get { return (ParallelSegmentViolation_intf.IParallelSegmentViolationImplementation) implementation; }
        }

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateParallelSegmentViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

        #endregion // Internal Accessors

    }

	#endregion // ParallelSegmentViolation 

	#region EmptyParallelSegmentViolation 

	/// <summary>
	/// Has no extra members; it exists to create its own native implementation type.
	/// </summary>
	public class EmptyParallelSegmentViolation : BaseCustomDrawnViolation
	{
        /// <summary>
        /// Name  : EmptyParallelSegmentViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public EmptyParallelSegmentViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : EmptyParallelSegmentViolationCreateDefault
        /// Param : 
        /// </summary>
        public EmptyParallelSegmentViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public EmptyParallelSegmentViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains to BaseCustomDrawnViolation's two-bool constructor.
		/// </summary>
		protected EmptyParallelSegmentViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static EmptyParallelSegmentViolation CreateDefault()
		{
			return new EmptyParallelSegmentViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreateEmptyParallelSegmentViolationImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation Implementation
        {
            get { return (ParallelSegmentViolation_intf.IEmptyParallelSegmentViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // EmptyParallelSegmentViolation 

	#region PermittedLayersViolation 

	/// <summary>
	/// Derives directly from Violation, and has only the rule-and-primitives, default and
	/// data-model constructors.
	/// </summary>
	public class PermittedLayersViolation : Violation
	{
        /// <summary>
        /// Name  : PermittedLayersViolationCreateOneParameterBool
        /// Param : Primitive aRule 
        /// Param : Primitive p1 
        /// Param : Primitive p2
        /// </summary>  
        public PermittedLayersViolation( Primitive aRule, Primitive p1, Primitive p2):
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation_IViolationImplementation(aRule?.Implementation, p1?.Implementation, p2?.Implementation);        }

        /// <summary>
        /// Name  : PermittedLayersViolationCreateDefault
        /// Param : 
        /// </summary>
        public PermittedLayersViolation():
            this(false, false)
        {
            InvokeCreateImplementation();
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation();
        }

        public PermittedLayersViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive):
            this(false, false)
		{
            InvokeCreateImplementation();
			
            // Call appropriate constructor in DMImplementation
			
			Implementation.InitAfterCreation(aDMPrimitive);		
		}

		/// <summary>
		/// Chains to Violation's two-bool constructor, so only the public constructor creates the
		/// implementation.
		/// </summary>
		protected PermittedLayersViolation(bool dummy1, bool dummy2):
            base(false, false)
		{
		}

		#region Factory Code 
		internal static PermittedLayersViolation CreateDefault()
		{
			return new PermittedLayersViolation(false, false);
		}
		#endregion // Factory Code

        #region Type Specifics 

        // Override if not default
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Default implementation code is created but user should anticipate need to override if
			// anticipating a complex buildfor the corresponding implementation constructor
			implementation = NativeImplementationFactory.Instance.CreatePermittedLayersViolationImplementation(IntPtr.Zero);
			// Registers this wrapper so the native object can be mapped back to it.
			implementation.SetManagedWrapper(this);

			return implementation;
		}
        #endregion // Type Specifics

	
		#region Fields 	 
	
		#endregion //Fields 

		#region Constants 
	
		#endregion // Constants


		#region Internal Accessors

        internal new PermittedLayersViolation_intf.IPermittedLayersViolationImplementation Implementation
        {
            get { return (PermittedLayersViolation_intf.IPermittedLayersViolationImplementation) implementation; }
        }

        #endregion // Internal Accessors

    }

	#endregion // PermittedLayersViolation 
}
