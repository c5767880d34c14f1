/*
 * Contract for synchronously getting footprint info by key, with a forceLoad flag.
 */
namespace Melnotro.Edp.UI.Contracts.Services
{
    public interface IPcbFootprintService
    {
        PcbFootprintInfo GetFootprint(KeyPcbFootprint keyPcbFootprint, bool forceLoad);
    }
}
