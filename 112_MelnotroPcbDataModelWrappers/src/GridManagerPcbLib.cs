using System;
using System.Linq;
using RT_Route = PCBDataModel.Interfaces;
using PCBTypes = PCBDataModel.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Melnotro.Pcb.DataModel.Wrappers.GridManagerPcbLib
    /// Mutant grid manager for PCB library. [C# Wrapper for C++ class GridManagerPcbLib]
    /// </summary>
    public   class GridManagerPcbLib : GridManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GridManagerPcbLib(Primitive aBoardPrim = null)
            : base(false, false)
        {
            // Uses the dummy base constructor so that the base class does not create a plain
            // GridManager implementation before this library one.
            InvokeCreateImplementation();
            // Initialises through the library-specific init call, not the base InitAfterCreation;
            // aBoardPrim may be null by default.
            Implementation.InitAfterCreation_IGridManagerPcbLibImplementation(aBoardPrim?.Implementation);
        }
        /// <summary>
        /// Dummy protected constructor.
        /// </summary>
        protected GridManagerPcbLib(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// CreateDefault method.
        /// </summary>
        internal  static GridManagerPcbLib CreateDefault()
        {
            // Produces a wrapper with no native object, as in the base class CreateDefault.
            return new GridManagerPcbLib(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Overrides the factory call so InvokeCreateImplementation makes the library grid
            // manager variant.
            implementation = NativeImplementationFactory.Instance.CreateGridManagerPcbLibImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// Determines whether this grid/guide is a lib component grid/guide or a library one (false).
        /// </summary>
        /// <param name="aGrid">The grid or guide to check.</param>
        /// <returns>True if aGrid is a component grid &amp;/or a component guide.</returns>
        public  bool IsLibComponentGridnGuide(PlacementGuide aGrid        )
        {
            // Returns false for a library grid or guide, true for a component one.
            return Implementation.IsLibComponentGridnGuide(aGrid?.Implementation);
        }

        /// <summary>
        /// Set a grid &amp;/or guide to be a lib component grid &amp;/or guide or a library one.
        /// </summary>
        /// <param name="aGrid">The grid or guide to set.</param>
        /// <param name="setAsComponetGridnGuide">If true aGrid will become a lib component grid &amp;/or guide, else library.</param>
        public  void SetIsLibComponentGridnGuide(PlacementGuide aGrid        , bool setAsComponetGridnGuide)
        {
            // The flag switches the grid or guide between the component set and the library set.
            Implementation.SetIsLibComponentGridnGuide(aGrid?.Implementation, setAsComponetGridnGuide);
        }

        /// <summary>
        /// This is used to loading lib components grids and guides from file.
        /// </summary>
        /// <param name="parameters">given possessed tparameters.</param>
        public  void Import_FromParametersComponetGridsnGuides(RT_ParameterList.IParameterList parameters)
        {
            // Loads only the component grids and guides; library ones are loaded by
            // Import_FromParametersLibraryGridsnGuides.
            Implementation.Import_FromParametersComponetGridsnGuides(parameters);
        }

        /// <summary>
        /// This is used to loading library grids and guides from file.
        /// </summary>
        /// <param name="parameters">given possessed tparameters.</param>
        public  void Import_FromParametersLibraryGridsnGuides(RT_ParameterList.IParameterList parameters)
        {
            Implementation.Import_FromParametersLibraryGridsnGuides(parameters);
        }

        /// <summary>
        /// This is used to saving lib components grids and guides to file.
        /// </summary>
        /// <param name="parameters">To be saved parameters to.</param>
        public  void Export_ToParametersComponetGridsnGuides(RT_ParameterList.IParameterList parameters)
        {
            // Saves only the component set; the library set has its own export.
            Implementation.Export_ToParametersComponetGridsnGuides(parameters);
        }

        /// <summary>
        /// This is used to saving library grids and guides to file.
        /// </summary>
        /// <param name="parameters">given possessed tparameters.</param>
        public  void Export_ToParametersLibraryGridsnGuides(RT_ParameterList.IParameterList parameters)
        {
            Implementation.Export_ToParametersLibraryGridsnGuides(parameters);
        }

    /// <summary>
        /// Internal access to the implementation object.
        /// </summary>
        internal new GridManager_intf.IGridManagerPcbLibImplementation Implementation
        {
            get
            {
                // Hides the base Implementation with the library interface; the cast fails if the
                // implementation was made by the base factory call.
                return (GridManager_intf.IGridManagerPcbLibImplementation)implementation;
            }
        }
    }
}
