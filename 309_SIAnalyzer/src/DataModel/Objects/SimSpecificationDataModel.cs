/*
 * Holds a named specification made of an impedance target with tolerances, a maximum delay, and
 * insertion- and return-loss specifications, plus an id, a type and a timestamp, all serialized by
 * Json.NET through the [JsonProperty] members and the [JsonConstructor]. Instances come either
 * from deserialization or from the nested builder. The builder calls the private constructor and
 * fills the privately settable specifications in an object initializer, which it can reach because
 * it is nested. Equality compares the delay, the three constraint sets, the id and the name, and
 * ignores the type, the timestamp and the hidden and sync flags.
 */
using System;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.Objects
{
    internal class SimSpecificationDataModel : ISimSpecificationDataModel, IEquatable<SimSpecificationDataModel>
    {
        /// <summary>
        /// Fixed at construction: the JSON constructor takes it from serialized data, and the
        /// private constructor sets it to the current UTC time; TimeStamp exposes it read-only.
        /// </summary>
        private readonly DateTime timeStamp;

        /// <summary>
        /// Stays positive infinity when no delay is ever set, both here and in the builder.
        /// </summary>
        [JsonProperty]
        public double MaxDelaySpecification { get; private set; } = double.PositiveInfinity;

        /// <summary>
        /// Backing field for IsHidden; it is not serialized, so a deserialized instance starts out
        /// not hidden.
        /// </summary>
        private bool isHidden;

        /// <summary>
        /// Json.NET uses this when reading. A null or empty id gets a fresh GUID, and a missing
        /// type becomes SpecType.User. The concrete parameter types give the deserializer types it
        /// can create for the interface-typed properties.
        /// </summary>
        [JsonConstructor]
        public SimSpecificationDataModel(string name, string id, ImpedanceSpecificationDataModel impedanceSpecification,
            double maxDelaySpecification,
            LossesSpecificationDataModel insertionLossesSpecification, LossesSpecificationDataModel returnLossesSpecification, SpecType? specificationType,
            DateTime timeStamp)
        {
            Name = name;
            Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            ImpedanceSpecification = impedanceSpecification;
            MaxDelaySpecification = maxDelaySpecification;
            InsertionLossesSpecification = insertionLossesSpecification;
            ReturnLossesSpecification = returnLossesSpecification;
            SpecificationType = specificationType ?? SpecType.User;
            this.timeStamp = timeStamp;
        }

        /// <summary>
        /// Called only by the builder. A null or empty id gets a fresh GUID and the timestamp is
        /// the current UTC time; the builder's object initializer fills the specifications and the
        /// delay afterwards.
        /// </summary>
        private SimSpecificationDataModel(string name, SpecType specType, string id = null)
        {
            Id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            Name = name;
            SpecificationType = specType;
            this.timeStamp = DateTime.UtcNow;
        }

        #region Serializable Properties
        [JsonProperty]
        public string Name { get; }

        [JsonProperty]
        public string Id { get; }

        [JsonProperty]
        public SpecType SpecificationType { get; }

        /// <summary>
        /// Setting true on anything but a built-in specification throws InvalidOperationException;
        /// setting false is always allowed.
        /// </summary>
        [JsonIgnore]
        public bool IsHidden
        {
            get => isHidden;
            set
            {
                if (value && SpecificationType != SpecType.BuiltIn)
                {
                    throw new InvalidOperationException("Only built-in specifications can be hidden");
                }

                isHidden = value;
            }
        }

        /// <summary>
        /// Plain flag with no logic here; it is left out of JSON and out of equality.
        /// </summary>
        [JsonIgnore]
        public bool IsSyncRequired { get; set; }

        [JsonProperty]
        public DateTime TimeStamp => timeStamp;

        [JsonProperty]
        public IImpedanceSpecificationDataModel ImpedanceSpecification { get; private set; }

        [JsonProperty]
        public ILossesSpecificationDataModel InsertionLossesSpecification { get; private set; }

        [JsonProperty]
        public ILossesSpecificationDataModel ReturnLossesSpecification { get; private set; }
        #endregion Serializable Properties

        #region IEquatable implementation
        /// <summary>
        /// Returns on the first mismatch, checking in this order: delay, impedance, return losses,
        /// insertion losses, id, then name. For each optional constraint, both null counts as equal
        /// and exactly one null as different.
        /// </summary>
        public bool Equals(SimSpecificationDataModel other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // double.Equals, unlike ==, treats two NaN values as equal; two infinite delays also
            // compare equal.
            if (!MaxDelaySpecification.Equals(other.MaxDelaySpecification))
            {
                return false;
            }

            var isImpedanceConstraintEqual = false;
            if (ImpedanceSpecification == null)
            {
                isImpedanceConstraintEqual = other.ImpedanceSpecification == null;
            }
            else if (other.ImpedanceSpecification != null)
            {
                // Impedance is compared field by field on LowerTolerance, UpperTolerance and
                // Z0Target, not through the impedance object's own Equals.
                isImpedanceConstraintEqual = ImpedanceSpecification.LowerTolerance.Equals(other.ImpedanceSpecification?.LowerTolerance)
                                     && ImpedanceSpecification.UpperTolerance.Equals(other.ImpedanceSpecification?.UpperTolerance)
                                     && ImpedanceSpecification.Z0Target.Equals(other.ImpedanceSpecification?.Z0Target);
            }

            if (!isImpedanceConstraintEqual)
            {
                return false;
            }

            var isReturnLossesEqual = false;
            if (ReturnLossesSpecification == null)
            {
                isReturnLossesEqual = other.ReturnLossesSpecification == null;
            }
            else if (other.ReturnLossesSpecification != null)
            {
                // Loss specifications are compared with their own Equals.
                isReturnLossesEqual = ReturnLossesSpecification.Equals(other.ReturnLossesSpecification);
            }

            if (!isReturnLossesEqual)
            {
                return false;
            }

            var isInsertionLossesEqual = false;
            if (InsertionLossesSpecification == null)
            {
                isInsertionLossesEqual = other.InsertionLossesSpecification == null;
            }
            else if (other.InsertionLossesSpecification != null)
            {
                isInsertionLossesEqual = InsertionLossesSpecification.Equals(other.InsertionLossesSpecification);
            }

            if (!isInsertionLossesEqual)
            {
                return false;
            }

            // Identifiers
            if (Id != other.Id)
            {
                return false;
            }

            if (Name != other.Name)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false for null and for any object that is not a SimSpecificationDataModel.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SimSpecificationDataModel;
            return other != null && Equals(other);
        }
        #endregion

        /// <summary>
        /// Mixes id, name, delay and both loss specifications with the multiply-by-397 and XOR
        /// pattern; impedance, type and timestamp do not contribute. unchecked lets the
        /// multiplication wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Id?.GetHashCode() ?? 0;
                hashCode = (hashCode * 397) ^ (Name?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ MaxDelaySpecification.GetHashCode();
                hashCode = (hashCode * 397) ^ (ReturnLossesSpecification?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (InsertionLossesSpecification?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Takes setter calls in any order and each setter overwrites the previous value, so the
        /// last call wins. Anything never set stays null, except the delay, which stays positive
        /// infinity, and the type, which is fixed in the constructor.
        /// </summary>
        internal class SimSpecificationDataModelBuilder : ISimSpecificationDataModelBuilder
        {
            private IImpedanceSpecificationDataModel impedance;
            private ILossesSpecificationDataModel insertionLosses;
            private ILossesSpecificationDataModel returnLosses;
            private string id;
            private double maxDelay = double.PositiveInfinity;
            private SpecType specType;

            public SimSpecificationDataModelBuilder(SpecType specType)
            {
                this.specType = specType;
            }

            public void SetId(string id)
            {
                this.id = id;
            }

            public void SetImpedanceConstraint(IImpedanceSpecificationDataModel impedanceSpec)
            {
                impedance = impedanceSpec;
            }

            /// <summary>
            /// Creates a new impedance model from the three values, replacing any impedance set
            /// earlier.
            /// </summary>
            public void SetImpedanceConstraint(double impedanceZ0Target, double lowerTolerance, double upperTolerance)
            {
                impedance = new ImpedanceSpecificationDataModel(impedanceZ0Target, lowerTolerance, upperTolerance);
            }

            public void SetDelayConstraint(double maxDelaySpec)
            {
                maxDelay = maxDelaySpec;
            }

            public void SetInsertionLossesSpecification(LossesBoundary[] lossesBoundaries, double targetFrequency,
                bool allowableLossByLowerBoundary)
            {
                insertionLosses = new LossesSpecificationDataModel(lossesBoundaries, targetFrequency, allowableLossByLowerBoundary);
            }

            public void SetInsertionLossesSpecification(ILossesSpecificationDataModel insertionLossesSpec)
            {
                insertionLosses = insertionLossesSpec;
            }

            /// <summary>
            /// Shorthand that wraps a single LossesBoundary built from 0, targetFrequency and
            /// allowableLoss given twice. Its flag is true, the same value passed as
            /// allowableLossByLowerBoundary.
            /// </summary>
            public void SetInsertionLossesSpecification(double allowableLoss, double targetFrequency)
            {
                insertionLosses = new LossesSpecificationDataModel(
                    new[] { new LossesBoundary(0, targetFrequency, allowableLoss, allowableLoss, true) }, targetFrequency, true);
            }

            public void SetReturnLossesSpecification(LossesBoundary[] lossesBoundaries, double targetFrequency,
                bool allowableLossByLowerBoundary)
            {
                returnLosses = new LossesSpecificationDataModel(lossesBoundaries, targetFrequency, allowableLossByLowerBoundary);
            }

            public void SetReturnLossesSpecification(ILossesSpecificationDataModel returnLossesSpec)
            {
                returnLosses = returnLossesSpec;
            }

            /// <summary>
            /// Same shorthand as for insertion loss, except the flag is false both in the boundary
            /// and in the specification.
            /// </summary>
            public void SetReturnLossesSpecification(double allowableLoss, double targetFrequency)
            {
                returnLosses = new LossesSpecificationDataModel(
                    new[] { new LossesBoundary(0, targetFrequency, allowableLoss, allowableLoss, false) }, targetFrequency, false);
            }

            /// <summary>
            /// The builder keeps its state, so Build can be called again. Each call makes a new
            /// instance with its own UTC timestamp, and when no id was set each instance gets a
            /// different GUID.
            /// </summary>
            public ISimSpecificationDataModel Build(string name)
            {
                return new SimSpecificationDataModel(name, specType, id)
                {
                    ImpedanceSpecification = impedance,
                    MaxDelaySpecification = maxDelay,
                    InsertionLossesSpecification = insertionLosses,
                    ReturnLossesSpecification = returnLosses
                };
            }
        }
    }
}
