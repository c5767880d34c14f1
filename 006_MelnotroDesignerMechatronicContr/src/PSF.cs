/*
 * Enum with two members about variant detection and whether variants exist.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public enum PSF
{
    PSF_VariantDetectionEnabled,
    HasVariants,
}
