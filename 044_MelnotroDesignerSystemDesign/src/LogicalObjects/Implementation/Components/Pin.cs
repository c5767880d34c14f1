using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components
{
    using Connections;

    using Eco.Implementation;

    using Helpers;

    using PhysicalConnections;
    
    using Nets;

    /// <summary>
    /// Specifies a point on a device that serves as an interface point 
    /// for the device to connect to nets and to make connections to other devices.
    /// </summary>
    public class Pin : ParametrizedObject
    {
        public Pin(int id) : base(id)
        {
        }

        public override LogicalObjectKind Kind => LogicalObjectKind.Pin;

        #region BaseLogicalObject members

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);

            var src = (Pin) source;
            Name = src.Name;
            PinId = src.PinId;
            Number = src.Number;
        }

        protected override BaseLogicalObject CreateClone(int id)
        {
            return new Pin(id);
        }

        /// <summary>
        /// Pins also count as equal when their compound-connection source ids are non-empty and
        /// match, even across different objects.
        /// </summary>
        public override bool Equals(BaseLogicalObject other)
        {
            if (base.Equals(other))
            {
                return true;
            }

            var otherPin = other as Pin;
            // An empty or missing source id never matches, so unrelated pins without one do not
            // compare equal.
            return otherPin != null && 
                   (Id == otherPin.Id || 
                    !string.IsNullOrEmpty(this.GetCompoundConnectionSourceId()) && 
                    this.GetCompoundConnectionSourceId() == otherPin.GetCompoundConnectionSourceId());
        }

        #endregion

        /// <summary>
        /// A parent object of the pin.
        /// </summary>
        public virtual Component Component => (Component)Owner;

        /// <summary>
        /// PinID of the Pin, used for device catalog and perhaps Manufacturer wire list.
        /// </summary>
        public string PinId { get; set; }

        /// <summary>
        /// Name of the Pin
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Number of the Pin, used in the schematic.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// If the pin is connected to a Harness Connection then unpack calculates this property automatically from the connection.
        /// It is not loaded in LogicalDocument and not stored
        /// </summary>
        public string ExternalNetName => this.GetParameterValue("ExternalNetName", (string)null);

        #region Dynamic properties

        /// <summary>
        /// Try to find another end pin for Harness Connection (attached to layout harness)
        /// </summary>
        /// <param name="harnessConnection">Harness connection connected to the pin</param>
        /// <param name="pin">The pin needed to be found the other end for it</param>
        /// <returns>Another end pin found</returns>
        private Pin TryRetrieveOtherEndPin(HarnessConnection harnessConnection, Pin pin)
        {
            // A null harness gives null here, so the method returns null for a pin with no system
            // harness.
            IEnumerable<ConnectionEntriesConnection> connectionEntriesConnections = harnessConnection?.ConnectionEntriesConnections;

            if (connectionEntriesConnections == default)
            {
                return default;
            }

            foreach (ConnectionEntriesConnection connectionEntriesConnection in connectionEntriesConnections)
            {
                foreach (PhysicalConnection physicalConnection in connectionEntriesConnection.PhysicalConnections)
                {
                    // Only internal connections pair two pins, so every other kind of physical
                    // connection is skipped.
                    if (physicalConnection is not InternalConnection internalConnection)
                    {
                        continue;
                    }

                    PinPair pinPair = internalConnection.PinPair;
                    // The pins are matched by reference rather than by Equals, because Equals
                    // would also match pins that only share a compound source id.
                    if (ReferenceEquals(pinPair.Pin1, pin) && pinPair.Pin2 != default)
                    {
                        return pinPair.Pin2;
                    }

                    if (ReferenceEquals(pinPair.Pin2, pin) && pinPair.Pin1 != default)
                    {
                        return pinPair.Pin1;
                    }
                }
            }

            return default;
        }

        /// <summary>
        /// Tries to find HarnessConnection for current pin(if its entry is SystemEntry)
        /// </summary>
        /// <returns>HarnessConnection</returns>
        private HarnessConnection TryRetrieveHarnessConnectionForMySystemEntry()
        {
            // A harness is returned only when the pin's entry is a system ConnectionEntry whose
            // connection is a harness, and null otherwise.
            if (this.GetEntry() is ConnectionEntry entry &&
                entry.IsSystem &&
                entry.GetConnection() is HarnessConnection harness)
            {
                return harness;
            }

            return default;
        }

        /// <summary>
        /// Gets ExternalNetName parameter value for the Pin if it has Harness Connection.
        /// </summary>
        private Parameter.DynamicValueResult ObtainExternalNetName()
        {
            // This starts as invalid, so it is returned as is when neither harness path finds a
            // pin.
            Parameter.DynamicValueResult result = new Parameter.DynamicValueResult
            {
                Valid = false,
                Value = null
            };

            HarnessConnection mySystemHarness = TryRetrieveHarnessConnectionForMySystemEntry();
            // First path: the opposite pin inside this pin's own system harness supplies the name.
            Pin otherEndPin = TryRetrieveOtherEndPin(mySystemHarness, this);
            if (otherEndPin != null)
            {
                // Reads the other pin's ExternalNetName, which can in turn run its own dynamic
                // lookup.
                result.Value = otherEndPin.ExternalNetName;
                result.Valid = true;
                return result;
            }

            // Second path: go through the mated pin, but only when that pin's entry is an
            // inter-connection.
            Pin matedPin = this.GetMatedPin();

            if (matedPin == null || 
                (matedPin.GetEntry() as ConnectionEntry)?.IsInterConnection != true)
            {
                return result;
            }

            HarnessConnection interHarness = (matedPin.GetEntry() as ConnectionEntry)?.GetConnection() as HarnessConnection;
            // Searches for the mated pin's opposite end, not this pin's, in the inter-connection
            // harness.
            otherEndPin = TryRetrieveOtherEndPin(interHarness, matedPin);
            if (otherEndPin != null)
            {
                result.Value = otherEndPin.ExternalNetName;
                result.Valid = true;
            }

            return result;
        }

        protected override void UpdateDynamicParameterRetriever(Parameter parameter)
        {
            // The parameter name is matched without regard to case, so "externalnetname" also gets
            // the dynamic retriever.
            if (string.Equals(parameter.Name, "ExternalNetName", StringComparison.OrdinalIgnoreCase))
            {
                parameter.SetDynamicValueRetriever(ObtainExternalNetName);
            }
        }

        #endregion

        public void UpdateCompoundConnectionSourceId(string sourceId, LogicalDocument document)
        {
            // Looks the parameter up by name without regard to case, updating it if it exists so
            // the same name is never added twice.
            Parameter parameter = Parameters.FirstOrDefault(p => string.Equals(
                p.Name,
                "SystemDesignCompoundConnectionSourceId",
                StringComparison.OrdinalIgnoreCase));
            if (parameter != null)
            {
                parameter.Value = sourceId;
            }
            else
            {
                // New parameters take their id from the document generator, so document must not
                // be null on this path.
                this.AddParameter(
                    "SystemDesignCompoundConnectionSourceId",
                    sourceId,
                    document.GenObjectId);
            }
        }
    }
}
