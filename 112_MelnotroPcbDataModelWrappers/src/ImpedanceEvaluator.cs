using System;
using System.Linq;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Melnotro.Pcb.DataModel.Wrappers.ImpedanceEvaluator
    /// Interface to impedance calculation code. [C# Wrapper for C++ class ImpedanceEvaluator]
    /// </summary>
    public   class ImpedanceEvaluator : BaseWrapper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aBoard">The board which will be carried out by this instance class.</param>
        public ImpedanceEvaluator(Primitive aBoard)
            : base(false, false)
        {
            InvokeCreateImplementation();
            // The board supplies the layer stack used for the calculations; a null board is
            // forwarded as null.
            Implementation.InitAfterCreation(aBoard?.Implementation);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ImpedanceEvaluator()
            : base(false, false)
        {
            // Creates the native evaluator without a board, so the layer stack must come from
            // elsewhere, such as Import_FromParameters.
            InvokeCreateImplementation();
        }
        /// <summary>
        /// Dummy protected constructor.
        /// </summary>
        protected ImpedanceEvaluator(bool dummy1, bool dummy2)
            : base(false, false)
        { }

        /// <summary>
        /// CreateDefault method.
        /// </summary>
        internal  static ImpedanceEvaluator CreateDefault()
        {
            // Produces a wrapper with no native object, as in the other CreateDefault methods.
            return new ImpedanceEvaluator(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A fresh native evaluator, registered with this wrapper on the next line.
            implementation = NativeImplementationFactory.Instance.CreateImpedanceEvaluatorImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);

            return implementation;
        }

        /// <summary>
        /// This function returns the width needed to maintain the given controlled impedance value
        /// based on the current layer stack and its parameters.
        /// </summary>
        /// <param name="aLayer">The layer which this evaluator should use for its calcs.</param>
        /// <param name="aImpedance">The needed impedance.</param>
        /// <returns> integer calculated width.</returns>
        public  int WidthFromImpedance(RT_PCB.TV7_LayerWrapper aLayer        , double aImpedance)
        {
            // The inverse of ImpedanceFromWidth; the width is rounded to an integer in database
            // units.
            return Implementation.WidthFromImpedance(aLayer, aImpedance);
        }

        /// <summary>
        /// This function returns the impedance with given width based on the current
        /// layer stack and its parameters.
        /// </summary>
        /// <param name="aLayer">The layer which this evaluator should use for its calcs.</param>
        /// <param name="aWidth"> The width to test.</param>
        /// <returns> The double value of the impedance.</returns>
        public  double  ImpedanceFromWidth(RT_PCB.TV7_LayerWrapper aLayer        , int aWidth)
        {
            // Impedance depends on the layer's place in the current stack, so the same width can
            // give different values on different layers.
            return Implementation.ImpedanceFromWidth(aLayer, aWidth);
        }

        /// <summary>
        /// This function returns the string representation of the impedance with
        /// given width based on the current layer stack and its parameters.
        /// </summary>
        /// <param name="aLayer">The layer which this evaluator should use for its calcs.</param>
        /// <param name="aWidth">The width to test.</param>
        public  string ImpedanceFromWidthStr(RT_PCB.TV7_LayerWrapper aLayer        , int aWidth)
        {
            // String form of ImpedanceFromWidth for display; parse the double overload instead for
            // calculation.
            return Implementation.ImpedanceFromWidthStr(aLayer, aWidth);
        }

        /// <summary>
        /// This method sets whether we use the MaxMinWidthRule or the DiffPairsRoutingRule to determine our width.
        /// </summary>
        public  void SetState_ImpedanceDrivenWidthRule(MaxMinWidthConstraint aRule        )
        {
            // Choosing a MaxMinWidth rule and choosing a differential pairs rule go through two
            // overloads of the same native call.
            Implementation.SetState_ImpedanceDrivenWidthRule(aRule?.Implementation);
        }

        /// <summary>
        /// This method sets whether we use the MaxMinWidthRule or the DiffPairsRoutingRule to determine our width.
        /// </summary>
        public  void SetState_ImpedanceDrivenWidthRule(DifferentialPairsRoutingRule aRule        )
        {
            // Differential pairs overload; a null rule is forwarded as a null implementation.
            Implementation.SetState_ImpedanceDrivenWidthRule(aRule?.Implementation);
        }

        /// <summary>
        /// Saves data (layer stack) from this evaluator into the given parameters.
        /// </summary>
        public  void Export_ToParameters(RT_ParameterList.IParameterList parameters)
        {
            Implementation.Export_ToParameters(parameters);
        }

        /// <summary>
        /// Loads data (layer stack) into this evaluator from the given parameters.
        /// </summary>
        public  void Import_FromParameters(RT_ParameterList.IParameterList parameters)
        {
            Implementation.Import_FromParameters(parameters);
        }

        /// <summary>
        /// Internal access to the implementation object.
        /// </summary>
        internal new ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation Implementation
        {
            get
            {
                // Casts to the evaluator interface; throws if the implementation is of another
                // type.
                return (ImpedanceCalculation_intf.IImpedanceEvaluatorImplementation)implementation;
            }
        }
    }
}
