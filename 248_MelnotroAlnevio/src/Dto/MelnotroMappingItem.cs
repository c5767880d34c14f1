using System;

namespace Melnotro.Alnevio.Dto
{
    /// <summary>
    /// Pairs a Melnotro string id with the numeric Alnevio id.
    /// </summary>
    public class MelnotroMappingItem
    {
        public String MelnotroId { get; set; }
        public long AlnevioId { get; set; }
    }
}
