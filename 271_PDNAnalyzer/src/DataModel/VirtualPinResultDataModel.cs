/*
 * A pin result tied to a component pin. Its primary constructor passes the pin, voltage and
 * current on to the base. Equality and hashing look only at ComponentPin, so two results for the
 * same component pin are equal even when their voltages differ.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;

    internal class VirtualPinResultDataModel(
        IComponentPinDataModel componentPin,
        IPinDataModel pin,
        double voltage,
        double current)
        : PinResultDataModel(pin, voltage, current), IVirtualPinResultDataModel
    {
        public IComponentPinDataModel ComponentPin { get; } = componentPin;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The same-type check above guarantees the as-cast is non-null. ComponentPin on this
            // side must be non-null, because Equals is called on it.
            return ComponentPin.Equals((obj as VirtualPinResultDataModel)?.ComponentPin);
        }

        public override int GetHashCode()
        {
            // A null ComponentPin hashes to 0.
            return ComponentPin == null ? 0 : ComponentPin.GetHashCode();
        }
    }
}
