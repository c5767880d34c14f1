/*
 * Managed wrapper over a violation implementation object. Every constructor, accessor and method
 * forwards to the object in the inherited implementation field, which the Implementation property
 * casts to the violation interface. Primitive arguments are unwrapped to their Implementation,
 * with null passed on as null, and Primitive results are turned back into wrappers with
 * GetManagedWrapper. The public constructors create the implementation and then initialize it,
 * either empty or from a data-model primitive. The protected two-flag constructor does nothing
 * beyond base(false, false).
 */
using RT_Graphical;
using RT_ParameterList;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public abstract class AbstractViolation : Primitive
    {
        public AbstractViolation() : base(false, false)
        {
                    // Creation must come before InitAfterCreation, because Implementation reads
                    // the field that creation fills; with the two calls swapped, the init call
                    // would have no object to run on.
                    InvokeCreateImplementation();
                    Implementation.InitAfterCreation();
        }

        public AbstractViolation(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
                    InvokeCreateImplementation();
                    // Same order as the parameterless constructor, but the implementation is
                    // initialized from the given data-model primitive instead of empty.
                    Implementation.InitAfterCreation(aDMPrimitive);
        }


        /// <summary>
        /// Both flags are ignored. Chaining here lets a subclass call InvokeCreateImplementation
        /// itself, so its own CreateImplementation override decides which implementation is made.
        /// </summary>
        protected AbstractViolation(bool dummy1, bool dummy2) : base(false, false) { }


        private Primitive GetRule()
        {
            return GetManagedWrapper<Primitive>(Implementation.GetRule());
        }

        private void SetRule(Primitive aRule)
        {
            // The ?. operator sends null on to the implementation when aRule is null, instead of
            // throwing in the wrapper.
            Implementation.SetRule(aRule?.Implementation);
        }

        private TRuleKind GetRuleKind()
        {
            return Implementation.GetRuleKind();
        }

        private string GetProperty_Name()
        {
            return Implementation.GetProperty_Name();
        }

        private void SetProperty_Name(string aValue)
        {
            Implementation.SetProperty_Name(aValue);
        }

        public void DoCrossProbe()
        {
            Implementation.DoCrossProbe();
        }

        public bool IsCustomDrawViolation()
        {
            return Implementation.IsCustomDrawViolation();
        }

        public void Highlight(GroupHighlightManager aHighlightManager, bool aMasking = false)
        {
            Implementation.Highlight_IAbstractViolationImplementation(aHighlightManager?.Implementation, aMasking);
        }

        public void MakeViolationLayerCurrent()
        {
            Implementation.MakeViolationLayerCurrent();
        }

        public bool IsForAnyRuleKindInSet(TRuleSet aRuleKindSet)
        {
            // The ref argument is this method's own copy of the parameter, so if the
            // implementation reassigns it, the caller's variable does not change.
            return Implementation.IsForAnyRuleKindInSet(ref aRuleKindSet);
        }

        public bool IsForRuleKind(TRuleKind aRuleKind)
        {
            return Implementation.IsForRuleKind(aRuleKind);
        }

        public Primitive GetOriginalPrimitive(Primitive aRelatedPRimitive)
        {
            return GetManagedWrapper<Primitive>(Implementation.GetOriginalPrimitive(aRelatedPRimitive?.Implementation));
        }

        public void ClearAndRemoveLinkFromRelatedPrimitive(Primitive aPrimitive)
        {
            Implementation.ClearAndRemoveLinkFromRelatedPrimitive(aPrimitive?.Implementation);
        }

        public void UnlinkPrimitive(Primitive aPrimitive)
        {
            Implementation.UnlinkPrimitive(aPrimitive?.Implementation);
        }

        public void LinkToPrimitive(Primitive aPrimitive)
        {
            Implementation.LinkToPrimitive(aPrimitive?.Implementation);
        }

        public void FillHighlightParameters(IParameterList aParameters)
        {
            Implementation.FillHighlightParameters(aParameters);
        }


        public Primitive Rule
        {
            get
            {
                return GetRule();
            }
            set
            {
                SetRule(value);
            }
        }


        public TRuleKind RuleKind
        {
            get
            {
                return GetRuleKind();
            }
        }


        public string Name
        {
            get
            {
                return GetProperty_Name();
            }
            set
            {
                SetProperty_Name(value);
            }
        }
        

        internal new AbstractViolation_intf.IAbstractViolationImplementation Implementation
        {
            get
            {
                // The cast throws InvalidCastException if the shared field holds an object that
                // does not implement the violation interface.
                return (AbstractViolation_intf.IAbstractViolationImplementation)implementation;
            }
        }
    }
}
