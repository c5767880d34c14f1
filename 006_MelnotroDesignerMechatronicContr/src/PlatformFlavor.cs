/*
 * Platform flavor values. AD, CS and CM have explicit values 0 to 2.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public enum PlatformFlavor
{
    AD = 0,
    CS = 1,
    CM = 2,
    // Another version's name that part 009 reads.
    Cloud,
    // Another version's names that part 195 reads.
    ASG,
    MELMEDEX,
    MELNOTRO,
}
