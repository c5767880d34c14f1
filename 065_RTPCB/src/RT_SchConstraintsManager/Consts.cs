/*
 * Holds two string constants, each an upper-case parameter name.
 */
namespace RT_SchConstraintsManager;

public class Consts
{
    public const string cSourceBoardParameter = "DOC";

    public const string cIgnorePadToPadClearanceInFootprintParameter = "IGNOREPADTOPADCLEARANCEINFOOTPRINT";
}
