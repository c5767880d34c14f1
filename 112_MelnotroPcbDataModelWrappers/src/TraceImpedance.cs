/*
 * Represents a controlled-impedance trace descriptor as a managed object whose state lives
 * entirely in a native implementation object. Each public property forwards through a private Get
 * or Set method to Implementation, which casts the inherited implementation field to
 * ITraceImpedanceImplementation. The wrapper caches no value, so every read reaches the native
 * side. Object-valued results (profile, sub-stack, replica) are mapped back to managed wrappers
 * through BaseWrapper.GetManagedWrapper, while layers travel unchanged as RT_PCB.TV7_LayerWrapper
 * values. Each public constructor first creates the implementation and then runs one of the
 * InitAfterCreation variants; the protected two-flag constructor does neither.
 */
using System;

using Melnotro;
using Melnotro.Dxp;
using Melnotro.Pcb;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces;
using LayerObj_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Encapsulates a pair of layers (edp surface/surface, or surface/internalplane) describing
    /// the implementation and reference layers for a particular controlled impedance trace.
    /// Provides properties for governing trace essentials: width/gap/min/max/locked
    /// </summary>
    public class TraceImpedance : PCBDataModelWrapper
    {
        /// <summary>
        /// Creates and initializes a TraceImpedanceWrapper
        /// </summary>
        public TraceImpedance(ImpedanceProfile aImpedanceProfile, LayerStack aSubStack, RT_PCB.TV7_LayerWrapper aLayer) : base(false, false)
        {
            // This must run before the next line, because Implementation only casts the
            // implementation field; calling the init first would act on whatever that field held
            // before creation.
            InvokeCreateImplementation();
            // The null-conditional access passes null to the native side, instead of throwing,
            // when the profile or sub-stack wrapper is null; the layer is passed as it is.
            // ImpedanceProfile, SubStack and Layer have no setters in this class, so this
            // constructor is the only place here where those three can be supplied.
            this.Implementation.InitAfterCreation_ITraceImpedanceImplementation(aImpedanceProfile?.Implementation, aSubStack?.Implementation, aLayer); 
        }

        /// <summary>
        /// Uses the same create-then-init order as the constructor above, but calls the plain
        /// InitAfterCreation, so this class supplies no profile, sub-stack or layer.
        /// </summary>
        public TraceImpedance() : base(false, false)
        {
            InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }
        /// <summary>
        /// Goes through the protected two-flag constructor, so the returned wrapper has called
        /// neither InvokeCreateImplementation nor any InitAfterCreation. Code using it must not
        /// rely on Implementation until the implementation field has been set.
        /// </summary>
        internal static TraceImpedance CreateDefault()
        {
            return new TraceImpedance(false, false);
        }

        /// <summary>
        /// The implementation <c>TraceImpedance</c> for this wrapper
        /// </summary>
        private PCBDataModel.Interfaces.LayerObj.IPCBDM_TraceImpedance GetDMTraceImpedance()
        {
            // Exposes the data-model interface behind the native object; the read-only
            // DMTraceImpedance property is the public route to it.
            return Implementation.GetDMTraceImpedance();
        }

        /// <summary>
        /// The <c>ImpedanceProfile</c> associated with this trace, corresponding to <c>impedanceParameters_ConductorP</c> table.
        /// </summary>    
       private ImpedanceProfile GetImpedanceProfile()
        {
            // The native profile is mapped to its managed ImpedanceProfile wrapper through the
            // shared lookup, so callers receive a wrapper object rather than the raw
            // implementation.
            return BaseWrapper.GetManagedWrapper<ImpedanceProfile>(Implementation.GetImpedanceProfile());
        }

        /// <summary>
        /// The <c>LayerStack</c> associated with this trace.
        /// </summary>    
        private LayerStack GetSubStack()
        {
            // The sub-stack is mapped to a managed LayerStack the same way, through
            // BaseWrapper.GetManagedWrapper.
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.GetSubStack());
        }
        
        /// <summary>
        /// The primary layer on which this trace imedance descriptor resides.
        /// </summary>
        private RT_PCB.TV7_LayerWrapper GetLayer()
        {
            // Layers are not wrapped: the native TV7_LayerWrapper value is returned exactly as the
            // implementation gives it.
            return Implementation.GetLayer();
        }

        /// <summary>
        /// The secondary (top) layer where the reference (if any) for this trace imedance descriptor resides.
        /// </summary>
        private RT_PCB.TV7_LayerWrapper GetRefTopLayer()
        {
            // The reference layers are optional per the summaries; this getter adds no check and
            // returns whatever the native side holds.
            return Implementation.GetRefTopLayer();
        }

        /// <summary>
        /// The secondary (bottom) layer where the reference (if any) for this trace imedance descriptor resides.
        /// </summary>
        private RT_PCB.TV7_LayerWrapper GetRefBottomLayer()
        {
            return Implementation.GetRefBottomLayer();
        }


        private bool GetIsEnabled()
        {
            return Implementation.GetIsEnabled();
        }


        private bool GetIsTraceWidthLocked()
        {
            return Implementation.GetIsTraceWidthLocked();
        }

        private bool GetIsTraceGapLocked()
        {
            return Implementation.GetIsTraceGapLocked();
        }


        /// <summary>
        /// Calculated impedance and its error are stored values here. Both have setters below, and
        /// nothing in this class recomputes them when width, gap or etch factor change.
        /// </summary>
        private double GetCalculatedImpedance()
        {
            return Implementation.GetCalculatedImpedance();
        }

        private double GetImpedanceError()
        {
            return Implementation.GetImpedanceError();
        }


        /// <summary>
        /// TraceWidth.
        /// </summary>
        private int GetTraceWidth()
        {
            // Width, minimum width and maximum width are read and written independently; this
            // class keeps no ordering between them.
            return Implementation.GetTraceWidth();
        }
        /// <summary>
        /// TraceMinWidth.
        /// </summary>
        private int GetTraceMinWidth()
        {
            return Implementation.GetTraceMinWidth();
        }
        /// <summary>
        /// TraceMaxWidth.
        /// </summary>
        private int GetTraceMaxWidth()
        {
            return Implementation.GetTraceMaxWidth();
        }



        private double GetEtchFactor()
        {
            return Implementation.GetEtchFactor();
        }



        /// <summary>
        /// DiffPairGap.
        /// </summary>
        private int GetDiffPairGap()
        {
            // The differential-pair gap and its two bounds behave like the widths: three separate
            // ints with no relation kept in this class.
            return Implementation.GetDiffPairGap();
        }
        /// <summary>
        /// DiffPairMinGap.
        /// </summary>
        private int GetDiffPairMinGap()
        {
            return Implementation.GetDiffPairMinGap();
        }
        /// <summary>
        /// DiffPairMaxGap.
        /// </summary>
        private int GetDiffPairMaxGap()
        {
            return Implementation.GetDiffPairMaxGap();
        }




        private double GetPropagationSpeed()
        {
            return Implementation.GetPropagationSpeed();
        }
        private int GetClearanceToPlane()
        {
            return Implementation.GetClearanceToPlane();
        }


        /// <summary>
        /// UseSolderMask is a separate flag from the two thickness values. This class stores all
        /// three independently and leaves the thicknesses untouched when the flag changes.
        /// </summary>
        private bool GetUseSolderMask()
        {
            return Implementation.GetUseSolderMask();
        }
        private int GetSolderMaskThicknessBetweenTraces()
        {
            return Implementation.GetSolderMaskThicknessBetweenTraces();
        }
        private int GetSolderMaskThicknessOnTopOfTraces()
        {
            return Implementation.GetSolderMaskThicknessOnTopOfTraces();
        }
        /// <summary>
        /// Each setter forwards its value unchanged, with no range or null check in this class; the
        /// native implementation decides what to accept.
        /// </summary>
        private void SetRefTopLayer(RT_PCB.TV7_LayerWrapper aValue)
        {
            Implementation.SetRefTopLayer(aValue);
        }
        private void SetRefBottomLayer(RT_PCB.TV7_LayerWrapper aValue)
        {
            Implementation.SetRefBottomLayer(aValue);
        }
        private void SetIsEnabled(bool aValue)
        {
            Implementation.SetIsEnabled(aValue);
        }
        private void SetIsTraceWidthLocked(bool aValue)
        {
            Implementation.SetIsTraceWidthLocked(aValue);
        }
        private void SetIsTraceGapLocked(bool aValue)
        {
            Implementation.SetIsTraceGapLocked(aValue);
        }
        private void SetCalculatedImpedance(double aValue)
        {
            Implementation.SetCalculatedImpedance(aValue);
        }
        private void SetImpedanceError(double aValue)
        {
            Implementation.SetImpedanceError(aValue);
        }
        private void SetTraceWidth(int aValue)
        {
            Implementation.SetTraceWidth(aValue);
        }
        private void SetTraceMinWidth(int aValue)
        {
            Implementation.SetTraceMinWidth(aValue);
        }
        private void SetTraceMaxWidth(int aValue)
        {
            Implementation.SetTraceMaxWidth(aValue);
        }
        private void SetEtchFactor(double aValue)
        {
            Implementation.SetEtchFactor(aValue);
        }
        private void SetDiffPairGap(int aValue)
        {
            Implementation.SetDiffPairGap(aValue);
        }
        private void SetDiffPairMinGap(int aValue)
        {
            Implementation.SetDiffPairMinGap(aValue);
        }
        private void SetDiffPairMaxGap(int aValue)
        {
            Implementation.SetDiffPairMaxGap(aValue);
        }
        private void SetPropagationSpeed(double aValue)
        {
            Implementation.SetPropagationSpeed(aValue);
        }
        private void SetClearanceToPlane(int aValue)
        {
            Implementation.SetClearanceToPlane(aValue);
        }
        private void SetUseSolderMask(bool aValue)
        {
            Implementation.SetUseSolderMask(aValue);
        }
        private void SetSolderMaskThicknessBetweenTraces(int aValue)
        {
            Implementation.SetSolderMaskThicknessBetweenTraces(aValue);
        }
        private void SetSolderMaskThicknessOnTopOfTraces(int aValue)
        {
            Implementation.SetSolderMaskThicknessOnTopOfTraces(aValue);
        }

        /// <summary>
        /// These classes cannot be instantiated. They disallow instantiating default constructors inside the implementation framework (e.g. through reflection)
        /// </summary>
        protected TraceImpedance(bool dummy1, bool dummy2) : base(false, false) 
        {
        }

        /// <summary>
        /// Creates the native implementation for this impedance wrapper
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Passes IntPtr.Zero as the factory's pointer argument and stores the result in the
            // inherited implementation field, which the Implementation property later casts.
            implementation = NativeImplementationFactory.Instance.CreateTraceImpedanceImplementation(System.IntPtr.Zero);
            // Links the native object back to this wrapper, the reverse direction of the
            // Implementation cast.
            implementation.SetManagedWrapper(this);
            return implementation;
        }  

        /// <summary>
        /// Returns a copy of this trace imedance descriptor.
        /// </summary>
        public TraceImpedance Replicate()
        {
            // The native side produces the replica; GetManagedWrapper then supplies a
            // TraceImpedance wrapper for it, so no constructor of this class runs on this path.
            return BaseWrapper.GetManagedWrapper<TraceImpedance>(Implementation.Replicate_ITraceImpedanceImplementation());
        }

        /// <summary>
        /// Each property below is a thin pair over the private methods. Every get reaches the
        /// native value, so two reads can differ if the native object changed between them.
        /// </summary>
        public PCBDataModel.Interfaces.LayerObj.IPCBDM_TraceImpedance DMTraceImpedance 
        {
            get 
            {
                return GetDMTraceImpedance();
            }
        }

        public ImpedanceProfile ImpedanceProfile 
        {
            get 
            {
                return GetImpedanceProfile();
            }
        }

        public LayerStack SubStack 
        {
            get 
            {
                return GetSubStack();
            }
        }

        public RT_PCB.TV7_LayerWrapper Layer 
        {
            get 
            {
                return GetLayer();
            }
        }

        public RT_PCB.TV7_LayerWrapper RefTopLayer 
        {
            get 
            {
                return GetRefTopLayer();
            }
            set 
            {
                SetRefTopLayer(value);
            }
        }

        public RT_PCB.TV7_LayerWrapper RefBottomLayer 
        {
            get 
            {
                return GetRefBottomLayer();
            }
            set 
            {
                SetRefBottomLayer(value);
            }
        }

        /// <summary>
        /// IsEnabled and the two lock flags are plain booleans passed straight through; this class
        /// does not check a lock before TraceWidth or DiffPairGap is written.
        /// </summary>
        public bool IsEnabled 
        {
            get 
            {
                return GetIsEnabled();
            }
            set 
            {
                SetIsEnabled(value);
            }
        }

        public bool IsTraceWidthLocked 
        {
            get 
            {
                return GetIsTraceWidthLocked();
            }
            set 
            {
                SetIsTraceWidthLocked(value);
            }
        }

        public bool IsTraceGapLocked 
        {
            get 
            {
                return GetIsTraceGapLocked();
            }
            set 
            {
                SetIsTraceGapLocked(value);
            }
        }

        public double CalculatedImpedance 
        {
            get 
            {
                return GetCalculatedImpedance();
            }
            set 
            {
                SetCalculatedImpedance(value);
            }
        }

        public double ImpedanceError 
        {
            get 
            {
                return GetImpedanceError();
            }
            set 
            {
                SetImpedanceError(value);
            }
        }

        public int TraceWidth 
        {
            get 
            {
                return GetTraceWidth();
            }
            set 
            {
                SetTraceWidth(value);
            }
        }

        public int TraceMinWidth 
        {
            get 
            {
                return GetTraceMinWidth();
            }
            set 
            {
                SetTraceMinWidth(value);
            }
        }

        public int TraceMaxWidth 
        {
            get 
            {
                return GetTraceMaxWidth();
            }
            set 
            {
                SetTraceMaxWidth(value);
            }
        }

        public double EtchFactor 
        {
            get 
            {
                return GetEtchFactor();
            }
            set 
            {
                SetEtchFactor(value);
            }
        }

        public int DiffPairGap 
        {
            get 
            {
                return GetDiffPairGap();
            }
            set 
            {
                SetDiffPairGap(value);
            }
        }

        public int DiffPairMinGap 
        {
            get 
            {
                return GetDiffPairMinGap();
            }
            set 
            {
                SetDiffPairMinGap(value);
            }
        }

        public int DiffPairMaxGap 
        {
            get 
            {
                return GetDiffPairMaxGap();
            }
            set 
            {
                SetDiffPairMaxGap(value);
            }
        }

        public double PropagationSpeed 
        {
            get 
            {
                return GetPropagationSpeed();
            }
            set 
            {
                SetPropagationSpeed(value);
            }
        }

        public int ClearanceToPlane 
        {
            get 
            {
                return GetClearanceToPlane();
            }
            set 
            {
                SetClearanceToPlane(value);
            }
        }

        public bool UseSolderMask 
        {
            get 
            {
                return GetUseSolderMask();
            }
            set 
            {
                SetUseSolderMask(value);
            }
        }

        public int SolderMaskThicknessBetweenTraces 
        {
            get 
            {
                return GetSolderMaskThicknessBetweenTraces();
            }
            set 
            {
                SetSolderMaskThicknessBetweenTraces(value);
            }
        }

        public int SolderMaskThicknessOnTopOfTraces 
        {
            get 
            {
                return GetSolderMaskThicknessOnTopOfTraces();
            }
            set 
            {
                SetSolderMaskThicknessOnTopOfTraces(value);
            }
        }

        /// <summary>
        /// This is the single cast that every forwarding method depends on.
        /// </summary>
        internal LayerObj_intf.ITraceImpedanceImplementation Implementation
        {
            get
            {
                // Following C# cast rules, this throws InvalidCastException if the field holds an
                // implementation of another kind, and yields null when the field is null.
                return (ITraceImpedanceImplementation)this.implementation;
            }
        }
    }
}
