/*
 * Describes a via violation whose value is the via's current and whose position is the via
 * location, always reported under the multilayer layer name. Two instances are equal when they
 * have the same runtime type and their Value, X and Y each differ by less than 0.001.
 */
using System;
using Melnotro.Quadrics;
using Melnotro.Quadrics.Layout.VoltageDrop;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Engine.Keysight.Services;
using PDNAnalyzer.UI.Properties;

namespace PDNAnalyzer.DataModel.Violations
{
    public class ViaViolationDataModel : IViolationDataModel
    {
        private const double EqualsTolerance = 0.001;
        
        
        public ViaViolationDataModel(ViolationType violationType, IViaResultDataModel viaResult)
        {
            ViolationType = violationType;
            ViaResultDataModel = viaResult;
        }
        
        public ViolationType ViolationType { get; }
        public bool IsMeshViolation => false;
        public IViaResultDataModel ViaResultDataModel { get; }
        public double Value => ViaResultDataModel.Current;
        public string LayerName => Resource.PDNAnalyzer_Multilayer;
        public double X => ViaResultDataModel.LocationX;
        public double Y => ViaResultDataModel.LocationY;
        
        
        
        public override bool Equals(object? obj)
        {
            if (obj is null) return false;
            // An exact type match is required, so an instance of a derived class never equals a
            // base-class instance.
            if (obj.GetType() != GetType()) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals((ViaViolationDataModel)obj);
        }

        protected bool Equals(ViaViolationDataModel other)
        {
            return Math.Abs(Value - other.Value) < EqualsTolerance &&
                   Math.Abs(X - other.X) < EqualsTolerance &&
                   Math.Abs(Y - other.Y) < EqualsTolerance ;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each of Value, X and Y is truncated to int, multiplied by 397 and combined with
                // XOR; for example, 2.7, 10.4 and 5.9 become 794, 3970 and 1985.
                return ((int)Value * 397) ^ ((int)X * 397) ^ ((int)Y * 397);
            }
        }
    }
}
