/*
 * Options manager for part search that passes the fixed name "PartSearchSettings" to its base
 * options manager.
 */
using Melnotro.Edp.Search.Common.X2.Options;

namespace Melnotro.Edp.PartSearch.Plugin
{
    internal class PartSearchOptionsManager : BaseOptionsManager
    {
        private const string ServerName = "PartSearchSettings";

        public PartSearchOptionsManager() : base(ServerName)
        {
        }
    }
}
