using System.Runtime.Serialization;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Part lifecycle status; EnumMember gives the text used in serialization.
    /// </summary>
    public enum BomLifecycleStatusId
    {
        /// <summary>
        /// No EnumMember value, so Unknown has no serialized text of its own; it is the default for
        /// a zero value.
        /// </summary>
        Unknown,
        [EnumMember(Value="New")]
        New,
        [EnumMember(Value="Production")]
        Production,
        /// <summary>
        /// Serialized as "NRND"; keep these strings, they are the wire format.
        /// </summary>
        [EnumMember(Value = "NRND")]
        NRND,
        [EnumMember(Value = "EOL")]
        EOL,
        [EnumMember(Value = "Obsolete")]
        Obsolete,
        // The states under the names the BOM repository (022) reads them by.
        Preview = New,
        Active = Production,
        Nrnd = NRND,
        Discontinued = EOL,
        // The states under the names the BOM export (015) reads them by.
        PreRelease = New,
        NotRecommendedForNewDesigns = NRND,
        EndOfLife = EOL,
        // The states under the names the ActiveBOM (002) reads them by.
        UnknownLifecycleStatus = Unknown,
        NotRecommendForNewDesigns = NRND,
        // The states under the names the ActiveBOM server (004) reads them by.
        NotRecommended = NRND,
        Nrndfornew = NRND,
        NotRecommdendedForNewDesign = NRND,
        CriticalEol = EOL,
        ObsoleteOrDead = Obsolete,
        Nrd = 6
    }
}
