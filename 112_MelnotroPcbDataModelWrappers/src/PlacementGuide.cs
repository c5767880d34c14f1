using System;

using Melnotro;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;

using Basic;

using GridsNGuides_intf;
namespace Melnotro.Pcb.DataModel.Wrappers
{

    /// <!-- xml.Partial start -->


    ///  <summary>PlacementGuide</summary>
    ///  <remarks>This class exposes interface <see cref="Melnotro.Pcb.DataModel.Wrappers.GridsNGuides_intf.IPlacementGuideImplementation"/>, inherits <see cref="Melnotro.Pcb.DataModel.Wrappers.Objecto_intf.ContainedObject"/></remarks>
    /// <!-- xml.Partial end -->

    public class PlacementGuide : ContainedObject
    {
        #region construction / destruction

        
        /// <summary>
        /// There is no data-model constructor here; the guide is always created fresh and then
        /// initialized.
        /// </summary>
        public PlacementGuide() : base(false, false)
        {
            InvokeCreateImplementation();
            
            Implementation.InitAfterCreation();        
        }

        /// <summary>
        /// An empty shell with no implementation, used by CreateDefault.
        /// </summary>
        protected PlacementGuide(bool dummy1, bool dummy2)  : base(false, false) {}

        /// <summary>Utility class to create default instance from managed wrapper class. Used in property getter as result if raw-handle to "wrap" is not valid (= null, empty) </summary>
        internal static new PlacementGuide CreateDefault() 
        { 
            // A placeholder; its Implementation is unset.
            return new PlacementGuide(false, false);
        }

        #endregion


        #region IPlacementGuide interface wrappers


        /// <!-- property IPlacementGuideImplementation.Color -->
        /// <summary>
        /// Interface wrapper for managed codes of this property
        /// </summary>
        public uint Color
        {
            get { return GetProperty_Color(); }
            // SetProperty_Color is virtual, so a subclass can change what assigning Color does.
            set { SetProperty_Color(value); }
        }


        /// <!-- property IPlacementGuideImplementation.Score -->
        /// <summary>
        /// Interface wrapper for managed codes of this property
        /// </summary>
        public double Score
        {
            get { return GetProperty_Score(); }
            set { SetProperty_Score(value); }
        }


        /// <!-- property IPlacementGuideImplementation.ScoreMult -->
        /// <summary>
        /// Interface wrapper for managed codes of this property
        /// </summary>
        public double ScoreMult
        {
            get { return GetProperty_ScoreMult(); }
            set { SetProperty_ScoreMult(value); }
        }


        /// <!-- property IPlacementGuideImplementation.IsMCADSource -->
        public bool IsMCADSource
        {
            // Read-only; the value comes from GetProperty_IsMCADSource, which subclasses can
            // override.
            get { return GetProperty_IsMCADSource(); }
        }


        #endregion


        #region IObject implementation
        
        /// <!-- wrapper -->
        internal GridsNGuides_intf.IPlacementGuideImplementation Implementation { get { return (GridsNGuides_intf.IPlacementGuideImplementation)implementation; } }
        #endregion


        #region IPlacementGuide method wrappers

 
        /// <!-- wrapper -->
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // IntPtr.Zero makes the native factory create a new guide object.
            implementation = NativeImplementationFactory.Instance.CreatePlacementGuideImplementation(System.IntPtr.Zero);
            // Links the implementation back to this wrapper before InitAfterCreation.
            implementation.SetManagedWrapper(this);
            return implementation;
        }




        /// <!-- IPlacementGuideImplementation.GetProperty_Color -->
        /// <summary>
        /// Get Color property
        /// </summary>
        protected uint GetProperty_Color()
        {
            return Implementation.GetProperty_Color();
        }



        /// <!-- IPlacementGuideImplementation.SetProperty_Color -->
        /// <summary>
        /// Set Color property
        /// </summary>
        protected virtual void SetProperty_Color(uint value)
        {
            Implementation.SetProperty_Color(value);
        }



        /// <!-- IPlacementGuideImplementation.GetProperty_Score -->
        /// <summary>
        /// Get Score property
        /// </summary>
        protected double GetProperty_Score()
        {
            return Implementation.GetProperty_Score();
        }



        /// <!-- IPlacementGuideImplementation.SetProperty_Score -->
        /// <summary>
        /// Set Score property
        /// </summary>
        protected void SetProperty_Score(double value)
        {
            Implementation.SetProperty_Score(value);
        }



        /// <!-- IPlacementGuideImplementation.GetProperty_ScoreMult -->
        /// <summary>
        /// Get ScoreMult property
        /// </summary>
        protected double GetProperty_ScoreMult()
        {
            return Implementation.GetProperty_ScoreMult();
        }



        /// <!-- IPlacementGuideImplementation.SetProperty_ScoreMult -->
        /// <summary>
        /// Set ScoreMult property
        /// </summary>
        protected void SetProperty_ScoreMult(double value)
        {
            Implementation.SetProperty_ScoreMult(value);
        }



        /// <!-- IPlacementGuideImplementation.GetProperty_IsMCADSource -->
        protected virtual bool GetProperty_IsMCADSource()
        {
            return Implementation.GetProperty_IsMCADSource();
        }
        #endregion


        #region IPlacementGuideImplementation method wrappers




        /// <!-- IPlacementGuideImplementation.DistanceToPoint -->
        /// <param name="Param.aX">type is gp:coord</param>
        /// <param name="Param.aY">type is gp:coord</param>
        /// <returns>returns type gp:double</returns>
        public virtual double DistanceToPoint(int aX, int aY)
        {
            return Implementation.DistanceToPoint(aX, aY);
        }



        /// <!-- IPlacementGuideImplementation.SnapPoint -->
        /// <param name="Param.aX">type is gp:coord</param>
        /// <param name="Param.aY">type is gp:coord</param>
        /// <returns>returns primintf:TCoordPoint value from <see cref="TCoordPointWrapper"/> type</returns>
        public virtual RT_PCB.TCoordPointWrapper SnapPoint(int aX, int aY)
        {
            return Implementation.SnapPoint(aX, aY);
        }



        /// <!-- IPlacementGuideImplementation.EquivalentOneOfBasePoint -->
        /// <param name="Param.aX">type is gp:coord</param>
        /// <param name="Param.aY">type is gp:coord</param>
        /// <returns>type gp:boolean</returns>
        public virtual bool EquivalentOneOfBasePoint(int aX, int aY)
        {
            return Implementation.EquivalentOneOfBasePoint(aX, aY);
        }



        /// <!-- IPlacementGuideImplementation.MoveByXY -->
        /// <param name="Param.dX">type is gp:coord</param>
        /// <param name="Param.dY">type is gp:coord</param>
        public virtual void MoveByXY(int dX, int dY)
        {
            Implementation.MoveByXY(dX, dY);
        }



        /// <!-- IPlacementGuideImplementation.Export_ToParameters -->
        /// <param name="Param.parameters">type is paramlist:IParameterList</param>
        /// <param name="Param.prefix">type is gp:WideString</param>
        public virtual void Export_ToParameters(RT_ParameterList.IParameterList parameters, string prefix = "")
        {
            // An empty prefix is the default and is passed through unchanged.
            Implementation.Export_ToParameters(parameters, prefix);
        }



        /// <!-- IPlacementGuideImplementation.Import_FromParameters -->
        /// <param name="Param.parameters">type is paramlist:IParameterList</param>
        /// <param name="Param.prefix">type is gp:WideString</param>
        /// <returns>boolean value</returns>
        public virtual bool Import_FromParameters(RT_ParameterList.IParameterList parameters, string prefix = "")
        {
            // Uses the same prefix convention as Export_ToParameters; the return value reports
            // whether the import succeeded.
            return Implementation.Import_FromParameters(parameters, prefix);
        }



        /// <!-- IPlacementGuideImplementation.SetGridManager -->
        /// <param name="Param.aGrdiManager">type is classintf:Wrapped_GridManager</param>
        public void SetGridManager(Melnotro.Pcb.DataModel.Wrappers.BaseWrapper aGrdiManager)
        {
            // Any BaseWrapper is accepted and unwrapped to its implementation; null is forwarded
            // as null.
            Implementation.SetGridManager((aGrdiManager == null)?null:aGrdiManager.Implementation);
        }



        /// <!-- IPlacementGuideImplementation.OwnerBoard -->
        /// <returns>returns gp:Primitive value</returns>
        public Melnotro.Pcb.DataModel.Wrappers.Primitive OwnerBoard()
        {
            // The owner board is returned as a general Primitive wrapper.
            return (Primitive)GetManagedWrapper<Primitive>(Implementation.OwnerBoard());
        }
        #endregion

    }
}
