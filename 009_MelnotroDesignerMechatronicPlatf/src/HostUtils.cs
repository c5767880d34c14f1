/*
 * Identifies the host product by reading the product-line GUID from the client's product info and
 * comparing it, ignoring case, with a set of known GUID strings. HostProduct computes the result
 * on its first read and caches it in a nullable static field, so the product info is read at most
 * once per check chain. The checks run in a fixed order and the first match wins; a GUID matching
 * none of them gives Unknown. IsCMFree combines the cached product with a free-licence flag that
 * is read fresh on every call.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using DXP;
using PCB;
using System;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.Mechatronic.Platform
{
    public static class HostUtils
    {
        public const string DocKindMba = "MultiBoardAssembly";
        /// <summary>
        /// This field stays null until HostProduct is first read and then keeps its value for the
        /// life of the process.
        /// </summary>
        private static HostProduct? hostProduct;
        public static bool IsCMFree()
        {
            // This is true only when the host is CircuitMaker and the product info reports a free
            // licence.
            return HostProduct == HostProduct.CircuitMaker && IsFreeLicenseAvailable;
        }
        private static string circuitMakerGuid = "7673202F-D04D-4367-8D6A-CB17B3438302";
        private static string circuitStudioGuid = "BB2F0346-F0F4-46D0-9506-5AF46460F341";
        private static string melnotroDesignerGuid = "09D0A56F-4AC4-4159-9D7F-CE64A7A29346";
        private static string nexusGuid = "9AFE-4A8F-A00E-EDC1648587A6";

        public static HostProduct HostProduct
        {
            get
            {
                // A cached value skips the product-info lookups completely.
                if (hostProduct.HasValue)
                    return hostProduct.Value;
                if (IsMelnotroDesigner)
                    hostProduct = HostProduct.MelnotroDesigner;
                else if (IsNexus)
                    hostProduct = HostProduct.Nexus;
                else if (IsCircuitMaker)
                    hostProduct = HostProduct.CircuitMaker;
                else if (IsCircuitStudio)
                    hostProduct = HostProduct.CircuitStudio;
                else
                    hostProduct = HostProduct.Unknown;
                return hostProduct.Value;
            }
        }
        private static bool IsCircuitMaker
        {
            get { return ProductGuid.Equals(circuitMakerGuid, StringComparison.OrdinalIgnoreCase); }
        }
        private static bool IsCircuitStudio
        {
            get { return ProductGuid.Equals(circuitStudioGuid, StringComparison.OrdinalIgnoreCase); }
        }
        private static bool IsMelnotroDesigner
        {
            get { return ProductGuid.Equals(melnotroDesignerGuid, StringComparison.OrdinalIgnoreCase); }
        }

        private static bool IsNexus
        {
            get { return ProductGuid.Equals(nexusGuid, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// This value is fetched again from the client on every access, so each Is* check performs
        /// its own lookup.
        /// </summary>
        private static string ProductGuid
        {
            get
            {
                return IClientHelper.ProductInfo(DXP.GlobalVars.Client).GetValue("DesignSpace", "ProductLineGuid");
            }
        }
        private static bool IsFreeLicenseAvailable
        {
            get
            {
                // A missing value gives null and therefore false. Only the text "True", in any
                // letter case, counts as available.
                return (IClientHelper.ProductInfo(DXP.GlobalVars.Client).GetValue("UI", "FreeLicenseAvailable")?.Equals("True", StringComparison.OrdinalIgnoreCase)) ?? false;
            }
        }
    }
}
