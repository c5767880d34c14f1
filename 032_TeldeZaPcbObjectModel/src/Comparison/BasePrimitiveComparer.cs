/*
 * Sets up the comparison shared by all board primitives. Each primitive is identified and matched
 * by its handle and described by its own description text. It is compared on four properties: net
 * name, layer, location and rotation. Derived comparers inherit these through RegisterProperties,
 * which runs the base registrations first and then adds these four. Derived comparers may override
 * name and kind, which default here to null and "Unknown".
 */
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Contracts.Matching;
using TeldeZa.PcbObjectModel.Comparison.Equality;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.PcbObjectModel.Converters;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison
{
    internal abstract class BasePrimitiveComparer<TObj> : ObjectComparer<TObj> where TObj : ICMP_Primitive
    {
        public BasePrimitiveComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true) : base(comparer, context, registerProperties)
        {
        }

        /// <summary>
        /// Null when the converters provider is not a Comparer instance.
        /// </summary>
        protected Comparer Comparer => this.ConvertersProvider as Comparer;

        protected override string GetDisplayText(TObj obj)
        {
            return obj.GetDescription();
        }

        protected override string GetName(TObj obj)
        {
            return null;
        }

        protected override string GetKind(TObj obj)
        {
            return "Unknown";
        }

        protected override string GetHandle(TObj obj)
        {
            return obj.GetHandle();
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Null if the context is not a PCB context, in which case ObjectLocationComparer
            // receives null.
            var pcbObjectContext = this.Context as IPcbObjectModelContext;

            var locationComparer = new ObjectLocationComparer(pcbObjectContext);
            var rotationComparer = new ObjectRotationComparer();
            var layerComparer = new ObjectLayerComparer();
            var locationConverter = new ObjectLocationConverter();
            var rotationConverter = new ObjectRotationConverter();
            var layerConverter = new ObjectLayerConverter();

            // Named properties
            this.RegisterProperty("Net", obj => obj.GetNet()?.GetName());
            // Layer, location and rotation pass the whole primitive through, so their comparers
            // and converters read the layer range, absolute location and absolute rotation
            // themselves rather than one extracted value.
            this.RegisterProperty<ICMP_Primitive>("Layer", obj => obj, layerComparer, layerConverter, obj => DiffHelper.GetLayerHandle(obj));
            this.RegisterProperty<ICMP_Primitive>("Location", obj => obj, locationComparer, locationConverter, obj =>
            {
                var point = obj.GetLocation();
                return DiffHelper.GetLocationStrFromMil(point.X, point.Y);
            });
            this.RegisterProperty<ICMP_Primitive>("Rotation", obj => obj, rotationComparer, rotationConverter, obj => DiffHelper.GetAngleStrFromRad(obj.GetRotation()));
        }

        /// <summary>
        /// The handle is the only matching key, so primitives pair up only when their handles
        /// agree.
        /// </summary>
        protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
        {
            yield return obj => GetHandle(obj);
        }
    }
}
