/*
 * Wraps native variant data built from an IProjectVariant. It answers per-component questions
 * keyed by a unique component ID (comment text, fitted state, variation) and per-parameter
 * questions keyed by name. Lookups return a bool and, where a value is fetched, write it through a
 * ref string.
 */
using BaseImplementation_intf;
using ProjectVariants_intf;
using RT_Workspace;
using Workspace_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class VariantData : BaseWrapper
    {
        /// <summary>
        /// The project variant goes to native code as given; it is not a managed wrapper and needs
        /// no unwrapping.
        /// </summary>
        public VariantData(IProjectVariant projectVariant): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(projectVariant);
            return;
        }

        public VariantData(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        protected VariantData(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static VariantData CreateDefault()
        {
            return new VariantData(false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateVariantDataImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Because resultString is a ref parameter, the caller must assign it before the call. The
        /// bool tells whether a value was produced, and the string's content on false is up to
        /// native code.
        /// </summary>
        public bool GetComment(string uniqueCompID, ref string resultString)
        {
            return Implementation.GetComment(uniqueCompID, ref resultString);
        }

        public bool SetComment(string uniqueCompID, string value)
        {
            return Implementation.SetComment(uniqueCompID, value);
        }

        public bool NotFitted(string uniqueCompID)
        {
            return Implementation.NotFitted(uniqueCompID);
        }

        public bool HasVariation(string uniqueCompID)
        {
            return Implementation.HasVariation(uniqueCompID);
        }

        /// <summary>
        /// Same ref pattern as GetComment, keyed by parameter name.
        /// </summary>
        public bool GetProjectParameter(string paramName, ref string resultString)
        {
            return Implementation.GetProjectParameter(paramName, ref resultString);
        }

        public bool HasParameterVariation(string paramName)
        {
            return Implementation.HasParameterVariation(paramName);
        }

        public bool GetProperty_FAllowVariationPastMaskDirect()
        {
            return Implementation.GetProperty_FAllowVariationPastMaskDirect();
        }

        /// <summary>
        /// Read-only; each read goes through the public GetProperty_FAllowVariationPastMaskDirect,
        /// which callers can also call directly.
        /// </summary>
        public bool AllowVariationPastMask
        {
            get { return GetProperty_FAllowVariationPastMaskDirect(); }
        }

        internal IVariantDataImplementation Implementation
        {
            get { return (IVariantDataImplementation)implementation; }
        }
    }
}
