namespace DXP
{
    /// <summary>Features of the running product, as its product information tells them.</summary>
    public static class ProductFeatures
    {
        /// <summary>The product runs without its user interface (the "NoGUI" UI feature).</summary>
        public static bool IsNoGUIMode => GlobalVars.ProductInfo?.SupportsUIFeature("NoGUI", false) ?? false;
    }
}
