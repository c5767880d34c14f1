using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The options of a vault request, sent by name.
    /// </summary>
    public class VaultRequestOptions : List<VaultRequestOption>
    {
        public VaultRequestOptions(params VaultRequestOption[] options) : base(options)
        {
        }
    }
}
