/*
 * Default text, name prefix and label text for harness bundles.
 */
namespace Melnotro.Sch.Base;

public static class HarnessBundleDefaults
{
    public const string DefaultText = "Bundle1";
    public const string NamePrefix = "Bundle";
    public const string BundleLabelDefaultText = "Bundle_1";
}
