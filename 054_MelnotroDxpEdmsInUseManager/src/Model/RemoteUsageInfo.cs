using System;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// A user's use of a document as the server reports it.
    /// </summary>
    public class RemoteUsageInfo : ICloneable
    {
        public RemoteUserAction Action { get; set; }
        public string UserGuid { get; set; }
        public DateTime? LastUpdatedAt { get; set; }

        public object Clone() => MemberwiseClone();

        public override string ToString() => $"{UserGuid} [{Action}]";
    }
}
