/*
 * Presents a native master layer stack to managed code as a pass-through wrapper whose members
 * forward to the native object held in the inherited implementation field, cast as
 * IMasterLayerStackImplementation. It covers layer creation, insertion and removal; sub-stacks and
 * the layers they enable; impedance profiles; mechanical layer kinds and pairs; roughness
 * settings; and export and import through parameter lists. Managed arguments are unwrapped to
 * their native implementations, with null passed on as null. Native results are mapped back
 * through BaseWrapper.GetManagedWrapper or wrapped in a new LayerObjectIteratorWrapper. The public
 * constructors create the implementation before the init call; CreateDefault skips both.
 */
using System;
using System.Runtime.InteropServices;

using BaseImplementation_intf;
using LayerObj_intf;
using RT_ParameterList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
   /// <summary>
   /// Implements its nested _SubStacks and _ImpedanceProfiles interfaces explicitly, so SubStacks
   /// and ImpedanceProfiles can hand back this same object as index-only views.
   /// </summary>
   public class MasterLayerStack : LayerStackBase,
      Melnotro.Pcb.DataModel.Wrappers.MasterLayerStack._SubStacks,
      Melnotro.Pcb.DataModel.Wrappers.MasterLayerStack._ImpedanceProfiles
   {
      #region Constructors & destructors
      public MasterLayerStack()
         : base(false, false) // disable consumer constructor
      {
         // The create step comes first because Implementation reads the field that the
         // CreateImplementation override assigns, and the init call needs that field set.
         InvokeCreateImplementation();
         this.Implementation.InitAfterCreation_IMasterLayerStackImplementation();
      }

      /// <summary>
      /// Ties the new stack to a board: the board's native implementation goes to the init call,
      /// and a null board passes null.
      /// </summary>
      public MasterLayerStack(Primitive aBoard)
         : base(false, false) // disable consumer constructor
      {
         InvokeCreateImplementation();
         this.Implementation.InitAfterCreation_IMasterLayerStackImplementation
            ((aBoard as Primitive)?.Implementation);
      }

      /// <summary>
      /// Runs neither create nor init and does not read the flags; CreateDefault uses it.
      /// </summary>
      protected MasterLayerStack(bool dummy1, bool dummy2)
         : base(false, false) // disable consumer constructor
      {
      }

      internal static MasterLayerStack CreateDefault()
      {
         return new MasterLayerStack(false, false);
      }

      #endregion

      #region Public (non-virtual) methods

      /// <summary>
      /// ImpedanceProfileCount and the ImpedanceProfiles indexer route through this method and
      /// GetImpedanceProfile(int), so all profile reads come from the native list.
      /// </summary>
      public int GetImpedanceProfileCount()
      {
         return this.Implementation.GetImpedanceProfileCount();
      }

      /// <summary>
      /// The index goes to the native side unchecked; the wrapper applies no range test against
      /// GetImpedanceProfileCount.
      /// </summary>
      public ImpedanceProfile GetImpedanceProfile(int index)
      {
         return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(
            this.Implementation.GetImpedanceProfile(index));
      }

      /// <summary>
      /// Looks a profile up by id string; the id is forwarded as given, null included.
      /// </summary>
      public ImpedanceProfile GetImpedanceProfile(string iD)
      {
         return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(
            this.Implementation.GetImpedanceProfile(iD));
      }

      /// <summary>
      /// Both create overloads return the native result mapped to its managed wrapper; the second
      /// one also forwards a caller-supplied id.
      /// </summary>
      public ImpedanceProfile CreateImpedanceProfile()
      {
         return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(
            this.Implementation.CreateImpedanceProfile());
      }

      public ImpedanceProfile CreateImpedanceProfile(string iD)
      {
         return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(
            this.Implementation.CreateImpedanceProfile(iD));
      }

      /// <summary>
      /// A null profile passes null, and the bool result comes from the native side unchanged.
      /// </summary>
      public bool RemoveImpedanceProfile(ImpedanceProfile impedanceProfile)
      {
         return this.Implementation.RemoveImpedanceProfile
            ((impedanceProfile as ImpedanceProfile)?.Implementation);
      }

      public bool HasMicroVias()
      {
         return this.Implementation.HasMicroVias();
      }

      public bool HasPrintedElectronicLayers()
      {
         return this.Implementation.HasPrintedElectronicLayers();
      }

      /// <summary>
      /// The three Clear methods act only on the native stack; the wrapper holds no layer list of
      /// its own to clear.
      /// </summary>
      public void ClearAllLayers()
      {
         this.Implementation.ClearAllLayers();
      }

      public void ClearAllPhysicalLayers()
      {
         this.Implementation.ClearAllPhysicalLayers();
      }

      public void ClearSubstacks()
      {
         this.Implementation.ClearSubstacks();
      }

      /// <summary>
      /// Each parameter-list method here and below hands its list straight to the native method of
      /// the same name; the wrapper neither reads nor copies it.
      /// </summary>
      public void Export_ToParameters(RT_ParameterList.IParameterList parameters)
      {
         this.Implementation.Export_ToParameters(parameters);
      }

      public void Import_FromParameters(RT_ParameterList.IParameterList parameters)
      {
         this.Implementation.Import_FromParameters(parameters);
      }

      public void Export_ToLayerStackManagerParameters(RT_ParameterList.IParameterList parameters)
      {
         this.Implementation.Export_ToLayerStackManagerParameters(parameters);
      }

      public void Import_FromLayerStackManagerParameters(RT_ParameterList.IParameterList parameters)
      {
         this.Implementation.Import_FromLayerStackManagerParameters(parameters);
      }

      /// <summary>
      /// Both lists are forwarded in the order given, parameters first and actions second.
      /// </summary>
      public void Merge_FromLayerStackManagerParameters(RT_ParameterList.IParameterList parameters, IParameterList actions)
      {
         this.Implementation.Merge_FromLayerStackManagerParameters(parameters, actions);
      }

      /// <summary>
      /// CreateLayer returns the native result mapped to a managed LayerObject; the second overload
      /// also forwards a caller-chosen layerID.
      /// </summary>
      public LayerObject CreateLayer(RT_PCB.TV7_LayerWrapper layer)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>(
            this.Implementation.CreateLayer(layer));
      }

      public LayerObject CreateLayer(RT_PCB.TV7_LayerWrapper layer, String layerID)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>(
            this.Implementation.CreateLayer(layer, layerID));
      }

      /// <summary>
      /// RemoveLayer and DeleteLayer both forward the layer's native implementation and return the
      /// native bool; a null layer passes null, and the wrapper does not tell the two apart.
      /// </summary>
      public bool RemoveLayer(LayerObject layer)
      {
         return this.Implementation.RemoveLayer((layer as LayerObject)?.Implementation);
      }

      /// <summary>
      /// referenceLayer and layer are unwrapped separately, so either may reach the native side as
      /// null; the result is mapped back to a LayerObject.
      /// </summary>
      public LayerObject InsertAbove(LayerObject referenceLayer, LayerObject layer)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>(
            this.Implementation.InsertAbove((referenceLayer as LayerObject)?.Implementation, (layer as LayerObject)?.Implementation));
      }

      public LayerObject InsertBelow(LayerObject referenceLayer, LayerObject layer)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>(
            this.Implementation.InsertBelow((referenceLayer as LayerObject)?.Implementation, (layer as LayerObject)?.Implementation));
      }

      public bool DeleteLayer(LayerObject layer)
      {
         return this.Implementation.DeleteLayer((layer as LayerObject)?.Implementation);
      }

      /// <summary>
      /// InsertOnTop and InsertOnBottom take no reference layer, only the layer to place.
      /// </summary>
      public LayerObject InsertOnTop(LayerObject layer)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>
            (this.Implementation.InsertOnTop((layer as LayerObject)?.Implementation));
      }

      public LayerObject InsertOnBottom(LayerObject layer)
      {
         return BaseWrapper.GetManagedWrapper<LayerObject>
            (this.Implementation.InsertOnBottom((layer as LayerObject)?.Implementation));
      }

      /// <summary>
      /// Each call wraps the native result in a new LayerObjectIteratorWrapper.
      /// </summary>
      public ILayerObjectIterator GetAllAvailableLayers()
      {
         return new LayerObjectIteratorWrapper(
            this.Implementation.GetAllAvailableLayers());
      }

      /// <summary>
      /// The managed filter is converted by LayerObjectFilterWrapper.Create and then cast directly
      /// to the native filter interface, which throws InvalidCastException if Create returns some
      /// other type.
      /// </summary>
      public ILayerObjectIterator GetAllAvailableLayers(LayerObjectFilter filter)
      {
         return new LayerObjectIteratorWrapper(
            this.Implementation.GetAllAvailableLayers(
               (LayerObj_intf.ILayerObjectFilter)LayerObjectFilterWrapper.Create(filter)));
      }

      /// <summary>
      /// The parameterless overload forwards no base stack or layer set; the two-argument overload
      /// unwraps baseStack, with null passing as null, and forwards enabledLayerSet as given.
      /// </summary>
      public LayerStack CreateSubStack()
      {
         return BaseWrapper.GetManagedWrapper<LayerStack>
            (this.Implementation.CreateSubStack());
      }

      public LayerStack CreateSubStack(LayerStack baseStack, RT_PCB.IPCB_LayerSet enabledLayerSet)
      {
         return BaseWrapper.GetManagedWrapper<LayerStack>
            (this.Implementation.CreateSubStack(
               (baseStack as LayerStack)?.Implementation,
               enabledLayerSet));
      }

      /// <summary>
      /// A null stack passes null; the bool comes from the native call.
      /// </summary>
      public bool RemoveSubStack(LayerStack stack)
      {
         return this.Implementation.RemoveSubStack((stack as LayerStack)?.Implementation);
      }

      /// <summary>
      /// Sub-stacks can be fetched by id here, by layer set and Guid below, or by index through the
      /// private GetSubStack(int) behind the SubStacks indexer.
      /// </summary>
      public LayerStack GetSubStack(String iD)
      {
         return BaseWrapper.GetManagedWrapper<LayerStack>
            (this.Implementation.GetSubStack(iD));
      }

      public LayerStack GetSubStack(RT_PCB.IPCB_LayerSet layerSet, Guid t)
      {
         return BaseWrapper.GetManagedWrapper<LayerStack>
            (this.Implementation.GetSubStack(layerSet, t));
      }

      /// <summary>
      /// i and j go to the native side with no range check against SubStackCount in the wrapper.
      /// </summary>
      public void SwapSubstacks(int i, int j)
      {
         this.Implementation.SwapSubstacks(i, j);
      }

      /// <summary>
      /// The index returned is whatever the native search reports; a null stack passes as null.
      /// </summary>
      public int FindSubStackIndex(LayerStack aStack)
      {
         return this.Implementation.FindSubStackIndex((aStack as LayerStack)?.Implementation);
      }

      /// <summary>
      /// DisableLayer and EnableLayer unwrap stack and layer independently, each null passing as
      /// null.
      /// </summary>
      public void DisableLayer(LayerStack stack, LayerObject layer)
      {
         this.Implementation.DisableLayer
            (
            (stack as LayerStack)?.Implementation,
            (layer as LayerObject)?.Implementation
            );
      }

      public void EnableLayer(LayerStack stack, LayerObject layer)
      {
         this.Implementation.EnableLayer
            (
            (stack as LayerStack)?.Implementation,
            (layer as LayerObject)?.Implementation
            );
      }

      /// <summary>
      /// A LayerObjectIteratorWrapper passes the native iterator it wraps; another range is cast
      /// with as to the native iterator type, and one that fails the cast is passed as null.
      /// </summary>
      public void EnableLayers(LayerStack stack, ILayerObjectIterator range)
      {
         this.Implementation.EnableLayers
            (
            (stack as LayerStack)?.Implementation,
            (range as LayerObjectIteratorWrapper)?.FIterator ?? range as LayerObj_intf.ILayerObjectImplementationIterator
            );
      }

      /// <summary>
      /// Same as with EnableLayers: a wrapper is unwrapped, another range that is not a native
      /// iterator arrives as null.
      /// </summary>
      public void DisableLayers(LayerStack stack, ILayerObjectIterator range)
      {
         this.Implementation.DisableLayers(
            (stack as LayerStack)?.Implementation,
            (range as LayerObjectIteratorWrapper)?.FIterator ?? range as LayerObj_intf.ILayerObjectImplementationIterator);
      }

      /// <summary>
      /// With no argument, eMechanicalLayer_NotAssigned is passed as the kind.
      /// </summary>
      public MechanicalLayer AddMechanicalLayer(TMechanicalLayerKind aLayerKind = TMechanicalLayerKind.eMechanicalLayer_NotAssigned)
      {
         return BaseWrapper.GetManagedWrapper<MechanicalLayer>(
            this.Implementation.AddMechanicalLayer(aLayerKind));
      }

      /// <summary>
      /// The index is forwarded unchecked.
      /// </summary>
      public MechanicalLayer GetMechanicalLayer(int aIndexInMechanicalFamily)
      {
         return BaseWrapper.GetManagedWrapper<MechanicalLayer>(
            this.Implementation.GetMechanicalLayer(aIndexInMechanicalFamily));
      }

      public void RemoveMechanicalLayer(MechanicalLayer aMechanical)
      {
         this.Implementation.RemoveMechanicalLayer((aMechanical as MechanicalLayer)?.Implementation);
      }

      /// <summary>
      /// FindLayerByKind searches without a stack id and FindMechLayer with one; both return the
      /// native result mapped to a MechanicalLayer.
      /// </summary>
      public MechanicalLayer FindLayerByKind(RT_PCB.TMechanicalLayerKind aLayerKind)
      {
         return BaseWrapper.GetManagedWrapper<MechanicalLayer>(
            this.Implementation.FindLayerByKind(aLayerKind));
      }

      public MechanicalLayer FindMechLayer(string stackID, RT_PCB.TMechanicalLayerKind aLayerKind)
      {
         return BaseWrapper.GetManagedWrapper<MechanicalLayer>(
            this.Implementation.FindMechLayer(stackID, aLayerKind));
      }

      /// <summary>
      /// Omitted aDesiredIndex and aOppositLayer default to 0 and are forwarded as such.
      /// </summary>
      public MechanicalLayer GetOrNewLayerByKind(RT_PCB.TMechanicalLayerKind aLayerKind, int aDesiredIndex = 0, int aOppositLayer = 0)
      {
         return BaseWrapper.GetManagedWrapper<MechanicalLayer>(
            this.Implementation.GetOrNewLayerByKind(aLayerKind, aDesiredIndex, aOppositLayer));
      }

      public void ChangeMechanicalLayerKind(MechanicalLayer aLayerObject, RT_PCB.TMechanicalLayerKind aLayerKind)
      {
         this.Implementation.ChangeMechanicalLayerKind(
            (aLayerObject as MechanicalLayer)?.Implementation,
            aLayerKind);
      }

      /// <summary>
      /// The layer id comes back through the out parameter written by the native call, alongside
      /// the bool result.
      /// </summary>
      public bool GetMechanicalLayerByKind(RT_PCB.TMechanicalLayerKind aKind, out RT_PCB.TV7_LayerWrapper aLayer)
      {
         return this.Implementation.GetMechanicalLayerByKind(aKind, out aLayer);
      }

      /// <summary>
      /// useNewLayer defaults to false in both overloads; the second overload adds a stackID.
      /// </summary>
      public bool CreateLayerPairByKind(RT_PCB.TMechanicalLayerPairKind aKind, bool useNewLayer = false)
      {
         return this.Implementation.CreateLayerPairByKind(aKind, useNewLayer);
      }

      public bool CreateLayerPairByKind(string stackID, TMechanicalLayerPairKind aKind, bool useNewLayer = false)
      {
         return this.Implementation.CreateLayerPairByKind(stackID, aKind, useNewLayer);
      }

      /// <summary>
      /// The kind map is forwarded as given; LayerKindMap below reads and writes the native map
      /// directly.
      /// </summary>
      public void BuildComponentLayerPair(RT_PCB.IMechanicalLayerKindMap aValue)
      {
         this.Implementation.BuildComponentLayerPair(aValue);
      }

      /// <summary>
      /// UpdatePEDielectricLayers and BuildPEDrillPairs take no arguments and act wholly on the
      /// native stack.
      /// </summary>
      public void UpdatePEDielectricLayers()
      {
         this.Implementation.UpdatePEDielectricLayers();
      }

      public void BuildPEDrillPairs()
      {
         this.Implementation.BuildPEDrillPairs();
      }


      public void Import_ExtraMechLayersData_FromParams(RT_ParameterList.IParameterList @params)
      {
         this.Implementation.Import_ExtraMechLayersData_FromParams(@params);
      }


      public void Export_ExtraMechLayersData_ToParams(RT_ParameterList.IParameterList @params)
      {
         this.Implementation.Export_ExtraMechLayersData_ToParams(@params);
      }

      /// <summary>
      /// Returns the native choice mapped to a LayerStack wrapper.
      /// </summary>
      public LayerStack GetFirstValidStackInSingleLayerMode()
      {
         return BaseWrapper.GetManagedWrapper<LayerStack>(
            this.Implementation.GetFirstValidStackInSingleLayerMode());
      }

      #endregion

      #region Public (non-virtual) properties

      /// <summary>
      /// The roughness, single-layer and custom-data properties read and write the native stack on
      /// each access; their setters do no validation in the wrapper.
      /// </summary>
      public RT_PCB.TRoughnessModelType RoughnessModelType
      {
         get
         {
            return GetProperty_RoughnessModelType();
         }
         set
         {
            SetProperty_RoughnessModelType(value);
         }
      }

      public double SurfaceRoughness
      {
         get
         {
            return GetProperty_SurfaceRoughness();
         }
         set
         {
            SetProperty_SurfaceRoughness(value);
         }
      }

      public double RoughnessFactor
      {
         get
         {
            return GetProperty_RoughnessFactor();
         }
         set
         {
            SetProperty_RoughnessFactor(value);
         }
      }

      public bool SingleLayerPreffered
      {
         get
         {
            return GetProperty_SingleLayerPreffered();
         }
         set
         {
            SetProperty_SingleLayerPreffered(value);
         }
      }

      public PCBDataModel.Interfaces.LayerObj.IPCBDM_MasterLayerStack DMMasterLayerStack
      {
         get
         {
            return GetDMMasterLayerStack();
         }
      }

      public Primitive OwnerBoard
      {
         get
         {
            return GetOwnerBoard();
         }
      }

      /// <summary>
      /// SubStackCount and the SubStacks indexer read native state on each access, so they are not
      /// stale after a Create, Remove or Swap call.
      /// </summary>
      public int SubStackCount
      {
         get
         {
            return GetSubStackCount();
         }
      }

      /// <summary>
      /// Returns this object typed as _SubStacks, exposing only the int indexer through that
      /// reference.
      /// </summary>
      public Melnotro.Pcb.DataModel.Wrappers.MasterLayerStack._SubStacks SubStacks
      {
         get
         {
            return this;
         }
      }

      /// <summary>
      /// Explicit implementation that calls the private GetSubStack(int), which gives
      /// stack.SubStacks[i] its index-based lookup.
      /// </summary>
      LayerStack Melnotro.Pcb.DataModel.Wrappers.MasterLayerStack._SubStacks.this[int index]
      {
         get
         {
            return this.GetSubStack(index);
         }
      }

      /// <summary>
      /// Unlike LayerStack.LayerStackStyle, which is read-only, this style can also be set.
      /// </summary>
      public RT_PCB.TLayerStackStyle LayerStackStyle
      {
         get
         {
            return GetLayerStackStyle();
         }
         set
         {
            SetLayerStackStyle(value);
         }
      }

      /// <summary>
      /// Same pattern as SubStacks: this object typed as _ImpedanceProfiles, whose indexer calls
      /// GetImpedanceProfile(int).
      /// </summary>
      public Melnotro.Pcb.DataModel.Wrappers.MasterLayerStack._ImpedanceProfiles ImpedanceProfiles
      {
         get
         {
            return this;
         }
      }

      ImpedanceProfile Melnotro.Pcb.DataModel.Wrappers.MasterLayerStack._ImpedanceProfiles.this[int index]
      {
         get
         {
            return this.GetImpedanceProfile(index);
         }
      }

      public int ImpedanceProfileCount
      {
         get
         {
            return GetImpedanceProfileCount();
         }
      }

      public string CustomData
      {
         get
         {
            return GetCustomData();
         }
         set
         {
            SetCustomData(value);
         }
      }

      public RT_PCB.IMechanicalLayerKindMap LayerKindMap
      {
         get
         {
            return GetLayerKindMap();
         }
         set
         {
            SetLayerKindMap(value);
         }
      }

      public RT_PCB.IPCB_LayerSet PEDielectricLayers
      {
         get
         {
            return GetPEDielectricLayers();
         }
      }

      public RT_PCB.ILayersMap LayersMap
      {
         get
         {
            return GetLayersMap();
         }
      }

      public RT_PCB.ILayersMap OppositeLayersMap
      {
         get
         {
            return GetOppositeLayersMap();
         }
      }

      /// <summary>
      /// The setter writes through SetState_SingleLayer; a read asks the native side again rather
      /// than keeping the value set here.
      /// </summary>
      public RT_PCB.TV7_LayerWrapper SingleLayer
      {
         get
         {
            return GetState_SingleLayer();
         }
         set
         {
            SetState_SingleLayer(value);
         }
      }


      #endregion

      #region Internal properties
      /// <summary>
      /// Direct cast of the inherited field: null stays null, and any other implementation type
      /// throws InvalidCastException.
      /// </summary>
      internal IMasterLayerStackImplementation Implementation
      {
         get
         {
            return (IMasterLayerStackImplementation)this.implementation;
         }
      }
      #endregion

      #region Private (non-virtual) property getters and setters convenience methods

      PCBDataModel.Interfaces.LayerObj.IPCBDM_MasterLayerStack GetDMMasterLayerStack()
      {
         return Implementation.GetDMMasterLayerStack();
      }

      private Primitive GetOwnerBoard()
      {
         return BaseWrapper.GetManagedWrapper<Primitive>(
            this.Implementation.GetOwnerBoard());
      }

      private int GetSubStackCount()
      {
         return this.Implementation.GetSubStackCount();
      }

      private RT_PCB.TLayerStackStyle GetLayerStackStyle()
      {
         return this.Implementation.GetLayerStackStyle();
      }

      /// <summary>
      /// Private index-based lookup used only by the _SubStacks indexer; the index is forwarded
      /// unchecked.
      /// </summary>
      private LayerStack GetSubStack(int aIndex)
      {
         return BaseWrapper.GetManagedWrapper<LayerStack>(
                this.Implementation.GetSubStack(aIndex));
      }

      /// <summary>
      /// Accessors without a modifier, like this one, are private by C# default.
      /// </summary>
      void SetLayerStackStyle(RT_PCB.TLayerStackStyle aValue)
      {
         this.Implementation.SetLayerStackStyle(aValue);
      }

      private string GetCustomData()
      {
         return this.Implementation.GetCustomData();
      }

      void SetCustomData(String aValue)
      {
         this.Implementation.SetCustomData(aValue);
      }
      private RT_PCB.IMechanicalLayerKindMap GetLayerKindMap()
      {
         return this.Implementation.GetLayerKindMap();
      }

      void SetLayerKindMap(RT_PCB.IMechanicalLayerKindMap aValue)
      {
         this.Implementation.SetLayerKindMap(aValue);
      }

      private RT_PCB.ILayersMap GetLayersMap()
      {
         return this.Implementation.GetLayersMap();
      }

      private RT_PCB.ILayersMap GetOppositeLayersMap()
      {
         return this.Implementation.GetOppositeLayersMap();
      }

      private RT_PCB.IPCB_LayerSet GetPEDielectricLayers()
      {
         return this.Implementation.GetPEDielectricLayers();
      }

      void SetState_SingleLayer(RT_PCB.TV7_LayerWrapper aValue)
      {
         this.Implementation.SetState_SingleLayer(aValue);
      }

      RT_PCB.TV7_LayerWrapper GetState_SingleLayer()
      {
         return this.Implementation.GetState_SingleLayer();
      }

      private RT_PCB.TRoughnessModelType GetProperty_RoughnessModelType()
      {
         return this.Implementation.GetProperty_RoughnessModelType();
      }

      void SetProperty_RoughnessModelType(RT_PCB.TRoughnessModelType value)
      {
         this.Implementation.SetProperty_RoughnessModelType(value);
      }

      private double GetProperty_SurfaceRoughness()
      {
         return this.Implementation.GetProperty_SurfaceRoughness();
      }

      void SetProperty_SurfaceRoughness(double value)
      {
         this.Implementation.SetProperty_SurfaceRoughness(value);
      }

      private double GetProperty_RoughnessFactor()
      {
         return this.Implementation.GetProperty_RoughnessFactor();
      }

      void SetProperty_RoughnessFactor(double value)
      {
         this.Implementation.SetProperty_RoughnessFactor(value);
      }

      private bool GetProperty_SingleLayerPreffered()
      {
         return this.Implementation.GetProperty_SingleLayerPreffered();
      }

      void SetProperty_SingleLayerPreffered(bool value)
      {
         this.Implementation.SetProperty_SingleLayerPreffered(value);
      }

      #endregion

      #region Interface implementation
      /// <summary>
      /// Creates the native master stack with IntPtr.Zero, stores it in the field that
      /// Implementation reads, and registers this instance as its managed wrapper before returning
      /// it.
      /// </summary>
      protected override IBaseImplementation CreateImplementation()
      {
         this.implementation = NativeImplementationFactory.Instance.CreateMasterLayerStackImplementation(IntPtr.Zero);
         this.implementation.SetManagedWrapper(this);
         return this.implementation;
      }
      #endregion

      #region Nested interfaces
      /// <summary>
      /// Index-only view over impedance profiles, handed out by ImpedanceProfiles.
      /// </summary>
      public interface _ImpedanceProfiles
      {
         ImpedanceProfile this[int index]
         {
            get;
         }
      }

      /// <summary>
      /// Index-only view over sub-stacks, handed out by SubStacks.
      /// </summary>
      public interface _SubStacks
      {
         LayerStack this[int index]
         {
            get;
         }
      }
      #endregion
   }
}
