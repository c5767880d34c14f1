/*
 * Exposes one helper factory, obtained from DxpImports.GetDotNetHelperFactory on first access to
 * Factory and reused afterwards.
 */
using System;
using RT_DotNetHelperFactory;

namespace Basic {
    public static class DotNetHelpers {
        public static IDotNetHelperFactory Factory => LazyFactory.Value;
        private static readonly Lazy<IDotNetHelperFactory> LazyFactory =
            new Lazy<IDotNetHelperFactory>(Melnotro.Dxp.Interfaces.DxpImports.GetDotNetHelperFactory);
    }
}
