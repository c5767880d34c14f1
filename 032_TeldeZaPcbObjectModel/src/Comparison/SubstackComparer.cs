/*
 * Compares substacks and pairs them only by key: the handle upper-cased with invariant culture, or
 * the plain name when the handle is empty. Name, main and flex flags, and an index from
 * Helper.GetSubstackIndex are compared as properties, and the display text is the name.
 */
using System.Collections.Generic;
using TeldeZa.Contracts.Matching;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.Contracts.Implementation;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison
{
    // ReSharper disable once UnusedTypeParameter
    internal class SubstackComparer<TObj> : ObjectComparer<TObj> where TObj : ICMP_SubStack
    {
        public SubstackComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
          : base(comparer, context, registerProperties)
        {
        }

        protected override string GetHandle(TObj obj)
        {
            // Example: handles "top" and "TOP" both give "TOP" and match, but without handles the
            // names must match exactly, including case.
            return !string.IsNullOrEmpty(obj.GetHandle()) ? obj.GetHandle().ToUpperInvariant() : obj.GetName();
        }

        protected override string GetDisplayText(TObj obj)
        {
            return GetName(obj);
        }

        protected override string GetName(TObj obj)
        {
            return obj.GetName();
        }

        protected override string GetKind(TObj obj)
        {
            return "Substack";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<string>("Name", obj => obj.GetName());
            RegisterProperty<bool>("IsMain", obj => obj.GetIsMain());
            RegisterProperty<bool>("IsFlex", obj => obj.GetIsFlex());
            // The index is computed by Helper.GetSubstackIndex from the substack, not read from a
            // getter on it.
            RegisterProperty<int>("Index", obj => Helper.GetSubstackIndex(obj));
        }

        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            return new MatchingMethodsProvider<TObj>.MatchingMethod[]
            {
                GetHandle,
            };
        }
    }
}
