/*
 * Compares PCB components as a group: besides the properties it registers, it compares the pads
 * the component contains and, unless the owning comparer's skip switch is set, the component
 * parameters matched by name. Each component is identified by its handle or, when that is empty,
 * by its designator text.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.PcbObjectModel.Comparison.Equality;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.PcbObjectModel.Converters;
using RT_Comparison.Interfaces;
using System;
using System.Linq;

namespace TeldeZa.PcbObjectModel.Comparison
{
    internal class ComponentComparer<TObj> : GroupComparer<TObj> where TObj : ICMP_Component
    {
        public ComponentComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
            : base(comparer, context, registerProperties) { }

        protected override string GetKind(TObj obj) => "Component";

        protected override string GetDisplayText(TObj obj) => Helper.GetDisplayText(obj);

        /// <summary>
        /// Falls back to the designator text when the handle is null or empty, so a component
        /// without a handle is still identified.
        /// </summary>
        protected override string GetHandle(TObj obj)
        {
            if (!string.IsNullOrEmpty(obj.GetHandle()))
            {
                return obj.GetHandle();
            }
            return obj.GetDesignator().GetStr();
        }

        /// <summary>
        /// Only contained pads are compared as children of a component; other contained primitives
        /// are passed over.
        /// </summary>
        protected override bool AcceptContainedObjectToCompare(ICMP_Primitive obj)
            => obj.GetObjectKind() == "Pad";

        protected override Contracts.Differences.CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
        {
            var pair = base.CompareItems(obj1, obj2);
            // The switch is read from the owning comparer on each call, so a later change to the
            // option takes effect on later comparisons.
            if (!Comparer.SkipComponentParametersCheck)
            {
                var parameters1 = Helper.GetComponentParameters(obj1).ToList();
                var parameters2 = Helper.GetComponentParameters(obj2).ToList();
                // Parameters are paired by Name, so a parameter renamed on one side shows up as
                // one removed and one added.
                var matcher = new ObjectListsMatcher<ComponentParameter>(
                        new MatchingMethodsProvider<ComponentParameter>(
                        param => param.Name));
                var match = matcher.Match(parameters1, parameters2);
                // A new parameter comparer is built on each call and shares the owning comparer
                // and context.
                IObjectComparer comparer = new ParameterComparer<ComponentParameter>(Comparer, Context as IPcbObjectModelContext, true);
                foreach (var p in match)
                {
                    var diff = comparer.Compare(p.Obj1, p.Obj2);
                    // Each parameter difference is filed under "Items"; pair is passed by ref so
                    // the helper can assign it itself.
                    AddCollectionPropertyDifference(ref pair, diff, "Items");
                }
            }
            return pair;
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            var stringComparer = new PcbObjectModel.Comparison.Equality.StringComparer(true);
            var locationComparer = new ObjectLocationComparer(Context as IPcbObjectModelContext);
            var locationConverter = new ObjectLocationConverter();
            RegisterProperty<string>("Designator", obj => obj.GetDesignator().GetStr());
            RegisterProperty<string>("Comment", obj => obj.GetComment().GetStr());
            RegisterProperty<bool>("Designator.Visibility", obj => obj.GetDesignator().GetVisible());
            RegisterProperty<bool>("Comment.Visibility", obj => obj.GetComment().GetVisible());
            // These three values use the equality StringComparer built above rather than the
            // default comparison.
            RegisterProperty<string>("Resistance", obj => Helper.GetParameterValue(obj, "Resistance"), stringComparer);
            RegisterProperty<string>("Capacitance", obj => Helper.GetParameterValue(obj, "Capacitance"), stringComparer);
            RegisterProperty<string>("Inductance", obj => Helper.GetParameterValue(obj, "Inductance"), stringComparer);
            // The ignore function returns false for every pair, so these identifying values are
            // never skipped when comparing.
            RegisterProperty<string>("FootprintName", obj => Helper.GetParameterValue(obj, "FootprintName"), getIgnoreInCompareFunc: (obj1, obj2) => false);
            RegisterProperty<string>("SourceComponentDesignItemId", obj => Helper.GetParameterValue(obj, "SourceComponentDesignItemId"), getIgnoreInCompareFunc: (obj1, obj2) => false);
            RegisterProperty<string>("SourceUniqueId", obj => Helper.GetParameterValue(obj, "SourceUniqueId"), getIgnoreInCompareFunc: (obj1, obj2) => false);
        }
    }
}
