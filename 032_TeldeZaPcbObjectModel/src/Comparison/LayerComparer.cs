/*
 * Compares physical stack layers. Layers are paired only by the key from GetHandle, which is the
 * upper-cased layer handle prefixed by the parent substack's upper-cased handle. A layer with no
 * handle falls back to its substack-qualified name. The registered properties are name, thickness,
 * material, dielectric constant, loss tangent and stack position, and the numeric ones use
 * dedicated length and nullable-double comparers and converters.
 */
using System.Collections.Generic;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.Contracts.Implementation;
using RT_Comparison.Interfaces;
using TeldeZa.PcbObjectModel.Comparison.Equality;
using System;
using TeldeZa.PcbObjectModel.Converters;

namespace TeldeZa.PcbObjectModel.Comparison
{
    // ReSharper disable once UnusedTypeParameter
    /// <summary>
    /// Сравнение слоёв
    /// </summary>
    /// <typeparam name="TObj"></typeparam>
    internal class LayerComparer<TObj> : ObjectComparer<TObj> where TObj : ICMP_PhysicalLayer
    {
        public LayerComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
          : base(comparer, context, registerProperties)
        {
        }

        protected override string GetHandle(TObj obj)
        {
            // With no handle, the key is built from names, which keep their case, unlike the
            // handle path.
            if (string.IsNullOrEmpty(obj.GetHandle()))
                return GetFullName(obj);

            var substack = obj.GetParentStack();

            // ToUpper makes the handle key ignore letter case, using the current culture's rules.
            var handle = obj.GetHandle().ToUpper();

            var substackHandle = substack?.GetHandle()?.ToUpper();

            if (string.IsNullOrEmpty(substackHandle))
                return handle;

            // Example: substack handle "s1" and layer handle "l2" give "S1-L2"; if the substack is
            // null or has no handle, the key is just "L2".
            return $"{substackHandle}-{handle}";
        }

        private string GetFullName(TObj obj)
        {
            var parent = obj.GetParentStack();

            if (parent != null)
                return $"{parent.GetName()}-{obj.GetName()}";

            return $"{obj.GetName()}";
        }

        /// <summary>
        /// Unlike GetFullName, the parent name is left out for the main substack, so only layers of
        /// other substacks get a prefix.
        /// </summary>
        protected override string GetDisplayText(TObj obj)
        {
            var parent = obj.GetParentStack();

            if (parent != null && !parent.GetIsMain())
                return $"{parent.GetName()}-{obj.GetName()}";

            return $"{obj.GetName()}";
        }

        protected override string GetName(TObj obj)
        {
            return obj.GetName();
        }

        protected override string GetKind(TObj obj)
        {
            return "Layer";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // One converter and comparer of each kind is shared by every property registered
            // below; Context reaches the comparers through an as-cast, which yields null if it is
            // not an IPcbObjectModelContext.
            var lengthConverter = new LengthConverter();
            var nullableDoubleConverter = new NullableDoubleConverter();
            var lengthComparer = new LengthComparer(Context as IPcbObjectModelContext);
            var nullableDoubleComparer = new NullableDoubleComparer(Context as IPcbObjectModelContext);

            RegisterProperty<string>("Name", obj => obj.GetName());

            // Thickness is compared with the length comparer, and the last lambda builds its
            // display text with DiffHelper.GetSizeStrFromMil.
            RegisterProperty(
                "Thickness",
                obj => obj.GetThickness(),
                lengthComparer,
                lengthConverter,
                obj => DiffHelper.GetSizeStrFromMil(obj.GetThickness()));

            RegisterProperty<string>("Material", obj => obj.GetMaterialName());

            // Dielectric constant and loss tangent go through the nullable-double comparer and
            // converter, so a value that is present can be compared with one that is absent.
            RegisterProperty(
                "DielectricConstant",
                obj => Helper.GetDielectricConstant(obj),
                nullableDoubleComparer,
                nullableDoubleConverter,
                obj => DiffHelper.GetDoubleStrFromNullableValue(Helper.GetDielectricConstant(obj)));

            RegisterProperty(
                "LossTangent",
                obj => Helper.GetLossTangent(obj),
                nullableDoubleComparer,
                nullableDoubleConverter,
                obj => DiffHelper.GetDoubleStrFromNullableValue(Helper.GetLossTangent(obj)));

            RegisterProperty<int>("PositionInStack", obj => obj.GetStackPosition());
        }

        /// <summary>
        /// The handle key is the only matching method, so two layers whose keys differ are never
        /// paired, for example a handle-less layer whose name changed.
        /// </summary>
        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            return new MatchingMethodsProvider<TObj>.MatchingMethod[]
            {
                GetHandle,
            };
        }
    }
}
