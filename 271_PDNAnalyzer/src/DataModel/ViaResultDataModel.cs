/*
 * Holds one via's simulation result: net, position, layers, layer voltages, current, current
 * density, size and the limits they are checked against. IsPassCriteria judges the result against
 * those limits, treating a zero limit as absent. Equality compares every stored value, strings
 * ordinally and doubles within 0.0001, and also compares the pass result. The hash mixes the same
 * twelve fields using the multiplier 397.
 */
namespace PDNAnalyzer.DataModel
{
    using System;

    using Contracts.DataModel;

    internal class ViaResultDataModel : IViaResultDataModel
    {
        /// <summary>
        ///     Net name that the via is attached to
        /// </summary>
        public string Net { get; set; }

        /// <summary>
        ///     X coordinate of the via
        /// </summary>
        public double LocationX { get; set; }

        /// <summary>
        ///     Y coordinate of the via
        /// </summary>
        public double LocationY { get; set; }

        /// <summary>
        ///     The via start layer
        /// </summary>
        public string StartLayer { get; set; }

        /// <summary>
        ///     The via end layer
        /// </summary>
        public string EndLayer { get; set; }

        /// <summary>
        ///     Start via layer voltage
        /// </summary>
        public double StartLayerVoltage { get; set; }

        /// <summary>
        ///     End via layer voltage
        /// </summary>
        public double EndLayerVoltage { get; set; }

        /// <summary>
        ///     The via current
        /// </summary>
        public double Current { get; set; }

        /// <summary>
        ///     The via max current density
        /// </summary>
        public double MaxCurrentDensity { get; set; }

        /// <summary>
        ///     The via max current criteria
        /// </summary>
        public double MaxCurrentCriteria { get; set; }

        /// <summary>
        ///     The via max current density criteria
        /// </summary>
        public double MaxCurrentDensityCriteria { get; set; }

        /// <summary>
        ///     Via Size
        /// </summary>
        public double ViaSize { get; set; }

        /// <inheritdoc />
        public ObjectPosition Position { get; set; }

        /// <inheritdoc />
        public bool IsPassCriteria
        {
            get
            {
                // A current limit within double.Epsilon of zero counts as no limit. A nonzero
                // limit fails the via only when the current is strictly above it. For example,
                // limit 2.0 and current 2.5 return false, while current 2.0 passes.
                if (Math.Abs(MaxCurrentCriteria) > double.Epsilon && Current > MaxCurrentCriteria)
                {
                    return false;
                }

                // Applies the same rule to density: the via passes when the density limit is zero
                // or the density does not exceed it. For example, limit 0 passes any density;
                // limit 10 with density 12 returns false.
                return !(Math.Abs(MaxCurrentDensityCriteria) > double.Epsilon) || !(MaxCurrentDensity > MaxCurrentDensityCriteria);
            }
        }

        public override bool Equals(object obj)
        {
            // Null is never equal, and this check runs before GetType is called on obj.
            if (obj == null)
            {
                return false;
            }

            // Requires the exact same runtime type, so an instance of a subclass never equals a
            // base instance, or the reverse.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // After the type check the cast cannot fail; the field-by-field comparison is done in
            // the protected overload.
            return Equals((IViaResultDataModel)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null string contributes 0. Unchecked lets each multiply by 397 wrap on
                // overflow instead of throwing, even in a build with overflow checking on. The
                // doubles are hashed by exact value, not by the 0.0001 tolerance used in Equals.
                var hashCode = Net != null ? Net.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ LocationX.GetHashCode();
                hashCode = (hashCode * 397) ^ LocationY.GetHashCode();
                hashCode = (hashCode * 397) ^ (StartLayer != null ? StartLayer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (EndLayer != null ? EndLayer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ StartLayerVoltage.GetHashCode();
                hashCode = (hashCode * 397) ^ EndLayerVoltage.GetHashCode();
                hashCode = (hashCode * 397) ^ Current.GetHashCode();
                hashCode = (hashCode * 397) ^ MaxCurrentDensity.GetHashCode();
                hashCode = (hashCode * 397) ^ MaxCurrentCriteria.GetHashCode();
                hashCode = (hashCode * 397) ^ MaxCurrentDensityCriteria.GetHashCode();
                hashCode = (hashCode * 397) ^ ViaSize.GetHashCode();

                return hashCode;
            }
        }

        protected bool Equals(IViaResultDataModel viaResultDataModel)
        {
            // The argument's Net, StartLayer and EndLayer must be non-null, because Equals is
            // called on them; a null on this instance's side only compares unequal. Doubles match
            // within 0.0001, so LocationX values of 1.00005 and 1.0 are equal, while 1.0002 and
            // 1.0 are not.
            return viaResultDataModel.Net.Equals(Net, StringComparison.Ordinal) &&
                   Math.Abs(viaResultDataModel.LocationX - LocationX) < 0.0001 &&
                   Math.Abs(viaResultDataModel.LocationY - LocationY) < 0.0001 &&
                   viaResultDataModel.StartLayer.Equals(StartLayer, StringComparison.Ordinal) &&
                   viaResultDataModel.EndLayer.Equals(EndLayer, StringComparison.Ordinal) &&
                   Math.Abs(viaResultDataModel.StartLayerVoltage - StartLayerVoltage) < 0.0001 &&
                   Math.Abs(viaResultDataModel.EndLayerVoltage - EndLayerVoltage) < 0.0001 &&
                   Math.Abs(viaResultDataModel.Current - Current) < 0.0001 &&
                   Math.Abs(viaResultDataModel.MaxCurrentDensity - MaxCurrentDensity) < 0.0001 &&
                   Math.Abs(viaResultDataModel.MaxCurrentCriteria - MaxCurrentCriteria) < 0.0001 &&
                   Math.Abs(viaResultDataModel.MaxCurrentDensityCriteria - MaxCurrentDensityCriteria) < 0.0001 &&
                   Math.Abs(viaResultDataModel.ViaSize - ViaSize) < 0.0001 &&
                   viaResultDataModel.IsPassCriteria == IsPassCriteria;
        }
    }
}
