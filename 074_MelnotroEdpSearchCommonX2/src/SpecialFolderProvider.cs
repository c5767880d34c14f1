/*
 * Exposes the all-users application data folder through ISpecialFolderProvider by delegating to
 * Utils.
 */
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.Search.Common.X2
{
    public class SpecialFolderProvider : ISpecialFolderProvider
    {
        public string GetMelnotroAllUserApplicationData()
        {
            return Utils.GetSpecialFolderMelnotroAllUserApplicationData();
        }
    }
}
