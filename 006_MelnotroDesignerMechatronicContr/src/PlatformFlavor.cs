namespace Melnotro.Designer.Mechatronic.Contracts;

public enum PlatformFlavor
{
    AD = 0,
    CS = 1,
    CM = 2
}
