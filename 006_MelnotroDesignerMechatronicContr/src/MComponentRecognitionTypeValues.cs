/*
 * String values for component recognition: by name or by CCID.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public static class MComponentRecognitionTypeValues
{
    public const string ByName = "ByName";
    public const string ByCCID = "ByCCID";
}
