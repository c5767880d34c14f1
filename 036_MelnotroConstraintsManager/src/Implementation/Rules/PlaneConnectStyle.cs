using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// How an object connects to a plane. NoConnect is the default.
    /// </summary>
    public enum PlaneConnectStyle
    {
        [Display(Name = "No connect")]
        NoConnect,
        [Display(Name = "Relief Connect")]
        ReliefConnect,
        [Display(Name = "Direct Connect")]
        DirectConnect,

        // Another version's names that 038 reads: aliases of the kinds they name.
        Direct = DirectConnect,
        ReliefConnected = ReliefConnect
    }
}
