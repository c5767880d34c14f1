/*
 * Holds a terminal's kind, net, component and voltage as a value with field-by-field equality and
 * a matching hash, so equal terminals share a hash bucket.
 */
using System;
using Melnotro.Data.Dimensional;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.Helpers;

namespace PDNAnalyzer.UI.ViewModels.Structs
{
    public struct TerminalInfo
    {
        public TerminalKind TerminalKind { get; set; }
        public INetDataModel NetDataModel { get; set; }
        public IComponentDataModel ComponentDataModel { get; set; }
        public ElectricVoltageValue Voltage { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // The exact-type check means only a boxed TerminalInfo can compare equal.
            return obj.GetType() == GetType() && Equals((TerminalInfo)obj);
        }

        public bool Equals(TerminalInfo other)
        {
            // The static object.Equals is used for the two model references, so two null nets or
            // two null components count as equal.
            return TerminalKind.Equals(other.TerminalKind) && Equals(NetDataModel, other.NetDataModel) &&
                   Equals(ComponentDataModel, other.ComponentDataModel) && Voltage.Equals(other.Voltage);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 combining wrap on overflow instead of throwing in
            // checked builds. Null models contribute 0.
            unchecked
            {
                var hashCode = (int)TerminalKind;
                hashCode = (hashCode * 397) ^ (NetDataModel != null ? NetDataModel.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ComponentDataModel != null ? ComponentDataModel.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Voltage.GetHashCode();
                return hashCode;
            }
        }
    }
}
