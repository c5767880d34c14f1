using System;
using System.Linq;
using RT_Route = PCBDataModel.Interfaces;
using PCBTypes = PCBDataModel.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Melnotro.Pcb.DataModel.Wrappers.PlacementGuides_Iterator
    /// An iterator/enumerator for placement guides, can include grids if desired. [C# Wrapper for C++ class PlacementGuides_Iterator]
    /// </summary>
    public   class PlacementGuides_Iterator : BaseWrapper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PlacementGuides_Iterator(GridManager aGridManager = null)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // aGridManager defaults to null, which passes a null implementation to the native
            // init.
            Implementation.InitAfterCreation(aGridManager?.Implementation);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public PlacementGuides_Iterator(GridManager aGridManager, bool aIncludeDefaultGrids)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // Same as the one-argument constructor but also states whether default grids are
            // included.
            Implementation.InitAfterCreation(aGridManager?.Implementation, aIncludeDefaultGrids);
        }
        /// <summary>
        /// Dummy protected constructor.
        /// </summary>
        protected PlacementGuides_Iterator(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// CreateDefault method.
        /// </summary>
        internal  static PlacementGuides_Iterator CreateDefault()
        {
            return new PlacementGuides_Iterator(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A fresh native iterator is made per wrapper, so two wrappers keep separate
            // positions.
            implementation = NativeImplementationFactory.Instance.CreatePlacementGuides_IteratorImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// This function gets the first guide (possibly grid) respecting FIncludeGrids and FIncludeGuides.
        /// </summary>
        /// <returns>first guide</returns>
        public  PlacementGuide First()
        {
            
            // Restarts iteration and applies the current include flags, so change the flags before
            // calling First.
            return  GetManagedWrapper<PlacementGuide>(Implementation.First()); 
        }

        /// <summary>
        /// This function traverses an iterator placing each guide in order back into
        /// =The set of Guides.
        /// </summary>
        /// <returns>next guide possibly nil</returns>
        public  PlacementGuide Next()
        {
            
            // Returns null after the last guide; loop until null.
            return  GetManagedWrapper<PlacementGuide>(Implementation.Next()); 
        }

        public  bool GeProperty_IncludeGrids()
        {
            // Name spelling GeProperty matches the native interface; the IncludeGrids property
            // wraps it.
            return Implementation.GeProperty_IncludeGrids();
        }
        public  bool GeProperty_IncludeStaticGuides()
        {
            return Implementation.GeProperty_IncludeStaticGuides();
        }
        public  bool GeProperty_IncludeDynamicGuides()
        {
            return Implementation.GeProperty_IncludeDynamicGuides();
        }
        public  void SeProperty_IncludeGrids(bool value        )
        {
            // Takes effect on the next First call, which applies the include flags.
            Implementation.SeProperty_IncludeGrids(value);
        }
        public  void SeProperty_IncludeStaticGuides(bool value        )
        {
            Implementation.SeProperty_IncludeStaticGuides(value);
        }
        public  void SeProperty_IncludeDynamicGuides(bool value        )
        {
            Implementation.SeProperty_IncludeDynamicGuides(value);
        }

        public  bool IncludeGrids
        {
            get { return GeProperty_IncludeGrids(); }
            // Changing this during iteration is not guarded here; set it before First.
            set { SeProperty_IncludeGrids(value); }
        }

        public  bool IncludeStaticGuides
        {
            get { return GeProperty_IncludeStaticGuides(); }
            set { SeProperty_IncludeStaticGuides(value); }
        }

        public  bool IncludeDynamicGuides
        {
            get { return GeProperty_IncludeDynamicGuides(); }
            set { SeProperty_IncludeDynamicGuides(value); }
        }

        /// <summary>
        /// Internal access to the implementation object.
        /// </summary>
        internal new GridManager_intf.IPlacementGuides_IteratorImplementation Implementation
        {
            get
            {
                // Casts to the iterator interface; throws if the implementation is of another
                // type.
                return (GridManager_intf.IPlacementGuides_IteratorImplementation)implementation;
            }
        }
    }
}
