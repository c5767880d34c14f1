/*
 * Net identified by Id and Name. A null name is stored as empty, so Equals and ToString never see
 * null.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal class NetDataModel : INetDataModel
    {
        public NetDataModel(string id, string name)
        {
            Id = id;
            Name = name ?? string.Empty;
            ConnectWithPolyAndPlanes = false;
        }

        public string Id { get; }

        public string Name { get; set; }

        public int Connections { get; set; }

        public double NominalVoltage { get; set; }

        public bool ConnectWithPolyAndPlanes { get; set; }

        public bool IsDcNet { get; set; }

        public bool IsMissing { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // A net of a derived type never equals a base NetDataModel, because the runtime types
            // must match exactly.
            if (obj.GetType() != GetType()) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals((NetDataModel) obj);
        }

        protected bool Equals(NetDataModel other)
        {
            // Two nets are equal when either Id or Name matches, each compared with ordinal,
            // case-sensitive string equality. For example, ("1", "GND") equals ("2", "GND").
            return Id.Equals(other.Id) || Name.Equals(other.Name);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Id != null ? Id.GetHashCode() : 0) * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
